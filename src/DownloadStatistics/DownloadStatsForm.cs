/*
 * Shows a dialog listing download byte totals from Acceleration.Core.AcceleratorConfig.Store.Days
 * for a chosen period: today, yesterday, this or last month by day, or this or last year by month.
 * Choosing a period in cbTime, pressing Refresh or F5, or a timer tick while Today is selected
 * each call RefreshList. RefreshList rebuilds the entries array and binds it to objectListView1.
 * It walks Store.Days on the assumption that entries are ordered newest first. A one-second timer,
 * turned on whenever the form is activated, keeps the Today figure current, and Reset Download
 * Counters clears the store after the user confirms.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DownloadStatistics {
public class DownloadStatsForm : System.Windows.Forms.Form {

    // field declarations

    // Required designer variable.
    private System.ComponentModel.IContainer components = null;
    private PictureBox pictureBox1;
    private Label label1;
    private ComboBox cbTime;
    private Label label2;
    private ListViewControls.ListViewControl objectListView1;
    private Button cmdClose;
    private v82uOPbswmqeNLMJuVU.ListColumn colDate;
    private v82uOPbswmqeNLMJuVU.ListColumn colVolume;
    private Button cmdRefresh;
    private Button cmdClear;
    /// <summary>
    /// Period choices shown in cbTime; each pairs an OwnerContext value, which RefreshList switches
    /// on, with a display label.
    /// </summary>
    private Logging.ValidationError[] periodOptions;
    /// <summary>
    /// Added to components, so Dispose also disposes it; it ticks every second but only reloads the
    /// list while Today is selected.
    /// </summary>
    private Timer refreshTimer;
    /// <summary>
    /// Rows currently bound to objectListView1, one per day or month of the period; each
    /// RefreshList replaces the array.
    /// </summary>
    private Formatting.DateValue[] entries;


     // instance methods

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DownloadStatsForm() {
        InitializeComponent();
        periodOptions = new Logging.ValidationError[] {
            new Logging.ValidationError(QIHNv27u1faO54AePaC.OwnerContext.Today, "Today"),
            new Logging.ValidationError(QIHNv27u1faO54AePaC.OwnerContext.Yesterday, "Yesterday"),
            new Logging.ValidationError(QIHNv27u1faO54AePaC.OwnerContext.ThisMonth, "This Month"),
            new Logging.ValidationError(QIHNv27u1faO54AePaC.OwnerContext.LastMonth, "Last Month"),
            new Logging.ValidationError(QIHNv27u1faO54AePaC.OwnerContext.ThisYear, "This Year"),
            new Logging.ValidationError(QIHNv27u1faO54AePaC.OwnerContext.LastYear, "Last Year")
        };
        // components is created here, after InitializeComponent runs, and the timer is added to it
        // so that Dispose releases the timer.
        components = new System.ComponentModel.Container();
        refreshTimer = new Timer(components);
        refreshTimer.Interval = 1000;
        refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
    }

    // Clean up any resources being used.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadStatsForm));
        this.label1 = new System.Windows.Forms.Label();
        this.cbTime = new System.Windows.Forms.ComboBox();
        this.label2 = new System.Windows.Forms.Label();
        this.cmdClose = new System.Windows.Forms.Button();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.cmdRefresh = new System.Windows.Forms.Button();
        this.cmdClear = new System.Windows.Forms.Button();
        this.objectListView1 = new ListViewControls.ListViewControl();
        this.colDate = new v82uOPbswmqeNLMJuVU.ListColumn();
        this.colVolume = new v82uOPbswmqeNLMJuVU.ListColumn();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.objectListView1)).BeginInit();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(56, 10);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(287, 39);
        this.label1.TabIndex = 1;
        this.label1.Text = "Download totals accross all newsreaders configured to use NorriNia Accelerator.";
        // 
        // cbTime
        // 
        this.cbTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbTime.FormattingEnabled = true;
        this.cbTime.Location = new System.Drawing.Point(62, 61);
        this.cbTime.Name = "cbTime";
        this.cbTime.Size = new System.Drawing.Size(199, 21);
        this.cbTime.TabIndex = 4;
        this.cbTime.SelectedIndexChanged += new System.EventHandler(this.cbTime_SelectedIndexChanged);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(16, 64);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(40, 13);
        this.label2.TabIndex = 5;
        this.label2.Text = "Period:";
        // 
        // cmdClose
        // 
        this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdClose.Location = new System.Drawing.Point(293, 274);
        this.cmdClose.Name = "cmdClose";
        this.cmdClose.Size = new System.Drawing.Size(75, 23);
        this.cmdClose.TabIndex = 7;
        this.cmdClose.Text = "&Close";
        this.cmdClose.UseVisualStyleBackColor = true;
        this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
        // 
        // pictureBox1
        // 
        this.pictureBox1.Image = ((System.Drawing.Image)(NorriNia.Accelerator.Properties.Resources.download_total32));
        this.pictureBox1.InitialImage = NorriNia.Accelerator.Properties.Resources.download_total32;
        this.pictureBox1.Location = new System.Drawing.Point(8, 6);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(42, 43);
        this.pictureBox1.TabIndex = 0;
        this.pictureBox1.TabStop = false;
        // 
        // cmdRefresh
        // 
        this.cmdRefresh.Location = new System.Drawing.Point(293, 61);
        this.cmdRefresh.Name = "cmdRefresh";
        this.cmdRefresh.Size = new System.Drawing.Size(75, 23);
        this.cmdRefresh.TabIndex = 8;
        this.cmdRefresh.Text = "Refresh";
        this.cmdRefresh.UseVisualStyleBackColor = true;
        this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
        // 
        // cmdClear
        // 
        this.cmdClear.Location = new System.Drawing.Point(19, 274);
        this.cmdClear.Name = "cmdClear";
        this.cmdClear.Size = new System.Drawing.Size(149, 23);
        this.cmdClear.TabIndex = 9;
        this.cmdClear.Text = "Reset Download Counters";
        this.cmdClear.UseVisualStyleBackColor = true;
        this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
        // 
        // objectListView1
        // 
        this.objectListView1.AllColumns.Add(this.colDate);
        this.objectListView1.AllColumns.Add(this.colVolume);
        this.objectListView1.AlternateRowBackColor = System.Drawing.Color.FromArgb(255, 224, 192);
        this.objectListView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.objectListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDate,
            this.colVolume
        });
        this.objectListView1.FullRowSelect = true;
        this.objectListView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.objectListView1.Location = new System.Drawing.Point(19, 97);
        this.objectListView1.Name = "objectListView1";
        this.objectListView1.ShowGroups = false;
        this.objectListView1.ShowSortIndicators = false;
        this.objectListView1.Size = new System.Drawing.Size(360, 171);
        this.objectListView1.TabIndex = 6;
        this.objectListView1.UseCompatibleStateImageBehavior = false;
        this.objectListView1.View = System.Windows.Forms.View.Details;
        // 
        // colDate
        // 
        this.colDate.AspectName = "Name";
        this.colDate.Text = "Date";
        this.colDate.Width = 200;
        // 
        // colVolume
        // 
        this.colVolume.AspectName = "Value";
        this.colVolume.FillsFreeSpace = true;
        this.colVolume.Text = "Download Volume";
        this.colVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.colVolume.Width = 252;
        // 
        // DownloadStatsDlg
        // 
        this.AcceptButton = this.cmdClose;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.CancelButton = this.cmdClose;
        this.ClientSize = new System.Drawing.Size(386, 306);
        this.Controls.Add(this.cmdClear);
        this.Controls.Add(this.cmdRefresh);
        this.Controls.Add(this.cmdClose);
        this.Controls.Add(this.objectListView1);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.cbTime);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.pictureBox1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DownloadStatsDlg";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Download Statistics";
        this.Activated += new System.EventHandler(this.DownloadStatsDlg_Activated);
        this.Load += new System.EventHandler(this.DownloadStatsDlg_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DownloadStatsDlg_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.objectListView1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void refreshTimer_Tick(object sender, EventArgs e) {
        // Reloads only when Today is selected; other periods are left as they are between ticks.
        if (((Logging.ValidationError) cbTime.SelectedItem).Owner == QIHNv27u1faO54AePaC.OwnerContext.Today) {
            RefreshList();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DownloadStatsDlg_Load(object sender, EventArgs e) {
        // Items must be added before SelectedIndex is set; setting it to 0 raises
        // SelectedIndexChanged, which does the first RefreshList for Today.
        this.cbTime.Items.AddRange(periodOptions);
        this.cbTime.SelectedIndex = 0;
    }

    // Populate the list view with the download totals of the selected period.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RefreshList() {
        try {
            NorriNia.Accelerator.DayTotals et;
            // time is midnight of the current day; only its year, month and day are used.
            System.DateTime yesterday, now = DateTime.Now, time = now.Date;
            Logging.ValidationError p;
            p = (Logging.ValidationError) cbTime.SelectedItem;
            // For the range cases, i ends up as the index of the oldest Days entry not older than
            // the period start, or -1 if there is none; the second loop then walks it down toward
            // newer entries.
            int i = -1;
            switch (p.Owner) {
                case QIHNv27u1faO54AePaC.OwnerContext.Today:
                    // If no Days entry matches today, Ticks is left as the constructor set it.
                    entries = new Formatting.DateValue[1] { new Formatting.DateValue(IENd6v7K4C6Eo5mFVfs.DateKind.SingleDay, time.Year, (byte) time.Month, (byte) time.Day) };
                    foreach (NorriNia.Accelerator.DayTotals d in Acceleration.Core.AcceleratorConfig.Store.Days) {
                        if (d.Year == entries[0].Year && d.Month == entries[0].Month && d.Day == entries[0].Day) {
                            entries[0].Ticks = d.Bytes;
                            break;
                        }
                    }
                    break;
                case QIHNv27u1faO54AePaC.OwnerContext.Yesterday:
                    yesterday = time.AddDays(-1);
                    entries = new Formatting.DateValue[1] { new Formatting.DateValue(IENd6v7K4C6Eo5mFVfs.DateKind.SingleDay, yesterday.Year, (byte) yesterday.Month, (byte) yesterday.Day) };
                    foreach (NorriNia.Accelerator.DayTotals d in Acceleration.Core.AcceleratorConfig.Store.Days) {
                        if (d.Year == entries[0].Year && d.Month == entries[0].Month && d.Day == entries[0].Day) {
                            entries[0].Ticks = d.Bytes;
                            break;
                        }
                    }
                    break;
                case QIHNv27u1faO54AePaC.OwnerContext.ThisMonth:
                    // One entry per day from the 1st through today, e.g. 6 entries on the 6th.
                    entries = new Formatting.DateValue[time.Day];
                    for (int k = 0; k < Acceleration.Core.AcceleratorConfig.Store.Days.Count; k++) {
                        et = Acceleration.Core.AcceleratorConfig.Store.Days[k];
                        // Stops at the first entry from before this month, relying on Days being
                        // ordered newest first.
                        if (et.Year < time.Year || et.Month < time.Month) break;
                        i++;
                    }
                    // Example on the 6th with Days = [5th, 2nd, previous month's 28th]: the first
                    // loop leaves i = 1; k = 1 matches the 2nd and moves i to 0, k = 4 matches the
                    // 5th and moves i to -1, and days 1, 3, 4 and 6 get 0 bytes.
                    for (int k = 0; k < time.Day; k++) {
                        if (i >= 0) {
                            et = Acceleration.Core.AcceleratorConfig.Store.Days[i];
                            if (et.Year == time.Year && et.Month == time.Month && et.Day == k + 1) {
                                entries[k] = new Formatting.DateValue(IENd6v7K4C6Eo5mFVfs.DateKind.Day, time.Year, (byte) time.Month, (byte) (k + 1), et.Bytes);
                                i--;
                            } else {
                                entries[k] = new Formatting.DateValue(IENd6v7K4C6Eo5mFVfs.DateKind.Day, time.Year, (byte) time.Month, (byte) (k + 1), 0L);
                            }
                        } else {
                            entries[k] = new Formatting.DateValue(IENd6v7K4C6Eo5mFVfs.DateKind.Day, time.Year, (byte) time.Month, (byte) (k + 1), 0L);
                        }
                    }
                    break;
                case QIHNv27u1faO54AePaC.OwnerContext.LastMonth:
                    // In January the previous month is December of the previous year; in any other
                    // month it is the prior month of the same year.
                    int year = time.Month == 1 ? time.Year - 1 : time.Year, month = time.Month == 1 ? 12 : time.Month - 1;
                    // DaysInMonth accounts for month length and leap years, e.g. 29 entries for a
                    // leap-year February.
                    entries = new Formatting.DateValue[DateTime.DaysInMonth(year, month)];
                    for (int k = 0; k < Acceleration.Core.AcceleratorConfig.Store.Days.Count; k++) {
                        et = Acceleration.Core.AcceleratorConfig.Store.Days[k];
                        // Entries from the current month are counted into i too, but they sit at
                        // lower indices and never match last month, so the walk below never passes
                        // them.
                        if (et.Year < year || (et.Year == year && et.Month < month)) break;
                        i++;
                    }
                    for (int k = 0; k < entries.Length; k++) {
                        if (i >= 0) {
                            et = Acceleration.Core.AcceleratorConfig.Store.Days[i];
                            if (et.Year == year && et.Month == month && et.Day == k + 1) {
                                entries[k] = new Formatting.DateValue(IENd6v7K4C6Eo5mFVfs.DateKind.Day, year, (byte) month, (byte) (k + 1), et.Bytes);
                                i--;
                            } else {
                                entries[k] = new Formatting.DateValue(IENd6v7K4C6Eo5mFVfs.DateKind.Day, year, (byte) month, (byte) (k + 1), 0L);
                            }
                        } else {
                            entries[k] = new Formatting.DateValue(IENd6v7K4C6Eo5mFVfs.DateKind.Day, year, (byte) month, (byte) (k + 1), 0L);
                        }
                    }
                    break;
                case QIHNv27u1faO54AePaC.OwnerContext.ThisYear:
                    // One entry per month from January through the current month, e.g. 3 entries
                    // in March.
                    entries = new Formatting.DateValue[time.Month];
                    for (int k = 0; k < Acceleration.Core.AcceleratorConfig.Store.Days.Count; k++) {
                        et = Acceleration.Core.AcceleratorConfig.Store.Days[k];
                        if (et.Year < time.Year) break;
                        i++;
                    }
                    for (int k = 0; k < entries.Length; k++) {
                        // Each month entry starts empty, and the inner loop adds every consecutive
                        // Days entry of month k + 1 to Ticks, moving i toward newer entries until
                        // it reaches one from another month.
                        entries[k] = new Formatting.DateValue(IENd6v7K4C6Eo5mFVfs.DateKind.Month, time.Year, (byte) (k + 1));
                        for (; i >= 0; ) {
                            et = Acceleration.Core.AcceleratorConfig.Store.Days[i];
                            if (!(et.Year == time.Year && et.Month == k + 1)) break;
                            entries[k].Ticks += et.Bytes;
                            i--;
                        }
                    }
                    break;
                case QIHNv27u1faO54AePaC.OwnerContext.LastYear:
                    // Last year always covers all 12 months.
                    entries = new Formatting.DateValue[12];
                    for (int k = 0; k < Acceleration.Core.AcceleratorConfig.Store.Days.Count; k++) {
                        et = Acceleration.Core.AcceleratorConfig.Store.Days[k];
                        // Entries from this year are counted too but are newer, at lower indices,
                        // and never match time.Year - 1, so the inner loop stops on them.
                        if (et.Year < time.Year - 1) break;
                        i++;
                    }
                    for (int k = 0; k < entries.Length; k++) {
                        entries[k] = new Formatting.DateValue(IENd6v7K4C6Eo5mFVfs.DateKind.Month, time.Year - 1, (byte) (k + 1));
                        for (; i >= 0; ) {
                            et = Acceleration.Core.AcceleratorConfig.Store.Days[i];
                            if (!(et.Year == time.Year - 1 && et.Month == k + 1)) break;
                            entries[k].Ticks += et.Bytes;
                            i--;
                        }
                    }
                    break;
            }
            // If the selected period is none of the six cases, entries keeps its previous array
            // and that array is bound again.
            objectListView1.SetObjects(entries);
        } catch {
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void cmdClose_Click(object sender, EventArgs e) {
        // Stopping the timer first keeps Tick from calling RefreshList on a closing form.
        refreshTimer.Enabled = false;
        Close();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void cbTime_SelectedIndexChanged(object sender, EventArgs e) {
        RefreshList();
    }

    // Button: Refresh
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void cmdRefresh_Click(object sender, EventArgs e) {
        // The timer runs only when Today is selected; choosing another period here turns it off
        // until the next Activated event.
        refreshTimer.Enabled = ((Logging.ValidationError) cbTime.SelectedItem).Owner == QIHNv27u1faO54AePaC.OwnerContext.Today;
        RefreshList();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DownloadStatsDlg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
        // KeyPreview is set in InitializeComponent, so F5 reaches this handler even when a child
        // control has focus; Handled stops the key from being processed further.
        if (e.KeyCode == System.Windows.Forms.Keys.F5) {
            e.Handled = true;
            RefreshList();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DownloadStatsDlg_Activated(object sender, System.EventArgs e) {
        // Turns the timer on each time the dialog is activated, whatever period is selected; Tick
        // itself checks for Today.
        refreshTimer.Enabled = true;
    }

    // "Reset Download Counters" button handler. This button clears all
    // download volume data.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void cmdClear_Click(object sender, System.EventArgs e) {
        bool wasEnabled = false;
        try {
            // Button2 makes No the default, so pressing Enter does not reset; answering No returns
            // before the timer is touched.
            if (System.Windows.Forms.MessageBox.Show(this, "Do you really want to reset all download counters to zero?", "Reset Download Counters", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No) return;
            wasEnabled = refreshTimer.Enabled;
            // The timer is paused while Reset runs so a tick cannot call RefreshList on the store
            // during the clear, and afterwards it goes back to its prior state.
            refreshTimer.Enabled = false;
            Acceleration.Core.AcceleratorConfig.Store.Reset();
            refreshTimer.Enabled = wasEnabled;
        } catch {
        }
    }
}

}
