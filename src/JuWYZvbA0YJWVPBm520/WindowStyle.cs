namespace JuWYZvbA0YJWVPBm520
{
	/// <summary>
	/// A window's style bits (GWL_STYLE).
	/// </summary>
	public enum WindowStyle : uint
	{
	}
}
