/*
 * Exposes the control's Objects by resolving them from the current DataSource through ResolveItems
 * on every read, while writes go to the base property. Static helpers assign a data source and
 * report fixed flags.
 */
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

public class ObjectDataSourceBinder : DataBoundControl
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void RegisterDesignTime()
	{
		EmptyStubs.EmptyStub.DoNothing();
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public override IEnumerable Objects
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// DataSource must hold a DataSourceProvider or the cast throws; a null DataSource
			// fails inside ResolveItems when aty is called.
			var a = (IEnumerable)ResolveItems((DataSourceProvider)(object)DataSource);
			return a;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			base.Objects = value;
		}
	}

	/// <summary>
	/// Both casts throw InvalidCastException unless a is a DataBoundControl and e a
	/// DataSourceEntry.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void SetDataSource(object a, object e)
	{
		((DataBoundControl)a).DataSource = (DataSourceEntry)e;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsBindable()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool ShouldSerializeData()
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object ResolveItems(object a)
	{
		return ((DataSourceProvider)a).aty();
	}
}
