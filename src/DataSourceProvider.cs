/// <summary>
/// A source of items for a DataBoundControl.
/// </summary>
public abstract class DataSourceProvider
{
	/// <summary>
	/// The items, as an IEnumerable.
	/// </summary>
	public abstract object aty();
}
