using System;
using System.Windows.Forms;
using Events2;

namespace Reporting
{
	/// <summary>
	/// Reports a crash: asks the user whether to send the report, then asks its handlers to show,
	/// upload and log it.
	/// </summary>
	public class CrashReporter
	{
		public delegate void CrashEventHandler(object sender, ThreadExceptionArgs e);

		public event CrashEventHandler MessageRequested;

		public event CrashEventHandler UploadRequested;

		public event CrashEventHandler LogRequested;

		public void Report(Exception exception)
		{
			var args = new ThreadExceptionArgs(exception);
			args.SubmitReport = MessageBox.Show(
				"NorriNia Accelerator has run into a problem and must close. Do you want to send an error report?",
				"NorriNia Accelerator", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes;
			this.MessageRequested?.Invoke(this, args);
			this.UploadRequested?.Invoke(this, args);
			this.LogRequested?.Invoke(this, args);
		}
	}
}
