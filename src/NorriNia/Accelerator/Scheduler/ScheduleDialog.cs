namespace NorriNia.Accelerator.Scheduler
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using b82YeT71NYBb7HtPDBH;
    using Grid;
    using Points;

    /// <summary>
    /// The download scheduler: edits a copy of a schedule on a 7 x 24 grid, one row per day of the
    /// week (row = (int)DayOfWeek, Sunday first) and one column per hour. Dragging selects a block,
    /// a click on a block selects it and shows its limit, Set gives the selection the chosen limit
    /// and removes the blocks it overlaps.
    /// </summary>
    public class ScheduleDialog : Form
    {
        internal const int CellSize = 20;
        internal const int GridLeft = 40;
        internal const int GridTop = 20;

        /// <summary>
        /// The speed menu's values: automatic, pause, unlimited, then units of 131072 bytes/s.
        /// </summary>
        internal static readonly double[] Limits = { -2, -1, 0, 0.25, 0.5, 1, 2, 3, 5, 7, 10, 15, 20, 50 };

        internal readonly Panel grid = new Panel();
        internal readonly ComboBox limitBox = new ComboBox();
        internal readonly Button setButton = new Button();
        internal readonly Button okButton = new Button();
        private readonly ScheduleEntries schedule = new ScheduleEntries();
        private readonly PointList selection = new PointList();
        private GridPoint dragStart;
        private bool dragged;

        public ScheduleDialog(ScheduleEntries schedule)
        {
            foreach (ScheduleEntry entry in schedule)
            {
                this.schedule.Add(entry.Clone());
            }
            int bottom = GridTop + 7 * CellSize + 10;
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(450, bottom, 75, 23) };
            this.grid.Bounds = new Rectangle(0, 0, GridLeft + 24 * CellSize + 1, GridTop + 7 * CellSize + 1);
            this.grid.Paint += this.PaintGrid;
            this.grid.MouseDown += this.GridMouseDown;
            this.grid.MouseMove += this.GridMouseMove;
            this.limitBox.Bounds = new Rectangle(GridLeft, bottom, 150, 21);
            this.limitBox.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (double limit in Limits)
            {
                this.limitBox.Items.Add(LimitText(limit));
            }
            this.setButton.Text = "&Set";
            this.setButton.Bounds = new Rectangle(GridLeft + 160, bottom, 75, 23);
            this.setButton.Click += this.SetClick;
            this.okButton.Text = "OK";
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Bounds = new Rectangle(370, bottom, 75, 23);
            this.Controls.AddRange(new Control[] { this.grid, this.limitBox, this.setButton, this.okButton, cancelButton });
            this.AcceptButton = this.okButton;
            this.CancelButton = cancelButton;
            this.ClientSize = new Size(GridLeft + 24 * CellSize + 10, bottom + 33);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Download Scheduler";
        }

        /// <summary>
        /// The edited schedule once the dialog was closed with OK; null otherwise.
        /// </summary>
        public ScheduleEntries Schedule
        {
            get { return this.DialogResult == DialogResult.OK ? this.schedule : null; }
        }

        private static string LimitText(double limit)
        {
            if (limit == -2)
            {
                return "Automatic";
            }
            if (limit == -1)
            {
                return "Pause";
            }
            return limit == 0 ? "Unlimited" : SpeedFormatting.Format(limit * 131072, SpeedFormatting.SpeedUnitFormatter.Mbps);
        }

        private static GridPoint CellAt(Point p)
        {
            int column = Math.Max(0, Math.Min(23, (p.X - GridLeft) / CellSize));
            int row = Math.Max(0, Math.Min(6, (p.Y - GridTop) / CellSize));
            return new GridPoint { Row = row, Column = column };
        }

        private static Rectangle CellsToPixels(Rectangle cells)
        {
            return new Rectangle(GridLeft + cells.X * CellSize, GridTop + cells.Y * CellSize, cells.Width * CellSize, cells.Height * CellSize);
        }

        private void GridMouseDown(object sender, MouseEventArgs e)
        {
            // The day and hour labels beside the cells select nothing.
            if (e.X < GridLeft || e.Y < GridTop)
            {
                this.dragStart = null;
                return;
            }
            this.dragStart = CellAt(e.Location);
            this.dragged = false;
            ScheduleEntry found = this.schedule.FindAt(this.dragStart);
            if (found == null)
            {
                this.selection.FillBetween(this.dragStart, this.dragStart);
            }
            else
            {
                this.selection.FillBetween(new GridPoint { Row = found.StartRow, Column = found.StartCol }, new GridPoint { Row = found.EndRow, Column = found.EndCol });
                this.limitBox.SelectedIndex = Array.IndexOf(Limits, found.SpeedLimit);
            }
            this.grid.Invalidate();
        }

        private void GridMouseMove(object sender, MouseEventArgs e)
        {
            GridPoint cell = CellAt(e.Location);
            // A move within the pressed cell keeps a clicked block selected.
            if (e.Button != MouseButtons.Left || this.dragStart == null || (!this.dragged && cell.Row == this.dragStart.Row && cell.Column == this.dragStart.Column))
            {
                return;
            }
            this.dragged = true;
            this.selection.FillBetween(this.dragStart, cell);
            this.grid.Invalidate();
        }

        private void SetClick(object sender, EventArgs e)
        {
            if (this.selection.Count == 0 || this.limitBox.SelectedIndex < 0)
            {
                return;
            }
            var entry = new ScheduleEntry(this.selection[0], this.selection[this.selection.Count - 1], Limits[this.limitBox.SelectedIndex]);
            this.schedule.RemoveAll(entry.Overlaps);
            this.schedule.Add(entry);
            this.grid.Invalidate();
        }

        private void PaintGrid(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            string[] days = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
            for (int row = 0; row < 7; row++)
            {
                TextRenderer.DrawText(g, days[row], this.Font, new Point(2, GridTop + row * CellSize + 3), Color.Black);
            }
            for (int column = 0; column < 24; column += 3)
            {
                TextRenderer.DrawText(g, column.ToString(), this.Font, new Point(GridLeft + column * CellSize + 2, 3), Color.Black);
            }
            foreach (ScheduleEntry entry in this.schedule)
            {
                Rectangle block = CellsToPixels(entry.Bounds);
                g.FillRectangle(Brushes.LightSteelBlue, block);
                TextRenderer.DrawText(g, LimitText(entry.SpeedLimit), this.Font, block, Color.Black, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
            }
            using (var selected = new SolidBrush(Color.FromArgb(96, SystemColors.Highlight)))
            {
                foreach (GridPoint cell in this.selection)
                {
                    g.FillRectangle(selected, CellsToPixels(new Rectangle(cell.Column, cell.Row, 1, 1)));
                }
            }
            for (int row = 0; row <= 7; row++)
            {
                g.DrawLine(Pens.Gray, GridLeft, GridTop + row * CellSize, GridLeft + 24 * CellSize, GridTop + row * CellSize);
            }
            for (int column = 0; column <= 24; column++)
            {
                g.DrawLine(Pens.Gray, GridLeft + column * CellSize, GridTop, GridLeft + column * CellSize, GridTop + 7 * CellSize);
            }
        }
    }
}
