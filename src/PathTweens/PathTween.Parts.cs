using System.Runtime.CompilerServices;
using m1OZ1NjpHT2ByexubY1;
using Regions;
using Shapes;

namespace PathTweens
{
    public partial class PathTween
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PathTween(IRegion region, PathLocator end, Trajectory trajectory, PathLocator defaultTarget)
        {
            StartTarget = region;
            EndTarget = end;
            Easing = trajectory;
            DefaultTarget = defaultTarget;
        }
    }
}
