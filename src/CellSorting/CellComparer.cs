/*
 * Orders rows for a multi-key sort: Compare reads each row's cell through the column's acs, puts
 * null and DBNull first, compares other values with CompareValues, negates the result for
 * descending order and passes ties down the chain of next comparers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
namespace CellSorting
{

    public class CellComparer : System.Collections.IComparer, System.Collections.Generic.IComparer<object>
    {
        private v82uOPbswmqeNLMJuVU.ListColumn
  column;

        private System.Windows.Forms.SortOrder
  sortOrder;

        private CellComparer nextComparer;

        /// <summary>
        /// Orders rows by the column's values in this order; ties go to the next comparer, if any.
        /// </summary>
        public CellComparer(v82uOPbswmqeNLMJuVU.ListColumn column, System.Windows.Forms.SortOrder order, CellComparer next)
        {
            this.column = column;
            this.sortOrder = order;
            this.nextComparer = next;
        }

        public int Compare(object x, object y)
        {
            int num = 0;
            // When Dr3wRZo2E(796) is true, this comparer's own key is skipped, num stays 0, and
            // only the next comparer can order the rows.
            if (!Features.FeatureFlags.Dr3wRZo2E(796))
            {
                object value1 = this.column.acs(x);
                object value2 = this.column.acs(y);
                // SortOrder.None returns 0 at once, so the next comparer is not consulted either.
                if (this.sortOrder == System.Windows.Forms.SortOrder.None)
                {
                    return 0;
                }

                bool flag1 = value1 == null || value1 == (object)System.DBNull.Value;
                bool flag = value2 == null || value2 == (object)System.DBNull.Value;
                if (!flag1 && !flag)
                {
                    num = this.CompareValues(value1, value2);
                }
                else if (!flag1 || !flag)
                {
                    // Exactly one side is empty here, and the empty one sorts first: x null and y
                    // 5 gives -1, which becomes 1 when descending.
                    num = flag1 ? -1 : 1;
                }

                if (this.sortOrder == System.Windows.Forms.SortOrder.Descending)
                {
                    num = -num;
                }
            }

            if (num == 0 && this.nextComparer != null)
            {
                num = this.nextComparer.Compare(x, y);
            }

            return num;
        }

        public int CompareValues(object x, object y)
        {
            string strVal = x as string;
            if (strVal != null)
            {
                // The comparison ignores case and uses the current culture; y is cast to string,
                // so both cells must be strings.
                return string.Compare(strVal, (string)y, System.StringComparison.CurrentCultureIgnoreCase);
            }

            IComparable ico = x as IComparable;
            if (ico != null)
            {
                return ico.CompareTo(y);
            }

            // Values that are neither strings nor IComparable count as equal, which leaves the
            // order to the next comparer.
            return 0;
        }
    }
}
