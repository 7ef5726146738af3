/*
 * Animates a sprite's Scale from StartScale to EndScale using the inherited Interpolate, and Reset
 * restores the scale saved at Start.
 */
using System.Runtime.CompilerServices;
using km9Z07KyG4un7JGUXMK;
using Nsfefmw7iaGkKfVhuoD;

namespace ScaleTweens
{
    public class ScaleTween : ScalarTween
    {
        protected float StartScale;

        protected float EndScale;

        private float originalScale;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScaleTween(float start, float end)
        {
            StartScale = start;
            EndScale = end;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Start()
        {
            // The field stays 0 until Start runs, so calling Reset before Start would set the
            // scale to 0.
            originalScale = Sprite.Scale;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Apply(float delta)
        {
            // SetScale casts the sprite to PositionedObject and throws InvalidCastException for
            // any other type.
            SetScale(Sprite, Interpolate(StartScale, EndScale, delta));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            Sprite.Scale = originalScale;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetScale(object sprite, float value)
        {
            ((PositionedObject)sprite).Scale = value;
        }
    }
}
