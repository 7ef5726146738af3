/*
 * Constants for the mouse-activation window message and related flag values; the private
 * constructor blocks instantiation.
 */
namespace App.NativeMessages
{
	internal sealed class WindowMessages
	{
		
		internal const uint MouseActivate = 33u;

	
		internal const uint ActiveFlag = 1u;

	
		internal const uint ClickActiveFlag = 2u;

	
		internal const uint PendingFlag = 3u;

	
		internal const uint StateFlag = 4u;

	
		private WindowMessages()
		{
		}
	}
}
