using System;

namespace UpdateEvents
{
    /// <summary>
    /// The outcome of an update check: whether the update service names a newer version than the
    /// running one, and the version it names.
    /// </summary>
    public class UpdateCheckEventArgs : EventArgs
    {
        public UpdateCheckEventArgs(bool updateAvailable, bool error, string version)
        {
            this.UpdateAvailable = updateAvailable;
            this.Version = version;
        }

        public bool UpdateAvailable { get; private set; }

        public string Version { get; private set; }
    }
}
