namespace oSJTR8RC66lsnC1nhjx
{
    using System.Windows.Forms;

    /// <summary>
    /// A row of a ListViewControl; Tag holds the row's object.
    /// </summary>
    public class LineItem : ListViewItem
    {
        private object value;

        internal LineItem(object row, object value, string text) : base(text)
        {
            this.Tag = row;
            this.value = value;
        }

        /// <summary>
        /// The value of the row's first cell.
        /// </summary>
        public object atp()
        {
            return this.value;
        }

        /// <summary>
        /// The text of the row's first cell.
        /// </summary>
        public string O85lZwRPn()
        {
            return this.Text;
        }
    }
}
