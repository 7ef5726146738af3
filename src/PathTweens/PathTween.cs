/*
 * Moves a sprite along a curved path built in Start from a start region, an easing trajectory and
 * an end locator. Apply sets the curve's position to delta and reads the sprite's location back
 * through a PathFollower that wraps the curve with a default target. The curve and follower are
 * created only in Start, so Apply relies on Start having run to completion.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using Regions;
using Features;
using Nsfefmw7iaGkKfVhuoD;
using m1OZ1NjpHT2ByexubY1;
using ShapeFactories;
using Sources;
using ywwDTNjgSGrAatYeeJm;
using dfyEcUKWDojDcTUTyP5;
using ENCbj3jfWjcXrCTkmJv;
using qZHWaejPocDRcEOQUfu;
using Shapes;
using ShapeImpls;

namespace PathTweens
{
    public partial class PathTween : Tween
    {
        protected IRegion StartTarget;

        protected PathLocator EndTarget;

        protected PathLocator DefaultTarget;

        protected Trajectory Easing;

        private CurvedMover curve;

        private PathFollower follower;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PathTween()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PathTween(IRegion region)
            : this(region, null)
        {
        }

        /// <summary>
        /// Callers that give no trajectory get Trajectory.Centripetal, and the one-argument form
        /// also passes a null context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PathTween(IRegion region, PathLocator context)
            : this(region, context, Trajectory.Centripetal, null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PathTween(IRegion region, PathLocator context, Trajectory trajectory)
            : this(region, context, trajectory, null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Start()
        {
            if (FeatureFlags.IsSet(596))
            {
                return;
            }

            base.Start();
            // Without a default target, a locator wrapped from the Screen asset kind is used.
            if (DefaultTarget == null)
            {
                DefaultTarget = (PathLocator)WrapState(AssetKind.Screen);
            }

            BindRegion(StartTarget);
            BindLocation(DefaultTarget);
            BindLocation(EndTarget);
            PathLocator target = EndTarget;
            // Without an end target, the path ends at the top-left corner of the start region's
            // rectangle, read once here.
            if (target == null)
            {
                target = ShapeFactory.FromPoint(StartTarget.GetRectangle().Location);
            }

            curve = new CurvedMover(StartTarget, Easing, target);
            // The curve and the follower each receive the same sprite.
            AttachSprite(curve, Sprite);
            follower = new PathFollower(curve, DefaultTarget);
            AttachSprite(follower, Sprite);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Apply(float delta)
        {
            ((ISteppedMover)curve).Position = delta;
            // The curve's position is set to delta just before this read, so the follower reports
            // the point for this frame.
            Sprite.Location = ReadPathLocation(follower);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object WrapState(AssetKind kind)
        {
            return ShapeFactory.WrapSource(kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AttachSprite(object target, object sprite)
        {
            ((PositionedTarget)target).Sprite = (PositionedObject)sprite;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point ReadPathLocation(object target)
        {
            return ((PositionedTarget)target).GetLocation();
        }
    }
}
