namespace NorriNia.Accelerator.Scheduler
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using NorriNia.Accelerator;
    using Grid;


    /// <summary>
    /// A block of the schedule grid with a speed limit.
    /// </summary>
    [Serializable, DoNotObfuscate]
    public partial class ScheduleEntry
    {

        /// <summary>
        /// First row of the block.
        /// </summary>
        [DoNotObfuscate]
        public int StartRow;

        /// <summary>
        /// Last row of the block.
        /// </summary>
        [DoNotObfuscate]
        public int EndRow;

        /// <summary>
        /// First column of the block.
        /// </summary>
        [DoNotObfuscate]
        public int StartCol;

        /// <summary>
        /// Last column of the block.
        /// </summary>
        [DoNotObfuscate]
        public int EndCol;

        /// <summary>
        /// Speed limit of the block.
        /// </summary>
        [DoNotObfuscate]
        public double SpeedLimit;

        /// <summary>
        /// Gets the Width.
        /// </summary>
        public int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // EndCol is inclusive, so columns 3 to 5 give a width of 3.
                int width = EndCol - StartCol + 1;
                return width;
            }
        }

        /// <summary>
        /// Gets the Height.
        /// </summary>
        public int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int height = EndRow - StartRow + 1;
                return height;
            }
        }

        /// <summary>
        /// Gets the bounds.
        /// </summary>
        public Rectangle Bounds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Columns map to X and rows to Y, so the rectangle is in cell units rather than
                // pixels.
                Rectangle bounds = new Rectangle(StartCol, StartRow, Width, Height);
                return bounds;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduleEntry"/> class.
        /// </summary>
        /// <param name="start">Start.</param>
        /// <param name="end">End.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleEntry(GridPoint start, GridPoint end) :
            this(start, end, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduleEntry"/> class.
        /// </summary>
        /// <param name="start">Start.</param>
        /// <param name="end">End.</param>
        /// <param name="speedLimit">Speed Limit.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleEntry(GridPoint start, GridPoint end, double speedLimit)
        {
            SpeedLimit = 0;

            // SpeedLimit is assigned after InitializeEntry, so whatever that call sets is replaced
            // by the argument.
            InitializeEntry(this);
            SpeedLimit = speedLimit;

            // The corners are normalized so that StartRow <= EndRow and StartCol <= EndCol hold
            // whatever order the caller uses; on equality either branch gives the same result.
            bool swap = start.Row >= end.Row;
            if (swap)
            {
                StartRow = end.Row;
                EndRow = start.Row;
            }
            else
            {
                StartRow = start.Row;
                EndRow = end.Row;
            }

            swap = start.Column >= end.Column;
            if (swap)
            {
                StartCol = end.Column;
                EndCol = start.Column;
            }
            else
            {
                StartCol = start.Column;
                EndCol = end.Column;
            }
        }

        /// <summary>
        /// Clones this.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleEntry Clone()
        {
            // The clone goes through the constructor with already normalized corners, so it
            // matches this entry's block and speed limit without sharing a GridPoint.
            ScheduleEntry clone = new ScheduleEntry(new GridPoint { Row = StartRow, Column = StartCol }, new GridPoint { Row = EndRow, Column = EndCol }, SpeedLimit);
            return clone;
        }

        /// <summary>
        /// Checks whether this block overlaps another one.
        /// </summary>
        /// <param name="otherSe">Other entry.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Overlaps(ScheduleEntry otherSe)
        {
            bool overlaps;
            // Bounds are inclusive on both sides, so blocks that only share an edge row or column
            // count as overlapping.
            if (StartCol > otherSe.EndCol || EndCol < otherSe.StartCol || StartRow > otherSe.EndRow)
            {
                overlaps = false;
            }
            else
            {
                // Reached only when columns overlap and this block does not start below the other;
                // overlap then depends on this block not ending above it.
                overlaps = EndRow >= otherSe.StartRow;
            }
            return overlaps;
        }
    }
}
