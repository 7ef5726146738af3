/*
 * Animates a sprite's Spin value between StartSpin and EndSpin via the inherited Interpolate.
 * Start records the current spin and Reset writes it back.
 */
using System.Runtime.CompilerServices;
using km9Z07KyG4un7JGUXMK;
using Nsfefmw7iaGkKfVhuoD;

namespace SpinTweens
{
    public class SpinTween : ScalarTween
    {
        protected float EndSpin;

        private float originalSpin;

        protected float StartSpin;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SpinTween(float start, float end)
        {
            StartSpin = start;
            EndSpin = end;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Start()
        {
            // Reset depends on this snapshot: without a prior Start, originalSpin is 0 and Reset
            // sets the spin to 0.
            originalSpin = GetSpin(Sprite);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Apply(float delta)
        {
            // The endpoints are fixed in the constructor, so the sprite's spin at Start does not
            // affect the animation, only what Reset restores.
            SetSpin(Sprite, Interpolate(StartSpin, EndSpin, delta));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            Sprite.Spin = originalSpin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetSpin(object sprite)
        {
            return ((PositionedObject)sprite).Spin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSpin(object sprite, float value)
        {
            ((PositionedObject)sprite).Spin = value;
        }
    }
}
