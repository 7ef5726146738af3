/*
 * Replaces the inherited geometry with a four-sided slanted band, while the fill, border and
 * opacity handling still come from the base marker's DrawShape. Kind and CornerRadius have no
 * effect on this shape. The band reaches both left and right edges of the bounds, and SlantWidth
 * sets how far each horizontal edge extends before the slanted sides begin.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace SlantedMarkers
{
    public class SlantedMarker : ShapeMarkers.Marker
    {
        /// <summary>
        /// Horizontal length of the top and bottom edges. The points are clamped to bounds, so a
        /// value at or above the width gives a full rectangle, and 0 collapses the band to a
        /// diagonal line.
        /// </summary>
        public int SlantWidth;
        /// <summary>
        /// Flips the band vertically. When false it runs from the top-left down to the
        /// bottom-right; when true it runs from the bottom-left up to the top-right.
        /// </summary>
        public bool Inverted;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override GraphicsPath CreatePath(Rectangle bounds)
        {
            var path = new GraphicsPath();
            if (!Inverted)
            {
                // For bounds (0,0,100,40) and SlantWidth 30, the corners are (0,0), (30,0),
                // (100,40) and (70,40), forming a parallelogram. The first point is repeated to
                // close the stroked outline.
                AddSlantedPolygon(path, new[]
                {
                    new Point(bounds.Left, bounds.Top),
                    new Point(Math.Min(bounds.Left + SlantWidth, bounds.Right), bounds.Top),
                    new Point(bounds.Right, bounds.Bottom),
                    new Point(Math.Max(bounds.Right - SlantWidth, bounds.Left), bounds.Bottom),
                    new Point(bounds.Left, bounds.Top)
                });
            }
            else
            {
                // This is the same trace mirrored: with the same inputs, the corners are (0,40),
                // (30,40), (100,0) and (70,0).
                AddSlantedPolygon(path, new[]
                {
                    new Point(bounds.Left, bounds.Bottom),
                    new Point(Math.Min(bounds.Left + SlantWidth, bounds.Right), bounds.Bottom),
                    new Point(bounds.Right, bounds.Top),
                    new Point(Math.Max(bounds.Right - SlantWidth, bounds.Left), bounds.Top),
                    new Point(bounds.Left, bounds.Bottom)
                });
            }
            return path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnsFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSlantedPolygon(object path, object points)
        {
            ((GraphicsPath) path).AddLines((Point[]) points);
        }
    }
}
