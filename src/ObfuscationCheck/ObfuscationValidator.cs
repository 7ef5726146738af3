using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ObfuscationCheck
{
    public static class ObfuscationValidator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ValidateUpdateFields()
        {
            ObfuscationValidator.ValidateMember(ObfuscationValidator.ResolveType(ObfuscationValidator.GetTypeHandleByToken(33554828)), "Ver");
            checkDoNotObfuscate(ObfuscationValidator.ResolveType(ObfuscationValidator.GetTypeHandleByToken(33554828)), "DownloadURL");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void checkDoNotObfuscate(Type a, string e)
        {
            MethodInfo g;
            bool i;

            // GetMethod finds only a public method with this name; if there is none, g is null and
            // IsDefined throws ArgumentNullException instead of the message below.
            g = a.GetMethod(e);

            // This IsDefined overload also searches ancestors of the member, so an attribute that
            // is inherited counts.
            i = Attribute.IsDefined(g, ObfuscationValidator.ResolveType(ObfuscationValidator.GetTypeHandleByToken(33554507)));

            if (!i)
            {
                throw new Exception(string.Format("DoNotObfuscate is not set on {0}.{1}!", a, e));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateMember(Type a, object e)
        {
            // The cast throws InvalidCastException for a non-string e.
            checkDoNotObfuscate(a, (string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveType(RuntimeTypeHandle a)
        {
            return Type.GetTypeFromHandle(a);
        }

        /// <summary>
        /// IsEnabled and IsDisabled read no state and give fixed results, true and false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsEnabled()
        {
            bool result = true;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDisabled()
        {
            bool result = false;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandleByToken(int token)
        {
            return OqCKk8Uz3J1yOCN3ciB.hQHYXEUN0lsNbp4UGHR.GetTypeHandleFromToken(token);
        }
    }
}
