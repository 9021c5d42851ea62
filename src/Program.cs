/*
 * Starts the Windows Forms application: it hooks global exception reporting, runs MainForm with
 * the command-line arguments, and treats an ApplicationException carrying the message "want_quit"
 * as a quiet exit instead of an error.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace AmateurRadioLog
{
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Both handlers are attached before any form exists, so failures during MainForm
			// construction are reported too.
			Application.ThreadException += new ThreadExceptionEventHandler (Application_ThreadException);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler (CurrentDomain_UnhandledException);
			Application.EnableVisualStyles();
			// Windows Forms requires this call before the first window is created, which is why it
			// comes before MainForm is constructed.
			Application.SetCompatibleTextRenderingDefault(false);
			try {
				Application.Run(new MainForm(args));
			}catch (System.ApplicationException ex) {
				// Only this exact message ends Main silently; any other ApplicationException is
				// rethrown with its original stack.
				if (ex.Message == "want_quit")
					return;
				else
					throw;
			}
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Unclassified.ErrorHandling.ReportException(e.ExceptionObject as Exception, "Globale Ausnahmebehandlung, UnhandledException");
		}

		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			Unclassified.ErrorHandling.ReportException(e.Exception, "Globale Ausnahmebehandlung, ThreadException");
		}
	}
}
