namespace Layout
{
    using System.Drawing;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A set of four rectangles.
    /// </summary>
    public class RegionSet 
    {
        /// <summary>
        /// First rectangle.
        /// </summary>
        public Rectangle First;

        /// <summary>
        /// Second rectangle.
        /// </summary>
        public Rectangle Second;

        /// <summary>
        /// Third rectangle.
        /// </summary>
        public Rectangle Third;
        /// <summary>
        /// Like the other three, this field is a System.Drawing.Rectangle value, so it starts as an
        /// empty rectangle until it is assigned.
        /// </summary>
        public Rectangle Fourth;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionSet"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegionSet() 
        {
        }
    }
}
