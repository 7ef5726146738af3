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
    /// A curve from where the sprite stands when it is first read to a locator, read at Position 0
    /// to 1. Its one trajectory, Centripetal, bends toward the start region's corner.
    /// </summary>
    public class CurvedMover : PathLocator, ISteppedMover
    {
        private readonly IRegion start;

        private readonly PathLocator end;

        private Point? origin;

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
            Point from = (origin ?? (origin = Sprite.Location)).Value;
            Point to = Locate(end);
            Point bend = Measure(start).Location;
            return InnerTween.Interpolate(InnerTween.Interpolate(from, bend, Position), InnerTween.Interpolate(bend, to, Position), Position);
        }
    }
}
