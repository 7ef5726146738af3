using System.Collections;

/// <summary>
/// An object list that can show the items of a data source.
/// </summary>
public class DataBoundControl : ListViewControls.ListViewControl
{
	private object dataSource;

	/// <summary>
	/// Setting it shows the list that Objects then gives.
	/// </summary>
	public object DataSource
	{
		get
		{
			return this.dataSource;
		}
		set
		{
			this.dataSource = value;
			this.SetObjects(this.Objects);
		}
	}

	public virtual IEnumerable Objects
	{
		get
		{
			return this.GetObjects();
		}
		set
		{
			this.SetObjects(value);
		}
	}
}
