using System;
using System.Threading;

namespace Acceleration.Updates
{
internal partial class Updater
{
    /// <summary>
    /// Checks once a day, and again after an hour when a check failed.
    /// </summary>
    private Updater(Version version)
    {
        this.currentVersion = version;
        this.checkInterval = TimeSpan.FromDays(1);
        this.retryInterval = TimeSpan.FromHours(1);
        this.stopEvent = new ManualResetEvent(false);
    }
}
}
