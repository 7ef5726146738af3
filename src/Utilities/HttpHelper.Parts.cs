namespace Utilities
{
	internal partial class HttpHelper
	{
		internal static void f44M44daIcrQ0k9fr0f(HttpHelper a)
		{
		}
	}
}
