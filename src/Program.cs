using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using IconTests.Properties;

namespace IconTests
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			try
			{
				// Handlers are attached before any form exists, so exceptions on the UI thread
				// during startup are also routed.
				Application.ThreadException += Application_ThreadException;
				Application.EnableVisualStyles();
				// This must run before any window is created, otherwise WinForms throws.
				Application.SetCompatibleTextRenderingDefault(false);
				// When no resource culture is set, resources resolve as en-us.
				if (Resources.Culture == null)
					Resources.Culture = new CultureInfo("en-us");
				AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			}
			finally
			{
				// Run sits in finally, so the form starts even when setup throws. That exception
				// surfaces only after the form closes.
				Application.Run(new MainForm(args));
			}
		}

		/// <summary>
		/// Generic exception handling for unhandled exceptions.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			if (e == null) return;
			else if (e.ExceptionObject == null || e.IsTerminating) return;
			else Application_ThreadException(sender, new ThreadExceptionEventArgs((Exception)e.ExceptionObject));
		}

		/// <summary>
		/// Used for exception handling (WinForms) specific instead of unhandled exceptions.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			if (e == null) return;
			else if (e.Exception == null) return;
			else
			{
				Type type = e.Exception.GetType();
				// The exception is reported, not dropped; the application then keeps running.
				MessageBox.Show(type.Name + ": " + e.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
