using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AboutDialogs;
using Acceleration.Core;
using Acceleration.Updates;
using AccelerationProxy;
using b82YeT71NYBb7HtPDBH;
using DownloadStatistics;
using Grid;
using Microsoft.VisualBasic;
using NorriNia.Accelerator.Scheduler;
using UpdateEvents;

namespace DownloadMonitor
{
    public partial class MainForm
    {
        /// <summary>
        /// The speed menu's entry for the user's own rate (Custom...).
        /// </summary>
        private ToolStripMenuItem nRywFeZZEF;

        [StructLayout(LayoutKind.Sequential)]
        private struct WindowPlacement
        {
            public int Length;
            public int Flags;
            public int ShowCmd;
            public Point MinPosition;
            public Point MaxPosition;
            public int NormalLeft;
            public int NormalTop;
            public int NormalRight;
            public int NormalBottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct FrameMargins
        {
            public int Left;
            public int Right;
            public int Top;
            public int Bottom;
        }

        private static Color ChartBackgroundColor()
        {
            return Color.White;
        }

        /// <summary>
        /// The network speed's line; its status label uses a darker shade of it.
        /// </summary>
        private static Color ChartPenColor()
        {
            return Color.Orange;
        }

        private static Color NetworkLabelColor()
        {
            return Color.DarkOrange;
        }

        private void CompleteStartup()
        {
            schedule = AcceleratorConfig.Tracker.Schedule;
            BuildSpeedMenu();
            StartProxy();
            Updater updater = Updater.Create(appVersion.Version);
            updater.UpdateChecked += OnUpdateChecked;
            updater.AutoCheckEnabled = true;
        }

        private void RecordDownloadedBytes(long requested, long received, long interfaceBytes)
        {
            AcceleratorConfig.Store.AddBytes(received);
        }

        private bool HasScheduleEntries()
        {
            return schedule != null && schedule.Count > 0;
        }

        /// <summary>
        /// The limit of the schedule's block for this day of the week and hour, or 0 (unlimited)
        /// outside every block.
        /// </summary>
        private double GetScheduledSpeed()
        {
            DateTime now = DateTime.Now;
            ScheduleEntry entry = schedule.FindAt(new GridPoint { Row = (int)now.DayOfWeek, Column = now.Hour });
            return entry == null ? 0d : entry.SpeedLimit;
        }

        private void SpeedHandler(object sender, EventArgs e)
        {
            SetSpeedLimit(((ToolStripItem)sender).Name);
        }

        /// <summary>
        /// Applies a menu value (see BuildSpeedMenu) to the proxy, the toggles, the menu and the
        /// label, and keeps it for the next start. It ends the scheduler's control.
        /// </summary>
        private void SetSpeedLimit(string rate)
        {
            double value;
            double.TryParse(rate, out value);
            SchedulerEnabled = false;
            AppSettings.SpeedLimit = rate;
            AppSettings.Save();
            proxyServer.SetBandwidthLimit(ParseSpeedToBytes(rate));
            modeToggles.SetAutomatic(value == -2);
            modeToggles.SetPaused(value == -1);
            CheckSpeedMenuItem(value);
            ApplySpeedLimit(rate);
        }

        /// <summary>
        /// Asks for a rate in Mbps (131072 bytes a second each); empty, unreadable or non-positive
        /// input changes nothing.
        /// </summary>
        private void CustomSpeedSetClick(object sender, EventArgs e)
        {
            string text = Interaction.InputBox("Rate limit in Mbps:", AcceleratorConfig.DisplayName, AppSettings.UserSpeedLimit, -1, -1);
            double value;
            if (!double.TryParse(text, out value) || value <= 0)
            {
                return;
            }
            AppSettings.UserSpeedLimit = value.ToString();
            nRywFeZZEF.Name = AppSettings.UserSpeedLimit;
            nRywFeZZEF.Text = SpeedFormatting.Format(value * 131072, DisplayUnit);
            SetSpeedLimit(AppSettings.UserSpeedLimit);
        }

        /// <summary>
        /// A click on the chart flipped its Automatic or Pause toggle: a toggle turned on sets its
        /// limit, one turned off lifts the limit. Which one flipped is told by Pause, since only
        /// Pause keeps its -1 limit in the proxy: the proxy replaces an automatic -2 with the
        /// limit it tunes.
        /// </summary>
        private void OnModeChanged(object sender, EventArgs e)
        {
            bool pauseChanged = modeToggles.GetPaused() != (proxyServer.GetBandwidthLimit() == -1);
            bool on = pauseChanged ? modeToggles.GetPaused() : modeToggles.GetAutomatic();
            SetSpeedLimit(!on ? "0" : pauseChanged ? "-1" : "-2");
        }

