using System;

namespace Events2
{
	/// <summary>
	/// A crash to report, and whether the user agreed to send the report.
	/// </summary>
	public class ThreadExceptionArgs : EventArgs
	{
		public ThreadExceptionArgs(Exception exception)
		{
			this.Exception = exception;
		}

		public Exception Exception { get; private set; }

		public bool SubmitReport { get; set; }
	}
}
