/*
 * Checks ADIF and CSV export of all, shown or selected QSOs, and an ADIF round trip into a second
 * log. The exports run through the toolbar items, and the file dialog is answered with a path. The
 * fixed seed data covers full records, contest and SDOK fields, and a minimal record.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace AmateurRadioLog.Tests
{
	public class ExchangeTests
	{
		/// <summary>
		/// The first QSO fills nearly every field and uses umlauts and angle brackets. In the
		/// expected ADIF these count as characters, so "Grüße &lt;73&gt;" is &lt;notes:10&gt;.
		/// </summary>
		private static readonly Action<QSO>[] Qsos = {
			q => { q.call = "DL1ABC"; q.cept = "OE"; q.ext = "p"; q.date = "2024-03-05"; q.timestart = "09:05"; q.timeend = "09:15"; q.freq = 14.2; q.mode = "SSB";
				q.reportsent = 59; q.reportrcvd = 57; q.dok = "D01"; q.locator = "JO62QM"; q.distance = 502; q.myloc = "JN58TD"; q.name = "Jürgen"; q.qth = "Köln";
				q.qslsent = "03/2024"; q.remarks = "Grüße <73>"; q.opcall = "DL2XYZ"; q.myopcall = "DL9ME"; },
			q => { q.call = "DK2XY"; q.date = "2024-03-06"; q.timestart = "10:00"; q.freq = 7.05; q.mode = "CW"; q.dok = "Z99X"; q.sdok = true; q.qslsent = "E"; q.qslrcvd = "J";
				q.contestcall = "DA0HQ"; q.contestname = "IARU"; q.mycept = "F"; q.myext = "m"; q.relaisname = "DB0ABC"; },
			q => { q.call = "DL50FR"; q.date = "2023-12-31"; q.timestart = "23:59"; q.freq = 1296.2; q.mode = "FM"; } };

		/// <summary>
		/// Clicks the export item, answers with OK and the file, expects exactly one message chosen
		/// by whether the item name ends in "Csv", and returns the written text.
		/// </summary>
		private static string Export(MainForm form, string item, string file)
		{
			Assert.Equal(new[] { item.EndsWith("Csv") ? "CSV-Datei erstellt." : "ADIF-Datei erstellt." }, Ui.Answer(() => Ui.Click(form, item), DialogResult.OK, file));
			return File.ReadAllText(file);
		}

		[Fact]
		public void AdifOfAllShownOrSelectedQsosAndCsvOfTheSelected()
		{
			string log = Ui.NewLog("startup.list.timerange = 0");
			string dir = Path.GetDirectoryName(log);
			Ui.Seed(log, Qsos);
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				string all = Export(form, "toolExportAllToAdif", Path.Combine(dir, "all.adif"));
				Assert.Equal(3, Regex.Matches(all, "<eor>").Count);
				// The expected record writes dates and times without separators, derives band 20m
				// from 14.2, turns qslsent "03/2024" into Y with qslsdate 20240301, and writes N
				// for the empty received QSL.
				Assert.Contains("<call:6>DL1ABC<app_cept:2>OE<app_call_ext:1>p<qso_date:8>20240305<time_on:4>0905<time_off:4>0915<freq:4>14.2<band:3>20m<mode:3>SSB<rst_rcvd:2>57<rst_sent:2>59"
					+ "<distance:3>502<app_dok:3>D01<locator:6>JO62QM<my_locator:6>JN58TD<name:6>Jürgen<operator:6>DL2XYZ<qsl_rcvd:1>N<qsl_sent:1>Y<qslsdate:8>20240301<qth:4>Köln<notes:10>Grüße <73><my_operator:5>DL9ME<app_qso_id:1>1<eor>", all);

				// Searching "DL" leaves DL50FR and DL1ABC and drops DK2XY. The shown export keeps
				// the list order, with the 2023 QSO first.
				Ui.Get<ToolStripTextBox>(form, "toolSearchText").Text = "DL";
				Ui.Settle(form);
				string shown = Export(form, "toolExportDisplayedToAdif", Path.Combine(dir, "shown.adif"));
				Assert.Equal(new[] { "DL50FR", "DL1ABC" }, Regex.Matches(shown, "<call:[0-9]+>([A-Z0-9]+)").Cast<Match>().Select(m => m.Groups[1].Value));

				// Items[1] is DL1ABC in that order, so exactly one record is exported.
				Ui.List(form).Items[1].Selected = true;
				Ui.Settle(form);
				string selected = Export(form, "toolExportSelectedToAdif", Path.Combine(dir, "selected.adif"));
				Assert.Single(Regex.Matches(selected, "<eor>"));
				string[] csv = Export(form, "toolExportSelectedToCsv", Path.Combine(dir, "selected.csv")).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
				Assert.Equal("Call;CEPT;Ext;Date;TimeStart;TimeEnd;Freq;Mode;ReportRcvd;ReportSent;ContestCall;ContestName;Distance;DOK;Locator;MyCEPT;MyExt;MyLocator;Name;Operator;QslRcvd;QslSent;QTH;Relais;Notes", csv[0]);
				// The CSV row is semicolon-separated, keeps the date and the QSL month as stored,
				// and writes the frequency with a comma.
				Assert.Equal("DL1ABC;OE;p;2024-03-05;09:05;09:15;14,2;SSB;57;59;;;502;D01;JO62QM;;;JN58TD;Jürgen;DL2XYZ;;03/2024;Köln;;Grüße <73>", csv[1]);
				Ui.Close(form);
			});
		}

		[Fact]
		public void AdifExportedFromOneLogIsImportedIntoAnother()
		{
			string log = Ui.NewLog("startup.list.timerange = 0");
			string other = Ui.NewLog("startup.list.timerange = 0");
			string file = Path.Combine(Path.GetDirectoryName(log), "all.adif");
			Ui.Seed(log, Qsos);
			Func<QSO, string> fields = q => string.Join("|", q.call, q.cept, q.ext, q.date, q.timestart, q.timeend, q.freq, q.mode, q.reportsent, q.reportrcvd, q.contestcall, q.contestname,
				q.distance, q.dok, q.sdok, q.locator, q.mycept, q.myext, q.myloc, q.name, q.opcall, q.qslsent, q.qslrcvd, q.qth, q.relaisname, q.remarks, q.myopcall);
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Export(form, "toolExportAllToAdif", file);
				Ui.Close(form);

				form = Ui.Start(other);
				Assert.Equal(new[] { "3 Verbindungen wurden importiert." }, Ui.Answer(() => Ui.Click(form, "toolImportAdif"), DialogResult.OK, file));
				Ui.Settle(form);
				Assert.Equal(3, Ui.List(form).Items.Count);
				// The import does not give back every field as it was. Reports are swapped into
				// their fields, qslsent "03/2024" comes back as "J", DK2XY's "E" becomes empty,
				// and a missing distance reads 0.
				Assert.Equal(string.Join("\n",
					"DL50FR|||2023-12-31|23:59||1296,2|FM|0|0|||0||False||||||||||||",
					"DL1ABC|OE|p|2024-03-05|09:05|09:15|14,2|SSB|59|57|||502|D01|False|JO62QM|||JN58TD|Jürgen|DL2XYZ|J||Köln||Grüße <73>|DL9ME",
					"DK2XY|||2024-03-06|10:00||7,05|CW|0|0|DA0HQ|IARU|0|Z99X|True||F|m|||||J||DB0ABC||"),
					string.Join("\n", Ui.Get<Database>(form, "db").GetAllList(null).Select(fields)));

				// A file with a header but no records is reported and adds nothing, so the count
				// stays 3.
				File.WriteAllText(file, "Kein Eintrag<eoh>\n");
				Assert.Equal(new[] { "Die Datei enthält keine Verbindungen." }, Ui.Answer(() => Ui.Click(form, "toolImportAdif"), DialogResult.OK, file));
				Assert.Equal(3, Ui.Get<Database>(form, "db").GetAllList(null).Count);
				Ui.Close(form);
			});
		}
	}
}
