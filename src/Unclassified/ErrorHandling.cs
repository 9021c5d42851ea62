using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Unclassified
{
	public static class ErrorHandling
	{
		/// <summary>
		/// Shows the user an unexpected exception with its type, message, context and stack trace.
		/// </summary>
		public static void ReportException(Exception ex, string context)
		{
			string text = "Es ist ein unerwarteter Fehler aufgetreten.\n\n" +
				(ex == null ? "(unbekannt)" : ex.GetType().FullName + ": " + ex.Message) +
				"\n\nKontext: " + context +
				(ex == null ? "" : "\n\nStack trace:\n" + ex.StackTrace);
			MessageBox.Show(text, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Writes the text with any further arguments appended as one line to the trace.
		/// </summary>
		public static void TraceLine(string text, params object[] args)
		{
			Trace.WriteLine(text + string.Concat(args));
		}
	}
}
