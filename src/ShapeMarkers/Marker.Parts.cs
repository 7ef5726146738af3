using System.Drawing;
using System.Runtime.CompilerServices;

namespace ShapeMarkers
{
    public partial class Marker
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Marker()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Marker(MarkerKind kind, float borderWidth, Color borderColor, Color fillColor)
        {
            Kind = kind;
            BorderWidth = borderWidth;
            BorderColor = borderColor;
            FillColor = fillColor;
        }
    }
}
