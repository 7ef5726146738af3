using System;
using NorriNia.Accelerator;

namespace Acceleration.Core
{
    /// <summary>
    /// The download statistics: the bytes downloaded on each day, newest day first.
    /// </summary>
    internal sealed class ConfigurationStore
    {
        public Stats Days;

        public ConfigurationStore()
        {
            Days = Stats.LoadFromFile();
        }

        /// <summary>
        /// Adds the bytes to today's total; the first bytes of a day start its bucket.
        /// </summary>
        public void AddBytes(long bytes)
        {
            lock (Days)
            {
                DateTime today = DateTime.Now;
                if (Days.Count == 0 || Days[0].Year != today.Year || Days[0].Month != today.Month || Days[0].Day != today.Day)
                {
                    Days.RecordDay(new DayTotals { Year = today.Year, Month = (byte)today.Month, Day = (byte)today.Day });
                }
                Days[0].Bytes += bytes;
            }
        }

        /// <summary>
        /// Saves a copy, so that the proxy's counting does not wait for the file (or for the
        /// message that it could not be saved).
        /// </summary>
        public void Save()
        {
            Stats copy = new Stats(Days.Count);
            lock (Days)
            {
                copy.AddRange(Days);
            }
            copy.SaveToFile();
        }

        public void Reset()
        {
            lock (Days)
            {
                Days.Clear();
            }
            Save();
        }
    }
}
