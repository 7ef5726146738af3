using System.Drawing;
using System.Runtime.CompilerServices;
using ENCbj3jfWjcXrCTkmJv;
using f;
using m1OZ1NjpHT2ByexubY1;
using Regions;
using Shapes;

namespace ywwDTNjgSGrAatYeeJm
{
    /// <summary>
    /// A curve from a region's corner to a locator, read at Position 0 to 1. Its one trajectory,
    /// Centripetal, bends toward the point level with the start and in line with the end.
    /// </summary>
    public class CurvedMover : PathLocator, ISteppedMover
    {
        private readonly IRegion start;

        private readonly PathLocator end;

        public float Position { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CurvedMover(IRegion start, Trajectory trajectory, PathLocator end)
        {
            this.start = start;
            this.end = end;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Point GetLocation()
        {
            Point from = Measure(start).Location;
            Point to = Locate(end);
            Point bend = new Point(to.X, from.Y);
            return InnerTween.Interpolate(InnerTween.Interpolate(from, bend, Position), InnerTween.Interpolate(bend, to, Position), Position);
        }
    }
}
