using System;
using System.Drawing;
using AnimatedImages;
using ShapeMarkers;
using SlantedMarkers;
using Xunit;

public class MarkerTests
{
    /// <summary>
    /// Paints a red marker with bounds (10, 10, 40, 20) into a bitmap; a point inside its shape is
    /// red and a point outside it is left clear.
    /// </summary>
    [Theory]
    [InlineData("Rectangle", 0f, 12, 28, 30, 35)]
    [InlineData("Rectangle", 90f, 30, 2, 12, 20)]
    [InlineData("RoundedRectangle", 0f, 30, 20, 10, 10)]
    [InlineData("Square", 0f, 30, 20, 12, 20)]
    [InlineData("Circle", 0f, 30, 20, 21, 11)]
    [InlineData("Ellipse", 0f, 13, 20, 11, 11)]
    [InlineData("RightTriangle", 0f, 12, 12, 48, 28)]
    [InlineData("Triangle", 0f, 30, 28, 12, 12)]
    [InlineData("Empty", 0f, -1, -1, 30, 20)]
    [InlineData("Slanted", 0f, 42, 28, 16, 28)]
    [InlineData("SlantedInverted", 0f, 16, 28, 42, 28)]
    public void EachMarkerKindPaintsItsShape(string kind, float spin, int inX, int inY, int outX, int outY)
    {
        Marker marker = kind.StartsWith("Slanted")
            ? new SlantedMarker { SlantWidth = 10, Inverted = kind.EndsWith("Inverted"), FillColor = Color.Red }
            : new Marker((Marker.MarkerKind)Enum.Parse(typeof(Marker.MarkerKind), kind), 0f, Color.Empty, Color.Red) { CornerRadius = 16 };
        marker.Bounds = new Rectangle(10, 10, 40, 20);
        marker.Spin = spin;
        using (var bitmap = new Bitmap(60, 40))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                marker.Dr3E4RZo2E(graphics);
            }
            if (inX >= 0)
            {
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(inX, inY).ToArgb());
            }
            Assert.Equal(0, bitmap.GetPixel(outX, outY).A);
        }
    }

    [Fact]
    public void ImageViewDrawsItsImageScaledAtItsLocation()
    {
        var image = new Bitmap(10, 10);
        using (Graphics graphics = Graphics.FromImage(image))
        {
            graphics.Clear(Color.Blue);
        }
        var view = new AnimatedImageView(image) { Location = new Point(10, 10), Scale = 2f };
        using (var bitmap = new Bitmap(40, 40))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                view.Dr3E4RZo2E(graphics);
            }
            Assert.Equal(new Size(20, 20), view.Size);
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(25, 25).ToArgb());
            Assert.Equal(0, bitmap.GetPixel(32, 32).A);
        }
    }
}
