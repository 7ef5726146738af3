using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// Colour, dash and width of one line of the speed chart.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public class ChartPen
{
	public Color Color { get; set; }

	public DashStyle DashStyle { get; set; }

	public float Width { get; set; }
}
