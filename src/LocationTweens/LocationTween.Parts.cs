using System.Runtime.CompilerServices;
using Shapes;

namespace LocationTweens
{
    public partial class LocationTween
    {
        /// <summary>
        /// Without a start, the tween starts where the sprite is at Start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationTween(PathLocator end)
        {
            EndLocation = end;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationTween(PathLocator start, PathLocator end)
            : this(end)
        {
            StartLocation = start;
        }
    }
}
