namespace Hr35m5uVyLxhWvLkG6D
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using App.Styling;
    using DownloadMonitor;

    /// <summary>
    /// The speed chart: one line each for the accelerated, actual, limit and network speed, newest
    /// point on the right, with the Automatic and Pause toggles in its top left corner. The lines
    /// use Style's DisabledState, FocusedState, SelectedState and PressedState pens, the grid its
    /// NormalState pen, a toggle that is on ActiveState and one that is off HoverState; a missing
    /// pen leaves its part out.
    /// </summary>
    public class ModeToggles : Control
    {
        private const int Step = 4;
        private static readonly string[] toggleNames = { "Automatic", "Pause" };
        private readonly List<decimal[]> points = new List<decimal[]>();
        private readonly ButtonStyle style = new ButtonStyle();
        private bool automatic;
        private bool paused;

        public ModeToggles()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.BorderStyle = Border3DStyle.Flat;
        }

        /// <summary>
        /// Raised when a click flips the Automatic or the Pause toggle.
        /// </summary>
        public event EventHandler ModeChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonStyle Style
        {
            get { return this.style; }
        }

        public Border3DStyle BorderStyle { get; set; }

        public ChartBorderMode BorderMode { get; set; }

        /// <summary>
        /// Writes the newest speeds in the bottom left corner.
        /// </summary>
        public bool ShowValues { get; set; }

        public bool SmoothLines { get; set; }

        public bool GetAutomatic()
        {
            return this.automatic;
        }

        /// <summary>
        /// Sets the toggle without raising ModeChanged; it shows from the next paint on.
        /// </summary>
        public void SetAutomatic(bool value)
        {
            this.automatic = value;
        }

        public bool GetPaused()
        {
            return this.paused;
        }

        public void SetPaused(bool value)
        {
            this.paused = value;
        }

        /// <summary>
        /// Adds a point (in Mbps) to each line; points that no longer fit the width are dropped.
        /// </summary>
        public void UpdateSpeeds(decimal accelerated, decimal actual, decimal limit, decimal network)
        {
            this.points.Add(new[] { accelerated, actual, limit, network });
            if (this.points.Count > Math.Max(2, this.Width / Step + 1))
            {
                this.points.RemoveAt(0);
            }
            this.Invalidate();
        }

        internal static Rectangle ToggleBounds(int index)
        {
            return new Rectangle(4 + index * 84, 4, 80, 18);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (ToggleBounds(0).Contains(e.Location))
            {
                this.automatic = !this.automatic;
            }
            else if (ToggleBounds(1).Contains(e.Location))
            {
                this.paused = !this.paused;
            }
            else
            {
                return;
            }
            this.Invalidate();
            this.ModeChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle area = this.ClientRectangle;
            if (area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            using (var back = new LinearGradientBrush(area, this.style.GradientStartColor, this.style.GradientEndColor, LinearGradientMode.Vertical))
            {
                g.FillRectangle(back, area);
            }
            g.SmoothingMode = this.SmoothLines ? SmoothingMode.AntiAlias : SmoothingMode.None;
            using (Pen grid = MakePen(this.style.NormalState))
            {
                for (int i = 1; grid != null && i < 4; i++)
                {
                    g.DrawLine(grid, 0, area.Height * i / 4, area.Width, area.Height * i / 4);
                }
            }

            // A quarter of the height stays free above the highest point.
            decimal top = Math.Max(1m, this.points.SelectMany(p => p).DefaultIfEmpty().Max()) * 1.25m;
            ChartPen[] pens = { this.style.DisabledState, this.style.FocusedState, this.style.SelectedState, this.style.PressedState };
            for (int line = 0; line < pens.Length && this.points.Count > 1; line++)
            {
                var linePoints = new PointF[this.points.Count];
                for (int i = 0; i < linePoints.Length; i++)
                {
                    float height = (float)(this.points[i][line] / top) * (area.Height - 1);
                    linePoints[i] = new PointF(area.Width - 1 - (linePoints.Length - 1 - i) * Step, area.Height - 1 - height);
                }
                using (Pen pen = MakePen(pens[line]))
                {
                    if (pen != null)
                    {
                        g.DrawLines(pen, linePoints);
                    }
                }
            }

            bool[] on = { this.automatic, this.paused };
            for (int i = 0; i < toggleNames.Length; i++)
            {
                using (Pen pen = MakePen(on[i] ? this.style.ActiveState : this.style.HoverState))
                {
                    if (pen != null)
                    {
                        g.DrawRectangle(pen, ToggleBounds(i));
                    }
                }
                TextRenderer.DrawText(g, toggleNames[i], this.Font, ToggleBounds(i), on[i] ? this.ForeColor : Color.Gray);
            }
            if (this.ShowValues && this.points.Count > 0)
            {
                string values = string.Join("  ", this.points[this.points.Count - 1].Select(v => v.ToString("0.00")));
                TextRenderer.DrawText(g, values, this.Font, new Point(4, area.Height - this.Font.Height - 4), this.ForeColor);
            }
            ControlPaint.DrawBorder3D(g, area, this.BorderStyle);
        }

        private static Pen MakePen(ChartPen chartPen)
        {
            if (chartPen == null)
            {
                return null;
            }
            return new Pen(chartPen.Color, chartPen.Width) { DashStyle = chartPen.DashStyle };
        }
    }
}
