/*
 * Declares a data-free attribute whose constructor calls a stub and then InitializeBase with the
 * new instance, plus helpers returning fixed true and false.
 */
using System;
using System.Runtime.CompilerServices;

public sealed partial class DoNotObfuscate : Attribute
{
    [MethodImpl(MethodImplOptions.NoInlining)]
	public DoNotObfuscate() : base()
	{
        EmptyStubs.EmptyStub.DoNothing();
        InitializeBase(this);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AlwaysTrue()
    {
        bool result = true;
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AlwaysFalse()
    {
        bool result = false;
        return result;
    }
}
