namespace ListViewControls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using oSJTR8RC66lsnC1nhjx;
    using v82uOPbswmqeNLMJuVU;

    /// <summary>
    /// A list view that shows objects: each row is one object, each ListColumn gives a cell of it.
    /// </summary>
    public class ListViewControl : ListView, ISupportInitialize
    {
        private readonly List<ListColumn> allColumns = new List<ListColumn>();
        private ArrayList objects = new ArrayList();

        public List<ListColumn> AllColumns
        {
            get { return this.allColumns; }
        }

        /// <summary>
        /// Back colour of every second row; Color.Empty leaves all rows alike.
        /// </summary>
        public Color AlternateRowBackColor { get; set; }

        public bool ShowSortIndicators { get; set; }

        /// <summary>
        /// Cells show what their column's DrawHandler draws, such as an image: the list is then
        /// owner drawn.
        /// </summary>
        public bool ShowImagesOnSubItems
        {
            get { return this.OwnerDraw; }
            set { this.OwnerDraw = value; }
        }

        /// <summary>
        /// Shows these objects, one row each. The objects are copied on the calling thread; from
        /// another thread the rows are built later on the window's thread.
        /// </summary>
        public void SetObjects(IEnumerable collection)
        {
            var rows = new ArrayList();
            if (collection != null)
            {
                foreach (object row in collection)
                {
                    rows.Add(row);
                }
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => this.ShowObjects(rows)));
                return;
            }
            this.ShowObjects(rows);
        }

        /// <summary>
        /// Rebuilds the row of this object; an object that is not shown is ignored.
        /// </summary>
        public void RefreshObject(object row)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => this.RefreshObject(row)));
                return;
            }
            int index = this.objects.IndexOf(row);
            if (index < 0)
            {
                return;
            }
            if (this.VirtualMode)
            {
                this.RedrawItems(index, index, false);
            }
            else
            {
                this.Items[index] = this.MakeItem(row, index);
            }
        }

        protected IList GetObjects()
        {
            return this.objects;
        }

        private void ShowObjects(ArrayList rows)
        {
            this.objects = rows;
            if (this.VirtualMode)
            {
                this.VirtualListSize = rows.Count;
                this.Invalidate();
                return;
            }
            this.BeginUpdate();
            this.Items.Clear();
            for (int i = 0; i < rows.Count; i++)
            {
                this.Items.Add(this.MakeItem(rows[i], i));
            }
            this.EndUpdate();
        }

        private LineItem MakeItem(object row, int index)
        {
            var first = (ListColumn)this.Columns[0];
            var item = new LineItem(row, first.acs(row), first.GetText(row));
            for (int i = 1; i < this.Columns.Count; i++)
            {
                item.SubItems.Add(((ListColumn)this.Columns[i]).GetText(row));
            }
            if (index % 2 == 1 && !this.AlternateRowBackColor.IsEmpty)
            {
                item.BackColor = this.AlternateRowBackColor;
            }
            return item;
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            e.Item = this.MakeItem(this.objects[e.ItemIndex], e.ItemIndex);
            base.OnRetrieveVirtualItem(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.FitFreeSpace();
        }

        /// <summary>
        /// The column that fills free space takes the width the others leave.
        /// </summary>
        private void FitFreeSpace()
        {
            int free = this.ClientSize.Width;
            ListColumn filler = null;
            foreach (ColumnHeader column in this.Columns)
            {
                var listColumn = column as ListColumn;
                if (listColumn != null && listColumn.FillsFreeSpace)
                {
                    filler = listColumn;
                }
                else
                {
                    free -= column.Width;
                }
            }
            if (filler != null)
            {
                filler.Width = Math.Max(free, filler.MinimumWidth);
            }
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            var column = this.Columns[e.ColumnIndex] as ListColumn;
            if (column != null && column.Width < column.MinimumWidth)
            {
                column.Width = column.MinimumWidth;
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        /// <summary>
        /// In the details view the cells draw the whole row.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = this.View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            var column = this.Columns[e.ColumnIndex] as ListColumn;
            if (column != null && column.DrawHandler != null)
            {
                e.DrawBackground();
                column.DrawHandler(e.Graphics, e.Bounds, e.Item.Tag);
            }
            else
            {
                e.DrawDefault = true;
            }
            base.OnDrawSubItem(e);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            this.FitFreeSpace();
        }
    }
}
