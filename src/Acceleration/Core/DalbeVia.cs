/*
 * Holds process-wide settings for the accelerator. The static constructor runs once, before any
 * static member is read. It sets the data folder under the local application data directory, two
 * short key strings, a tracker and a store, and a five-second delay stored as ticks. The assembly
 * version is read once and cached. A machine-specific key is built by appending the machine name
 * to a numeric seed and passing the result through Codec.auh. A separate helper creates the parent
 * directory of a file path when it is missing.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Reflection;
using System.IO;
using Acceleration.Core;

namespace Acceleration.Core
{
    internal sealed class AcceleratorConfig
    {
        public const int ConfigRevision = 12;
        private static System.Version cachedVersion;
        public static string DataFolder;
        public static string MonitorKey;
        public static string ServiceKey;
        public static StatusTracker Tracker;
        public static ConfigurationStore Store;
        public static DownloadMonitor.MainForm Cache;
        public static long DelayTicks;
        public const string RegistryKeyPath = @"Software\NorriNia\Accelerator";
        public const string AppIdentifier = "DalbeVia";
        public static readonly string DisplayName = "NorriNia Accelerator";
        public const string StatusValueName = "DalbeViaStatus";
        /// <summary>
        /// Returns the cached version once it is non-null. On the first call, VersionsEqual(null,
        /// null) is true, so the version is read from the executing assembly and stored.
        /// </summary>
        public static Version GetAssemblyVersion()
        {
            if (!AcceleratorConfig.VersionsEqual(AcceleratorConfig.cachedVersion, null))
            {
                return AcceleratorConfig.cachedVersion;
            }

            AcceleratorConfig.cachedVersion = Assembly.GetExecutingAssembly().GetName().Version;
            return AcceleratorConfig.cachedVersion;
        }

        public static string GetDisplayName()
        {
            string name = AcceleratorConfig.DisplayName;
            return name;
        }

        /// <summary>
        /// For seed 42 on a machine named BOX, the text passed to DecodeValue is "42BOX".
        /// </summary>
        internal static string BuildMachineKey(long seed)
        {
            string key = (string) AcceleratorConfig.DecodeValue(AcceleratorConfig.JoinStrings(seed.ToString(), Environment.MachineName));
            return key;
        }

        internal static void HandleByte(byte value)
        {
        }

        public AcceleratorConfig()
        {
            EmptyStubs.EmptyStub.DoNothing();
        }

        static AcceleratorConfig()
        {
            EmptyStubs.EmptyStub.DoNothing();
            AcceleratorConfig.cachedVersion = null;
            // The relative part ends with a backslash, so DataFolder ends with a directory
            // separator and file names can be appended directly.
            AcceleratorConfig.DataFolder = (string) AcceleratorConfig.CombinePath(AcceleratorConfig.GetSpecialFolderPath(Environment.SpecialFolder.LocalApplicationData), "NorriNia.com\\NorriNia Accelerator\\");
            AcceleratorConfig.MonitorKey = "btabm";
            AcceleratorConfig.ServiceKey = "btas";
            // IsEnabled always returns true, so Tracker and Store are always created here.
            if (AcceleratorConfig.IsEnabled())
            {
                AcceleratorConfig.Tracker = new StatusTracker();
                AcceleratorConfig.Store = new ConfigurationStore();
            }

            // Five seconds is 50,000,000 ticks, at 100 nanoseconds per tick.
            TimeSpan delay = System.TimeSpan.FromSeconds(5);
            AcceleratorConfig.DelayTicks = delay.Ticks;
        }

        internal static bool VersionsEqual(object first, object second)
        {
            // Version's == operator accepts null on either side. An argument that is not a Version
            // makes the cast throw InvalidCastException.
            return (System.Version) first == (System.Version) second;
        }

        internal static bool IsEnabled()
        {
            return true;
        }

        internal static bool IsLocked()
        {
            return false;
        }

        internal static object JoinStrings(object first, object second)
        {
            return (string) first + (string) second;
        }

        internal static object DecodeValue(object value)
        {
            return Codec.auh((string) value);
        }

        internal static object GetSpecialFolderPath(Environment.SpecialFolder folder)
        {
            return Environment.GetFolderPath(folder);
        }

        internal static object CombinePath(object first, object second)
        {
            return System.IO.Path.Combine((string) first, (string) second);
        }
    }
}

[MarkerAttribute()]
public static class DirectoryEnsurer
{
    [MarkerAttribute()]
    public static void EnsureDirectory(string path)
    {
        bool hasPath = !DirectoryEnsurer.IsEmptyPath(path);
        if (!hasPath)
        {
            return;
        }

        path = Path.GetDirectoryName(path);
        hasPath = !DirectoryEnsurer.IsEmptyPath(path);
        if (hasPath && !DirectoryEnsurer.DirectoryExists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    internal static bool IsEmptyPath(object path)
    {
        return string.IsNullOrEmpty((string) path);
    }

    internal static bool DirectoryExists(object path)
    {
        return Directory.Exists((string) path);
    }

    internal static bool IsActive()
    {
        return true;
    }

    internal static bool IsSuppressed()
    {
        return false;
    }
}
