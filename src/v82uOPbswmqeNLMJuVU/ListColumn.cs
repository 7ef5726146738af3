namespace v82uOPbswmqeNLMJuVU
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A column of a ListViewControl: where its cell values come from, how they read as text and
    /// how a cell is drawn.
    /// </summary>
    public class ListColumn : ColumnHeader
    {
        /// <summary>
        /// Name of the row's property (or field) that gives the cell's value.
        /// </summary>
        public string AspectName { get; set; }

        /// <summary>
        /// Gives the cell's value from the row; when set, AspectName is not read.
        /// </summary>
        public Func<object, object> ValueGetter { get; set; }

        /// <summary>
        /// Gives the cell's text from its value; without it the value's ToString is shown.
        /// </summary>
        public Func<object, string> TextConverter { get; set; }

        /// <summary>
        /// Draws a cell (graphics, cell bounds, row) in place of the default drawing, when the list
        /// is owner drawn.
        /// </summary>
        public Action<Graphics, Rectangle, object> DrawHandler { get; set; }

        public int MinimumWidth { get; set; }

        /// <summary>
        /// The column takes the width the other columns leave free.
        /// </summary>
        public bool FillsFreeSpace { get; set; }

        public void SetTextAlign(HorizontalAlignment value)
        {
            this.TextAlign = value;
        }

        /// <summary>
        /// The cell's value for the row.
        /// </summary>
        public object acs(object row)
        {
            if (this.ValueGetter != null)
            {
                return this.ValueGetter(row);
            }
            if (string.IsNullOrEmpty(this.AspectName))
            {
                return null;
            }
            var property = row.GetType().GetProperty(this.AspectName);
            if (property != null)
            {
                return property.GetValue(row, null);
            }
            var field = row.GetType().GetField(this.AspectName);
            return field == null ? null : field.GetValue(row);
        }

        /// <summary>
        /// The cell's text for the row.
        /// </summary>
        internal string GetText(object row)
        {
            object value = this.acs(row);
            if (this.TextConverter != null)
            {
                return this.TextConverter(value);
            }
            return value == null ? string.Empty : value.ToString();
        }
    }
}
