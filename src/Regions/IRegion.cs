using System.Drawing;

namespace Regions
{
    /// <summary>
    /// A rectangle in the coordinates of the controller's surface.
    /// </summary>
    public interface IRegion
    {
        Rectangle GetRectangle();
    }
}
