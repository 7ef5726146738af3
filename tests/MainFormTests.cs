using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Acceleration.Core;
using AccelerationProxy;
using Grid;
using Hr35m5uVyLxhWvLkG6D;
using NorriNia.Accelerator.Properties;
using NorriNia.Accelerator.Scheduler;
using Reporting;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

/// <summary>
/// The jobs of the main window, in the program TestProgram starts. File > Exit ends that window,
/// so its test runs last.
/// </summary>
[TestCaseOrderer("MainFormTests+ExitLast", "NorriNia.Accelerator.Tests")]
public class MainFormTests
{
    public class ExitLast : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(test => test.TestMethod.Method.Name.StartsWith("Exit"));
        }
    }

    /// <summary>
    /// Each test starts with the rate unlimited.
    /// </summary>
    public MainFormTests()
    {
        TestProgram.Ui(() => SpeedItem("0").PerformClick());
    }

    static T Get<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    static T Form<T>(string name)
    {
        return TestProgram.Field<T>(name);
    }

    [Fact]
    public void StartShowsTheWindowInItsSavedPlaceAndALaterStartHandsOverItsCommandLine()
    {
        TestProgram.Ui(() =>
        {
            Assert.True(TestProgram.Form.Visible);
            Assert.Equal(TestProgram.SavedLocation, TestProgram.Form.Location);
            Assert.Equal(TestProgram.SavedSize, TestProgram.Form.Size);
            Assert.Equal(4, Form<ListView>("layoutPanel").Columns.Count);
            Assert.True(Form<Control>("modeToggles").Visible && Form<Control>("trayHelper").Visible);
            Assert.True(Form<NotifyIcon>("trayIcon").Visible);
            TestProgram.Form.Hide();
        });
        // A second start of the program hands its command line to this copy and exits.
        using (var second = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(DownloadMonitor.MainForm).Assembly.Location + "\" -server us") { UseShellExecute = false }))
        {
            Assert.True(second.WaitForExit(30000));
            Assert.Equal(0, second.ExitCode);
        }
        Assert.True(SpinWait.SpinUntil(() => TestProgram.Ui(() => TestProgram.Form.Visible), 5000));
        Assert.Equal("us", Form<string>("serverHost"));
    }

    static readonly MethodInfo mouseClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);

    static ToolStripItem SpeedItem(string name)
    {
        return Form<ToolStripItem[]>("ToolStripItems").First(item => item.Name == name);
    }

    static string SpeedLabel()
    {
        return TestProgram.Ui(() => Form<ToolStripItem>("speedButton").Text);
    }

    /// <summary>
    /// Downloads an article of about the given size through the program's proxy, then waits for
    /// two of the proxy's one-second reports.
    /// </summary>
    static void Download(int size)
    {
        using (var reader = new ProxyServerTests.Newsreader())
        {
            reader.ReadLine();
            string id = ProxyServerTests.PostArticle(reader, size);
            Assert.StartsWith("220", reader.Send("ARTICLE " + id));
            reader.ReadBlock();
        }
        Thread.Sleep(2100);
    }

    [Fact]
    public void SessionShowsInTheListAndMovesTheChartAndTheSpeedLabels()
    {
        ListView list = Form<ListView>("layoutPanel");
        using (var reader = new ProxyServerTests.Newsreader())
        {
            reader.ReadLine();
            reader.Send("GROUP misc.test");
            Assert.True(SpinWait.SpinUntil(() => TestProgram.Ui(() => list.VirtualListSize == 1 && list.Items[0].SubItems[3].Text == "GROUP misc.test"), 5000));
            ClientSession session = TestProgram.Proxy.GetSessions()[0];
            TestProgram.Ui(() => Assert.Equal(new[] { session.ConnNumber.ToString(), "", "0" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(cell => cell.Text)));
        }
        Assert.True(SpinWait.SpinUntil(() => TestProgram.Ui(() => list.VirtualListSize == 0), 5000));
        Download(300000);
        decimal[] point = Get<List<decimal[]>>(Form<ModeToggles>("modeToggles"), "points").Last();
        Assert.True(point[0] > 0 && point[1] > 0 && point[3] > 0);
        Assert.Matches(@"^Actual: [1-9][0-9.]* KB/s$", TestProgram.Ui(() => Form<ToolStripItem>("leftStatusLabel").Text));
        Assert.Matches(@"^Accelerated: [1-9][0-9.]* KB/s$", TestProgram.Ui(() => Form<ToolStripItem>("detailStatusLabel").Text));
        // This download went over loopback, which the network figure leaves out.
        Assert.Matches(@"^Network: [0-9.]+ KB/s$", TestProgram.Ui(() => Form<ToolStripItem>("clientStatusLabel").Text));
    }

    [Theory]
    [InlineData("speedButton", "-1", "Speed Limit: Pause", -1)]
    [InlineData("hideMenuItem", "0.5", "Speed Limit: 64.0 KB/s", 65536)]
    [InlineData("chartResetItem", "-2", "Speed Limit: Auto", -2)]
    [InlineData("modeToggles", "5", "Speed Limit: 640.0 KB/s", 655360)]
    public void RateLimitFromEachMenuReachesTheProxyTheLabelAndTheNextStart(string menu, string rate, string label, long limit)
    {
        ToolStripItem choice = SpeedItem(rate);
        TestProgram.Ui(() =>
        {
            ToolStrip expected;
            if (menu == "modeToggles")
            {
                mouseClick.Invoke(Form<Control>(menu), new object[] { new MouseEventArgs(MouseButtons.Right, 1, 200, 60, 0) });
                expected = Form<ToolStrip>("trayContextMenu");
            }
            else if (menu == "hideMenuItem")
            {
                Form<ToolStripMenuItem>("disconnectMenuItem").ShowDropDown();
                expected = Form<ToolStripMenuItem>(menu).DropDown;
            }
            else
            {
                if (menu == "chartResetItem")
                {
                    // The tray icon's menu is open.
                    Form<ContextMenuStrip>("chartContextMenu").Show(0, 0);
                }
                Form<ToolStripItem>(menu).PerformClick();
                expected = Form<ToolStripDropDownItem>(menu).DropDown;
            }
            Assert.Same(expected, choice.Owner);
            choice.PerformClick();
        });
        Assert.Equal(limit, TestProgram.Proxy.GetBandwidthLimit());
        Assert.Equal(label, SpeedLabel());
        Assert.Equal(rate, new Settings().SpeedLimit);
    }

    [Fact]
    public void CustomRateTakesAPositiveNumberOfMbpsAndIgnoresTheRest()
    {
        ToolStripItem custom = SpeedItem("CustomRate");
        TestProgram.Modal(() => custom.PerformClick(), TestProgram.Answer(DialogResult.OK, "4"));
        Assert.Equal(4 * 131072, TestProgram.Proxy.GetBandwidthLimit());
        Assert.Equal("4", new Settings().UserSpeedLimit);
        Assert.True(TestProgram.Ui(() => ((ToolStripMenuItem)SpeedItem("4")).Checked));
        foreach (string bad in new[] { "", "fast", "-3" })
        {
            TestProgram.Modal(() => custom.PerformClick(), TestProgram.Answer(DialogResult.OK, bad));
            Assert.Equal(4 * 131072, TestProgram.Proxy.GetBandwidthLimit());
        }
    }

    // Menu values are units of 131072 bytes a second; the markers -2, -1 and 0 stay as they are.
    [Theory]
    [InlineData("-2", -2)]
    [InlineData("0.25", 32768)]
    [InlineData("2.5", 327680)]
    [InlineData("20000", 1310720000)]
    [InlineData("-5", 0)]
    [InlineData("fast", 0)]
    public void RatesBecomeBytesASecond(string rate, long bytes)
    {
        Assert.Equal(bytes, (long)typeof(DownloadMonitor.MainForm).GetMethod("ParseSpeedToBytes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TestProgram.Form, new object[] { rate }));
    }

    [Fact]
    public void ChartTogglesTurnAutomaticAndPauseOnAndOff()
    {
        var chart = Form<ModeToggles>("modeToggles");
        Action<int> click = toggle => TestProgram.Ui(() =>
        {
            Point centre = ModeToggles.ToggleBounds(toggle).Location + new Size(10, 9);
            mouseClick.Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, centre.X, centre.Y, 0) });
        });
        click(0);
        Assert.Equal(-2, TestProgram.Proxy.GetBandwidthLimit());
        Assert.Equal("-2", new Settings().SpeedLimit);
        // Within a second the proxy tunes the automatic limit; Pause still turns it into a pause.
        Thread.Sleep(1100);
        click(1);
        Assert.Equal(-1, TestProgram.Proxy.GetBandwidthLimit());
        Assert.False(chart.GetAutomatic());
        click(1);
        Assert.Equal(0, TestProgram.Proxy.GetBandwidthLimit());
        Assert.Equal("Speed Limit: Unlimited", SpeedLabel());
    }

    // A block at this day and hour gives its limit; outside every block the limit is lifted.
    [Theory]
    [InlineData(0, 2d, "Scheduler Limit: 256.0 KB/s")]
    [InlineData(3, 0d, "Scheduler Limit: Unlimited")]
    public void SchedulerSavesTheWeekAndAppliesTheBlockOfNow(int hoursAway, double rate, string label)
    {
        Form<ScheduleEntries>("schedule").Clear();
        TestProgram.Ui(() => SpeedItem("1").PerformClick());
        DateTime at = DateTime.Now.AddHours(hoursAway);
        TestProgram.Modal(() => Form<ToolStripItem>("trayShowItem").PerformClick(), dialog => dialog.Invoke(new Action(() =>
        {
            var schedule = (ScheduleDialog)dialog;
            var cell = new MouseEventArgs(MouseButtons.Left, 1, ScheduleDialog.GridLeft + at.Hour * ScheduleDialog.CellSize + 5, ScheduleDialog.GridTop + (int)at.DayOfWeek * ScheduleDialog.CellSize + 5, 0);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(schedule.grid, new object[] { cell });
            schedule.limitBox.SelectedIndex = Array.IndexOf(ScheduleDialog.Limits, 2d);
            schedule.setButton.PerformClick();
            schedule.okButton.PerformClick();
        })));
        ScheduleEntry saved = Assert.Single(new StatusTracker().Schedule);
        Assert.Equal(new[] { (int)at.DayOfWeek, at.Hour, 2 }, new[] { saved.StartRow, saved.StartCol, (int)saved.SpeedLimit });
        TestProgram.Ui(() => SpeedItem("-3").PerformClick());
        Assert.True(SpinWait.SpinUntil(() => TestProgram.Proxy.GetBandwidthLimit() == (long)(rate * 131072) && SpeedLabel() == label, 5000));
        // With the week emptied, a tick leaves the limit and turns Automatic on only for -2.
        Form<ScheduleEntries>("schedule").Clear();
        Form<ModeToggles>("modeToggles").SetAutomatic(true);
        TestProgram.Ui(() => SpeedItem("-3").PerformClick());
        Assert.True(SpinWait.SpinUntil(() => !Form<ModeToggles>("modeToggles").GetAutomatic(), 5000));
    }

    [Fact]
    public void StatisticsAddTheDownloadAndTheirWindowRefreshesAndResetsThem()
    {
        AcceleratorConfig.Store.Reset();
        Download(200000);
        long today = AcceleratorConfig.Store.Days[0].Bytes;
        Assert.InRange(today, 200000 - 2 * 8192, 210000);
        TestProgram.Modal(() => Form<ToolStripItem>("trayExitItem").PerformClick(), dialog =>
        {
            var list = Get<ListView>(dialog, "objectListView1");
            Func<string> shown = () => (string)dialog.Invoke(new Func<string>(() => list.Items[0].SubItems[1].Text));
            Assert.Equal(Formatting.DateValue.FormatBytes(today), shown());
            AcceleratorConfig.Store.AddBytes(1 << 20);
            dialog.Invoke(new Action(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { new KeyEventArgs(Keys.F5) })));
            Assert.Equal(Formatting.DateValue.FormatBytes(today + (1 << 20)), shown());
            AcceleratorConfig.Store.AddBytes(1 << 20);
            dialog.Invoke(new Action(() => Get<Button>(dialog, "cmdRefresh").PerformClick()));
            Assert.Equal(Formatting.DateValue.FormatBytes(today + (2 << 20)), shown());
            TestProgram.Modal(() => Get<Button>(dialog, "cmdClear").PerformClick(), TestProgram.Answer(DialogResult.Yes));
            Assert.Empty(AcceleratorConfig.Store.Days);
            Assert.Empty(NorriNia.Accelerator.Stats.LoadFromFile());
            dialog.Invoke(new Action(dialog.Close));
        });
    }

    [Fact]
    public void DisplayUnitChangesEverySpeedText()
    {
        TestProgram.Ui(() => SpeedItem("2").PerformClick());
        foreach (var unit in new[] { Tuple.Create("unitMegabitsItem", "1.00 Mbps", "2.00 Mbps", 1), Tuple.Create("unitAutoItem", "0.13 MB/s", "0.25 MB/s", 2), Tuple.Create("unitMegabytesItem", "128.0 KB/s", "256.0 KB/s", 0) })
        {
            TestProgram.Ui(() => Form<ToolStripItem>(unit.Item1).PerformClick());
            Assert.Equal(unit.Item4, new Settings().DisplayUnit);
            Assert.Equal(unit.Item2, SpeedItem("1").Text);
            Assert.Equal("Speed Limit: " + unit.Item3, SpeedLabel());
            string suffix = unit.Item2.Split(' ')[1];
            Assert.True(SpinWait.SpinUntil(() => TestProgram.Ui(() => Form<ToolStripItem>("leftStatusLabel").Text).EndsWith(suffix), 3000));
        }
    }

    [Fact]
    public void OptionsTurnSslAndCompressionOnForTheProxyAndTheNextStart()
    {
        Action toggleBoth = () => TestProgram.Ui(() =>
        {
            Form<ToolStripItem>("encryptionMenuItem").PerformClick();
            Form<ToolStripItem>("compressionMenuItem").PerformClick();
        });
        toggleBoth();
        Assert.True(TestProgram.Proxy.GetReuseConnections() && TestProgram.Proxy.GetUseCompression());
        Assert.True(new Settings().UseEncryption && new Settings().UseCompression);
        ListView list = Form<ListView>("layoutPanel");
        using (var reader = new ProxyServerTests.Newsreader())
        {
            reader.ReadLine();
            Assert.StartsWith("211", reader.Send("GROUP misc.test"));
            Assert.True(SpinWait.SpinUntil(() => TestProgram.Ui(() => list.VirtualListSize == 1 && list.Items[0].SubItems[1].Text == "SSL"), 5000));
        }
        toggleBoth();
        Assert.False(TestProgram.Proxy.GetReuseConnections() || TestProgram.Proxy.GetUseCompression());
    }

    [Fact]
    public void HelpOpensItsPagesChecksForUpdatesAndShowsAbout()
    {
        // Mono cannot hand a web address to a browser, so each item names its page instead.
        var pages = new List<string>();
        foreach (string item in new[] { "aboutMenuItem", "unitMenuItem", "resetMenuItem" })
        {
            TestProgram.Modal(() => Form<ToolStripItem>(item).PerformClick(), TestProgram.Read(pages));
        }
        Assert.Contains("support/guide.aspx", pages[0]);
        Assert.Contains("support/ in", pages[1]);
        Assert.Contains("signup", pages[2]);

        string version = "/var/tmp/norrinia-updateservice/Accelerator/version";
        string served = File.ReadAllText(version);
        var texts = new List<string>();
        try
        {
            File.WriteAllText(version, "9.9.9");
            TestProgram.Modal(() => Form<ToolStripItem>("unitBytesItem").PerformClick(), TestProgram.Read(texts, DialogResult.No));
            File.WriteAllText(version, "1.0.0");
            TestProgram.Modal(() => Form<ToolStripItem>("unitBytesItem").PerformClick(), TestProgram.Read(texts));
        }
        finally
        {
            File.WriteAllText(version, served);
        }
        Assert.Contains("NorriNia Accelerator 9.9.9 is available", texts[0]);
        Assert.Contains("latest version", texts[1]);

        TestProgram.Modal(() => Form<ToolStripItem>("startMenuItem").PerformClick(), TestProgram.Read(texts));
        Assert.StartsWith("About NorriNia Accelerator|", texts[2]);
        Assert.Contains("|NorriNia Accelerator|", texts[2]);
        Assert.Contains("|Version 1.0.0.0|", texts[2]);
        Assert.Contains("|Copyright © NorriNia|", texts[2]);
    }

    [Fact]
    public void CrashShowsItsMessageAsksToSendAndShowsTheReport()
    {
        // The handlers AppStartup.Main gives its reporter, and the window it shows the report in.
        Type startup = typeof(DownloadMonitor.MainForm).Assembly.GetType("Bootstrap.AppStartup");
        var reporter = new CrashReporter();
        foreach (var join in new[] { Tuple.Create("MessageRequested", "ShowCrashMessage"), Tuple.Create("UploadRequested", "UploadCrashReport"), Tuple.Create("LogRequested", "AppendCrashReport") })
        {
            typeof(CrashReporter).GetEvent(join.Item1).AddEventHandler(reporter, Delegate.CreateDelegate(typeof(CrashReporter.CrashEventHandler), startup.GetMethod(join.Item2, BindingFlags.NonPublic | BindingFlags.Static)));
        }
        startup.GetField("mainForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, TestProgram.Form);
        var texts = new List<string>();
        TestProgram.Modal(() => reporter.Report(new InvalidOperationException("boom")), TestProgram.Read(texts, DialogResult.No), TestProgram.Read(texts), TestProgram.Read(texts));
        Assert.Contains("Do you want to send an error report?", texts[0]);
        Assert.Contains("[Message]\r\nboom\r\n\r\n[Version]", texts[1]);
        Assert.Contains("Crash Report", texts[2]);
        Assert.Contains("[Message]\r\nboom", texts[2]);
    }

    [Fact]
    public void MinimizingHidesTheWindowInTheTrayAndADoubleClickBringsItBack()
    {
        TestProgram.Ui(() => TestProgram.Form.WindowState = FormWindowState.Minimized);
        Assert.True(SpinWait.SpinUntil(() => !TestProgram.Ui(() => TestProgram.Form.Visible), 5000));
        TestProgram.Ui(() => typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form<NotifyIcon>("trayIcon"), new object[] { EventArgs.Empty }));
        Assert.True(SpinWait.SpinUntil(() => TestProgram.Ui(() => TestProgram.Form.Visible && TestProgram.Form.WindowState == FormWindowState.Normal), 5000));
    }

    [Fact]
    public void ExitSavesTheSettingsAndTheStatisticsAndQuits()
    {
        AcceleratorConfig.Store.AddBytes(12345);
        var place = new Point(70, 80);
        TestProgram.Ui(() =>
        {
            TestProgram.Form.Location = place;
            Form<ToolStripItem>("connectMenuItem").PerformClick();
        });
        Assert.True(SpinWait.SpinUntil(() => TestProgram.Form.IsDisposed, 5000));
        Assert.Equal(place, new Settings().Location);
        // The window was brought back from the tray before: it starts shown next time.
        Assert.False(new Settings().Minimized);
        Assert.True(NorriNia.Accelerator.Stats.LoadFromFile()[0].Bytes >= 12345);
        Assert.False(Form<NotifyIcon>("trayIcon").Visible);
    }
}
