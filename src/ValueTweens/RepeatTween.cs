/*
 * Runs Inner RepeatCount times within one pass by applying the fractional part of the scaled
 * progress.
 */
namespace ValueTweens
{
	using km9Z07KyG4un7JGUXMK;
	using System;
	using System.Runtime.CompilerServices;

	using f;

	public class RepeatTween : ScalarTween
	{
		public int RepeatCount;
		public InnerTween Inner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RepeatTween(int a, InnerTween e)
		{
			RepeatCount = a;
			Inner = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Start() => FEeRIDYYI(Inner);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Apply(float a)
		{
			// At the end the fraction would be 0, so Inner gets 1 instead.
			if (a >= 1f)
			{
				Inner.Apply(1f);
				return;
			}

			// For RepeatCount 3, a = 0.5 gives 1.5, so Inner gets 0.5.
			double scaled = a * RepeatCount;
			double fraction = scaled - Math.Truncate(scaled);
			Inner.Apply((float)fraction);
		}
	}
}
