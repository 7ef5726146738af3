using System.Drawing;
using System.Runtime.CompilerServices;
using Regions;

namespace RectRegions
{
    /// <summary>
    /// A fixed rectangle.
    /// </summary>
    public class RectRegion : IRegion
    {
        private readonly Rectangle rectangle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RectRegion(Rectangle rectangle)
        {
            this.rectangle = rectangle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rectangle GetRectangle() => rectangle;
    }
}
