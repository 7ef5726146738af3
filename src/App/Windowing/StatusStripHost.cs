/*
 * Status strip that, while SuppressMessages is true, turns an activate-and-eat mouse-activation
 * result into plain activate, so the click that activates the window is not discarded.
 */
using System;

using System.Windows.Forms;


namespace App.Windowing
{
	public class StatusStripHost : StatusStrip
	{
		bool suppressMessages;

		public bool SuppressMessages
		{
			get
			{
				return suppressMessages;
			}
			set
			{
				suppressMessages = value;
			}
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);

			if (suppressMessages == false)
				return;

			if (m.Msg == /* WM_MOUSEACTIVATE */ 0x0021)
			{
				if (m.Result == (IntPtr)2) /* MA_ACTIVATEANDEAT */
					m.Result = (IntPtr)1; /* MA_ACTIVATE */
			}
		}
	}
}
