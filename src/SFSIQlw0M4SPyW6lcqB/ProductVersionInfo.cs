using System;

namespace SFSIQlw0M4SPyW6lcqB
{
    /// <summary>
    /// The version of the running product.
    /// </summary>
    internal class ProductVersionInfo
    {
        public ProductVersionInfo(Version version)
        {
            Version = version;
        }

        public Version Version { get; private set; }
    }
}