        /// <summary>
        /// Writes the speeds of the menu and the limit's label in the current display unit.
        /// </summary>
        private void RefreshSpeedDisplay()
        {
            foreach (ToolStripItem item in ToolStripItems)
            {
                double rate;
                if (item is ToolStripMenuItem && double.TryParse(item.Name, out rate) && rate > 0)
                {
                    item.Text = SpeedFormatting.Format(rate * 131072, DisplayUnit);
                }
            }
            unitMegabytesItem.Checked = DisplayUnit == SpeedFormatting.SpeedUnitFormatter.KBps;
            unitMegabitsItem.Checked = DisplayUnit == SpeedFormatting.SpeedUnitFormatter.Mbps;
            unitAutoItem.Checked = DisplayUnit == SpeedFormatting.SpeedUnitFormatter.MBps;
            ApplySpeedLimit(AppSettings.SpeedLimit);
        }

        private void SetDisplayUnit(SpeedFormatting.SpeedUnitFormatter unit)
        {
            DisplayUnit = unit;
            AppSettings.DisplayUnit = (int)unit;
            AppSettings.Save();
            RefreshSpeedDisplay();
        }

        private object GetServerChartValue(object row)
        {
            return ((ClientSession)row).UseEncryption;
        }

        private string FormatServerChartValue(object value)
        {
            return (bool)value ? "SSL" : string.Empty;
        }

        /// <summary>
        /// The SSL column: a closed or open lock, and the gzip icon when the session is compressed.
        /// </summary>
        private void DrawServerChart(Graphics g, Rectangle bounds, object row)
        {
            ClientSession session = (ClientSession)row;
            int top = bounds.Top + (bounds.Height - iconList.ImageSize.Height) / 2;
            iconList.Draw(g, bounds.Left, top, session.UseEncryption ? 1 : 0);
            if (session.UseCompression)
            {
                iconList.Draw(g, bounds.Left + iconList.ImageSize.Width, top, 4);
            }
        }

        private object GetClientChartValue(object row)
        {
            return ((ClientSession)row).Command;
        }

        /// <summary>
        /// Brings the window back from the tray; Mono raises no Resize for it, so the window is
        /// marked as no longer minimized here.
        /// </summary>
        private void ShowWindow()
        {
            Show();
            WindowState = lastWindowState;
            wasMinimized = false;
            Activate();
        }

        /// <summary>
        /// Shows a crash report in a window whose text the user can edit and copy.
        /// </summary>
        public void ShowCrashReport(string report)
        {
            using (Form window = new Form())
            {
                window.Text = "NorriNia Accelerator Crash Report";
                window.Controls.Add(new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = report });
                window.ShowDialog();
            }
        }

