namespace NorriNia.Accelerator.Scheduler
{
    public partial class ScheduleEntry
    {
        internal static void InitializeEntry(ScheduleEntry a)
        {
        }
    }
}
