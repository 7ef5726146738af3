using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AccelerationProxy;
using DownloadMonitor;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// The program as AppStartup starts it, once for the whole run: its main window runs its message
/// loop on a thread of its own and owns the one proxy on 127.0.0.1:119. The stand-ins must be
/// running (stubs/start.sh).
/// </summary>
static class TestProgram
{
    public static readonly System.Drawing.Point SavedLocation = new System.Drawing.Point(40, 50);
    public static readonly System.Drawing.Size SavedSize = new System.Drawing.Size(600, 520);

    static readonly Lazy<MainForm> form = new Lazy<MainForm>(Start);

    public static MainForm Form
    {
        get { return form.Value; }
    }

    public static ProxyServer Proxy
    {
        get { return Field<ProxyServer>("proxyServer"); }
    }

    public static T Field<T>(string name)
    {
        return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    static MainForm Start()
    {
        // Under Mono, Settings.Default does not read the tests' config: point it at the stand-in.
        var service = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/NorriNia.Accelerator.Properties.Settings");
        NorriNia.Accelerator.Properties.Settings.Default["DalbeVia_com_norrinia_update_Service"] = service.Settings.Get("DalbeVia_com_norrinia_update_Service").Value.ValueXml.InnerText;
        // The statistics and the schedule of this run live in a folder of its own, and the
        // background update check has just run.
        Acceleration.Core.AcceleratorConfig.DataFolder = Path.Combine(Path.GetTempPath(), "norrinia-tests-" + Guid.NewGuid().ToString("N"));
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Acceleration.Core.AcceleratorConfig.RegistryKeyPath))
        {
            key.SetValue("VersionCheck", DateTime.Now.Ticks.ToString());
        }
        var settings = new NorriNia.Accelerator.Properties.Settings();
        settings.Reset();
        settings.Location = SavedLocation;
        settings.Size = SavedSize;
        settings.Save();
        Acceleration.Core.AcceleratorConfig.Store.Reset();
        Acceleration.Core.AcceleratorConfig.Tracker.Schedule.Clear();

        // A window manager, as on a desktop: without one, X has no minimized windows.
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("openbox") { UseShellExecute = false });
        Thread.Sleep(1000);

        MainForm started = null;
        var shown = new ManualResetEvent(false);
        var thread = new Thread(() =>
        {
            started = new MainForm(new[] { "-server", "eu" });
            started.Shown += delegate { shown.Set(); };
            Application.Run(started);
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        Assert.True(shown.WaitOne(30000), "the main window did not show");
        return started;
    }

    /// <summary>
    /// Runs on the window's thread and waits for it.
    /// </summary>
    public static void Ui(Action action)
    {
        Form.Invoke(action);
    }

    public static T Ui<T>(Func<T> function)
    {
        return (T)Form.Invoke(function);
    }

    /// <summary>
    /// Starts opener on the window's thread and hands each modal window it opens to the next
    /// answer, which closes it; returns once opener has returned. Answers run on the test's thread.
    /// </summary>
    public static void Modal(Action opener, params Action<Form>[] answers)
    {
        var known = new HashSet<Form>(Ui(() => Application.OpenForms.Cast<Form>().ToList()));
        IAsyncResult run = Form.BeginInvoke(opener);
        foreach (Action<Form> answer in answers)
        {
            Form dialog = null;
            Assert.True(SpinWait.SpinUntil(() => (dialog = Ui(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !known.Contains(f)))) != null, 10000), "no window opened");
            known.Add(dialog);
            answer(dialog);
        }
        Form.EndInvoke(run);
    }

    /// <summary>
    /// An answer that types text into the window's text box (when given) and closes it with the
    /// result.
    /// </summary>
    public static Action<Form> Answer(DialogResult result, string text = null)
    {
        return dialog => dialog.Invoke(new Action(() =>
        {
            if (text != null)
            {
                dialog.Controls.OfType<TextBox>().First().Text = text;
            }
            dialog.DialogResult = result;
        }));
    }

    /// <summary>
    /// An answer that keeps all the window's text (its title, its controls' and a message box's
    /// message) before closing it with the result.
    /// </summary>
    public static Action<Form> Read(List<string> texts, DialogResult result = DialogResult.OK)
    {
        return dialog => dialog.Invoke(new Action(() =>
        {
            FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            texts.Add(dialog.Text + "|" + (message == null ? "" : message.GetValue(dialog)) + "|" + Texts(dialog));
            dialog.DialogResult = result;
        }));
    }

    static string Texts(Control control)
    {
        return string.Join("|", control.Controls.Cast<Control>().Select(c => c.Text + "|" + Texts(c)));
    }
}
