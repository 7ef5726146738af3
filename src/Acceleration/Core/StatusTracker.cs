using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using NorriNia.Accelerator.Scheduler;

namespace Acceleration.Core
{
    /// <summary>
    /// The download schedule, kept in the data folder beside the download statistics.
    /// </summary>
    internal sealed class StatusTracker
    {
        public ScheduleEntries Schedule;

        public StatusTracker()
        {
            Schedule = new ScheduleEntries();
            string fName = Path.Combine(AcceleratorConfig.DataFolder, AcceleratorConfig.MonitorKey);
            // A missing or unreadable file leaves the schedule empty.
            try
            {
                using (Stream stream = File.Open(fName, FileMode.Open))
                {
                    BinaryFormatter bformatter = new BinaryFormatter();
                    bformatter.Binder = new ScheduleBinder();
                    Schedule = (ScheduleEntries)bformatter.Deserialize(stream);
                }
            }
            catch
            {
            }
        }

        public void Save()
        {
            try
            {
                lock (this)
                {
                    string fName = Path.Combine(AcceleratorConfig.DataFolder, AcceleratorConfig.MonitorKey);
                    DirectoryEnsurer.EnsureDirectory(fName);
                    using (Stream stream = File.Open(fName, FileMode.Create))
                    {
                        new BinaryFormatter().Serialize(stream, Schedule);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    string.Format("Download schedule could not be saved: {0}", ex.Message),
                    AcceleratorConfig.GetDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only lets the schedule types through when reading the schedule file.
        /// </summary>
        private sealed class ScheduleBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), false);
                if (type == typeof(ScheduleEntries) || type == typeof(ScheduleEntry) || type == typeof(ScheduleEntry[]))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in schedule data: " + typeName);
            }
        }
    }
}
