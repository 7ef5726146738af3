namespace IOPPZGbx1LNJSuWCvfo
{
	/// <summary>
	/// A window's extended style bits (GWL_EXSTYLE).
	/// </summary>
	public enum ExtendedWindowStyle : uint
	{
	}
}
