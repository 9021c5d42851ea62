/*
 * Tests drive the program's /import command line on a fresh log and check the QSO rows that end up
 * in SQLite. Import writes the given lines to a file beside the log and constructs MainForm with
 * /import on the shared UI thread. Ui.Answer confirms every message box and collects its text, and
 * Record.Exception keeps the constructor's exception. Imported expects a finished import to end
 * with the message "want_quit" and a final count message, and then reads the requested columns
 * straight from the database. The malformed-line cases expect an error naming the line, with no
 * rows left behind.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AmateurRadioLog.Tests
{
	public class ImportTests
	{
		/// <summary>Imports the lines into a new log as /import does; returns the log and the messages.</summary>
		private static string Import(string[] lines, out List<string> texts, out Exception error)
		{
			// Each call gets a log in a new temp folder, so the import file next to it never
			// clashes with another test's file.
			string log = Ui.NewLog();
			string file = Path.Combine(Path.GetDirectoryName(log), "import.txt");
			// A file with the DOS end-of-file marker comes from a DOS program: code page 850, no byte order mark
			if (lines.Contains("\x1a"))
				File.WriteAllBytes(file, lines.SelectMany(l => (l == "\x1a" ? new byte[] { 0x1a } : Encoding.GetEncoding(850).GetBytes(l)).Concat(new byte[] { 13, 10 })).ToArray());
			else
				File.WriteAllLines(file, lines, Encoding.UTF8);
			// Out parameters cannot be assigned inside a lambda, so the lambdas below fill these
			// locals and the locals are copied out afterwards.
			List<string> shown = null;
			Exception thrown = null;
			// Answer wraps the constructor so its timer is already confirming message boxes while
			// the import runs, and Record.Exception keeps the constructor's exception from
			// escaping Run.
			Ui.Run(() => shown = Ui.Answer(() => thrown = Record.Exception(() => new MainForm(new[] { "/import", file, log }))));
			texts = shown;
			error = thrown;
			return log;
		}

		private static List<string> Imported(string columns, int count, string[] lines)
		{
			List<string> texts;
			Exception error;
			string log = Import(lines, out texts, out error);
			// If the constructor threw nothing, error is null and this line fails the test with a
			// NullReferenceException.
			Assert.Equal("want_quit", error.Message);
			Assert.StartsWith(count + " Verbindungen wurden importiert.", texts.Last());
			// Rows are ordered by id, so they come back in file order; a NULL value reads back as
			// an empty string.
			return Ui.Query(log, "SELECT " + columns + " FROM qsos ORDER BY id");
		}

		private static string Tabs(params string[] columns)
		{
			return string.Join("\t", columns);
		}

		[Fact]
		public void FourFormatsAreImported()
		{
			// Pipe-separated with a header row. The expected rows show the conversions: "dl1abc"
			// becomes "DL1ABC", "05.03.2024" becomes "2024-03-05", "9.05" becomes "9:05",
			// "7050khz" becomes 7,05, a report of "-" becomes 0, the DIG value lands in remarks as
			// ";DIG=7", and "OP: DL2XYZ" also fills opcall.
			List<string> pipe = Imported("call, ext, date, timestart, timeend, mode, freq, reportsent, reportrcvd, remarks, opcall, dok, sdok, qslsent, qslrcvd, distance", 2, new[] {
				"Nr|CEPT|Call|Ext|Datum|ZeitVon|ZeitBis|Modus|QRG|RprtGeg|RprtErh|Bem|Name|QTH|DOK|SDOK|ContCall|ContName|DIG|Relais|Locator|Dist|QSLAb|QSLAn|MyExt|MyLoc|MyCEPT",
				"1||dl1abc|p|05.03.2024|9.05|9.15|ssb|14,2|59|57|OP: DL2XYZ|Hans|Berlin|d01|false|||7||jo62qm||3.95|N||JN58TD|",
				"2||DK2XY||06.03.2024|10:00||CW|7050khz|599|-||||Z99X|true|||||||J||||" });
			Assert.Equal(new[] {
				"DL1ABC|p|2024-03-05|9:05|9:15|SSB|14,2|59|57|OP: DL2XYZ;DIG=7|DL2XYZ|D01|0|3/1995||502",
				"DK2XY||2024-03-06|10:00||CW|7,05|599|0|||Z99X|1|J||0" }, pipe);

			// Quoted comma-separated lines without a header. The "\x1a" line makes Import write
			// code page 850, and the line after the marker must not be imported, so the count
			// stays 2. A DOK of "---" reads back empty and "12.2022" becomes "12/2022".
			List<string> comma = Imported("call, freq, mode, dok, sdok, qslrcvd, qslsent, date, remarks, name, qth, locator", 2, new[] {
				"\"DL1ABC\",20.00,\"SSB\",\"B01\",3.1995,20240305,\"\",0,2,0,\"Hans, Berlin jo62qm\",0.0000",
				"\"DK2XY\",2.00,\"FM\",\"---\",.    ,20230102,\"\",0,0,0,\"\",12.2022", "\x1a", "ignoriert" });
			Assert.Equal(new[] {
				"DL1ABC|14|SSB|B01|0|03/1995||2024-03-05|Hans, Berlin jo62qm;AGCW=2|Hans|Berlin|JO62QM",
				"DK2XY|144|FM||0||12/2022|2023-01-02||||" }, comma);

			// Tab-separated, with L and C column pairs; only the C variants carry values here. The
			// umlauts must survive the UTF-8 file, and QSLAn "4.24" becomes "4/2024".
			List<string> handy = Imported("call, freq, reportsent, reportrcvd, remarks, name, qth, dok, sdok, qslsent, qslrcvd, distance", 1, new[] {
				Tabs("ID", "CEPT", "Call", "Ext", "Datum", "ZeitVon", "ZeitBis", "Modus", "QRG", "RprtGeg", "RprtErh", "LBem", "CBem", "LName", "CName", "LQTH", "CQTH", "LDOK", "CDOK", "LSDOK", "CSDOK", "ContCall", "ContName", "OPCall", "Relais", "LLocator", "CLocator", "QSLAb", "QSLAn", "MyLoc", "MyCEPT", "MyExt"),
				Tabs("1", "", "dl1abc", "", "05.03.2024", "9.05", "", "cw", "3,56", "599", "5-", "", "Grüße", "", "Jürgen", "", "Köln", "", "Z99X", "", "", "", "", "", "", "", "JO62QM", "F", "4.24", "JN58TD", "", "") });
			Assert.Equal(new[] { "DL1ABC|3,56|599|59|Grüße|Jürgen|Köln|Z99X|1|E|4/2024|502" }, handy);

			// Contest layout with upper-case headers. "OE/DL1ABC/P" is split into cept, call and
			// ext, and the "----" row must be skipped, which leaves 2 imported rows.
			List<string> contest = Imported("cept, call, ext, date, timestart, name, qth, reportsent, freq, mode, remarks", 2, new[] {
				Tabs("DATUM", "UTC", "RUFZEICHEN", "NAME", "QTH", "RST", "MHZ", "MODE", "BEMERKUNGEN"),
				Tabs("05.03.2024", "09:05", "OE/DL1ABC/P", "Hans", "Wien", "59", "3.5", "SSB", "Test"),
				Tabs("06.03.2024", "10:00", "----", "", "", "", "", "", ""),
				Tabs("07.03.2024", "11:00", "DK2XY", "", "", "", "14.074", "FT8", "") });
			Assert.Equal(new[] { "OE|DL1ABC|P|2024-03-05|09:05|Hans|Wien|59|3,5|SSB|Test", "|DK2XY||2024-03-07|11:00|||0|14,074|FT8|" }, contest);
		}

		[Fact]
		public void MalformedLineStopsTheImportAndNothingIsCommitted()
		{
			// Both inputs end with the unparsable line "kaputt" after at least one valid line.
			foreach (string[] lines in new[] {
				new[] { "\"DL1ABC\",20.00,\"SSB\",\"B01\",3.1995,20240305,\"\",0,2,0,\"\",0.0000", "kaputt" },
				new[] { Tabs("DATUM", "UTC", "RUFZEICHEN", "NAME", "QTH", "RST", "MHZ", "MODE", "BEMERKUNGEN"), Tabs("05.03.2024", "09:05", "DL1ABC", "", "", "", "", "", ""), "kaputt" } })
			{
				List<string> texts;
				Exception error;
				string log = Import(lines, out texts, out error);
				// The bad line is always the last one, so its number equals lines.Length, for
				// example "Zeile 2" for the comma input.
				Assert.Equal("Zeile " + lines.Length + " kann nicht verarbeitet werden: kaputt", error.Message);
				// A count of zero shows that the valid rows read before the bad line were not
				// committed either.
				Assert.Equal(new[] { "0" }, Ui.Query(log, "SELECT COUNT(*) FROM qsos"));
			}
		}

		[Fact]
		public void UnexpectedErrorIsShownToTheUser()
		{
			string log = Ui.NewLog();
			Ui.Run(() =>
			{
				// Importing a file that does not exist is expected to throw out of the
				// constructor.
				Exception error = Record.Exception(() => new MainForm(new[] { "/import", log + ".missing.txt", log }));
				// Program.Main lets this one through to its handler of unhandled exceptions
				List<string> texts = Ui.Answer(() => Ui.Call(typeof(MainForm).Assembly.GetType("AmateurRadioLog.Program"), "CurrentDomain_UnhandledException", null, new UnhandledExceptionEventArgs(error, true)));
				// The handler is expected to show exactly one message box with the missing-file
				// text.
				Assert.Contains("Die zu importierende Datei existiert nicht.", Assert.Single(texts));
			});
		}
	}
}
