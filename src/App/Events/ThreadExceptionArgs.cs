/*
 * Event data for a worker's outcome: success flag, caught exception and cancellation flag.
 */
using System;


namespace App.Events
{
	internal class ThreadExceptionArgs : EventArgs
	{
		public bool Succeeded;
		public Exception Error;
		public bool Cancelled;
	}
}
