/*
 * Keeps one shared updater that asks an update web service for the latest version and raises
 * UpdateChecked when a newer one exists, or on any manual check. Setting AutoCheckEnabled to true
 * starts a low-priority background thread running ThreadProc. That loop reads the last check time
 * from the current user's registry, checks once the interval has passed, and waits out the rest
 * otherwise. Setting it to false signals stopEvent, which ends the loop at its next wait. The
 * static DownloadAndInstallUpdate fetches download URLs, saves the first file that downloads into
 * the temp folder, launches it, and exits the application.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Principal;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Microsoft.VisualBasic.Devices;
using Acceleration.Core;
using ControlInterop;
using UpdateEvents;
using UpdateService;

namespace Acceleration.Updates
{
internal partial class Updater
{
    /// <summary>
    /// The shared instance handed out by Create and GetInstance; it is read and written under
    /// syncRoot.
    /// </summary>
    private static Updater instance;
    private static object syncRoot = new object();
    private readonly TimeSpan checkInterval;
    private readonly TimeSpan retryInterval;
    /// <summary>
    /// When set, the background loop returns at its next wait; it is reset before a worker is
    /// started.
    /// </summary>
    private readonly ManualResetEvent stopEvent;
    private readonly Version currentVersion;
    private Thread workerThread;
    private bool autoCheckEnabled;

    public event EventHandler UpdateChecked;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void OnUpdateChecked(UpdateCheckEventArgs e)
    {
        if (this.UpdateChecked != null)
        {
            this.UpdateChecked(this, e);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Updater Create(Version version)
    {
        object lockObject;
        Monitor.Enter(lockObject = syncRoot);
        Updater result;
        try
        {
            // Only the first call constructs the instance, and the check sits under the lock so
            // two threads cannot both construct it. Later calls return the existing instance and
            // ignore their version.
            if (instance == null)
            {
                instance = new Updater(version);
            }
        }
        finally
        {
            Monitor.Exit(lockObject);
        }
        result = instance;
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Updater GetInstance()
    {
        object lockObject;
        Monitor.Enter(lockObject = syncRoot);
        Updater result;
        try
        {
            // Create must run first, or this throws.
            if (instance == null)
            {
                throw new Exception("Updater has not been created");
            }
        }
        finally
        {
            Monitor.Exit(lockObject);
        }
        result = instance;
        return result;
    }

    public bool AutoCheckEnabled
    {
        get
        {
            return this.autoCheckEnabled;
        }
        set
        {
            if (!value)
            {
                // The thread is not joined here; it ends only when its WaitOne sees the signal.
                this.stopEvent.Set();
            }
            else
            {
                this.stopEvent.Reset();
                // A worker that is still alive is kept, so this setter starts a new thread only
                // when none is running.
                var isRunning = this.workerThread != null && this.workerThread.IsAlive;
                if (!isRunning)
                {
                    this.workerThread = new Thread(new ParameterizedThreadStart(this.ThreadProc));
                    this.workerThread.IsBackground = true;
                    this.workerThread.Priority = ThreadPriority.Lowest;
                    this.workerThread.Name = "Updater ThreadProc";
                    this.workerThread.Start(null);
                }
            }
            this.autoCheckEnabled = value;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CheckNow()
    {
        this.CheckForUpdate(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckForUpdate(bool manual)
    {
        try
        {
            // Exceptions are not caught here, so they reach the caller; ThreadProc relies on this
            // to pick the retry interval. The timeout of 30000 ms is 30 seconds.
            UpdateServiceClient e = new UpdateServiceClient();
            e.Proxy = WebRequest.DefaultWebProxy;
            e.Proxy.Credentials = CredentialCache.DefaultCredentials;
            e.Timeout = 30000;
            e.UserAgent = $"NorriNia Accelerator ({this.currentVersion})";
            var str = e.Ver("Accelerator");
            var latestVersion = new Version(str);
            UpdateCheckEventArgs args;
            // Versions compare part by part, so a current 1.2.0 against a latest 1.10.0 gives 2 <
            // 10 and reports an update. An automatic check that finds no newer version raises
            // nothing.
            if (this.currentVersion.CompareTo(latestVersion) < 0)
            {
                args = new UpdateCheckEventArgs(true, false, latestVersion.ToString());
                this.OnUpdateChecked(args);
                return;
            }
            else if (manual)
            {
                args = new UpdateCheckEventArgs(false, false, latestVersion.ToString());
                this.OnUpdateChecked(args);
            }
        }
        catch
        {
            throw;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ThreadProc(object state)
    {
        while (true)
        {
            // A missing or unreadable value gives 0 ticks, which means year 1, so the first run
            // checks at once. Duration() takes the absolute value, so a stored time in the future
            // also counts by its size.
            var lastCheck = new DateTime(LastVersionCheck);
            var elapsed = DateTime.Now.Subtract(lastCheck);
            TimeSpan waitTime;
            if (elapsed.Duration() > this.checkInterval)
            {
                try
                {
                    this.CheckForUpdate(false);
                    var dateTime = DateTime.Now;
                    // The time is stored only after a successful check, so a failure retries after
                    // retryInterval.
                    LastVersionCheck = dateTime.Ticks;
                    waitTime = this.checkInterval;
                }
                catch
                {
                    waitTime = this.retryInterval;
                }
            }
            else
            {
                // For example, with a 24-hour interval and a last check 20 hours ago, the loop
                // waits 4 hours.
                waitTime = this.checkInterval - elapsed.Duration();
            }

            // This returns true when stopEvent is set, which ends the thread; a timeout returns
            // false and the loop runs again.
            if (this.stopEvent.WaitOne(waitTime, true))
            {
                return;
            }
        }
    }

    private static long LastVersionCheck
    {
        get
        {
            // CreateSubKey creates the key if it is absent. A missing value reads as null, which
            // TryParse rejects, leaving 0.
            var key = Registry.CurrentUser.CreateSubKey("Software\\NorriNia\\Accelerator");
            long ticks;
            long.TryParse((string)key.GetValue("VersionCheck"), out ticks);
            key.Close();
            return ticks;
        }
        set
        {
            var key = Registry.CurrentUser.CreateSubKey("Software\\NorriNia\\Accelerator");
            key.SetValue("VersionCheck", value.ToString());
            key.Close();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DownloadAndInstallUpdate()
    {
        var client = new UpdateServiceClient();
        client.Timeout = 30000;
        client.UserAgent = string.Format("NorriNia Accelerator ({0})", AcceleratorConfig.GetAssemblyVersion().ToString());
        client.Proxy = WebRequest.DefaultWebProxy;
        client.Proxy.Credentials = CredentialCache.DefaultCredentials;
        // The service returns URLs separated by '|', which are tried in order. The first success
        // breaks the loop, and only a failure on the last URL is rethrown.
        var urls = client.DownloadURL("Accelerator").Split('|');
        if (urls.Length != 0)
        {
            var text = string.Empty;
            for (var i = 0; i < urls.Length; i++)
            {
                try
                {
                    text = DownloadUpdate("NorriNia Accelerator Update", urls[i]);
                    break;
                }
                catch (Exception)
                {
                    var isLast = i == urls.Length - 1;
                    if (isLast)
                    {
                        throw;
                    }
                }
            }
            // A null path means the user cancelled the network prompt in DownloadUpdate.
            if (text == null)
            {
                return;
            }
            var directoryName = Environment.CurrentDirectory.Replace("\"", "");
            var arguments = string.Format("/UPDATE /D={1}", text, directoryName);
            var startInfo = new ProcessStartInfo(text, arguments);
            // The "runas" verb asks for elevation, and only on Vista or later when the user is not
            // an administrator. It needs UseShellExecute to be true.
            if (ControlHelper.IsVistaOrLater())
            {
                if (!IsAdministrator())
                {
                    startInfo.Verb = "runas";
                }
            }
            startInfo.UseShellExecute = true;
            Process.Start(startInfo);
            // The application exits right after launching the file, without waiting for it.
            Application.Exit();
            return;
        }
        throw new Exception("Download servers are currently not available.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string DownloadUpdate(string title, string url)
    {
        Network network = new Network();
        // This prompts again until a network is available or the user presses Cancel.
        while (!network.IsAvailable)
        {
            var cancelled = DialogResult.Cancel == MessageBox.Show(string.Format("Unable to download {0}. Your computer does not seem to be connected to a network.", title), AcceleratorConfig.DisplayName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            if (cancelled)
            {
                return null;
            }
        }
        // The file name is the text after the last '/', so "a/b/setup.exe" is saved as setup.exe
        // in the temp folder.
        var text = Path.Combine(Path.GetTempPath(), url.Substring(url.LastIndexOf('/') + 1));
        // Without the progress window, which Mono cannot build.
        network.DownloadFile(url, text, "", "", false, 100, true);
        return text;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsAdministrator()
    {
        try
        {
            var windowsIdentity = WindowsIdentity.GetCurrent();
            var windowsPrincipal = new WindowsPrincipal(windowsIdentity);
            return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
        }
        catch (Exception ex)
        {
            // The error is shown to the user, then rethrown to the caller.
            MessageBox.Show(ex.Message, AcceleratorConfig.GetDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            throw;
        }
    }
}
}
