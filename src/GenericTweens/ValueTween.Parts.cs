using System.Runtime.CompilerServices;

namespace GenericTweens
{
	public partial class ValueTween<T>
	{
		protected partial class MemberAccessor<U>
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public MemberAccessor(string a) => SetMemberName(a);
		}
	}
}
