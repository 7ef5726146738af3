namespace EmptyStubs
{
    internal static class EmptyStub
    {
        internal static void DoNothing()
        {
        }
    }
}
