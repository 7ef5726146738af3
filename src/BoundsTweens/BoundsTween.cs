/*
 * Animates a sprite's Bounds rectangle between two regions. Start saves the original bounds so
 * Reset can restore them, fills any missing region from the sprite's current bounds, and binds
 * both regions before Apply reads them.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using Regions;
using km9Z07KyG4un7JGUXMK;
using Nsfefmw7iaGkKfVhuoD;
using RectRegions;

namespace BoundsTweens
{
    public class BoundsTween : ScalarTween
    {
        protected IRegion StartBounds;

        protected IRegion EndBounds;

        private Rectangle originalBounds;

        /// <summary>
        /// Without a start, the tween starts from the sprite's bounds at Start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundsTween(IRegion end)
            : this(null, end)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundsTween(IRegion start, IRegion end)
        {
            StartBounds = start;
            EndBounds = end;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Start()
        {
            // Reset writes this value back, and it stays an empty Rectangle until Start runs.
            originalBounds = Sprite.Bounds;
            // A missing region becomes a fixed snapshot of the current bounds and stays in the
            // field, so a second Start reuses that snapshot instead of reading the sprite again.
            // With only EndBounds null, the tween ends where the sprite began.
            if (StartBounds == null)
            {
                StartBounds = new RectRegion(GetBounds(Sprite));
            }

            if (EndBounds == null)
            {
                EndBounds = new RectRegion(GetBounds(Sprite));
            }

            BindRegion(StartBounds);
            BindRegion(EndBounds);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Apply(float delta)
        {
            // Both regions are queried on every call rather than cached at Start.
            Sprite.Bounds = Interpolate(StartBounds.GetRectangle(), ReadBounds(EndBounds), delta);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            Sprite.Bounds = originalBounds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetBounds(object sprite)
        {
            return ((PositionedObject)sprite).Bounds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle ReadBounds(object region)
        {
            return ((IRegion)region).GetRectangle();
        }
    }
}
