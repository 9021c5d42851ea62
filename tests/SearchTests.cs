/*
 * Tests open a seeded log on the shared UI thread and work the search box, filter menus, time
 * range, history and DOK statistics, reading the calls in the list from top to bottom. Every
 * helper ends with Ui.Settle, so delayed searches and background list fills are finished before an
 * assertion runs. Seed dates are given in days before today, so the default one-year range always
 * holds the recent QSOs. The expected orders put older QSOs first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AmateurRadioLog.Tests
{
	public class SearchTests
	{
		private static void Search(MainForm form, string text)
		{
			// Setting Text only starts the delayed search; the Settle after it waits for the
			// search to run.
			Ui.Get<ToolStripTextBox>(form, "toolSearchText").Text = text;
			Ui.Settle(form);
		}

		private static void Click(MainForm form, string item)
		{
			Ui.Click(form, item);
			Ui.Settle(form);
		}

		private static void Select(MainForm form, string call)
		{
			// Clearing first leaves exactly one selected QSO for the "same ..." menus to act on.
			// First throws if the call is not currently listed.
			Ui.List(form).SelectedIndices.Clear();
			Ui.List(form).Items.Cast<ListViewItem>().First(i => i.Text == call).Selected = true;
			Ui.Settle(form);
		}

		[Fact]
		public void SearchFieldsWordsAndMenusFilterTheList()
		{
			string log = Ui.NewLog();
			Ui.Seed(log,
				q => { q.call = "DL1ABC"; q.date = Ui.DaysAgo(5); q.freq = 14.2; q.mode = "SSB"; q.dok = "D01"; q.name = "Hans Peter"; q.qslsent = "J"; q.remarks = "Fieldday"; q.opcall = "DL2XYZ"; },
				q => { q.call = "DK2XY"; q.date = Ui.DaysAgo(10); q.freq = 7.05; q.mode = "CW"; q.dok = "Z99X"; q.sdok = true; q.name = "Anna"; q.qslrcvd = "J"; },
				q => { q.call = "DL2XYZ"; q.date = Ui.DaysAgo(20); q.freq = 14.25; q.mode = "SSB"; q.name = "Otto"; q.qslsent = "J"; q.qslrcvd = "J"; });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Search(form, "DL");
				// "DL" matches DL2XYZ and DL1ABC but not DK2XY; the oldest match comes first.
				Assert.Equal(new[] { "DL2XYZ", "DL1ABC" }, Ui.Calls(form));
				Search(form, "Fieldday");
				// The word appears only in remarks, which the default search fields do not cover
				// until toolMenuRemarks is checked.
				Assert.Empty(Ui.Calls(form));
				Assert.True(Ui.Get<Label>(form, "NothingFoundLabel").Visible);
				Click(form, "toolMenuRemarks");
				Assert.Equal(new[] { "DL1ABC" }, Ui.Calls(form));
				Click(form, "toolClearSearch");
				Assert.Equal(3, Ui.Calls(form).Length);

				// DK2XY is the only QSO without qslsent set.
				Click(form, "toolMenuUnsentQSL");
				Assert.Equal(new[] { "DK2XY" }, Ui.Calls(form));
				Click(form, "toolMenuRcvdQSL");
				// The QSL menu items work by writing a search term into the box, and the text
				// check confirms that.
				Assert.Equal("qsl:+rcvd", Ui.Get<ToolStripTextBox>(form, "toolSearchText").Text);
				Assert.Equal(new[] { "DL2XYZ", "DK2XY" }, Ui.Calls(form));
				Click(form, "toolMenuAllQSL");
				Assert.Equal(3, Ui.Calls(form).Length);
				// Both DL1ABC and DK2XY have a DOK, and DL2XYZ has none.
				Search(form, "dok:+set");
				Assert.Equal(new[] { "DK2XY", "DL1ABC" }, Ui.Calls(form));
				Click(form, "toolClearFind");

				Select(form, "DL1ABC");
				// 14.2 and 14.25 MHz share a band, while DK2XY on 7.05 MHz does not.
				Click(form, "toolMenuSameBand");
				Assert.Equal(new[] { "DL2XYZ", "DL1ABC" }, Ui.Calls(form));
				foreach (string same in new[] { "toolMenuSameName", "toolMenuSameDate", "toolMenuSameDOK", "toolMenuSameCall" })
				{
					// DL1ABC is selected again on every pass so each menu starts from the same
					// QSO.
					Select(form, "DL1ABC");
					Click(form, same);
					Assert.Equal(new[] { "DL1ABC" }, Ui.Calls(form));
				}
				// After toolMenuSameCall the search box holds the call itself.
				Assert.Equal("DL1ABC", Ui.Get<ToolStripTextBox>(form, "toolSearchText").Text);
				// The link handler is called directly with null arguments. It is expected to list
				// DL2XYZ, which is DL1ABC's op call.
				Ui.Call(form, "linkSearchOpCall_LinkClicked", null, null);
				Ui.Settle(form);
				Assert.Equal(new[] { "DL2XYZ" }, Ui.Calls(form));
				Ui.Close(form);
			});
		}

		[Fact]
		public void TimeRangeMenuAndYearItemsLimitTheList()
		{
			string log = Ui.NewLog();
			// The ages 3, 40, 400 and 800 days fall inside one week, one year, two years and only
			// "all time" respectively.
			Ui.Seed(log, q => { q.call = "DL1AAA"; q.date = Ui.DaysAgo(3); }, q => { q.call = "DL1BBB"; q.date = Ui.DaysAgo(40); },
				q => { q.call = "DL1CCC"; q.date = Ui.DaysAgo(400); }, q => { q.call = "DL1DDD"; q.date = Ui.DaysAgo(800); });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				ToolStripDropDownItem range = Ui.Get<ToolStripDropDownItem>(form, "toolMenuTimeRange");
				// With the default one-year range, the 400- and 800-day QSOs are hidden.
				Assert.Equal("Ein Jahr", range.Text);
				Assert.Equal(new[] { "DL1BBB", "DL1AAA" }, Ui.Calls(form));
				Click(form, "toolMenu1Week");
				Assert.Equal(new[] { "DL1AAA" }, Ui.Calls(form));
				Assert.Equal("Eine Woche", range.Text);
				Click(form, "toolMenu2Years");
				Assert.Equal(new[] { "DL1CCC", "DL1BBB", "DL1AAA" }, Ui.Calls(form));
				Click(form, "toolMenuAllTime");
				Assert.Equal(4, Ui.Calls(form).Length);

				string year = DateTime.Now.AddDays(-800).Year.ToString();
				// One year item is expected for each calendar year from the oldest QSO's year to
				// this year. For example, if the oldest QSO is two calendar years back, that means
				// three items. Year items are told apart as four-character texts that start with a
				// digit.
				Assert.Equal(DateTime.Now.Year - int.Parse(year) + 1, range.DropDownItems.Cast<ToolStripItem>().Count(i => i.Text.Length == 4 && char.IsDigit(i.Text[0])));
				range.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == year).PerformClick();
				Ui.Settle(form);
				Assert.Equal(new[] { "DL1DDD" }, Ui.Calls(form));
				Assert.Equal(year, range.Text);
				// Clearing the find also resets the time range, so all four QSOs show and the
				// range text reads "Alle".
				Click(form, "toolClearFind");
				Assert.Equal(4, Ui.Calls(form).Length);
				Assert.Equal("Alle", range.Text);
				Ui.Close(form);
			});
		}

		[Fact]
		public void BackAndForwardRestoreFilterOrderAndSelection()
		{
			string log = Ui.NewLog();
			Ui.Seed(log, q => { q.call = "DL1AAA"; q.date = Ui.DaysAgo(3); }, q => { q.call = "DK1BBB"; q.date = Ui.DaysAgo(2); }, q => { q.call = "DL1CCC"; q.date = Ui.DaysAgo(1); });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				ToolStripItem back = Ui.Get<ToolStripItem>(form, "toolHistoryBack");
				Select(form, "DK1BBB");
				// Nothing earlier has been recorded yet, so there is nowhere to go back to.
				Assert.False(back.Enabled);
				// Changes within 3 s of the last one replace the current history entry
				Ui.Pump(3100);
				// OnColumnClick is protected, so it is invoked through reflection to sort by the
				// first column as a header click would.
				Ui.Call(Ui.List(form), "OnColumnClick", new ColumnClickEventArgs(0));
				Search(form, "DL");
				Assert.Equal(new[] { "DL1AAA", "DL1CCC" }, Ui.Calls(form));
				// The sort and the search came more than 3 s after the selection, so they formed a
				// new history entry that Back can leave.
				Assert.True(back.Enabled);

				// Alt+Left is expected to restore the filter, order and selection from before the
				// sort and search, and to leave Back disabled at the oldest entry.
				Ui.Call(form, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.Left));
				Ui.Settle(form);
				Assert.Equal(new[] { "DL1AAA", "DK1BBB", "DL1CCC" }, Ui.Calls(form));
				Assert.Equal(new[] { "DK1BBB" }, Ui.List(form).SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
				Assert.Equal("", Ui.Get<ToolStripTextBox>(form, "toolSearchText").Text);
				Assert.False(back.Enabled);

				// Forward brings back the "DL" search; it is then the newest entry, so Forward
				// turns off.
				Click(form, "toolHistoryForward");
				Assert.Equal(new[] { "DL1AAA", "DL1CCC" }, Ui.Calls(form));
				Assert.Equal("DL", Ui.Get<ToolStripTextBox>(form, "toolSearchText").Text);
				Assert.False(Ui.Get<ToolStripItem>(form, "toolHistoryForward").Enabled);
				Ui.Close(form);
			});
		}

		[Fact]
		public void DokStatisticsCountPerBandAndTheirLinksFilterTheList()
		{
			string log = Ui.NewLog();
			// Six QSOs on the 20 m, 60 m and 2 m bands; 60 m and 2 m each hold two DOKs in the
			// seed.
			Ui.Seed(log,
				q => { q.call = "DL1AAA"; q.freq = 14.2; q.dok = "D01"; q.qslrcvd = "J"; },
				q => { q.call = "DL1BBB"; q.freq = 14.25; q.dok = "Z99X"; q.sdok = true; q.qslrcvd = "03/2024"; },
				q => { q.call = "DL1CCC"; q.freq = 5.35; q.dok = "D02"; q.qslrcvd = "J"; },
				q => { q.call = "DL1DDD"; q.freq = 5.36; q.dok = "D03"; },
				q => { q.call = "DL1EEE"; q.freq = 144.5; q.dok = "D04"; q.qslrcvd = "J"; },
				q => { q.call = "DL1FFF"; q.freq = 145.5; q.dok = "D05"; q.qslrcvd = "J"; q.cept = "OE"; });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				// The statistics window is found through Application.OpenForms; Single fails the
				// test unless exactly one is open.
				Ui.Click(form, "toolMenuDOKsProBand");
				DokForm dokForm = Application.OpenForms.OfType<DokForm>().Single();
				TableLayoutPanel table = Ui.Get<TableLayoutPanel>(dokForm, "tableLayoutPanel1");
				// A row is read as the trimmed text of columns 0 to 3, skipping empty cells.
				Func<int, string> row = r => string.Join("|", Enumerable.Range(0, 4).Select(c => table.GetControlFromPosition(c, r)).Where(c => c != null).Select(c => c.Text.Trim()));
				// The expected counts are one DOK per band and one S-DOK on 20 m, although 60 m
				// and 2 m each have two DOKs in the seed.
				Assert.Equal(new[] { "Frequenz|Band|DOKs|S-DOKs", "5,3 MHz|60 m|1|0", "14 MHz|20 m|1|1", "144 MHz|2 m|1|0" },
					Enumerable.Range(0, table.RowCount).Select(row).Where(r => !r.Contains("KW")));

				// The link in column 4 of row 2 is expected to list both 60 m QSOs, the
				// unconfirmed DL1DDD included.
				LinkLabel link = (LinkLabel) table.GetControlFromPosition(4, 2);
				Ui.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
				Ui.Settle(form);
				// Sorted here because these assertions do not depend on the list's order.
				Assert.Equal(new[] { "DL1CCC", "DL1DDD" }, Ui.Calls(form).OrderBy(c => c));
				dokForm.Close();
				Ui.Close(form);
			});
		}
	}
}
