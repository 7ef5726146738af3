namespace Points
{
    using System.Collections.Generic;
    using Grid;
    using System.Runtime.CompilerServices;
    using NorriNia.Accelerator.Scheduler;

    /// <summary>
    /// A list of grid cells.
    /// </summary>
    public class PointList : List<GridPoint>{

        /// <summary>
        /// Initializes a new instance of the <see cref="PointList"/> class.
        /// </summary>
        /// <param name="capacity">Initial capacity.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointList(int capacity) :
            base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointList"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointList() 
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointList"/> class.
        /// </summary>
        /// <param name="collection">Cells to copy.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointList(IEnumerable<GridPoint> collection) :
            base(collection)
        {
        }

        /// <summary>
        /// Checks whether a cell with the same row and column is in the list.
        /// </summary>
        /// <param name="a">The cell to look for.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasPoint(GridPoint a)
        {
            // Matching is by row and column values, not by reference, so a new GridPoint with the
            // same coordinates counts as present.
            bool found = false;

            foreach (var e in this)
            {
                if (e.Column == a.Column)
                {
                    if (e.Row == a.Row)
                    {
                        found = true;
                        // The first match is enough, since duplicates do not change the answer.
                        break;
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Replaces the content with every cell of the rectangle spanned by two corners.
        /// </summary>
        /// <param name="a">First corner.</param>
        /// <param name="e">Second corner.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FillBetween(GridPoint a, GridPoint e)
        {
            // The list is cleared first, so earlier cells never mix with the new rectangle.
            ClearPoints(this);

            int maxRow, minRow;
            maxRow = a.Row;
            minRow = e.Row;

            // The corners may come in any order; for equal rows, maxRow and minRow both take the
            // same value.
            if (a.Row < e.Row)
            {
                maxRow = e.Row;
                minRow = a.Row;
            }
            int maxCol, minCol;
            maxCol = a.Column;
            minCol = e.Column;
            if (a.Column < e.Column)
            {
                maxCol = e.Column;
                minCol = a.Column;
            }

            // Both bounds are inclusive, so corners (2,5) and (3,7) give 2 x 3 = 6 cells, added
            // row by row from the top-left, and equal corners give one cell.
            for (int i = minRow; i <= maxRow; i++)
            {
                for (int j = minCol; j <= maxCol; j++)
                {
                    Add(new GridPoint { Row = i, Column = j });
                }
            }
        }

        /// <summary>
        /// Clears the given list of cells.
        /// </summary>
        /// <param name="a">The list to clear.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearPoints(object a)
        {
            ((List<GridPoint>)a).Clear();
        }
    }
}
