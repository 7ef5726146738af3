/*
 * Moves a sprite between two path locators. Start defaults a missing start to the sprite's current
 * location and binds both locators, and Apply interpolates between their current locations.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using dfyEcUKWDojDcTUTyP5;
using Geometry2;
using Shapes;

namespace LocationTweens
{
    public partial class LocationTween : Tween
    {
        protected PathLocator EndLocation;

        protected PathLocator StartLocation;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Start()
        {
            base.Start();
            // Only the start gets a default, and it stays in the field, so a repeated Start keeps
            // the first snapshot instead of the sprite's new location.
            if (StartLocation == null)
            {
                StartLocation = new PointShape(Sprite.Location);
            }

            BindLocation(StartLocation);
            BindLocation(EndLocation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Apply(float delta)
        {
            Sprite.Location = Interpolate(ReadLocation(StartLocation), ReadLocation(EndLocation), delta);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ReadLocation(object locator)
        {
            return ((PathLocator)locator).GetLocation();
        }
    }
}
