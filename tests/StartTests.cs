/*
 * Tests start the program on new and old log files and check the database and .conf file
 * afterwards. An old-layout qsos table is expected to gain band and myopcall columns, and a backup
 * is expected to keep the table as it was before the upgrade. The /? option and an empty command
 * line both end in the "want_quit" exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AmateurRadioLog.Tests
{
	public class StartTests
	{
		[Fact]
		public void NewLogGetsTheQsoTableAndTheWindowComesUp()
		{
			string log = Ui.NewLog();
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Assert.True(form.Visible);
				Assert.StartsWith("LOG - ", form.Text);
				Assert.Equal("0 Verbindungen in der Ansicht", Ui.Get<ToolStripStatusLabel>(form, "toolStatusText").Text);
				Ui.Close(form);
			});
			// Creating a log is expected to add exactly these five indexes on qsos.
			Assert.Equal(new[] { "band", "call", "date", "dok", "mode" },
				Ui.Query(log, "SELECT name FROM sqlite_master WHERE type = 'index' AND tbl_name = 'qsos' ORDER BY name"));
			Assert.True(File.Exists(Path.ChangeExtension(log, ".conf")));
		}

		[Fact]
		public void OldLogGainsBandAndMyOpCallAndIsBackedUpFirst()
		{
			string log = Ui.NewLog("database.backuponstart = true");
			using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + log))
			{
				conn.Open();
				// The table has the old layout without band and myopcall and holds one 20 m QSO.
				new SQLiteCommand("CREATE TABLE qsos (id INTEGER PRIMARY KEY AUTOINCREMENT, call TEXT, ext TEXT, cept TEXT, date TEXT, timestart TEXT, timeend TEXT,"
					+ " mode TEXT, freq DOUBLE, reportsent INTEGER, reportrcvd INTEGER, remarks TEXT, name TEXT, qth TEXT, dok TEXT, sdok INTEGER, contestcall TEXT,"
					+ " contestname TEXT, relaisname TEXT, opcall TEXT, locator TEXT, distance INTEGER, qslsent TEXT, qslrcvd TEXT, myext TEXT, mycept TEXT, myloc TEXT);"
					+ " INSERT INTO qsos VALUES (NULL, 'DL1ABC', '', '', '" + Ui.DaysAgo(3) + "', '10:00', '', 'SSB', 14.2, 59, 59, '', '', '', '', 0, '', '', '', '', '', 0, '', '', '', '', '')", conn).ExecuteNonQuery();
			}
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Assert.Equal("DL1ABC", Ui.List(form).Items[0].Text);
				// The band text keeps its trailing spaces.
				Assert.Equal("20 m  ", Ui.List(form).Items[0].SubItems[4].Text);
				Ui.Close(form);
			});
			// The upgrade fills band from the frequency and leaves myopcall empty.
			Assert.Equal(new[] { "14|" }, Ui.Query(log, "SELECT band, myopcall FROM qsos"));
			// The backup has no object named band and still holds the one QSO.
			Assert.Empty(Ui.Query(log + ".bak", "SELECT name FROM sqlite_master WHERE name = 'band'"));
			Assert.Equal(new[] { "1" }, Ui.Query(log + ".bak", "SELECT COUNT(*) FROM qsos"));
		}

		[Fact]
		public void UsageBoxAndCancelledOpenDialogQuit()
		{
			Ui.Run(() =>
			{
				List<string> texts = Ui.Answer(() => Assert.Equal("want_quit", Assert.Throws<ApplicationException>(() => new MainForm(new[] { "/?" })).Message));
				Assert.StartsWith("Aufruf: AmateurRadioLog.exe [Optionen] DBDatei", Assert.Single(texts));
				// With no log file given, Answer cancels the open dialog because no file was
				// passed, and the program quits.
				Ui.Answer(() => Assert.Equal("want_quit", Assert.Throws<ApplicationException>(() => new MainForm(new string[0])).Message));
			});
		}
	}
}
