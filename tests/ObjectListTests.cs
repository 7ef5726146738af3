using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CellSorting;
using ListViewControls;
using v82uOPbswmqeNLMJuVU;
using Xunit;

public class ObjectListTests
{
    public class Row
    {
        public string Name { get; set; }
        public int Size { get; set; }
    }

    class Source : DataSourceEntry
    {
        public override object aty() => new[] { new Row { Name = "x" }, new Row { Name = "y" } };
    }

    static ListViewControl ListOnForm(ListViewControl list, Form form)
    {
        list.View = View.Details;
        list.AlternateRowBackColor = Color.Bisque;
        list.Columns.Add(new ListColumn { AspectName = "Name" });
        list.Columns.Add(new ListColumn { ValueGetter = r => ((Row)r).Size * 2, TextConverter = v => v + " KB" });
        form.Controls.Add(list);
        form.Show();
        return list;
    }

    static string[] Texts(ListViewControl list, int column) =>
        Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i].SubItems[column].Text).ToArray();

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ListShowsObjectsThroughItsColumnsAndRefreshesOne(bool virtualMode)
    {
        using (var form = new Form())
        {
            var list = ListOnForm(new ListViewControl { VirtualMode = virtualMode }, form);
            var rows = new[] { new Row { Name = "a", Size = 1 }, new Row { Name = "b", Size = 2 }, new Row { Name = "c" } };
            list.SetObjects(rows);

            Assert.Equal(new[] { "a", "b", "c" }, Texts(list, 0));
            Assert.Equal(new[] { "2 KB", "4 KB", "0 KB" }, Texts(list, 1));
            Assert.Equal(Color.Bisque, list.Items[1].BackColor);
            Assert.NotEqual(Color.Bisque, list.Items[2].BackColor);

            rows[1].Size = 5;
            list.RefreshObject(rows[1]);
            Assert.Equal(new[] { "2 KB", "10 KB", "0 KB" }, Texts(list, 1));
        }
    }

    [Fact]
    public void BinderShowsTheItemsOfItsDataSource()
    {
        using (var form = new Form())
        {
            var binder = ListOnForm(new ObjectDataSourceBinder(), form);
            ObjectDataSourceBinder.SetDataSource(binder, new Source());
            Assert.Equal(new[] { "x", "y" }, Texts(binder, 0));
        }
    }

    // Empty names sort first when ascending and last when descending; ties go to the next
    // comparer, which keeps its own (ascending) order.
    [Theory]
    [InlineData(SortOrder.Ascending, "-0 a1 a2 b0")]
    [InlineData(SortOrder.Descending, "b0 a1 a2 -0")]
    public void CellComparerOrdersByColumnThenByNext(SortOrder order, string expected)
    {
        var bySize = new CellComparer(new ListColumn { AspectName = "Size" }, SortOrder.Ascending, null);
        var comparer = new CellComparer(new ListColumn { AspectName = "Name" }, order, bySize);
        var rows = new List<object>
        {
            new Row { Name = "a", Size = 2 }, new Row { Name = "b" }, new Row { Size = 0 }, new Row { Name = "a", Size = 1 },
        };
        rows.Sort(comparer);
        Assert.Equal(expected, string.Join(" ", rows.Cast<Row>().Select(r => (r.Name ?? "-") + r.Size)));
    }
}
