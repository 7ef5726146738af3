/*
 * Draws one marker shape (rectangle, rounded rectangle, square, circle, ellipse, right triangle,
 * upright triangle or nothing) over the control's area, with an optional solid fill and an
 * optional border. The static factories choose a shape and pick outline-only, fill-only or both by
 * passing an empty colour and a zero width for the part left out. Paint builds a GraphicsPath
 * sized to the control, fills it, then strokes it, with both colours scaled by the control's
 * opacity. The path, brush and pen are released before returning. CreatePath, CreateFillBrush and
 * CreateBorderPen are virtual, so subclasses can swap the geometry or the paint while keeping this
 * drawing order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using DiiIcXwUPYPSGmL8f81;

namespace ShapeMarkers
{
    public partial class Marker : ImageControlBase
    {
        /// <summary>
        /// Shape selector read by CreatePath. Values start at 1, so a Kind left at 0 matches no
        /// member and falls to the default branch, which gives an empty path.
        /// </summary>
        public enum MarkerKind
        {
            Rectangle = 1,
            RightTriangle = 2,
            RoundedRectangle = 3,
            Square = 4,
            Circle = 5,
            Ellipse = 6,
            Triangle = 7,
            Empty = 8
        }

        /// <summary>
        /// Picks the geometry in CreatePath; each factory passes its own value to the constructor.
        /// </summary>
        protected MarkerKind Kind;

        /// <summary>
        /// Stroke width in the Graphics units. A border is drawn only when this is above zero and
        /// BorderColor is not empty.
        /// </summary>
        public float BorderWidth;
        public Color BorderColor;
        /// <summary>
        /// Color.Empty here means no fill (see HasFill).
        /// </summary>
        public Color FillColor;

        /// <summary>
        /// Used only by RoundedRectangle, as the side of each corner's arc box, so the visible
        /// corner radius is half this value. Zero or less gives square corners. None of the
        /// factories set it.
        /// </summary>
        public float CornerRadius;

        /// <summary>
        /// Outline factories pass Color.Empty as the fill, so HasFill is false and only the border
        /// is stroked. A non-positive width or an empty border colour leaves nothing to paint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker OutlineRectangle(float borderWidth, Color borderColor)
        {
            var marker = new Marker(MarkerKind.Rectangle, borderWidth, borderColor, Color.Empty);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker OutlineRoundedRectangle(float borderWidth, Color borderColor)
        {
            var marker = new Marker(MarkerKind.RoundedRectangle, borderWidth, borderColor, Color.Empty);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker OutlineCircle(float borderWidth, Color borderColor)
        {
            var marker = new Marker(MarkerKind.Circle, borderWidth, borderColor, Color.Empty);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker OutlineEllipse(float borderWidth, Color borderColor)
        {
            var marker = new Marker(MarkerKind.Ellipse, borderWidth, borderColor, Color.Empty);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker OutlineSquare(float borderWidth, Color borderColor)
        {
            var marker = new Marker(MarkerKind.Square, borderWidth, borderColor, Color.Empty);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker OutlineRightTriangle(float borderWidth, Color borderColor)
        {
            var marker = new Marker(MarkerKind.RightTriangle, borderWidth, borderColor, Color.Empty);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker OutlineTriangle(float borderWidth, Color borderColor)
        {
            var marker = new Marker(MarkerKind.Triangle, borderWidth, borderColor, Color.Empty);
            return marker;
        }
        /// <summary>
        /// With MarkerKind.Empty, CreatePath adds no figures, so there is no outline to stroke.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker OutlineEmpty(float borderWidth, Color borderColor)
        {
            var marker = new Marker(MarkerKind.Empty, borderWidth, borderColor, Color.Empty);
            return marker;
        }
        /// <summary>
        /// Fill factories pass a width of 0 and Color.Empty for the border, so HasBorder is false
        /// and only the interior is painted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker FilledRectangle(Color fillColor)
        {
            var marker = new Marker(MarkerKind.Rectangle, 0f, Color.Empty, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker FilledRoundedRectangle(Color fillColor)
        {
            var marker = new Marker(MarkerKind.RoundedRectangle, 0f, Color.Empty, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker FilledCircle(Color fillColor)
        {
            var marker = new Marker(MarkerKind.Circle, 0f, Color.Empty, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker FilledEllipse(Color fillColor)
        {
            var marker = new Marker(MarkerKind.Ellipse, 0f, Color.Empty, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker FilledSquare(Color fillColor)
        {
            var marker = new Marker(MarkerKind.Square, 0f, Color.Empty, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker FilledRightTriangle(Color fillColor)
        {
            var marker = new Marker(MarkerKind.RightTriangle, 0f, Color.Empty, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker FilledTriangle(Color fillColor)
        {
            var marker = new Marker(MarkerKind.Triangle, 0f, Color.Empty, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker FilledEmpty(Color fillColor)
        {
            var marker = new Marker(MarkerKind.Empty, 0f, Color.Empty, fillColor);
            return marker;
        }
        /// <summary>
        /// Bordered factories set all three values. DrawShape paints the fill first and strokes the
        /// border over it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker BorderedRectangle(float borderWidth, Color borderColor, Color fillColor)
        {
            var marker = new Marker(MarkerKind.Rectangle, borderWidth, borderColor, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker BorderedRoundedRectangle(float borderWidth, Color borderColor, Color fillColor)
        {
            var marker = new Marker(MarkerKind.RoundedRectangle, borderWidth, borderColor, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker BorderedCircle(float borderWidth, Color borderColor, Color fillColor)
        {
            var marker = new Marker(MarkerKind.Circle, borderWidth, borderColor, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker BorderedEllipse(float borderWidth, Color borderColor, Color fillColor)
        {
            var marker = new Marker(MarkerKind.Ellipse, borderWidth, borderColor, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker BorderedSquare(float borderWidth, Color borderColor, Color fillColor)
        {
            var marker = new Marker(MarkerKind.Square, borderWidth, borderColor, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker BorderedRightTriangle(float borderWidth, Color borderColor, Color fillColor)
        {
            var marker = new Marker(MarkerKind.RightTriangle, borderWidth, borderColor, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker BorderedTriangle(float borderWidth, Color borderColor, Color fillColor)
        {
            var marker = new Marker(MarkerKind.Triangle, borderWidth, borderColor, fillColor);
            return marker;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Marker BorderedEmpty(float borderWidth, Color borderColor, Color fillColor)
        {
            var marker = new Marker(MarkerKind.Empty, borderWidth, borderColor, fillColor);
            return marker;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool HasFill()
        {
            var result = !FillColor.IsEmpty;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool HasBorder()
        {
            // Both conditions must hold. A zero or negative width, or an empty colour, turns off
            // the stroke even if the other value is set.
            var result = BorderWidth > 0 && !BorderColor.IsEmpty;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Paint(Graphics graphics)
        {
            Ew5E32Lt7I(graphics);
            // The shape area starts at the origin and has the control's size, so all geometry is
            // in the control's own coordinates. Opacity is read from the base control.
            DrawShape(graphics, new Rectangle(Point.Empty, GetSize(this)), GetOpacity(this));
            // Runs after the shape is drawn, so anything it draws lands over the marker.
            InvokeBasePaint(this, graphics);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DrawShape(Graphics graphics, Rectangle bounds, float opacity)
        {
            // CreatePath returns a new path that this method owns. The outer finally releases it
            // even if filling or stroking throws.
            var path = CreatePath(bounds);
            try
            {
                // The fill comes first so the border stroke covers the fill's edge. The pen is
                // centred on the path outline, so half the stroke width lies outside the filled
                // area.
                if (HasFill())
                {
                    using (var brush = CreateFillBrush(bounds, opacity))
                    {
                        FillPath2(graphics, brush, path);
                    }
                }
                if (HasBorder())
                {
                    // The pen is created only when a border is needed, and the inner finally
                    // disposes it even if DrawPath throws.
                    var pen = CreateBorderPen(bounds, opacity);
                    try
                    {
                        DrawPath2(graphics, pen, path);
                    }
                    finally
                    {
                        if (pen != null)
                        {
                            DisposeResource(pen);
                        }
                    }
                }
            }
            finally
            {
                if (path != null)
                {
                    DisposeResource(path);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Pen CreateBorderPen(Rectangle bounds, float opacity)
        {
            // Ignores bounds and returns a solid pen of BorderWidth. The caller disposes it.
            var pen = new Pen(ApplyOpacity(opacity, BorderColor), BorderWidth);
            return pen;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Brush CreateFillBrush(Rectangle bounds, float opacity)
        {
            // Ignores bounds and returns a solid brush. DrawShape disposes it through its using
            // block.
            var brush = new SolidBrush(ApplyOpacity(opacity, FillColor));
            return brush;
        }

        /// <summary>
        /// Scales the colour's own alpha by opacity. For example, 0.5 on an alpha of 255 gives
        /// (int)127.5 = 127, and 0.5 on an alpha of 100 gives 50. An opacity of 1 or more returns
        /// the colour unchanged, so alpha is never raised. A negative opacity produces a negative
        /// alpha, which Color.FromArgb rejects with ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Color ApplyOpacity(float opacity, Color color)
        {
            Color result;
            if (opacity < 1)
            {
                result = WithAlpha((int)(opacity * color.A), color);
            }
            else
            {
                result = color;
            }
            return result;
        }

        /// <summary>
        /// Returns a new path that the caller must dispose. size is the shorter side of bounds, so
        /// Circle and Square stay equal-sided and centred. For 100×60 at the origin, size is 60,
        /// the centre is (50,30), and the circle or square box is (20,0,60,60).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual GraphicsPath CreatePath(Rectangle bounds)
        {
            var path = new GraphicsPath();
            int size = SmallerOf(bounds.Width, bounds.Height);
            var center = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
            switch (Kind)
            {
            case MarkerKind.Rectangle:
                path.AddRectangle(new Rectangle(Point.Empty, bounds.Size));
                break;
            case MarkerKind.RoundedRectangle:
                // This replaces the empty path created above, which is disposed first.
                path.Dispose();
                path = CreateRoundedPath(bounds, CornerRadius);
                break;
            case MarkerKind.Circle:
                path.AddEllipse(center.X - size / 2, center.Y - size / 2, size, size);
                break;
            case MarkerKind.Ellipse:
                // Ellipse stretches to the full bounds, unlike Circle, which uses the shorter
                // side.
                path.AddEllipse(bounds);
                break;
            case MarkerKind.Square:
                path.AddRectangle(new Rectangle(center.X - size / 2, center.Y - size / 2, size, size));
                break;
            case MarkerKind.RightTriangle:
                // Puts the right angle at the top-left corner, with the long side running from
                // bottom-left to top-right. The last point repeats the first so the stroked
                // outline is closed even though AddLines leaves the figure open.
                var rightTriangle = path;
                rightTriangle.AddLines(new[]
                {
                    new Point(bounds.Left, bounds.Top),
                    new Point(bounds.Left, bounds.Bottom),
                    new Point(bounds.Right, bounds.Top),
                    new Point(bounds.Left, bounds.Top)
                });
                break;
            case MarkerKind.Triangle:
                var triangle = path;
                // Puts the base on the bottom edge and the apex at the top centre. As with the
                // right triangle, the first point is repeated to close the stroked outline.
                AddPolygon(triangle, new[]
                {
                    new Point(bounds.Left, bounds.Bottom),
                    new Point(bounds.Right, bounds.Bottom),
                    new Point(center.X, bounds.Top),
                    new Point(bounds.Left, bounds.Bottom)
                });
                break;
            // No figures are added, so the path holds nothing to fill or stroke.
            case MarkerKind.Empty:
                break;
            // Any value outside the enum, including 0, also returns the empty path.
            default:
                break;
            }
            return path;
        }

        /// <summary>
        /// Each corner arc is drawn in a radius×radius box, so radius acts as the arc's diameter.
        /// The arcs go clockwise: top-left starting at 180°, top-right at 270°, bottom-right at 0°
        /// and bottom-left at 90°. GraphicsPath joins consecutive arcs with straight edges, and
        /// CloseFigure adds the left edge. For bounds (0,0,100,50) and radius 20, the 20×20 boxes
        /// sit at (0,0), (80,0), (80,30) and (0,30).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GraphicsPath CreateRoundedPath(Rectangle bounds, float radius)
        {
            var path = new GraphicsPath();
            // A zero or negative radius skips the arcs and uses a plain rectangle with the same
            // bounds.
            if (radius > 0)
            {
                var corner = new RectangleF(bounds.X, bounds.Y, radius, radius);
                AddArc2(path, corner, 180f, 90f);
                // Only X or Y changes between corners, so the same box moves around the rectangle.
                corner.X = bounds.Right - radius;
                path.AddArc(corner, 270f, 90f);
                corner.Y = bounds.Bottom - radius;
                AddArc2(path, corner, 0f, 90f);
                corner.X = bounds.Left;
                path.AddArc(corner, 90f, 90f);
                path.CloseFigure();
            }
            else
            {
                path.AddRectangle(bounds);
            }
            return path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color DefaultColor()
        {
            return Color.DarkBlue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            EmptyStubs.EmptyStub.DoNothing();
        }

        /// <summary>
        /// Casts to ImageControlBase, so any other argument type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size GetSize(object control)
        {
            return ((ImageControlBase) control).Size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetOpacity(object control)
        {
            return ((ImageControlBase) control).Opacity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeBasePaint(object control, object graphics)
        {
            ((ImageControlBase) control).sc((Graphics) graphics);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillPath2(object graphics, object brush, object path)
        {
            ((Graphics) graphics).FillPath((Brush) brush, (GraphicsPath) path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DrawPath2(object graphics, object pen, object path)
        {
            ((Graphics) graphics).DrawPath((Pen) pen, (GraphicsPath) path);
        }

        /// <summary>
        /// A null argument would fail at the Dispose call, so DrawShape checks for null before
        /// calling this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeResource(object resource)
        {
            ((IDisposable) resource).Dispose();
        }

        /// <summary>
        /// Keeps the RGB values and replaces alpha. Alpha must be 0 to 255, or Color.FromArgb
        /// throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color WithAlpha(int alpha, Color color)
        {
            return Color.FromArgb(alpha, color);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SmallerOf(int first, int second)
        {
            return Math.Min(first, second);
        }

        /// <summary>
        /// AddLines does not close the figure, so callers repeat the first point to close the
        /// outline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPolygon(object path, object points)
        {
            ((GraphicsPath) path).AddLines((Point[]) points);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddArc2(object path, RectangleF rect, float startAngle, float sweepAngle)
        {
            ((GraphicsPath) path).AddArc(rect, startAngle, sweepAngle);
        }
    }
}
