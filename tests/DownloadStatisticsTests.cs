using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Acceleration.Core;
using DownloadStatistics;
using Formatting;
using NorriNia.Accelerator;
using Xunit;

/// <summary>
/// What each period of the Download Statistics window adds up from the stored days.
/// </summary>
public class DownloadStatisticsTests
{
    static readonly DateTime today = DateTime.Now.Date;

    static readonly DateTime lastMonth = today.AddMonths(-1);

    // A day in each period, whatever today's date; stored oldest first, as the store records them.
    static readonly DateTime[] stored = { new DateTime(today.Year - 1, 3, 3), new DateTime(lastMonth.Year, lastMonth.Month, 15), today.AddDays(-1), today };

    static long Stored(Func<DateTime, bool> period)
    {
        return Enumerable.Range(0, stored.Length).Where(i => period(stored[i])).Sum(i => 1L << i);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void EachPeriodShowsItsRowsAndTotals(int period)
    {
        Stats days = AcceleratorConfig.Store.Days;
        days.Clear();
        for (int i = 0; i < stored.Length; i++)
        {
            days.RecordDay(new DayTotals { Year = stored[i].Year, Month = (byte)stored[i].Month, Day = (byte)stored[i].Day, Bytes = 1L << i });
        }
        var expected = new[]
        {
            Tuple.Create(1, Stored(d => d == today)),
            Tuple.Create(1, Stored(d => d == today.AddDays(-1))),
            Tuple.Create(today.Day, Stored(d => d.Year == today.Year && d.Month == today.Month)),
            Tuple.Create(DateTime.DaysInMonth(lastMonth.Year, lastMonth.Month), Stored(d => d.Year == lastMonth.Year && d.Month == lastMonth.Month)),
            Tuple.Create(today.Month, Stored(d => d.Year == today.Year)),
            Tuple.Create(12, Stored(d => d.Year == today.Year - 1))
        }[period];
        using (var dialog = new DownloadStatsForm())
        {
            dialog.Show();
            ((ComboBox)dialog.GetType().GetField("cbTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).SelectedIndex = period;
            var entries = (DateValue[])dialog.GetType().GetField("entries", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            Assert.Equal(expected.Item1, entries.Length);
            Assert.Equal(expected.Item2, entries.Sum(entry => entry.Ticks));
            if (period == 2)
            {
                // A day of this month lists as Today, Yesterday or its date.
                Assert.Equal("Today", entries[today.Day - 1].Name);
                Assert.Equal(today.Day > 1 ? "Yesterday" : null, today.Day > 1 ? entries[today.Day - 2].Name : null);
            }
        }
    }

    // A stats file that does not read back loads as no days and is left closed for the next save.
    [Fact]
    public void AStatsFileThatDoesNotReadLoadsEmptyAndIsSavedOver()
    {
        AcceleratorConfig.Store.Save();
        string file = Path.Combine(AcceleratorConfig.DataFolder, AcceleratorConfig.ServiceKey);
        File.WriteAllText(file, "not stats");
        Assert.Empty(Stats.LoadFromFile());
        File.WriteAllBytes(file, new byte[0]);
    }
}
