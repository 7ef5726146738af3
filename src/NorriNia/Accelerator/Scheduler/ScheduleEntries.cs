namespace NorriNia.Accelerator.Scheduler
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using NorriNia.Accelerator;
    using Grid;

    /// <summary>
    /// ScheduleEntries.
    /// </summary>
    [Serializable]
    [DoNotObfuscate]
    public partial class ScheduleEntries : List<ScheduleEntry>
    {
        /// <summary>
        /// Return the ScheduleEntry which cell a belongs to, or null.
        /// </summary>
        /// <param name="a">The cell.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleEntry FindAt(GridPoint a)
        {
            foreach (ScheduleEntry e in this)
            {
                // Rows are checked first, and both bounds are inclusive, so a cell on the edge of
                // a block belongs to it.
                if (a.Row < e.StartRow || a.Row > e.EndRow)
                {
                    continue;
                }
                if (a.Column < e.StartCol || a.Column > e.EndCol)
                {
                    continue;
                }
                // Entries are searched in list order, so when blocks overlap, the earliest one in
                // the list wins.
                return e;
            }
            return null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduleEntries"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleEntries() 
        {
            // This runs after the base List constructor, so the list already exists when
            // InitializeEntries gets it.
            InitializeEntries(this);
        }
    }
}
