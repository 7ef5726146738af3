using System.Drawing;
using System.Runtime.CompilerServices;
using qZHWaejPocDRcEOQUfu;
using Regions;

namespace SizeRegions
{
    /// <summary>
    /// A rectangle of the sprite's size, at the origin or at a given offset from it.
    /// </summary>
    public class SizeRegion : PositionedTarget, IRegion
    {
        private readonly Point offset;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SizeRegion()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SizeRegion(int x, int y)
        {
            offset = new Point(x, y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rectangle GetRectangle() => new Rectangle(offset, Sprite.Size);

        public override Point GetLocation() => offset;
    }
}
