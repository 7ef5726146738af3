namespace Acceleration.Core
{
    internal static class Codec
    {
        /// <summary>
        /// Hands the value back as it is.
        /// </summary>
        internal static string auh(string value)
        {
            return value;
        }
    }
}
