using System.Drawing;
using System.Runtime.CompilerServices;
using Shapes;

namespace Geometry2
{
    /// <summary>
    /// A fixed point.
    /// </summary>
    public class PointShape : PathLocator
    {
        private readonly Point point;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointShape(Point point)
        {
            this.point = point;
        }

        public override Point GetLocation() => point;
    }
}
