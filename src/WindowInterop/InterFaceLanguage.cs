using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using WindowInterop;
using WindowControl;
using JuWYZvbA0YJWVPBm520;
using IOPPZGbx1LNJSuWCvfo;
namespace WindowInterop
{
	public class WindowCollection : System.Collections.ReadOnlyCollectionBase
	{
		public void AddHandle(IntPtr handle)
		{
			WindowWrapper item = new WindowWrapper(handle);
			InnerList.Add(item);
		}
		public WindowWrapper this[int index]
		{
			get
			{
				WindowWrapper result = (WindowWrapper)InnerList[index];
				return result;
			}
		}
	}
}
namespace WindowControl
{
	public class WindowWrapper
	{
		private class NativeMethods
		{
			public const int WmCommand = 273;
			public const int WmSysCommand = 274;
			public const int ScRestore = 61728;
			public const int ScClose = 61536;
			public const int ScMaximize = 61488;
			public const int ScMinimize = 61472;
			public const int GwlStyle = -16;
			public const int GwlExStyle = -20;
			public const int ModeZero = 0;
			public const int ModeOne = 1;
			public const int ModeTwo = 2;
			public const int ModeThree = 3;
			public const int ModeFour = 4;
			public const int HandleOffset = 12;
			[DllImport("User32")]
			public static extern int IsWindowVisible(IntPtr window);
			[DllImport("User32", CharSet = CharSet.Auto)]
			public static extern int GetWindowText(IntPtr window, StringBuilder text, int maxCount);
			[DllImport("User32", CharSet = CharSet.Auto)]
			public static extern int GetWindowTextLength(IntPtr window);
			[DllImport("User32")]
			public static extern int BringWindowToTop(IntPtr window);
			[DllImport("User32")]
			public static extern int SetForegroundWindow(IntPtr window);
			[DllImport("User32")]
			public static extern int IsIconic(IntPtr window);
			[DllImport("User32")]
			public static extern int IsZoomed(IntPtr window);
			[DllImport("User32", CharSet = CharSet.Auto)]
			public static extern int GetClassName(IntPtr window, StringBuilder className, int maxCount);
			[DllImport("User32")]
			public static extern int FlashWindow(IntPtr window, ref FlashInfo flashInfo);
			[DllImport("User32")]
			public static extern int GetWindowRect(IntPtr window, ref WindowRect rect);
			[DllImport("User32", CharSet = CharSet.Auto)]
			public static extern int SendMessage(IntPtr window, int message, IntPtr wParam, IntPtr lParam);
			[DllImport("User32", CharSet = CharSet.Auto)]
			public static extern uint GetWindowLong(IntPtr window, int index);
		}
		[StructLayout(LayoutKind.Sequential, Pack = 4)]
		private struct WindowRect
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}
		[StructLayout(LayoutKind.Sequential, Pack = 4)]
		private struct FlashInfo
		{
			public int Size;
			public IntPtr Window;
			public int Flags;
			public int Count;
			public int Timeout;
		}
		private IntPtr handle;
		public WindowWrapper(IntPtr handle)
		{
			this.handle = handle;
		}
		public override int GetHashCode()
		{
			int result = handle.ToInt32();
			return result;
		}
		public IntPtr Handle
		{
			get
			{
				IntPtr result = handle;
				return result;
			}
		}
		public string Text
		{
			get
			{
				StringBuilder stringBuilder = new StringBuilder(260, 260);
				NativeMethods.GetWindowText(handle, stringBuilder, stringBuilder.Capacity);
				string result = stringBuilder.ToString();
				return result;
			}
		}
		public string ClassName
		{
			get
			{
				StringBuilder stringBuilder = new StringBuilder(260, 260);
				NativeMethods.GetClassName(handle, stringBuilder, stringBuilder.Capacity);
				string result = stringBuilder.ToString();
				return result;
			}
		}
		public bool IsMinimized
		{
			get
			{
				bool result = NativeMethods.IsIconic(handle) != 0;
				return result;
			}
			set
			{
				NativeMethods.SendMessage(handle, 274, new IntPtr(61472), IntPtr.Zero);
			}
		}
		public bool IsMaximized
		{
			get
			{
				bool result = NativeMethods.IsZoomed(handle) != 0;
				return result;
			}
			set
			{
				NativeMethods.SendMessage(handle, 274, new IntPtr(61488), IntPtr.Zero);
			}
		}
		public bool IsVisible
		{
			get
			{
				bool result = NativeMethods.IsWindowVisible(handle) != 0;
				return result;
			}
		}
		public Rectangle Bounds
		{
			get
			{
				WindowRect rect = default(WindowRect);
				NativeMethods.GetWindowRect(handle, ref rect);
				Rectangle result = new Rectangle(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
				return result;
			}
		}
		public Point Location
		{
			get
			{
				Rectangle rectangle = Bounds;
				Point result = new Point(rectangle.Left, rectangle.Top);
				return result;
			}
		}
		public Size Size
		{
			get
			{
				Rectangle rectangle = Bounds;
				Size result = new Size(rectangle.Right - rectangle.Left, rectangle.Bottom - rectangle.Top);
				return result;
			}
		}
		public void Activate()
		{
			bool flag = !IsMinimized;
			if (!flag)
			{
				NativeMethods.SendMessage(handle, 274, new IntPtr(61728), IntPtr.Zero);
			}
			NativeMethods.BringWindowToTop(handle);
			NativeMethods.SetForegroundWindow(handle);
		}
		public WindowStyle Style
		{
			get
			{
				return (WindowStyle)NativeMethods.GetWindowLong(handle, -16);
			}
		}
		public ExtendedWindowStyle ExStyle
		{
			get
			{
				return (ExtendedWindowStyle)NativeMethods.GetWindowLong(handle, -20);
			}
		}
	}
}
namespace ControlInterop
{
	public class ControlHelper
	{
		internal const int GetTextLengthMessage = 14;
		private const uint ButtonSetNoteMessage = 5641u;
		private const uint ButtonSetShieldMessage = 5644u;
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		internal static extern IntPtr SendMessage(HandleRef window, uint message, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr SendMessage(HandleRef window, uint message, IntPtr wParam, string lParam);
		public static void SetControlFlag(Control control, bool value)
		{
			HandleRef handleRef = new HandleRef(control, control.Handle);
			SendMessage(handleRef, 5644u, IntPtr.Zero, value ? new IntPtr(1) : new IntPtr(0));
		}
		public static void SetControlText(Control control, string text)
		{
			SendMessage(new HandleRef(control, control.Handle), 5641u, IntPtr.Zero, text);
		}
		public static bool IsVistaOrLater()
		{
			bool result = System.Environment.OSVersion.Version.Major > 5;
			return result;
		}
	}
}
