using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Nsfefmw7iaGkKfVhuoD;
using qZHWaejPocDRcEOQUfu;
using Regions;
using Shapes;

namespace f
{
    /// <summary>
    /// The one tween base: a tween changes its Sprite; Start is called once, then Apply with the
    /// share of the time that has passed (0 to 1).
    /// </summary>
    public class InnerTween
    {
        public PositionedObject Sprite { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Start()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Apply(float a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Reset()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Stop()
        {
        }

        /// <summary>
        /// Gives a locator or region this sprite, so that it can measure against the sprite's
        /// controller; null, and a region that measures against nothing, are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void BindLocation(PathLocator a) => Bind(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void BindRegion(IRegion a) => Bind(a as PositionedTarget);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Bind(PositionedTarget a)
        {
            if (a != null)
            {
                a.Sprite = Sprite;
            }
        }

        /// <summary>
        /// Hands the inner tween this sprite and starts it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void FEeRIDYYI(InnerTween a)
        {
            a.Sprite = Sprite;
            a.Start();
        }

        public static int Interpolate(int from, int to, float fraction) => (int)Math.Round(from + (to - from) * (double)fraction);

        public static float Interpolate(float from, float to, float fraction) => from + (to - from) * fraction;

        public static long Interpolate(long from, long to, float fraction) => (long)Math.Round(from + (to - from) * (double)fraction);

        public static char Interpolate(char from, char to, float fraction) => (char)Interpolate((int)from, to, fraction);

        public static Point Interpolate(Point from, Point to, float fraction) =>
            new Point(Interpolate(from.X, to.X, fraction), Interpolate(from.Y, to.Y, fraction));

        public static Size Interpolate(Size from, Size to, float fraction) =>
            new Size(Interpolate(from.Width, to.Width, fraction), Interpolate(from.Height, to.Height, fraction));

        public static Rectangle Interpolate(Rectangle from, Rectangle to, float fraction) =>
            new Rectangle(Interpolate(from.Location, to.Location, fraction), Interpolate(from.Size, to.Size, fraction));

        public static PointF Interpolate(PointF from, PointF to, float fraction) =>
            new PointF(Interpolate(from.X, to.X, fraction), Interpolate(from.Y, to.Y, fraction));

        public static SizeF Interpolate(SizeF from, SizeF to, float fraction) =>
            new SizeF(Interpolate(from.Width, to.Width, fraction), Interpolate(from.Height, to.Height, fraction));

        public static RectangleF Interpolate(RectangleF from, RectangleF to, float fraction) =>
            new RectangleF(Interpolate(from.Location, to.Location, fraction), Interpolate(from.Size, to.Size, fraction));

        public static Color Interpolate(Color from, Color to, float fraction) =>
            Color.FromArgb(Interpolate(from.A, to.A, fraction), Interpolate(from.R, to.R, fraction), Interpolate(from.G, to.G, fraction), Interpolate(from.B, to.B, fraction));

        /// <summary>
        /// The length moves from one text's to the other's, and each character from the first
        /// text's to the second's; where one text is shorter, the other's character stands in.
        /// </summary>
        public static string Interpolate(string from, string to, float fraction)
        {
            char[] text = new char[Interpolate(from.Length, to.Length, fraction)];
            for (int i = 0; i < text.Length; i++)
            {
                char start = i < from.Length ? from[i] : to[i];
                text[i] = Interpolate(start, i < to.Length ? to[i] : start, fraction);
            }
            return new string(text);
        }
    }
}
