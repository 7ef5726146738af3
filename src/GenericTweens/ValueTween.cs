/*
 * Tweens one named member of Sprite between two boxed values of type T, reading and writing that
 * member by reflection through the nested MemberAccessor. The constructor calls SetPropertyName,
 * which stores the name and builds an accessor for it. Start saves the member's present value.
 * Apply picks an Interpolate overload by T and writes the result. Stop writes the saved value
 * back, so without a prior Start it writes default(T).
 */
namespace GenericTweens
{
	using km9Z07KyG4un7JGUXMK;
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Runtime.CompilerServices;

	using Features;

	public partial class ValueTween<T> : ScalarTween
	{
		private string propertyName;
		/// <summary>
		/// Held as object, so Apply's unboxing casts throw InvalidCastException unless the stored
		/// value is exactly of type T.
		/// </summary>
		public object fromValue;
		public object toValue;
		protected T currentValue;
		protected MemberAccessor<T> accessor;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValueTween(string a, T from, T to)
		{
			SetPropertyName(a);
			fromValue = from;
			toValue = to;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string PropertyName() => propertyName;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPropertyName(string a)
		{
			propertyName = a;
			// A new accessor is made on every call, which keeps it in step with the latest name.
			accessor = new MemberAccessor<T>(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Start() => currentValue = GetValue();

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Apply(float a)
		{
			// When this feature check fails, Apply writes nothing to the member.
			if (!FeatureFlags.Dr3wRZo2E(600))
			{
				return;
			}

			// Stays the boxed default(T) when T matches none of the branches below, and that
			// default is then written to the member.
			object value = default(T);

			if (typeof(T) == typeof(int))
			{
				value = Interpolate((int)fromValue, (int)toValue, a);
			}
			else if (typeof(T) == typeof(float))
			{
				value = Interpolate((float)fromValue, (float)toValue, a);
			}
			else if (typeof(T) == typeof(long))
			{
				value = Interpolate((long)fromValue, (long)toValue, a);
			}
			else if (typeof(T) == typeof(Point))
			{
				value = Interpolate((Point)fromValue, (Point)toValue, a);
			}
			else if (typeof(T) == typeof(Rectangle))
			{
				value = Interpolate((Rectangle)fromValue, (Rectangle)toValue, a);
			}
			else if (typeof(T) == typeof(Size))
			{
				value = Interpolate((Size)fromValue, (Size)toValue, a);
			}
			else if (typeof(T) == typeof(PointF))
			{
				value = Interpolate((PointF)fromValue, (PointF)toValue, a);
			}
			else if (typeof(T) == typeof(RectangleF))
			{
				value = Interpolate((RectangleF)fromValue, (RectangleF)toValue, a);
			}
			else if (typeof(T) == typeof(SizeF))
			{
				value = Interpolate((SizeF)fromValue, (SizeF)toValue, a);
			}
			else if (typeof(T) == typeof(char))
			{
				value = Interpolate((char)fromValue, (char)toValue, a);
			}
			else if (typeof(T) == typeof(string))
			{
				value = Interpolate((string)fromValue, (string)toValue, a);
			}
			else if (typeof(T) == typeof(Color))
			{
				value = Interpolate((Color)fromValue, (Color)toValue, a);
			}

			SetValue(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Stop() => SetValue(currentValue);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual T GetValue() => accessor.ReadMember(Sprite);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void SetValue(object a) => accessor.WriteMember(Sprite, a);

		protected partial class MemberAccessor<U>
		{
			private string memberName;

			public MemberAccessor() { }

			[MethodImpl(MethodImplOptions.NoInlining)]
			public string MemberName() => memberName;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetMemberName(string a) => memberName = a;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public U ReadMember(object a)
			{
				// A null or empty name reads as default(U) without touching the target.
				if (string.IsNullOrEmpty(MemberName()))
				{
					return default(U);
				}

				// One call covers a field, a property or a parameterless method of that name,
				// public or not; the result is then unboxed to U.
				return (U)a.GetType().InvokeMember(
					MemberName(),
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.GetField | BindingFlags.GetProperty,
					null,
					a,
					null);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void WriteMember(object a, object e)
			{
				if (!FeatureFlags.Dr3wRZo2E(604))
				{
					return;
				}

				// A null or empty name or a null target leaves everything unchanged.
				if (string.IsNullOrEmpty(MemberName()) || a == null)
				{
					return;
				}

				try
				{
					a.GetType().InvokeMember(
						MemberName(),
						BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.SetField | BindingFlags.SetProperty,
						null,
						a,
						new object[] { e });
				}
				catch (MissingMethodException)
				{
					// No settable field or property matched, so the member is called as a method
					// with the value as its single argument; an exception from this call
					// propagates.
					a.GetType().InvokeMember(
						MemberName(),
						BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
						null,
						a,
						new object[] { e });
				}
			}
		}
	}
}
