/*
 * Moves a sprite straight to a locator's position. Start comes from LocationTween, and Apply
 * ignores delta, so each call puts the sprite wherever EndLocation reports rather than
 * interpolating from StartLocation.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using Shapes;

namespace ChainedLocationTweens
{
    public class OffsetLocationTween : LocationTweens.LocationTween
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OffsetLocationTween(PathLocator from)
            : base(from)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Apply(float delta)
        {
            Sprite.Location = ReadTargetLocation(EndLocation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ReadTargetLocation(object locator)
        {
            return ((PathLocator)locator).GetLocation();
        }
    }
}
