using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using Nsfefmw7iaGkKfVhuoD;

namespace DiiIcXwUPYPSGmL8f81
{
    /// <summary>
    /// A sprite that paints itself in its own coordinates: Paint begins with Ew5E32Lt7I and ends
    /// with sc.
    /// </summary>
    public class ImageControlBase : PositionedObject
    {
        private GraphicsState state;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Paint(Graphics a)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dr3E4RZo2E(Graphics a)
        {
            Paint(a);
        }

        /// <summary>
        /// Saves the graphics state and moves the origin to Location, turned by Spin about the
        /// middle of Size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Ew5E32Lt7I(Graphics a)
        {
            state = a.Save();
            a.TranslateTransform(Location.X + Size.Width / 2f, Location.Y + Size.Height / 2f);
            a.RotateTransform(Spin);
            a.TranslateTransform(-Size.Width / 2f, -Size.Height / 2f);
        }

        /// <summary>
        /// The base part of Paint: restores the state saved by Ew5E32Lt7I.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void sc(Graphics a)
        {
            a.Restore(state);
        }
    }
}
