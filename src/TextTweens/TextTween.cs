/*
 * Tweens the text of Sprite, viewed as a TextTarget, from a start string to TargetValue using
 * Interpolate, and Reset writes the start string back.
 */
namespace TextTweens
{
	using km9Z07KyG4un7JGUXMK;
	using lPJiimwz09MqLnSvix4;
	using System.Runtime.CompilerServices;

	public class TextTween : ScalarTween
	{
		protected string StartValue;
		public string TargetValue;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextTween(string a) => TargetValue = a;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TextTarget Target() => (TextTarget)(object)Sprite;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Start()
		{
			// A StartValue set beforehand, or captured by an earlier Start, is kept rather than
			// read again from the target.
			if (string.IsNullOrEmpty(StartValue))
			{
				StartValue = Target().ooNtfjQ0o();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Apply(float a) => SetText(Target(), Interpolate(StartValue, TargetValue, a));
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Reset() => SetText(Target(), StartValue);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetText(object target, object text) => ((TextTarget)target).n4q62bqqG((string)text);
	}
}
