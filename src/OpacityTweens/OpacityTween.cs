/*
 * Drives a sprite's opacity from StartOpacity to EndOpacity through the inherited Interpolate,
 * saving the sprite's opacity in Start so Reset can put it back.
 */
using System.Runtime.CompilerServices;
using km9Z07KyG4un7JGUXMK;
using Nsfefmw7iaGkKfVhuoD;

namespace OpacityTweens
{
    public class OpacityTween : ScalarTween
    {
        protected float StartOpacity;

        protected float EndOpacity;

        private float originalOpacity;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OpacityTween(float start, float end)
        {
            StartOpacity = start;
            EndOpacity = end;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Start()
        {
            // Reset writes this value back, and the field holds 0 until Start runs, so Start must
            // come before Reset.
            originalOpacity = Sprite.Opacity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Apply(float delta)
        {
            // The start and end values are fixed at construction, and nothing here reads the
            // sprite's current opacity.
            Sprite.Opacity = Interpolate(StartOpacity, EndOpacity, delta);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            SetOpacity(Sprite, originalOpacity);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOpacity(object sprite, float value)
        {
            ((PositionedObject)sprite).Opacity = value;
        }
    }
}
