namespace DownloadMonitor
{
    /// <summary>
    /// How the speed chart draws its border.
    /// </summary>
    public enum ChartBorderMode
    {
        Flat
    }
}
