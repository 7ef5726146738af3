/*
 * Compares LineItem rows for a single-column sort, by their atp values when both rows have one and
 * otherwise by their O85lZwRPn text, then negates the result for descending order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace RowSorting
{
    public partial class RowComparer : System.Collections.Generic.IComparer<oSJTR8RC66lsnC1nhjx.LineItem>
    {
        private System.Windows.Forms.SortOrder sortOrder;

        public RowComparer(System.Windows.Forms.SortOrder steps)
        {
            InitializeInstance(this);
            this.sortOrder = steps;
        }

        public int Compare(
          oSJTR8RC66lsnC1nhjx.LineItem x,
          oSJTR8RC66lsnC1nhjx.LineItem y)
        {
            int num;
            // If either row has no atp value, both rows are compared as text, so CompareTo is
            // never called with a null value.
            bool useText = x.atp() == null || y.atp() == null;
            if (useText)
            {
                // The comparison ignores case and uses the current culture, so "apple" against
                // "Banana" gives a negative result.
                num = System.String.Compare(
                  (string)GetRowText(x),
                  y.O85lZwRPn(),
                  System.StringComparison.CurrentCultureIgnoreCase);
            }
            else
            {
                // x's value must implement IComparable and accept y's value as its argument.
                num = ((System.IComparable)GetRowValue(x)).CompareTo(GetRowValue(y));
            }

            if (this.sortOrder == System.Windows.Forms.SortOrder.Descending)
            {
                num = -num;
            }

            return num;
        }

        internal static object GetRowValue(object row)
        {
            return ((oSJTR8RC66lsnC1nhjx.LineItem)row).atp();
        }

        internal static object GetRowText(object row)
        {
            return ((oSJTR8RC66lsnC1nhjx.LineItem)row).O85lZwRPn();
        }
    }
}
