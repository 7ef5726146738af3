using System.Drawing;
using System.Runtime.CompilerServices;
using Shapes;

namespace ShapeImpls
{
    /// <summary>
    /// Where the sprite goes so that the point "shape" names on it rides on the point "path" names:
    /// path less shape, moved by an offset.
    /// </summary>
    public class PathFollower : PathLocator
    {
        private readonly PathLocator path;

        private readonly PathLocator shape;

        private readonly Point offset;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PathFollower(PathLocator path, PathLocator shape)
            : this(path, shape, Point.Empty)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PathFollower(PathLocator path, PathLocator shape, Point offset)
        {
            this.path = path;
            this.shape = shape;
            this.offset = offset;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Point GetLocation()
        {
            Point on = Locate(path);
            Point anchor = Locate(shape);
            return new Point(on.X - anchor.X + offset.X, on.Y - anchor.Y + offset.Y);
        }
    }
}
