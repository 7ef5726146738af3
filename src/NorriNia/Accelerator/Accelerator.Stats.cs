using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Acceleration.Core;

namespace NorriNia.Accelerator
{
    /// <summary>
	/// Keeps up to 730 day buckets (2 years) containg the the download stats
    /// (each bucket: bytes downloaded for that day).
	/// </summary>
	[Serializable]
    [DoNotObfuscate]
    class Stats: List<DayTotals>
    {
        // = 2 years, but notice index 0 is today
        private const int DAILY_SCHEDULE_DAYS = 365 * 2;

        /// We may call SaveToFile() async
        static object _syncObj = new object();
		
        /// <summary>
        /// Creates list with the given initial capacity for day buckets.
        /// </summary>
        public Stats(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Inserts t at the beginning and keeps only DAILY_SCHEDULE_DAYs.
        /// </summary>
        internal void RecordDay(DayTotals t)
        {
            // Index 0 is always the newest day, so trimming drops the oldest entries from the end.
            base.Insert(0, t);
            // A loaded file may hold more than 730 entries; the loop trims them all, not just one.
            while (Count > DAILY_SCHEDULE_DAYS)
            {
                RemoveAt(Count - 1);
            }
        }

        /// <summary>
        /// Loads the binary saved info from disk into the DayTotals list.
        /// </summary>
        public static Stats LoadFromFile()
        {
            try
            {
                string fName = System.IO.Path.Combine(AcceleratorConfig.DataFolder, AcceleratorConfig.ServiceKey);
                // A missing file is thrown on purpose so the catch below returns the empty default
                // list.
                if (!File.Exists(fName)) throw new System.IO.FileNotFoundException("Stats data file not found");

                using (Stream stream = File.Open(fName, FileMode.Open))
                {
                    BinaryFormatter bformatter = new BinaryFormatter();
                    // Without this binder the file could name any serializable type; only the stats
                    // types are accepted on load.
                    bformatter.Binder = new StatsBinder();

                    // Any read or cast failure lands in the catch, after the stream is closed.
                    Stats sl = (Stats)(bformatter.Deserialize(stream));

                    return sl;
                }

            }
            catch {}

			// Default stats type list if there's no saved stats or they can't be loaded:
			return new Stats(DAILY_SCHEDULE_DAYS);
        }

        /// <summary>
        /// Saves DayTotals list to disk in binary format for future loads.
        /// </summary>
        internal void SaveToFile()
        {
			try
            {
                // The lock lets concurrent saves reach the file only one at a time; loading does
                // not take it.
                lock (_syncObj)
                {
                    string fName = System.IO.Path.Combine(AcceleratorConfig.DataFolder, AcceleratorConfig.ServiceKey);

                    DirectoryEnsurer.EnsureDirectory(fName);

                    // FileMode.Create truncates an existing file, so a failure during Serialize
                    // can leave a partial file that the next load rejects and replaces with an
                    // empty list.
                    using (Stream stream = File.Open(fName, FileMode.Create))
                    {
                        BinaryFormatter bformatter = new BinaryFormatter();
                        bformatter.Serialize(stream, this);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown from whichever thread called the save.
                MessageBox.Show(
                    string.Format("Download stats data could not be saved: {0}",
                        ex.Message),
                    AcceleratorConfig.GetDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
    }

    /// <summary>
    /// Only lets the stats types through when reading the stats data file.
    /// </summary>
    sealed class StatsBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The type is resolved from the name in the file without throwing; anything that is
            // not one of the four stats types, including an unresolved null, ends in the exception
            // below.
            Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), false);
            if (type == typeof(Stats) || type == typeof(DayTotals) ||
                type == typeof(DayTotals[]) || type == typeof(List<DayTotals>))
            {
                return type;
            }
            throw new SerializationException("Unexpected type in stats data: " + typeName);
        }
    }

    /// <summary>
    /// Spot in Stats list with byte total and date for a single day
    /// </summary>
    [Serializable]
    [DoNotObfuscate]
    class DayTotals
    {
        [DoNotObfuscate]
        public long Bytes;
        [DoNotObfuscate]
        public int Year;
        [DoNotObfuscate]
        public byte Month;
        [DoNotObfuscate]
        public byte Day;
    }
}
