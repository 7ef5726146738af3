namespace Features
{
    /// <summary>
    /// Feature switches by id; an id that is not listed is off.
    /// </summary>
    internal static class FeatureFlags
    {
        private static readonly int[] enabledIds = { 564, 568, 600, 604, 812, 816, 820 };

        internal static bool IsSet(int id)
        {
            return System.Array.IndexOf(enabledIds, id) >= 0;
        }

        internal static bool Dr3wRZo2E(int id)
        {
            return IsSet(id);
        }
    }
}
