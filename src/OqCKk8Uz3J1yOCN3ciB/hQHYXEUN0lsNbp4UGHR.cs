using System;

namespace OqCKk8Uz3J1yOCN3ciB
{
    internal static class hQHYXEUN0lsNbp4UGHR
    {
        /// <summary>
        /// The type a metadata token names in this assembly's module.
        /// </summary>
        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            return typeof(hQHYXEUN0lsNbp4UGHR).Module.ResolveType(token).TypeHandle;
        }
    }
}
