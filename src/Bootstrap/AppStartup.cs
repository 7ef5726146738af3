/*
 * Starts the program as a single-instance Windows Forms app. Main sets up visual styles and the
 * thread pool, wires three crash-reporter handlers, then counts running copies. If this is the
 * only copy, it builds the main form and runs the message loop, sending any exception that escapes
 * to the crash reporter. Otherwise it hands its arguments to the running copy over a named
 * instance channel and returns. The crash handlers format one exception three ways: a message box,
 * a URL-encoded form post and a text report passed to the main form.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Hosting;
using Services2;
using Utilities;
using Events2;
using Acceleration.Core;
using DownloadMonitor;
using Reporting;
using EmptyStubs;

namespace Bootstrap
{
	internal static class AppStartup
	{
		static AppStartup()
		{
			AppStartup.InitializeSupport();
			AppStartup.mainForm=null;
		}

		/// <summary>
		/// Returns null until Main has built the form, and stays null in a copy that only forwards
		/// its arguments.
		/// </summary>
		public static MainForm MainForm()
		{
			MainForm result=AppStartup.mainForm;
			return result;
		}

		internal static void Main(string[] args)
		{
			ServiceHost.Initialize();
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			EmptyStub.DoNothing();
			// Caps both worker threads and I/O completion threads at 50.
			ThreadPool.SetMaxThreads(50,50);
			CrashReporter crashReporter=new CrashReporter();
			crashReporter.MessageRequested+=new CrashReporter.CrashEventHandler(AppStartup.ShowCrashMessage);
			crashReporter.UploadRequested+=new CrashReporter.CrashEventHandler(AppStartup.UploadCrashReport);
			crashReporter.LogRequested+=new CrashReporter.CrashEventHandler(AppStartup.AppendCrashReport);
			// The count includes this process, so 1 means no other copy under the same name; with
			// one other copy running it is 2, and the arguments are forwarded.
			int instanceCount=Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length;
			// Also counts copies started under the Visual Studio hosting-process name.
			instanceCount+=Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName+".vshost").Length;
			// Under Mono other copies go by the runtime's name, not this program's: a running copy
			// is also found by the channel it listens on.
			if (new AppHost().GetInstanceManager().GetInstance("DalbeVia").IsListening())
			{
				instanceCount++;
			}
			if (instanceCount==1)
			{
				try
				{
					// Stored in the field before Run so AppendCrashReport can hand reports to the
					// form while the loop runs.
					AppStartup.mainForm=new MainForm(args);
					AppStartup.mainForm.Visible=false;
					Application.Run(AppStartup.mainForm);
				}
				catch(Exception ex)
				{
					crashReporter.Report(ex);
				}
				catch
				{
					crashReporter.Report(new Exception("A Non-CLS compliant exception was caught."));
				}
				return;
			}
			AppHost appHost=new AppHost();
			// The channel is registered by name before the arguments are sent to the listening
			// copy; this copy then exits without showing any UI.
			appHost.GetInstanceManager().Register("DalbeVia");
			appHost.GetInstanceManager().GetInstance("DalbeVia").SendArguments(args);
		}

		/// <summary>
		/// With an inner exception, the message comes from the innermost exception, and the stack
		/// traces are joined innermost first, with a separator line between them.
		/// </summary>
		private static void ShowCrashMessage(object sender, ThreadExceptionArgs e)
		{
			string text;
			string text2;
			if (AppStartup.GetInnerException(e.Exception)==null)
			{
				text=e.Exception.Message;
				text2=e.Exception.StackTrace;
			}
			else
			{
				text=e.Exception.GetBaseException().Message;
				text2=(string)AppStartup.JoinStackTraces(e.Exception.GetBaseException().StackTrace,"\r\n------------------ Inner Exception ------------------\r\n",e.Exception.StackTrace);
			}
			string[] array=new string[]
			{
				"[Message]\r\n",
				text,
				"\r\n\r\n[Version]\r\n",
				AppStartup.GetVersion().ToString(),
				"\r\n\r\n[WinVer]\r\n",
				Environment.OSVersion.VersionString,
				"\r\n\r\n[StackTrace]\r\n",
				text2,
				"\r\n\r\n"
			};
			MessageBox.Show(string.Concat(array),AcceleratorConfig.DisplayName);
		}

		private static void UploadCrashReport(object sender, ThreadExceptionArgs e)
		{
			// Nothing is uploaded unless SubmitReport is set.
			if (!e.SubmitReport)
			{
				return;
			}
			try
			{
				string text;
				string text2;
				if (e.Exception.InnerException==null)
				{
					text=(string)AppStartup.GetExceptionMessage(e.Exception);
					text2=e.Exception.StackTrace;
				}
				else
				{
					text=(string)AppStartup.GetExceptionMessage(e.Exception.GetBaseException());
					// Uses HTML line breaks as the separator, unlike the CRLF used in the message
					// box.
					text2=string.Concat(e.Exception.GetBaseException().StackTrace,"<br/>------------------ Inner Exception ------------------<br/>",e.Exception.StackTrace);
				}
				// Each value is URL-encoded so that '&' or '=' in a message or stack trace cannot
				// split a form field.
				string[] array=new string[]
				{
					"Message=",
					HttpUtility.UrlEncode(text),
					"&Version=",
					(string)AppStartup.UrlEncodeValue(string.Concat(AcceleratorConfig.DisplayName," ",AppStartup.GetVersion().ToString())),
					"&WinVer=",
					HttpUtility.UrlEncode(((OperatingSystem)AppStartup.GetOsVersion()).VersionString),
					"&StackTrace=",
					(string)AppStartup.UrlEncodeValue(text2)
				};
				HttpHelper.PostForm("https://www.accelerator-support.example/support/crashreport.aspx",string.Concat(array));
			}
			catch(Exception)
			{
			}
		}

		private static void AppendCrashReport(object sender, ThreadExceptionArgs e)
		{
			string str="NorriNia Accelerator Crash Report";
			str+="[Description]\r\n\r\n\r\n\r\n";
			str=string.Concat(str,"[Message]\r\n",(string)AppStartup.GetExceptionMessage(e.Exception),"\r\n\r\n");
			str=string.Concat(str,"[Version]\r\n ",AppStartup.GetVersion().ToString(),"\r\n\r\n");
			str=string.Concat(str,"[WinVer]\r\n",(string)AppStartup.GetOsVersionString(Environment.OSVersion),"\r\n\r\n");
			// The exception object itself goes into the stack trace section, so string.Concat uses
			// its ToString, which includes type, message, inner exceptions and stack trace.
			object[] parts=new object[]
			{
				str,
				"[StackTrace]\r\n",
				e.Exception,
				"\r\n\r\n"
			};
			str=(string)AppStartup.ConcatParts(parts);
			// Without a form, for example a crash during form construction, the report is built
			// but dropped.
			if (AppStartup.mainForm==null)
			{
				return;
			}
			AppStartup.AppendToForm(AppStartup.mainForm,str);
		}

		/// <summary>
		/// These helpers take and return object and cast inside; an argument of the wrong type
		/// throws InvalidCastException.
		/// </summary>
		internal static object GetInnerException(object exception)
		{
			return ((Exception)exception).InnerException;
		}

		internal static object JoinStackTraces(object first, object separator, object second)
		{
			return string.Concat((string)first,(string)separator,(string)second);
		}

		internal static object GetVersion()
		{
			return AcceleratorConfig.GetAssemblyVersion();
		}

		internal static object GetExceptionMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		internal static object UrlEncodeValue(object value)
		{
			return HttpUtility.UrlEncode((string)value);
		}

		internal static object GetOsVersion()
		{
			return Environment.OSVersion;
		}

		internal static object GetOsVersionString(object operatingSystem)
		{
			return ((OperatingSystem)operatingSystem).VersionString;
		}

		internal static object ConcatParts(object parts)
		{
			return string.Concat((object[])parts);
		}

		internal static void AppendToForm(object form, object report)
		{
			((MainForm)form).ShowCrashReport((string)report);
		}

		/// <summary>
		/// Runs from the static constructor, so it happens before any member of the class is first
		/// used.
		/// </summary>
		internal static void InitializeSupport()
		{
			ServiceHost.Initialize();
		}

		private static MainForm mainForm;
	}
}
