using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using ENCbj3jfWjcXrCTkmJv;
using f;
using Geometry2;
using Shapes;

namespace VVFg2Wj8nO0IJPS4Ch7
{
    /// <summary>
    /// Straight lines through points or locators; each line takes an equal share of Position.
    /// </summary>
    public class PointPath : PathLocator, ISteppedMover
    {
        private readonly List<PathLocator> points;

        public float Position { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointPath(IEnumerable<Point> points)
            : this(points.Select(p => (PathLocator)new PointShape(p)))
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointPath(IEnumerable<PathLocator> points)
        {
            this.points = new List<PathLocator>(points);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Point GetLocation()
        {
            int last = points.Count - 1;
            float at = Position * last;
            int line = Math.Min((int)at, Math.Max(last - 1, 0));
            return InnerTween.Interpolate(Locate(points[line]), Locate(points[Math.Min(line + 1, last)]), at - line);
        }
    }
}
