using System.Drawing;
using System.Runtime.CompilerServices;
using Behaviours;

namespace Nsfefmw7iaGkKfVhuoD
{
    /// <summary>
    /// A sprite: where it is, how big, and how it is scaled, faded (0 to 1) and spun (degrees).
    /// </summary>
    public class PositionedObject : AnimationBehaviour
    {
        public Point Location { get; set; }

        public virtual Size Size { get; set; }

        public float Scale { get; set; } = 1f;

        public float Opacity { get; set; } = 1f;

        public float Spin { get; set; }

        public Rectangle Bounds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new Rectangle(Location, Size); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                Location = value.Location;
                Size = value.Size;
            }
        }

        /// <summary>
        /// A sprite keeps running while a timeline of its controller is still to run or running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Update(long a)
        {
            return Animation.HasRunningTimelines();
        }

        /// <summary>
        /// Draws the sprite; the base draws nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Dr3E4RZo2E(Graphics a)
        {
        }
    }
}