        private void OpenScheduler()
        {
            using (ScheduleDialog dialog = new ScheduleDialog(schedule))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    schedule = AcceleratorConfig.Tracker.Schedule = dialog.Schedule;
                    AcceleratorConfig.Tracker.Save();
                    // Under the scheduler's control the new schedule applies at once.
                    if (isScheduled && scheduleTimer == null)
                    {
                        StartSpeedTimer();
                    }
                    SchedulerEnabled = isScheduled;
                }
            }
        }

        private void OpenStatistics()
        {
            using (statusUpdater = new DownloadStatsForm())
            {
                statusUpdater.ShowDialog(this);
            }
        }

        private void OpenPage(string url)
        {
            try
            {
                AboutDialog.StartProcess(url);
            }
            catch (Exception)
            {
                MessageBox.Show(this, string.Format("Please open {0} in your web browser.", url), AcceleratorConfig.DisplayName);
            }
        }

        /// <summary>
        /// Runs on the updater's thread for the background check, on this window's for Check for
        /// Updates.
        /// </summary>
        private void OnUpdateChecked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnUpdateChecked), sender, e);
                return;
            }
            UpdateCheckEventArgs update = (UpdateCheckEventArgs)e;
            if (!update.UpdateAvailable)
            {
                MessageBox.Show(this, "You have the latest version of NorriNia Accelerator.", AcceleratorConfig.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show(this, string.Format("NorriNia Accelerator {0} is available. Download and install it now?", update.Version), AcceleratorConfig.DisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                Updater.DownloadAndInstallUpdate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AcceleratorConfig.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowSpeedMenu(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                trayContextMenu.Items.AddRange(ToolStripItems);
                trayContextMenu.Show((Control)sender, e.Location);
            }
        }

        #region Designer handlers

        private void trayIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowWindow();
        }

        private void chartResetItem_Click(object sender, EventArgs e)
        {
            chartResetItem.DropDownItems.AddRange(ToolStripItems);
            chartResetItem.ShowDropDown();
        }

        private void chartSaveItem_Click(object sender, EventArgs e)
        {
            OpenScheduler();
        }

        private void chartPrintItem_Click(object sender, EventArgs e)
        {
            OpenStatistics();
        }

        private void chartCopyItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void modeToggles_MouseClick(object sender, MouseEventArgs e)
        {
            ShowSpeedMenu(sender, e);
        }

        private void trayHelper_MouseClick(object sender, MouseEventArgs e)
        {
            ShowSpeedMenu(sender, e);
        }

        private void speedButton_Click(object sender, EventArgs e)
        {
            speedButton.DropDownItems.AddRange(ToolStripItems);
            speedButton.ShowDropDown();
        }

        private void networkStatusLabel_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void connectMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void disconnectMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            hideMenuItem.DropDownItems.AddRange(ToolStripItems);
        }

        private void encryptionMenuItem_Click(object sender, EventArgs e)
        {
            AppSettings.UseEncryption = encryptionMenuItem.Checked = !encryptionMenuItem.Checked;
            AppSettings.Save();
            proxyServer.SetReuseConnections(AppSettings.UseEncryption);
        }

        private void compressionMenuItem_Click(object sender, EventArgs e)
        {
            AppSettings.UseCompression = compressionMenuItem.Checked = !compressionMenuItem.Checked;
            AppSettings.Save();
            proxyServer.SetUseCompression(AppSettings.UseCompression);
        }

        private void trayShowItem_Click(object sender, EventArgs e)
        {
            OpenScheduler();
        }

        private void trayExitItem_Click(object sender, EventArgs e)
        {
            OpenStatistics();
        }

        private void unitKilobytesItem_Click(object sender, EventArgs e)
        {
            RefreshSpeedDisplay();
        }

        private void unitMegabytesItem_Click(object sender, EventArgs e)
        {
            SetDisplayUnit(SpeedFormatting.SpeedUnitFormatter.KBps);
        }

        private void unitMegabitsItem_Click(object sender, EventArgs e)
        {
            SetDisplayUnit(SpeedFormatting.SpeedUnitFormatter.Mbps);
        }

        private void unitAutoItem_Click(object sender, EventArgs e)
        {
            SetDisplayUnit(SpeedFormatting.SpeedUnitFormatter.MBps);
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            OpenPage("https://www.accelerator-support.example/support/guide.aspx");
        }

        private void unitMenuItem_Click(object sender, EventArgs e)
        {
            OpenPage("https://www.accelerator-support.example/support/");
        }

        private void resetMenuItem_Click(object sender, EventArgs e)
        {
            OpenPage("http://www.product.example/signup");
        }

        private void unitBytesItem_Click(object sender, EventArgs e)
        {
            try
            {
                Updater.GetInstance().CheckNow();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Unable to check for updates: {0}", ex.Message), AcceleratorConfig.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void startMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutDialog dialog = new AboutDialog())
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Keeps the window's place, the settings and the statistics for the next start.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            AppSettings.Minimized = wasMinimized;
            if (WindowState == FormWindowState.Normal)
            {
                AppSettings.Location = Location;
                AppSettings.Size = Size;
            }
            AppSettings.Save();
            AcceleratorConfig.Store.Save();
            trayIcon.Visible = false;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            RefreshSpeedDisplay();
        }

        /// <summary>
        /// Minimizing hides the window; the tray icon brings it back. Only the change to minimized
        /// hides it, so that showing it again while it is still minimized does not.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            bool minimized = WindowState == FormWindowState.Minimized;
            if (minimized && !wasMinimized)
            {
                Hide();
            }
            else if (!minimized)
            {
                lastWindowState = WindowState;
            }
            wasMinimized = minimized;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
            }
        }

        #endregion
    }
}
