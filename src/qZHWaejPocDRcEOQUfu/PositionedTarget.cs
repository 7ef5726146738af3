using System.Drawing;
using System.Runtime.CompilerServices;
using Nsfefmw7iaGkKfVhuoD;
using Regions;

namespace qZHWaejPocDRcEOQUfu
{
    /// <summary>
    /// Something placed against a sprite and its controller: it answers a location once it has been
    /// given the sprite.
    /// </summary>
    public abstract class PositionedTarget
    {
        public PositionedObject Sprite { get; set; }

        public abstract Point GetLocation();

        /// <summary>
        /// Reads a part's location after giving it this sprite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Point Locate(PositionedTarget a)
        {
            a.Sprite = Sprite;
            return a.GetLocation();
        }

        /// <summary>
        /// Reads a region's rectangle, after giving it this sprite when it measures against one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Rectangle Measure(IRegion a)
        {
            if (a is PositionedTarget target)
            {
                target.Sprite = Sprite;
            }
            return a.GetRectangle();
        }
    }
}
