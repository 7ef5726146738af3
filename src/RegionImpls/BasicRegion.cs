using System.Drawing;
using System.Runtime.CompilerServices;
using qZHWaejPocDRcEOQUfu;
using Regions;

namespace RegionImpls
{
    /// <summary>
    /// The sprite's controller's Bounds, or a rectangle of a given size at its corner.
    /// </summary>
    public class BasicRegion : PositionedTarget, IRegion
    {
        private readonly Size? size;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicRegion()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicRegion(int width, int height)
        {
            size = new Size(width, height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rectangle GetRectangle()
        {
            Rectangle area = Sprite.Animation.Bounds;
            return size == null ? area : new Rectangle(area.Location, size.Value);
        }

        public override Point GetLocation() => GetRectangle().Location;
    }
}
