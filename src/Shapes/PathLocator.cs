using qZHWaejPocDRcEOQUfu;

namespace Shapes
{
    /// <summary>
    /// A point that tweens read on every frame (GetLocation), so it may follow the sprite's
    /// controller.
    /// </summary>
    public abstract class PathLocator : PositionedTarget
    {
    }
}
