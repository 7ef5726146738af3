using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using b82YeT71NYBb7HtPDBH;
using Hr35m5uVyLxhWvLkG6D;
using Xunit;

public class ModeTogglesTests
{
    static readonly Color[] LineColors = { Color.Lime, Color.Blue, Color.Red, Color.Yellow };

    static int CountPixels(Control control, Color color)
    {
        using (var bitmap = new Bitmap(control.Width, control.Height))
        {
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            int count = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb()) count++;
            return count;
        }
    }

    [Fact]
    public void ChartDrawsEachLineFromUpdateSpeeds()
    {
        using (var form = new Form())
        {
            var chart = new ModeToggles { Size = new Size(300, 100) };
            chart.Style.GradientStartColor = chart.Style.GradientEndColor = Color.Black;
            chart.Style.DisabledState = new ChartPen { Color = LineColors[0], Width = 2 };
            chart.Style.FocusedState = new ChartPen { Color = LineColors[1], Width = 2 };
            chart.Style.SelectedState = new ChartPen { Color = LineColors[2], Width = 2 };
            chart.Style.PressedState = new ChartPen { Color = LineColors[3], Width = 2 };
            form.Controls.Add(chart);
            form.Show();
            Assert.All(LineColors, c => Assert.Equal(0, CountPixels(chart, c)));

            for (int i = 0; i < 10; i++)
                chart.UpdateSpeeds(4m, 2m, 3m, 1m);
            Assert.All(LineColors, c => Assert.True(CountPixels(chart, c) > 30));
        }
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void ClickOnAToggleFlipsItAndRaisesModeChanged(int toggle, bool automaticFlips)
    {
        var chart = new ModeToggles { Size = new Size(300, 100) };
        int changes = 0;
        chart.ModeChanged += (s, e) => changes++;
        Point centre = ModeToggles.ToggleBounds(toggle).Location + new Size(10, 9);
        MethodInfo click = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);

        click.Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, centre.X, centre.Y, 0) });
        Assert.Equal(automaticFlips, chart.GetAutomatic());
        Assert.Equal(!automaticFlips, chart.GetPaused());
        Assert.Equal(1, changes);

        click.Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 200, 80, 0) });
        Assert.Equal(1, changes);

        click.Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, centre.X, centre.Y, 0) });
        Assert.False(chart.GetAutomatic() || chart.GetPaused());
        Assert.Equal(2, changes);
    }

    [Theory]
    [InlineData(SpeedFormatting.SpeedUnitFormatter.KBps, "512.0 KB/s")]
    [InlineData(SpeedFormatting.SpeedUnitFormatter.Mbps, "4.00 Mbps")]
    [InlineData(SpeedFormatting.SpeedUnitFormatter.MBps, "0.50 MB/s")]
    public void SpeedFormattingGivesTheTextOfEachUnit(SpeedFormatting.SpeedUnitFormatter unit, string expected)
    {
        expected = expected.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        Assert.Equal(expected, SpeedFormatting.FormatSpeed(524288, unit));
    }
}
