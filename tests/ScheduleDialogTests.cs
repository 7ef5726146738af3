using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Grid;
using NorriNia.Accelerator.Scheduler;
using Points;
using Xunit;

public class ScheduleDialogTests
{
    static GridPoint Cell(int row, int column) => new GridPoint { Row = row, Column = column };

    static ScheduleEntry Entry(int startRow, int startCol, int endRow, int endCol, double limit = 0) =>
        new ScheduleEntry(Cell(startRow, startCol), Cell(endRow, endCol), limit);

    static string Text(ScheduleEntry e) => $"{e.StartRow},{e.StartCol}-{e.EndRow},{e.EndCol}:{e.SpeedLimit}";

    static void Mouse(Control grid, string what, int row, int column)
    {
        var args = new MouseEventArgs(MouseButtons.Left, 1, ScheduleDialog.GridLeft + column * ScheduleDialog.CellSize + 5,
            ScheduleDialog.GridTop + row * ScheduleDialog.CellSize + 5, 0);
        typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { args });
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void UserDragsABlockGivesItALimitAndGetsTheScheduleOnOkOnly(bool ok)
    {
        var schedule = new ScheduleEntries { Entry(1, 8, 2, 10, 1), Entry(5, 0, 5, 3, 2) };
        using (var dialog = new ScheduleDialog(schedule))
        {
            Exception failure = null;
            int shownLimit = -1;
            dialog.Shown += (s, e) =>
            {
                try
                {
                    Mouse(dialog.grid, "OnMouseDown", 2, 9);
                    Mouse(dialog.grid, "OnMouseMove", 3, 12);
                    dialog.limitBox.SelectedIndex = 1;
                    dialog.setButton.PerformClick();
                    Mouse(dialog.grid, "OnMouseDown", 5, 2);
                    shownLimit = dialog.limitBox.SelectedIndex;
                }
                catch (Exception ex) { failure = ex; }
                (ok ? dialog.okButton : (Button)dialog.CancelButton).PerformClick();
            };
            Assert.Equal(ok ? DialogResult.OK : DialogResult.Cancel, dialog.ShowDialog());
            Assert.Null(failure);
            Assert.Equal(Array.IndexOf(ScheduleDialog.Limits, 2d), shownLimit);
            if (ok)
                Assert.Equal(new[] { "5,0-5,3:2", "2,9-3,12:-1" }, dialog.Schedule.Select(Text));
            else
                Assert.Null(dialog.Schedule);
            Assert.Equal(new[] { "1,8-2,10:1", "5,0-5,3:2" }, schedule.Select(Text));
        }
    }

    // The block rows 1-2, columns 3-5 against blocks on each side, and one sharing a corner.
    [Theory]
    [InlineData(0, 0, 5, 2, false)]
    [InlineData(1, 6, 2, 7, false)]
    [InlineData(0, 3, 0, 5, false)]
    [InlineData(3, 3, 4, 5, false)]
    [InlineData(2, 5, 3, 6, true)]
    public void BlocksOverlapWhenTheyShareACell(int startRow, int startCol, int endRow, int endCol, bool expected)
    {
        var other = Entry(startRow, startCol, endRow, endCol);
        Assert.Equal(expected, Entry(1, 3, 2, 5).Overlaps(other));
        Assert.Equal(expected, other.Overlaps(Entry(2, 5, 1, 3)));
    }

    // Edges are inside a block, and the earlier of two overlapping blocks wins.
    [Theory]
    [InlineData(1, 1, 0)]
    [InlineData(2, 2, 1)]
    [InlineData(2, 0, -1)]
    public void FindAtGivesTheFirstBlockHoldingTheCell(int row, int column, int expected)
    {
        var schedule = new ScheduleEntries { Entry(0, 0, 1, 1), Entry(1, 1, 2, 2) };
        Assert.Equal(expected, schedule.IndexOf(schedule.FindAt(Cell(row, column))));
    }

    [Fact]
    public void FillBetweenReplacesTheListWithTheRectangleRowByRow()
    {
        var points = new PointList { Cell(9, 9) };
        points.FillBetween(Cell(3, 7), Cell(2, 5));
        Assert.Equal("2,5 2,6 2,7 3,5 3,6 3,7", string.Join(" ", points.Select(p => p.Row + "," + p.Column)));
    }
}
