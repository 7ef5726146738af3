using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Regions;
using Shapes;
using Sources;

namespace Wrappers
{
    /// <summary>
    /// A region's corner measured in the rectangle a kind names, moved by an offset or by a share
    /// (0 to 1) of the region's width and height.
    /// </summary>
    public class ShapeWrapper : PathLocator
    {
        private readonly IRegion region;

        private readonly AssetKind kind;

        private readonly Point offset;

        private readonly PointF? share;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeWrapper(IRegion region, AssetKind kind)
            : this(region, kind, Point.Empty)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeWrapper(IRegion region, AssetKind kind, Point offset)
        {
            this.region = region;
            this.kind = kind;
            this.offset = offset;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapeWrapper(IRegion region, float x, float y)
        {
            this.region = region;
            share = new PointF(x, y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Point GetLocation()
        {
            Rectangle r = Measure(region);
            Rectangle area = kind == AssetKind.Default ? Sprite.Animation.Bounds : kind == AssetKind.Screen ? Screen.PrimaryScreen.Bounds : Rectangle.Empty;
            if (share != null)
            {
                return new Point(area.X + r.X + (int)(share.Value.X * r.Width), area.Y + r.Y + (int)(share.Value.Y * r.Height));
            }
            return new Point(area.X + r.X + offset.X, area.Y + r.Y + offset.Y);
        }
    }
}
