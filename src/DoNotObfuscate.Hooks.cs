public sealed partial class DoNotObfuscate
{
    internal static void InitializeBase(DoNotObfuscate a)
    {
    }
}
