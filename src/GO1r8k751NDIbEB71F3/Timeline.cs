using System;
using System.Runtime.CompilerServices;
using Behaviours;
using f;
using Nsfefmw7iaGkKfVhuoD;

namespace GO1r8k751NDIbEB71F3
{
    /// <summary>
    /// Runs one tween on one sprite for a duration in milliseconds; this is how tweens reach an
    /// AnimationController (AddTimelineEntry).
    /// </summary>
    public class Timeline : AnimationBehaviour
    {
        private readonly InnerTween tween;

        private readonly PositionedObject sprite;

        private readonly long duration;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Timeline(InnerTween tween, PositionedObject sprite, long duration)
        {
            this.tween = tween;
            this.sprite = sprite;
            this.duration = duration;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Start()
        {
            tween.Sprite = sprite;
            tween.Start();
        }

        /// <summary>
        /// Applies the share of the duration that has passed, at most 1; returns false once the
        /// whole duration has passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Update(long a)
        {
            tween.Apply(Math.Min(1f, (float)a / duration));
            return a < duration;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            tween.Reset();
        }
    }
}
