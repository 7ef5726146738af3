namespace NorriNia.Accelerator.Scheduler
{
    public partial class ScheduleEntries
    {
        internal static void InitializeEntries(ScheduleEntries a)
        {
        }
    }
}
