using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public sealed class MarkerAttribute : Attribute
{
}
