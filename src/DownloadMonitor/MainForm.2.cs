/*
 * Drives the speed-limit side of the main window. Limits are numbers in which -3 means scheduler,
 * -2 automatic, -1 pause and 0 unlimited, and any other value is scaled by 131072 before it
 * reaches the proxy. StartProxy builds the proxy and picks a fixed or scheduled limit.
 * BuildSpeedMenu and CheckSpeedMenuItem keep the menu in step with the saved setting. In scheduler
 * mode a timer callback sets the proxy limit and signals configurationReady, which StartProxy
 * waits on before it starts listening.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Acceleration.Core;
using AccelerationProxy;
using b82YeT71NYBb7HtPDBH;
using NorriNia.Accelerator;
using NorriNia.Accelerator.Scheduler;

namespace DownloadMonitor
{
    public partial class MainForm : Form
    {
        private void ApplySpeedLimit(string rate)
        {
            // Text that does not parse falls back to 0, which the label shows as unlimited.
            double value;
            if (double.TryParse(rate, out value))
                UpdateSpeedLabel(value);
            else
                UpdateSpeedLabel(0);
        }

        private void UpdateSpeedLabel(double rate)
        {
            // Only -3 changes the display path; every other rate is shown from the proxy's current
            // limit rather than from the argument.
            currentSpeedLimit = rate;
            if (rate == -3)
            {
                string speed;
                var limit = proxyServer.GetBandwidthLimit();
                // The proxy's limit may have been set by the schedule, so the scheduler label uses
                // that value and the same sentinel values.
                if (limit == -2)
                    speed = "Auto";
                else if (limit == -1)
                    speed = "Pause";
                else if (limit == 0)
                    speed = "Unlimited";
                else
                    speed = SpeedFormatting.Format(limit, DisplayUnit);

                speedButton.Text = string.Format("Scheduler Limit: {0}", speed);
                // Every label state is drawn red except unlimited, which is white.
                speedButton.ForeColor = Color.FromArgb(237, 32, 36);
                return;
            }

            if (proxyServer.GetBandwidthLimit() == -2)
            {
                speedButton.Text = string.Format("Speed Limit: {0}", "Auto");
                speedButton.ForeColor = Color.FromArgb(237, 32, 36);
            }
            else if (proxyServer.GetBandwidthLimit() == -1)
            {
                speedButton.Text = string.Format("Speed Limit: {0}", "Pause");
                speedButton.ForeColor = Color.FromArgb(237, 32, 36);
            }
            else if (proxyServer.GetBandwidthLimit() <= 0)
            {
                speedButton.Text = string.Format("Speed Limit: {0}", "Unlimited");
                speedButton.ForeColor = Color.White;
            }
            else
            {
                speedButton.Text = string.Format("Speed Limit: {0}", SpeedFormatting.Format(proxyServer.GetBandwidthLimit(), DisplayUnit));
                speedButton.ForeColor = Color.FromArgb(237, 32, 36);
            }
        }

        private void StartProxy()
        {
            try
            {
                // Each call creates a new proxy and rebinds the session list, so it is meant to
                // run once before the refresh timer starts.
                proxyServer = new ProxyServer();

                layoutPanel.SetObjects(proxyServer.GetSessions());
                proxyServer.SetUseCompression(AppSettings.UseCompression);
                proxyServer.SetReuseConnections(AppSettings.UseEncryption);
                proxyServer.AttachHook(HandleStatusUpdate);
                proxyServer.SpeedUpdated += new ProxyServer.SpeedUpdateHandler(UpdateSpeedStatistics);
                // Two handlers receive each speed update, one for the statistics and one for the
                // byte count.
                proxyServer.SpeedUpdated += new ProxyServer.SpeedUpdateHandler(RecordDownloadedBytes);

                double value = 0;
                // A setting that does not parse leaves value at 0, which means unlimited.
                double.TryParse(AppSettings.SpeedLimit, out value);

                // cap speed at 10000.00 (should be enough)
                value = Math.Min(value, 10000);

                modeToggles.SetAutomatic(value == -2);
                modeToggles.SetPaused(value == -1);

                // In scheduler mode the limit comes from the first timer tick. Waiting up to 1
                // second lets OnScheduleTimer set the limit before listening begins; if it does
                // not signal in time, the proxy's current limit is used.
                if (value == -3)
                {
                    StartSpeedTimer();
                    configurationReady.WaitOne(1000, false);
                    proxyServer.StartListening(proxyServer.GetBandwidthLimit(), serverHost);
                }
                else
                {
                    // ToString of the capped double gives the same text as a menu tag for preset
                    // values, so 0.25 becomes "0.25" and maps to 32768.
                    proxyServer.StartListening(ParseSpeedToBytes(value.ToString()), serverHost);
                    UpdateSpeedLabel(value);
                }

                StartRefreshTimer();
            }
            catch (SocketException sex)
            {
                // 10048 is the Winsock address-in-use error. Only that error is reported and ends
                // the application; any other socket error is rethrown.
                if (sex.ErrorCode == 10048)
                {
                    MessageBox.Show(this,
                                    "NorriNia Accelerator was unable to bind to port 119. This usually happens if you have some other kind of Usenet proxy running.",
                                    "Port 119 already in use!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void HandleStatusUpdate(ClientSession session)
        {
            try
            {
                // A null session means the session list itself changed, so the whole list is
                // rebound. Otherwise only that row is refreshed. Exceptions here are swallowed.
                if (session == null)
                {
                    layoutPanel.SetObjects(proxyServer.GetSessions());
                }
                else
                {
                    layoutPanel.RefreshObject(session);
                }
            }
            catch
            {
            }
        }

        private void BuildSpeedMenu()
        {
            double userValue = 0;
            double.TryParse(AppSettings.UserSpeedLimit, out userValue);
            // The custom entry's Name holds the raw saved setting, and it stays hidden until
            // CheckSpeedMenuItem finds that Name non-empty.
            nRywFeZZEF = new ToolStripMenuItem(SpeedFormatting.Format(userValue*131072, DisplayUnit), null, SpeedHandler, AppSettings.UserSpeedLimit);
            nRywFeZZEF.Visible = false;

            // Each item's Name is the numeric limit text. CheckSpeedMenuItem matches these against
            // the saved limit, and ParseSpeedToBytes accepts the same strings.
            ToolStripItems = new ToolStripItem[]
                                 {
                                     new ToolStripMenuItem("&Automatic", null, SpeedHandler, "-2"),
                                     new ToolStripMenuItem("&Pause", null, SpeedHandler, "-1"),
                                     new ToolStripMenuItem("&Scheduler", null, OnSchedulerClicked, "-3"),
                                     new ToolStripMenuItem("&Unlimited", null, SpeedHandler, "0"),
                                     new ToolStripSeparator(),
                                     new ToolStripMenuItem("&Custom...", null, CustomSpeedSetClick,
                                                           "CustomRate"),
                                     nRywFeZZEF,
                                     new ToolStripSeparator(),
                                     new ToolStripMenuItem(SpeedFormatting.Format(0.25*131072, DisplayUnit), null, SpeedHandler, "0.25"),
                                     new ToolStripMenuItem(SpeedFormatting.Format(0.5*131072, DisplayUnit), null, SpeedHandler, "0.5"),
                                     new ToolStripMenuItem(SpeedFormatting.Format(1*131072, DisplayUnit), null, SpeedHandler, "1"),
                                     new ToolStripMenuItem(SpeedFormatting.Format(2*131072, DisplayUnit), null, SpeedHandler, "2"),
                                     new ToolStripMenuItem(SpeedFormatting.Format(3*131072, DisplayUnit), null, SpeedHandler, "3"),
                                     new ToolStripMenuItem(SpeedFormatting.Format(5*131072, DisplayUnit), null, SpeedHandler, "5"),
                                     new ToolStripMenuItem(SpeedFormatting.Format(7*131072, DisplayUnit), null, SpeedHandler, "7"),
                                     new ToolStripMenuItem(SpeedFormatting.Format(10*131072, DisplayUnit), null, SpeedHandler, "10"),
                                     new ToolStripMenuItem(SpeedFormatting.Format(15*131072, DisplayUnit), null, SpeedHandler, "15"),
                                     new ToolStripMenuItem(SpeedFormatting.Format(20*131072, DisplayUnit), null, SpeedHandler, "20"),
                                     new ToolStripMenuItem(SpeedFormatting.Format(50*131072, DisplayUnit), null, SpeedHandler, "50"),
                                 };

            double value = 0;
            double.TryParse(AppSettings.SpeedLimit, out value);
            CheckSpeedMenuItem(value);

            compressionMenuItem.Checked = AppSettings.UseCompression;
            encryptionMenuItem.Checked = AppSettings.UseEncryption;
        }

        private long ParseSpeedToBytes(string str)
        {
            long returnValue = 0;
            // Each preset is its menu value times 131072. For example, "3" gives 393216.
            switch (str)
            {
                case "-2":
                    returnValue = -2; // Auto
                    break;
                case "-1":
                    returnValue = -1; // Pause
                    break;
                case "0":
                    returnValue = 0; // Unlimited
                    break;
                case "0.25":
                    returnValue = 32768;
                    break;
                case "0.5":
                    returnValue = 65536;
                    break;
                case "1":
                    returnValue = 131072;
                    break;
                case "2":
                    returnValue = 262144;
                    break;
                case "3":
                    returnValue = 393216;
                    break;
                case "5":
                    returnValue = 655360;
                    break;
                case "7":
                    returnValue = 917504;
                    break;
                case "10":
                    returnValue = 1310720;
                    break;
                case "15":
                    returnValue = 1966080;
                    break;
                case "20":
                    returnValue = 2621440;
                    break;
                case "50":
                    returnValue = 6553600;
                    break;
                default:
                    if (!string.IsNullOrEmpty(str))
                    {
                        var number = 0.0d;
                        if (double.TryParse(str, out number))
                            returnValue = (long) Math.Max(0d, Math.Min(number*131072, 1310720000d));
                    }
                    break;
            }
            return returnValue;
        }

        private void UncheckSpeedItems()
        {
            foreach (var item in ToolStripItems)
            {
                // The exact type comparison skips the separators, which cannot be checked.
                if (item.GetType() == typeof (ToolStripMenuItem))
                    ((ToolStripMenuItem) item).Checked = false;
            }
        }

        private void CheckSpeedMenuItem(double rate)
        {
            UncheckSpeedItems();

            foreach (var item in ToolStripItems)
            {
                if (item.GetType() == typeof (ToolStripMenuItem))
                {
                    var menu = (ToolStripMenuItem) item;
                    // A match happens when the double's string form equals a tag, so 2.0 matches
                    // "2" and -3 matches the Scheduler item. At most one item is checked.
                    if (menu.Name == rate.ToString())
                    {
                        menu.Checked = true;
                        break;
                    }
                }
            }

            // Show user speed in toolstrip
            nRywFeZZEF.Visible = !string.IsNullOrEmpty(nRywFeZZEF.Name);
        }

        private bool SchedulerEnabled
        {
            get { return isScheduled; }

            set
            {
                isScheduled = value;

                if (scheduleTimer != null)
                {
                    // Turning the scheduler off stops the timer. Turning it on fires it at once
                    // (due time 0), so the scheduled limit takes effect immediately.
                    if (!isScheduled)
                        scheduleTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    else
                        scheduleTimer.Change(0, Timeout.Infinite);
                }
            }
        }

        private void OnSchedulerClicked(object sender, EventArgs e)
        {
            UncheckSpeedItems();

            var menu = (ToolStripMenuItem) sender;
            menu.Checked = true;

            // Assigning SchedulerEnabled does nothing to a timer that does not exist yet, so the
            // timer must be created first.
            if (scheduleTimer == null)
                StartSpeedTimer();

            SchedulerEnabled = true;
            // Saving "-3" makes StartProxy choose the scheduler path on the next start.
            AppSettings.SpeedLimit = "-3";
            AppSettings.Save();
        }

        private void OnApplicationExit(object state)
        {
            try
            {
                // Any failure while saving is ignored so that exit still completes.
                AcceleratorConfig.Store.Save();
            }
            catch
            {
            }
        }

        private void OnScheduleTimer(object state)
        {
            if (schedule != null && schedule.Count != 0)
            {
                double value = GetScheduledSpeed();
                modeToggles.SetAutomatic(value == -2);
                modeToggles.SetPaused(value == -1);
                // Positive schedule values are scaled by 131072 (for example, 2 becomes 262144),
                // while the sentinels -2, -1 and 0 pass through unchanged.
                proxyServer.SetBandwidthLimit(value > 0 ? (long) (value*131072) : (long) value);
                configurationReady.Set();

                // Wake up again at the next five minute boundary
                var next = DateTime.Now.Add(TimeSpan.FromMinutes(5));
                // Rounds the time five minutes ahead down to a multiple of five minutes. For
                // example, 10:07:42 becomes 10:12:42, then 10:12:00, and then 10:10:00, because 12
                // mod 5 is 2.
                next = next.Subtract(TimeSpan.FromSeconds(next.Second));
                if (next.Minute%5 > 0)
                    next = next.Subtract(TimeSpan.FromMinutes(next.Minute%5));

                // A period of -1 ms makes the timer fire once, so each tick sets up the next one.
                scheduleTimer.Change(next.Subtract(DateTime.Now), TimeSpan.FromMilliseconds(-1));
            }
            else
            {
                // With no schedule the limit is left unchanged and configurationReady is not set,
                // so the wait in StartProxy runs to its 1-second timeout and the timer is not
                // armed again.
                modeToggles.SetAutomatic(proxyServer.GetBandwidthLimit() == -2);
                modeToggles.SetPaused(proxyServer.GetBandwidthLimit() == -1);
            }

            // Invoke runs the display refresh on the form's UI thread, since this callback is
            // driven by a System.Threading timer.
            Invoke(new MethodInvoker(RefreshSpeedDisplay));
        }
    }
}
