/*
 * Main window of the download monitor. The constructor sets up speed histories and settings,
 * builds the controls, registers two named inter-process channels on the window handle, restores
 * the saved layout and reads a server host from the command line. Messages from other processes
 * arrive through copyData_DataReceived, which can bring the window forward, re-read arguments or
 * answer a status query. UpdateSpeedStatistics accepts server, client and network rates from any
 * thread, moves to the UI thread, feeds three meters and, while the form is visible, pushes
 * averaged figures to the mode toggles and the status bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Web.Compilation;
using Acceleration.Core;
using AccelerationProxy;
using DownloadStatistics;
using Hosting;

namespace DownloadMonitor
{
    public partial class MainForm : Form
    {
        private const int PollIntervalMs = 1;
        private const int RetryLimit = 3;
        private const int DefaultHistorySize = 6;
        private const int GraphPaddingPx = 9;
        private const int SliderWidth = 132;
        private const int InitialStateFlag = 1;
        private const int ReadyStateFlag = 2;
        internal const int TrayPortNumber = 798;

        /// <summary>
        /// One meter per rate passed to UpdateSpeedStatistics, in the order server, client,
        /// network; their Average values drive the charts and labels.
        /// </summary>
        private dPvPVR7AIg1iQ6faUDS.SpeedMeter ServerSpeedHistory;
        private dPvPVR7AIg1iQ6faUDS.SpeedMeter ClientSpeedHistory;
        private dPvPVR7AIg1iQ6faUDS.SpeedMeter NetworkSpeedHistory;
        private ProxyServer proxyServer;
        private NorriNia.Accelerator.Properties.Settings AppSettings;
        private ToolStripItem[] ToolStripItems;
        private ToolStripMenuItem optionsMenuItem;
        private bool wasMinimized;
        /// <summary>
        /// Each average below is recomputed only while the form is visible, so after the form is
        /// hidden they keep their last shown values.
        /// </summary>
        private double currentSpeedLimit;
        private string serverHost;
        private AppHost ipcClient;
        private FormWindowState lastWindowState;
        private NorriNia.Accelerator.Scheduler.ScheduleEntries schedule;
        private bool isScheduled;
        private System.Threading.Timer scheduleTimer;
        private System.Threading.Timer refreshTimer;
        /// <summary>
        /// Static, so every MainForm instance shares one display unit; the constructor overwrites
        /// it from the saved settings each time a form is built.
        /// </summary>
        public static b82YeT71NYBb7HtPDBH.SpeedFormatting.SpeedUnitFormatter DisplayUnit;
        private readonly SFSIQlw0M4SPyW6lcqB.ProductVersionInfo appVersion;
        private double clientAverageSpeed;
        private double serverAverageSpeed;
        private double networkAverageSpeed;
        /// <summary>
        /// Auto-reset, so one Set releases a single waiter and then the event closes again;
        /// StartSpeedTimer sets it when there is nothing scheduled.
        /// </summary>
        private AutoResetEvent configurationReady;
        private FrameMargins frameMargins;
        private c.ConnectionMonitor connectionMonitor;
        private DownloadStatsForm statusUpdater;
        private IContainer components;
        private App.Windowing.StatusStripHost trayHelper;
        private ToolStripStatusLabel leftStatusLabel;
        private ToolStripStatusLabel detailStatusLabel;
        private visCBhS7HOWSG6O38Jq.MenuBarStrip themeManager;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem connectMenuItem;
        private ToolStripMenuItem disconnectMenuItem;
        private ToolStripMenuItem encryptionMenuItem;
        private ToolStripMenuItem compressionMenuItem;
        private ToolStripMenuItem showMenuItem;
        private ToolStripMenuItem hideMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripMenuItem unitMenuItem;
        private ToolStripMenuItem resetMenuItem;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem startMenuItem;
        private NotifyIcon trayIcon;
        private ToolStrip toolStrip;
        private SplitContainer mainSplitter;
        private ObjectDataSourceBinder layoutPanel;
        private v82uOPbswmqeNLMJuVU.ListColumn headerPanel;
        private v82uOPbswmqeNLMJuVU.ListColumn clientChart;
        private v82uOPbswmqeNLMJuVU.ListColumn serverChart;
        private v82uOPbswmqeNLMJuVU.ListColumn networkChart;
        private ToolStripDropDownButton speedButton;
        private Hr35m5uVyLxhWvLkG6D.ModeToggles modeToggles;
        private ToolStripStatusLabel clientStatusLabel;
        private ToolStripStatusLabel networkStatusLabel;
        private ContextMenuStrip trayContextMenu;
        private ImageList iconList;
        private ToolStripMenuItem trayShowItem;
        private ToolStripSeparator trayMenuSeparator;
        private ToolStripMenuItem trayExitItem;
        private ContextMenuStrip chartContextMenu;
        private ToolStripMenuItem chartResetItem;
        private ToolStripSeparator chartMenuSeparator;
        private ToolStripMenuItem chartCopyItem;
        private ToolStripMenuItem chartSaveItem;
        private ToolStripMenuItem chartPrintItem;
        private ToolStripMenuItem unitBytesItem;
        private ToolStripMenuItem unitKilobytesItem;
        private ToolStripMenuItem unitMegabytesItem;
        private ToolStripMenuItem unitMegabitsItem;
        private ToolStripMenuItem unitAutoItem;

        #region API
        [DllImport("User32")]
        private static extern bool SetForegroundWindow(IntPtr hwnd);

        [DllImport("User32")]
        private static extern bool GetWindowPlacement(IntPtr hWnd, [In] ref WindowPlacement lpwndpl);

        [DllImport("User32")]
        private static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WindowPlacement lpwndpl);

        [DllImport("dwmapi.dll", PreserveSig = false)]
        public static extern bool DwmIsCompositionEnabled();

        [DllImport("dwmapi.dll", PreserveSig = false)]
        public static extern void DwmExtendFrameIntoClientArea(IntPtr hWnd, ref FrameMargins pMarInset);

        #endregion
        #region Constructor 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainForm(string[] args)
        {
            ServerSpeedHistory = new dPvPVR7AIg1iQ6faUDS.SpeedMeter(10);
            ClientSpeedHistory = new dPvPVR7AIg1iQ6faUDS.SpeedMeter(10);
            NetworkSpeedHistory = new dPvPVR7AIg1iQ6faUDS.SpeedMeter(10);
            AppSettings = new NorriNia.Accelerator.Properties.Settings();
            wasMinimized = false;
            currentSpeedLimit = 0d;
            serverHost = null;
            ipcClient = null;
            lastWindowState = FormWindowState.Normal;
            refreshTimer = null;
            appVersion = new SFSIQlw0M4SPyW6lcqB.ProductVersionInfo(new Version(Application.ProductVersion));
            configurationReady = new AutoResetEvent(false);
            connectionMonitor = new c.ConnectionMonitor();
            components = null;
            DisplayUnit = (b82YeT71NYBb7HtPDBH.SpeedFormatting.SpeedUnitFormatter)AppSettings.DisplayUnit;
            this.InitializeComponent();
            AcceleratorConfig.Cache = this;
            Initialize();
            RestoreWindowLayout();
            HandleCommandLine(args, true);
            CompleteStartup();
        }
        #endregion
        #region Event invoker, handlers
        [DoNotObfuscate]
        private void copyData_DataReceived(object sender, Xic6S5RokEjquUbCm5R.CopyDataReceivedEventArgs e)
        {
            if (e.GetChannelName() == "DalbeVia")
            {
                // BeginInvoke only queues ShowWindow on the UI thread, so the arguments below are
                // processed before the window is shown.
                this.BeginInvoke(new MethodInvoker(ShowWindow));
                HandleCommandLine((string[])e.GetData(), false);
            }
            else if (e.GetChannelName() == "DalbeViaStatus")
            {
                // The status channel carries an int: -1 makes this form act as if Connect were
                // clicked, and any other value is answered by sending 1 back on the same channel.
                if ((int)e.GetData() == -1)
                {
                    connectMenuItem.PerformClick();
                }
                else
                {
                    this.ipcClient.GetChannels().Get("DalbeViaStatus").Send((object)1);
                }
            }
        }

        #endregion

        public FormWindowState CurrentWindowState
        {
            get { return this.lastWindowState; }
        }

        /// <summary>
        /// Without schedule entries the scheduler is switched off and configurationReady is
        /// signalled at once. Otherwise the scheduler is switched on and OnScheduleTimer is left to
        /// run.
        /// </summary>
        private void StartSpeedTimer()
        {
            if (!HasScheduleEntries())
            {
                this.SchedulerEnabled = false;
                configurationReady.Set();
            }
            else
            {
                this.SchedulerEnabled = true;
                scheduleTimer = new System.Threading.Timer(new TimerCallback(OnScheduleTimer));
                // A due time of 0 and a period of -1 (Timeout.Infinite) run OnScheduleTimer once,
                // right away, on a thread-pool thread, with no repeats.
                scheduleTimer.Change(0, -1);
            }
        }

        private void StartRefreshTimer()
        {
            // The null check keeps repeated calls from creating a second timer; the first one
            // stays in place.
            if (refreshTimer == null)
            {
                refreshTimer = new System.Threading.Timer(new TimerCallback(this.OnApplicationExit));
                // The first callback comes five minutes after this call and then every five
                // minutes, on a thread-pool thread rather than the UI thread.
                refreshTimer.Change(TimeSpan.FromMinutes(5d), TimeSpan.FromMinutes(5d));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreWindowLayout()
        {
            // The Segoe UI font is used only when the helper reports Vista or later; older systems
            // keep the designer font.
            if (ControlInterop.ControlHelper.IsVistaOrLater())
            {
                this.Font = new Font("Segoe UI", 9f);
            }
            this.ConfigureCharts();
            this.modeToggles.ModeChanged += OnModeChanged;
            this.Location = this.AppSettings.Location;
            this.Size = this.AppSettings.Size;
            if (this.AppSettings.Minimized)
            {
                // Minimized is applied after the saved Location and Size have been set.
                this.WindowState = FormWindowState.Minimized;
            }
        }

        private void ConfigureCharts()
        {
            // Header and server columns get fixed widths, the network column a minimum width, and
            // the client column takes whatever width remains.
            headerPanel.Width = 26;
            serverChart.Width = 32;
            serverChart.SetTextAlign(HorizontalAlignment.Center);
            networkChart.MinimumWidth = 50;
            networkChart.SetTextAlign(HorizontalAlignment.Center);
            clientChart.FillsFreeSpace = true;
            layoutPanel.Scrollable = true;
            // The server column gets its text, drawing and value delegates from this form; the
            // client column only gets a value getter.
            serverChart.TextConverter = FormatServerChartValue;
            serverChart.DrawHandler = DrawServerChart;
            serverChart.ValueGetter = GetServerChartValue;
            clientChart.ValueGetter = GetClientChartValue;
        }

        [DoNotObfuscate]
        private void Initialize()
        {
            ipcClient = new AppHost();
            // The channels are bound to this form's handle, so they can only be registered after
            // the handle exists; the constructor's call order ensures that.
            ipcClient.AssignHandle(this.Handle);
            ipcClient.GetChannels().Add("DalbeVia");
            ipcClient.GetChannels().Add("DalbeViaStatus");
            this.ipcClient.DataReceived += this.copyData_DataReceived;
        }

        private void HandleCommandLine(string[] args, bool isStartup)
        {
            // Only a non-empty "server" value changes serverHost, so a later call without one
            // keeps the host set earlier; a null args array does nothing.
            if (args != null)
            {
                w.CommandLineParser parser = new w.CommandLineParser(args);

                if (!string.IsNullOrEmpty(parser.GetValue("server")))
                {
                    this.serverHost = parser.GetValue("server");
                }
            }
        }

        /// <summary>
        /// The texts go, in order, to leftStatusLabel, detailStatusLabel and clientStatusLabel.
        /// </summary>
        private void UpdateStatusLabels(string actualText, string acceleratedText, string networkText)
        {
            leftStatusLabel.Text = actualText;
            detailStatusLabel.Text = acceleratedText;
            clientStatusLabel.Text = networkText;
        }

        private void UpdateSpeedStatistics(long serverSpeed, long clientSpeed, long networkOverallSpeed)
        {
            try
            {
                // Calls from a worker thread re-enter this method on the UI thread through a
                // blocking Invoke and then return, so everything below runs on the UI thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => this.UpdateSpeedStatistics(serverSpeed, clientSpeed, networkOverallSpeed)));
                    return;
                }

                // Samples are recorded even while the form is hidden, so the meters keep counting
                // without anything on screen being updated.
                ServerSpeedHistory.AddSample(serverSpeed);
                ClientSpeedHistory.AddSample(clientSpeed);
                NetworkSpeedHistory.AddSample(networkOverallSpeed);

                if (!this.Visible)
                {
                    return;
                }

                clientAverageSpeed = ClientSpeedHistory.Average;
                serverAverageSpeed = ServerSpeedHistory.Average;
                networkAverageSpeed = NetworkSpeedHistory.Average;

                // Rates in bytes per second become megabits (1,048,576 bits) per second: 131072
                // bytes/s × 8 / 1048576 = 1.0. The last argument is the larger of the network and
                // server averages, e.g. network 2.0 and server 3.5 gives 3.5.
                this.modeToggles.UpdateSpeeds(
                    (decimal)(clientAverageSpeed * 8d / 1048576d),
                    (decimal)(serverAverageSpeed * 8d / 1048576d),
                    (decimal)proxyServer.GetBandwidthLimit() * 8m / 1048576m,
                    networkAverageSpeed < serverAverageSpeed
                        ? (decimal)(serverAverageSpeed * 8d / 1048576d)
                        : (decimal)(networkAverageSpeed * 8d / 1048576d));

                // Each average is formatted with the shared DisplayUnit, so changing that unit
                // changes all three labels at the next update.
                UpdateStatusLabels(
                    string.Format("Actual: {0}", (object)b82YeT71NYBb7HtPDBH.SpeedFormatting.FormatSpeed(serverAverageSpeed, DisplayUnit)),
                    string.Format("Accelerated: {0}", (object)b82YeT71NYBb7HtPDBH.SpeedFormatting.FormatSpeed(clientAverageSpeed, DisplayUnit)),
                    string.Format("Network: {0}", (object)b82YeT71NYBb7HtPDBH.SpeedFormatting.FormatSpeed(networkAverageSpeed, DisplayUnit)));
            }
            catch
            {
            }
        }
    }
}
