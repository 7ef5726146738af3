using System;
using App.Windowing;
using b82YeT71NYBb7HtPDBH;
using Hr35m5uVyLxhWvLkG6D;
using v82uOPbswmqeNLMJuVU;
using visCBhS7HOWSG6O38Jq;

namespace DownloadMonitor
{
    public partial class MainForm : System.Windows.Forms.Form
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            ChartPen activePen = new ChartPen();
            ChartPen disabledPen = new ChartPen();
            ChartPen focusedPen = new ChartPen();
            ChartPen selectedPen = new ChartPen();
            ChartPen pressedPen = new ChartPen();
            ChartPen hoverPen = new ChartPen();
            ChartPen normalPen = new ChartPen();
            trayIcon = new System.Windows.Forms.NotifyIcon(components);
            chartContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            chartResetItem = new System.Windows.Forms.ToolStripMenuItem();
            chartMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            chartSaveItem = new System.Windows.Forms.ToolStripMenuItem();
            chartPrintItem = new System.Windows.Forms.ToolStripMenuItem();
            chartCopyItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStrip = new System.Windows.Forms.ToolStrip();
            mainSplitter = new System.Windows.Forms.SplitContainer();
            layoutPanel = new ObjectDataSourceBinder();
            headerPanel = new ListColumn();
            serverChart = new ListColumn();
            networkChart = new ListColumn();
            clientChart = new ListColumn();
            iconList = new System.Windows.Forms.ImageList(components);
            modeToggles = new ModeToggles();
            trayHelper = new StatusStripHost();
            speedButton = new System.Windows.Forms.ToolStripDropDownButton();
            leftStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            detailStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            clientStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            networkStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            themeManager = new MenuBarStrip();
            fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            connectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            disconnectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            encryptionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            hideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            trayMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            compressionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            showMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            trayShowItem = new System.Windows.Forms.ToolStripMenuItem();
            trayExitItem = new System.Windows.Forms.ToolStripMenuItem();
            unitKilobytesItem = new System.Windows.Forms.ToolStripMenuItem();
            unitMegabytesItem = new System.Windows.Forms.ToolStripMenuItem();
            unitMegabitsItem = new System.Windows.Forms.ToolStripMenuItem();
            unitAutoItem = new System.Windows.Forms.ToolStripMenuItem();
            helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            unitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            resetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            unitBytesItem = new System.Windows.Forms.ToolStripMenuItem();
            startMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            trayContextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            chartContextMenu.SuspendLayout();
            mainSplitter.Panel1.SuspendLayout();
            mainSplitter.Panel2.SuspendLayout();
            mainSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutPanel).BeginInit();
            trayHelper.SuspendLayout();
            themeManager.SuspendLayout();
            SuspendLayout();

            trayIcon.ContextMenuStrip = chartContextMenu;
            trayIcon.Icon = (System.Drawing.Icon)resources.GetObject("notifyIcon1.Icon");
            trayIcon.Text = "NorriNia Accelerator";
            trayIcon.Visible = true;
            trayIcon.DoubleClick += trayIcon_DoubleClick;

            chartContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                chartResetItem,
                chartMenuSeparator,
                chartSaveItem,
                chartPrintItem,
                chartCopyItem
            });
            chartContextMenu.Name = "sysTrayMenu";
            chartContextMenu.Size = new System.Drawing.Size(184, 120);

            chartResetItem.Name = "systrayRateLimitMenu";
            chartResetItem.Size = new System.Drawing.Size(183, 22);
            chartResetItem.Text = "Rate &Limit";
            chartResetItem.Click += chartResetItem_Click;

            chartMenuSeparator.Name = "toolStripSeparator1";
            chartMenuSeparator.Size = new System.Drawing.Size(180, 6);

            chartSaveItem.Name = "systraySchedulerMenu";
            chartSaveItem.Size = new System.Drawing.Size(183, 22);
            chartSaveItem.Text = "Download &Scheduler";
            chartSaveItem.Click += chartSaveItem_Click;

            chartPrintItem.Name = "systrayDownloadStatsMenu";
            chartPrintItem.Size = new System.Drawing.Size(183, 22);
            chartPrintItem.Text = "&Download Statistics";
            chartPrintItem.Click += chartPrintItem_Click;

            chartCopyItem.Name = "systrayExitMenu";
            chartCopyItem.Size = new System.Drawing.Size(183, 22);
            chartCopyItem.Text = "E&xit";
            chartCopyItem.Click += chartCopyItem_Click;

            toolStrip.BackColor = System.Drawing.Color.White;
            toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            toolStrip.Location = new System.Drawing.Point(0, 0);
            toolStrip.Name = "toolStrip1";
            toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            toolStrip.Size = new System.Drawing.Size(567, 0);
            toolStrip.TabIndex = 7;
            toolStrip.Text = "toolStrip1";

            mainSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            mainSplitter.BackColor = System.Drawing.Color.WhiteSmoke;
            mainSplitter.Location = new System.Drawing.Point(0, 24);
            mainSplitter.Name = "splitContainer1";
            mainSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            mainSplitter.Panel1.Controls.Add(layoutPanel);
            mainSplitter.Panel1MinSize = 0;
            mainSplitter.Panel2.Controls.Add(modeToggles);
            mainSplitter.Panel2.Controls.Add(trayHelper);
            mainSplitter.Panel2MinSize = 0;
            mainSplitter.Size = new System.Drawing.Size(499, 456);
            mainSplitter.SplitterDistance = 319;
            mainSplitter.SplitterWidth = 2;
            mainSplitter.TabIndex = 4;

            layoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            layoutPanel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
            {
                headerPanel,
                serverChart,
                networkChart,
                clientChart
            });
            layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutPanel.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            layoutPanel.HideSelection = false;
            layoutPanel.Location = new System.Drawing.Point(0, 0);
            layoutPanel.Name = "lvcon";
            layoutPanel.OwnerDraw = false;
            layoutPanel.ShowImagesOnSubItems = true;
            layoutPanel.Size = new System.Drawing.Size(499, 319);
            layoutPanel.SmallImageList = iconList;
            layoutPanel.TabIndex = 2;
            layoutPanel.UseCompatibleStateImageBehavior = false;
            layoutPanel.View = System.Windows.Forms.View.Details;
            layoutPanel.VirtualMode = true;

            headerPanel.AspectName = "ConnNumber";
            headerPanel.Text = "#";

            serverChart.Text = "SSL";

            networkChart.AspectName = "Speed";
            networkChart.Text = "KB/s";

            clientChart.AspectName = "Command";
            clientChart.Text = "Status";

            iconList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("lvconImgList.ImageStream");
            iconList.TransparentColor = System.Drawing.Color.Transparent;
            iconList.Images.SetKeyName(0, "lock_open");
            iconList.Images.SetKeyName(1, "lock");
            iconList.Images.SetKeyName(2, "download");
            iconList.Images.SetKeyName(3, "upload");
            iconList.Images.SetKeyName(4, "gzip");

            modeToggles.BackColor = ChartBackgroundColor();
            modeToggles.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            modeToggles.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            modeToggles.Dock = System.Windows.Forms.DockStyle.Fill;
            modeToggles.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            modeToggles.Location = new System.Drawing.Point(0, 22);
            modeToggles.Name = "perfChart1";
            modeToggles.Style.Focusable = true;
            activePen.Color = System.Drawing.Color.White;
            activePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            activePen.Width = 2f;
            modeToggles.Style.ActiveState = activePen;
            modeToggles.Style.GradientEndColor = ChartBackgroundColor();
            modeToggles.Style.GradientStartColor = ChartBackgroundColor();
            disabledPen.Color = System.Drawing.Color.FromArgb(100, 102, 238, 68);
            disabledPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            disabledPen.Width = 2f;
            modeToggles.Style.DisabledState = disabledPen;
            focusedPen.Color = System.Drawing.Color.FromArgb(120, 102, 155, 255);
            focusedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            focusedPen.Width = 2f;
            modeToggles.Style.FocusedState = focusedPen;
            selectedPen.Color = System.Drawing.Color.FromArgb(237, 32, 36);
            selectedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            selectedPen.Width = 2f;
            modeToggles.Style.SelectedState = selectedPen;
            pressedPen.Color = ChartPenColor();
            pressedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pressedPen.Width = 2f;
            modeToggles.Style.PressedState = pressedPen;
            hoverPen.Color = System.Drawing.Color.FromArgb(125, 125, 125, 125);
            hoverPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            hoverPen.Width = 1f;
            modeToggles.Style.HoverState = hoverPen;
            modeToggles.Style.Bordered = false;
            modeToggles.Style.Enabled = true;
            modeToggles.Style.Visible = true;
            normalPen.Color = System.Drawing.Color.FromArgb(235, 235, 235);
            normalPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            normalPen.Width = 1f;
            modeToggles.Style.NormalState = normalPen;
            modeToggles.BorderMode = ChartBorderMode.Flat;
            modeToggles.Size = new System.Drawing.Size(499, 113);
            modeToggles.ShowValues = false;
            modeToggles.SmoothLines = false;
            modeToggles.TabIndex = 4;
            modeToggles.MouseClick += modeToggles_MouseClick;

            trayHelper.BackColor = System.Drawing.Color.White;
            trayHelper.CanOverflow = true;
            trayHelper.Dock = System.Windows.Forms.DockStyle.Top;
            trayHelper.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                speedButton,
                leftStatusLabel,
                detailStatusLabel,
                clientStatusLabel,
                networkStatusLabel
            });
            trayHelper.Location = new System.Drawing.Point(0, 0);
            trayHelper.Name = "statusStrip1";
            trayHelper.Size = new System.Drawing.Size(499, 22);
            trayHelper.SizingGrip = false;
            trayHelper.TabIndex = 5;
            trayHelper.Text = "statusStrip1";
            trayHelper.MouseClick += trayHelper_MouseClick;

            speedButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            speedButton.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            speedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            speedButton.Name = "statusSpeedDropDown";
            speedButton.Size = new System.Drawing.Size(108, 20);
            speedButton.Tag = "";
            speedButton.Text = "Rate Limit: None";
            speedButton.Click += speedButton_Click;

            leftStatusLabel.BackColor = System.Drawing.Color.Transparent;
            leftStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
            leftStatusLabel.ForeColor = System.Drawing.Color.FromArgb(24, 136, 184);
            leftStatusLabel.Name = "statuslblActualSpeed";
            leftStatusLabel.Size = new System.Drawing.Size(98, 17);
            leftStatusLabel.Tag = "";
            leftStatusLabel.Text = String.Format("Actual: {0} ", SpeedFormatting.FormatSpeed(0d, DisplayUnit));

            detailStatusLabel.BackColor = System.Drawing.Color.Transparent;
            detailStatusLabel.ForeColor = System.Drawing.Color.ForestGreen;
            detailStatusLabel.Name = "statuslblAcceleratedSpeed";
            detailStatusLabel.Size = new System.Drawing.Size(126, 17);
            detailStatusLabel.Tag = "";
            detailStatusLabel.Text = String.Format("Accelerated: {0} ", SpeedFormatting.FormatSpeed(0d, DisplayUnit));

            clientStatusLabel.ForeColor = NetworkLabelColor();
            clientStatusLabel.Name = "statuslblNetworkSpeed";
            clientStatusLabel.Size = new System.Drawing.Size(112, 17);
            clientStatusLabel.Tag = "";
            clientStatusLabel.Text = String.Format("Network: {0} ", SpeedFormatting.FormatSpeed(0d, DisplayUnit));

            networkStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            networkStatusLabel.Image = (System.Drawing.Image)NorriNia.Accelerator.Properties.Resources.nav_close;
            networkStatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            networkStatusLabel.Name = "toolStripStatusLabel1";
            networkStatusLabel.Size = new System.Drawing.Size(40, 17);
            networkStatusLabel.Spring = true;
            networkStatusLabel.Click += networkStatusLabel_Click;

            themeManager.BackColor = ChartBackgroundColor();
            themeManager.CanOverflow = true;
            themeManager.Dock = System.Windows.Forms.DockStyle.None;
            themeManager.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                fileMenuItem,
                disconnectMenuItem,
                helpMenuItem
            });
            themeManager.Location = new System.Drawing.Point(0, 0);
            themeManager.Name = "menuStrip1";
            themeManager.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            themeManager.Size = new System.Drawing.Size(242, 24);
            themeManager.TabIndex = 6;
            themeManager.Tag = "CustomRender";
            themeManager.Text = "menuStrip1";

            fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                connectMenuItem
            });
            fileMenuItem.Name = "mnuFile";
            fileMenuItem.Size = new System.Drawing.Size(37, 20);
            fileMenuItem.Tag = "CustomRendering";
            fileMenuItem.Text = "&File";

            connectMenuItem.Name = "mnuExit";
            connectMenuItem.Size = new System.Drawing.Size(92, 22);
            connectMenuItem.Text = "E&xit";
            connectMenuItem.Click += connectMenuItem_Click;

            disconnectMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                encryptionMenuItem,
                hideMenuItem,
                unitKilobytesItem,
                trayMenuSeparator,
                compressionMenuItem,
                showMenuItem,
                trayShowItem,
                trayExitItem
            });
            disconnectMenuItem.Name = "optionsToolStripMenuItem";
            disconnectMenuItem.Size = new System.Drawing.Size(61, 20);
            disconnectMenuItem.Tag = "CustomRendering";
            disconnectMenuItem.Text = "&Options";
            disconnectMenuItem.DropDownOpening += disconnectMenuItem_DropDownOpening;

            encryptionMenuItem.Name = "mnuEncryption";
            encryptionMenuItem.Size = new System.Drawing.Size(192, 22);
            encryptionMenuItem.Text = "256-bit SSL &Encryption";
            encryptionMenuItem.Visible = false;
            encryptionMenuItem.Click += encryptionMenuItem_Click;

            hideMenuItem.Name = "mnuRateLimit";
            hideMenuItem.Size = new System.Drawing.Size(192, 22);
            hideMenuItem.Text = "&Rate Limit";

            trayMenuSeparator.Name = "toolStripMenuItem2";
            trayMenuSeparator.Size = new System.Drawing.Size(189, 6);

            compressionMenuItem.Name = "mnuCompression";
            compressionMenuItem.Size = new System.Drawing.Size(192, 22);
            compressionMenuItem.Text = "&Compression";
            compressionMenuItem.Visible = false;
            compressionMenuItem.Click += compressionMenuItem_Click;

            showMenuItem.Name = "mnuYDecoding";
            showMenuItem.Size = new System.Drawing.Size(192, 22);
            showMenuItem.Text = "yDecoding";
            showMenuItem.Visible = false;

            trayShowItem.Name = "mnuScheduler";
            trayShowItem.Size = new System.Drawing.Size(192, 22);
            trayShowItem.Text = "Download &Scheduler";
            trayShowItem.Click += trayShowItem_Click;

            trayExitItem.Name = "mnuDownloadStats";
            trayExitItem.Size = new System.Drawing.Size(192, 22);
            trayExitItem.Text = "&Download Statistics";
            trayExitItem.Click += trayExitItem_Click;

            unitKilobytesItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                unitMegabytesItem,
                unitMegabitsItem,
                unitAutoItem
            });
            unitKilobytesItem.Name = "displayUnitToolStripMenuItem";
            unitKilobytesItem.Size = new System.Drawing.Size(192, 22);
            unitKilobytesItem.Text = "Displa&y Unit";
            unitKilobytesItem.Click += unitKilobytesItem_Click;

            unitMegabytesItem.Name = "kBsToolStripMenuItem";
            unitMegabytesItem.Size = new System.Drawing.Size(152, 22);
            unitMegabytesItem.Text = "KB/s";
            unitMegabytesItem.Click += unitMegabytesItem_Click;

            unitMegabitsItem.Name = "mbpsToolStripMenuItem";
            unitMegabitsItem.Size = new System.Drawing.Size(152, 22);
            unitMegabitsItem.Text = "Mbps";
            unitMegabitsItem.Click += unitMegabitsItem_Click;

            unitAutoItem.Name = "mBsToolStripMenuItem";
            unitAutoItem.Size = new System.Drawing.Size(152, 22);
            unitAutoItem.Text = "MB/s";
            unitAutoItem.Click += unitAutoItem_Click;

            helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                aboutMenuItem,
                unitMenuItem,
                resetMenuItem,
                menuSeparator,
                unitBytesItem,
                startMenuItem
            });
            helpMenuItem.ForeColor = System.Drawing.Color.FromArgb(2, 2, 2);
            helpMenuItem.Name = "helpToolStripMenuItem";
            helpMenuItem.Size = new System.Drawing.Size(44, 20);
            helpMenuItem.Tag = "CustomRendering";
            helpMenuItem.Text = "&Help";

            aboutMenuItem.Name = "mnuGuide";
            aboutMenuItem.Size = new System.Drawing.Size(217, 22);
            aboutMenuItem.Text = "User &Guide";
            aboutMenuItem.Click += aboutMenuItem_Click;

            unitMenuItem.Name = "mnuSupport";
            unitMenuItem.Size = new System.Drawing.Size(217, 22);
            unitMenuItem.Text = "&Technical Support";
            unitMenuItem.Click += unitMenuItem_Click;

            resetMenuItem.Name = "mnuSignup";
            resetMenuItem.Size = new System.Drawing.Size(217, 22);
            resetMenuItem.Text = "Get Usenet Access";
            resetMenuItem.Click += resetMenuItem_Click;

            menuSeparator.Name = "toolStripMenuItem1";
            menuSeparator.Size = new System.Drawing.Size(214, 6);

            unitBytesItem.Name = "mnuCheck4Updates";
            unitBytesItem.Size = new System.Drawing.Size(217, 22);
            unitBytesItem.Text = "Check for Updates";
            unitBytesItem.Click += unitBytesItem_Click;

            startMenuItem.Name = "mnuAbout";
            startMenuItem.Size = new System.Drawing.Size(217, 22);
            startMenuItem.Text = "&About NorriNia Accelerator";
            startMenuItem.Click += startMenuItem_Click;

            trayContextMenu.Name = "chartContextMenu";
            trayContextMenu.Size = new System.Drawing.Size(61, 4);

            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Black;
            ClientSize = new System.Drawing.Size(567, 502);
            Controls.Add(mainSplitter);
            Controls.Add(toolStrip);
            Controls.Add(themeManager);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = themeManager;
            Name = "MainForm";
            Text = "NorriNia Accelerator";
            FormClosing += MainForm_FormClosing;
            Load += MainForm_Load;
            Resize += MainForm_Resize;
            Shown += MainForm_Shown;

            chartContextMenu.ResumeLayout(false);
            mainSplitter.Panel1.ResumeLayout(false);
            mainSplitter.Panel2.ResumeLayout(false);
            mainSplitter.Panel2.PerformLayout();
            mainSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutPanel).EndInit();
            trayHelper.ResumeLayout(false);
            trayHelper.PerformLayout();
            themeManager.ResumeLayout(false);
            themeManager.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
