/*
 * Plays a fade cycle on a sprite's opacity: fade in, hold at full, fade out, then stay at zero.
 * Each phase takes its share of the four durations as a fraction of delta. Start saves the opacity
 * for Reset.
 */
using System.Runtime.CompilerServices;
using Features;
using km9Z07KyG4un7JGUXMK;
using Nsfefmw7iaGkKfVhuoD;

namespace FadeTweens
{
    public class FadeTween : ScalarTween
    {
        /// <summary>
        /// Time the sprite spends in the in ease.
        /// </summary>
        protected int FadeInTime;

        /// <summary>
        /// Time the sprite spends in the out of ease.
        /// </summary>
        protected int FadeOutTime;

        /// <summary>
        /// Time the sprite spends at full opacity.
        /// </summary>
        protected int HoldTime;

        /// <summary>
        /// Time the sprite spends at zero opacity.
        /// </summary>
        protected int PauseTime;

        private float originalOpacity;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FadeTween(int fadeInTime, int holdTime, int fadeOutTime, int pauseTime)
        {
            FadeInTime = fadeInTime;
            HoldTime = holdTime;
            FadeOutTime = fadeOutTime;
            PauseTime = pauseTime;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Start()
        {
            originalOpacity = GetOpacity(Sprite);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Apply(float delta)
        {
            // While feature flag 592 is set, Apply leaves opacity untouched.
            if (FeatureFlags.IsSet(592))
            {
                return;
            }

            // Phases are tested from last to first with strict comparisons, so a delta exactly on
            // a boundary gets the earlier phase. With durations 100, 200, 100, 100, the pause
            // starts after 0.8 and the fade-out after 0.6, so delta 0.7 gives 1 - 0.1/0.2 = 0.5.
            // The hold starts after 0.2, and a fade-in delta of 0.1 gives 0.5.
            float total = FadeInTime + HoldTime + FadeOutTime + PauseTime;
            if ((FadeInTime + HoldTime + FadeOutTime) / total < delta)
            {
                Sprite.Opacity = 0f;
                return;
            }

            float fadeOutStart = (FadeInTime + HoldTime) / total;
            if (fadeOutStart < delta)
            {
                Sprite.Opacity = 1f - (delta - fadeOutStart) / (FadeOutTime / total);
                return;
            }

            if (FadeInTime / total < delta)
            {
                SetOpacity(Sprite, 1f);
                return;
            }

            // With FadeInTime zero, this branch is reached only for a delta at or below zero, and
            // opacity is then left unchanged.
            if (FadeInTime > 0)
            {
                Sprite.Opacity = delta / (FadeInTime / total);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            Sprite.Opacity = originalOpacity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetOpacity(object sprite)
        {
            return ((PositionedObject)sprite).Opacity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOpacity(object sprite, float value)
        {
            ((PositionedObject)sprite).Opacity = value;
        }
    }
}
