namespace Grid
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A cell of the schedule grid.
    /// </summary>
    public class GridPoint{

        /// <summary>
        /// The row of the cell.
        /// </summary>
        public int Row;

        /// <summary>
        /// The column of the cell.
        /// </summary>
        public int Column;
    }
}
