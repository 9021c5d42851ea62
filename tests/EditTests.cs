/*
 * Drives the main window in-process and checks the list, the edit fields, saving, commit and
 * rollback, and the restored layout. The private helpers reach controls through their field names
 * and raise key events directly, with no real input. Ui.Answer returns the texts of the message
 * boxes shown while its action runs, so Assert.Single and Assert.Empty count the dialogs. Expected
 * strings with "14,2" depend on a culture whose decimal separator is a comma, because string.Join
 * formats doubles with the current culture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AmateurRadioLog.Tests
{
	public class EditTests
	{
		/// <summary>
		/// Looks up the named field of the form and returns its Text.
		/// </summary>
		private static string Text(MainForm form, string field)
		{
			return Ui.Get<Control>(form, field).Text;
		}

		/// <summary>
		/// Calls the protected OnKeyDown with the given key combination, so modifiers such as
		/// Control or Alt are passed in the same KeyEventArgs.
		/// </summary>
		private static void Key(Control control, Keys keys)
		{
			Ui.Call(control, "OnKeyDown", new KeyEventArgs(keys));
		}

		/// <summary>
		/// Reads every stored QSO from the form's "db" field, so assertions see what was saved
		/// rather than what the list shows.
		/// </summary>
		private static List<QSO> Stored(MainForm form)
		{
			return Ui.Get<Database>(form, "db").GetAllList(null);
		}

		/// <summary>
		/// Clearing the selection first ensures that only the given item ends up selected and not
		/// one added to an earlier selection.
		/// </summary>
		private static void Select(MainForm form, int index)
		{
			Ui.List(form).SelectedIndices.Clear();
			Ui.List(form).Items[index].Selected = true;
			Ui.Settle(form);
		}

		/// <summary>
		/// The three QSOs are seeded 2, 5 and 9 days old. With no sort chosen, the list puts the
		/// oldest first: DL1ABC, DK2XY, DL50FR.
		/// </summary>
		[Fact]
		public void ListFillsAndSortsByTheClickedColumn()
		{
			string log = Ui.NewLog();
			Ui.Seed(log,
				q => { q.call = "DL50FR"; q.date = Ui.DaysAgo(2); q.freq = 14.2; q.qslsent = "J"; q.qslrcvd = "J"; q.dok = "DA0"; q.sdok = true; },
				q => { q.call = "DK2XY"; q.date = Ui.DaysAgo(5); q.freq = 7.05; q.qslsent = "J"; },
				q => { q.call = "DL1ABC"; q.date = Ui.DaysAgo(9); q.freq = 3.6; });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				ListView list = Ui.List(form);
				Assert.Equal("3 Verbindungen in der Ansicht", Ui.Get<ToolStripStatusLabel>(form, "toolStatusText").Text);
				Assert.Equal(new[] { "DL1ABC", "DK2XY", "DL50FR" }, Ui.Calls(form));
				Assert.Equal(Color.Blue, list.Items[2].SubItems[0].ForeColor);
				Assert.Equal(new[] { Color.Gray, Color.Olive, Color.ForestGreen }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[7].ForeColor));
				Assert.Equal(Color.ForestGreen, list.Items[2].SubItems[8].ForeColor);
				Assert.NotEqual(list.Items[0].BackColor, list.Items[1].BackColor);
				Assert.False(Ui.Get<Label>(form, "NothingFoundLabel").Visible);

				// The first click on column 0 sorts by call in ascending order (DK2XY, DL1ABC,
				// DL50FR), and the second click reverses that order.
				Ui.Call(list, "OnColumnClick", new ColumnClickEventArgs(0));
				Ui.Settle(form);
				Assert.Equal(new[] { "DK2XY", "DL1ABC", "DL50FR" }, Ui.Calls(form));
				Ui.Call(list, "OnColumnClick", new ColumnClickEventArgs(0));
				Ui.Settle(form);
				Assert.Equal(new[] { "DL50FR", "DL1ABC", "DK2XY" }, Ui.Calls(form));
				Ui.Close(form);
			});
		}

		[Fact]
		public void ListLimitKeepsTheNewest()
		{
			// The extra line uses the "key = value" form that Settings parses. A limit of 2 out of
			// 3 QSOs seeded 3, 2 and 1 days ago keeps DL1BBB and DL1CCC, and the status text still
			// reports 3 present.
			string log = Ui.NewLog("qsolist.limit = 2");
			Ui.Seed(log, q => { q.call = "DL1AAA"; q.date = Ui.DaysAgo(3); }, q => { q.call = "DL1BBB"; q.date = Ui.DaysAgo(2); }, q => { q.call = "DL1CCC"; q.date = Ui.DaysAgo(1); });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Assert.Equal(new[] { "DL1BBB", "DL1CCC" }, Ui.Calls(form));
				Assert.Equal("2 Verbindungen in der Ansicht (begrenzte Ansicht, 3 vorhanden)", Ui.Get<ToolStripStatusLabel>(form, "toolStatusText").Text);
				Ui.Close(form);
			});
		}

		[Fact]
		public void AddedQsoIsSavedAfterEachChangeAndGetsSuggestions()
		{
			string log = Ui.NewLog();
			Ui.Seed(log, q => { q.call = "DL1ABC"; q.date = Ui.DaysAgo(30); q.name = "Hans"; q.qth = "Berlin"; q.dok = "D01"; q.locator = "JO62QM"; });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Ui.Click(form, "toolAdd");
				// The call is typed in lower case and must read back upper-cased. The other fields
				// are filled from the earlier QSO with that call and shown in the gray text
				// colour.
				Ui.Type(form, "CallText", "dl1abc");
				Assert.Equal("DL1ABC", Text(form, "CallText"));
				Assert.Equal(new[] { "Hans", "Berlin", "D01", "JO62QM" }, new[] { "NameText", "QTHText", "DOKText", "LocatorText" }.Select(f => Text(form, f)));
				Assert.Equal(SystemColors.GrayText, Ui.Get<Control>(form, "NameText").ForeColor);
				Ui.Settle(form);
				// Skip(1) passes over the seeded QSO. The new record is stored with an empty name,
				// so shown suggestions are not saved until the field is taken.
				Assert.Equal("DL1ABC|", string.Join("|", Stored(form).Skip(1).Select(q => q.call + "|" + q.name)));
				Assert.Equal("DL1ABC", Ui.List(form).SelectedItems[0].Text);

				// Entering a suggested field takes it; any change is saved 200 ms later
				Ui.Call(Ui.Get<Control>(form, "NameText"), "OnEnter", EventArgs.Empty);
				Ui.Get<Control>(form, "RemarksText").Text = "Erstes QSO";
				// Pumping only 100 ms must leave the remark unsaved, and the next Settle lets the
				// save run.
				Ui.Pump(100);
				Assert.Equal("", Stored(form)[1].remarks);
				Ui.Settle(form);
				Assert.Equal("Hans|Erstes QSO", Stored(form)[1].name + "|" + Stored(form)[1].remarks);
				Assert.Equal("Erstes QSO", Ui.List(form).SelectedItems[0].SubItems[11].Text);
				Ui.Close(form);
			});
		}

		[Fact]
		public void FieldsAreNormalisedWhenLeftAndTheDistanceFollowsTheLocators()
		{
			string log = Ui.NewLog();
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Ui.Click(form, "toolAdd");
				// Each Type leaves the field, and the assertion below fixes the expected
				// normalised values: trimmed lower-case ext, upper-case DOK, MM/yyyy QSL months,
				// full upper-case locators and the derived distance.
				Ui.Type(form, "ExtText", " P ");
				Ui.Type(form, "DOKText", "z99x");
				Ui.Type(form, "QslSentText", "3.24");
				Ui.Type(form, "QslRcvdText", "12/95");
				Ui.Type(form, "MyLocatorText", "58td");
				Ui.Type(form, "LocatorText", "jo31ab");
				Assert.Equal(new[] { "p", "Z99X", "03/2024", "12/1995", "JN58TD", "JO31AB", "517" },
					new[] { "ExtText", "DOKText", "QslSentText", "QslRcvdText", "MyLocatorText", "LocatorText", "DistanceText" }.Select(f => Text(form, f)));
				// Entering this DOK also ticks the SDOK box.
				Assert.True(Ui.Get<CheckBox>(form, "SDOKCheckbox").Checked);
				// Setting Text directly, without leaving the field, to an incomplete locator is
				// enough to clear the distance.
				Ui.Get<Control>(form, "LocatorText").Text = "JO3";
				Assert.Equal("", Text(form, "DistanceText"));
				Ui.Type(form, "LocatorText", "62qm");
				Assert.Equal("JO62QM|502", Text(form, "LocatorText") + "|" + Text(form, "DistanceText"));
				Ui.Settle(form);
				QSO qso = Stored(form)[0];
				Assert.Equal("p|Z99X|True|03/2024|12/1995|JN58TD|JO62QM|502", string.Join("|", qso.ext, qso.dok, qso.sdok, qso.qslsent, qso.qslrcvd, qso.myloc, qso.locator, qso.distance));
				Ui.Close(form);
			});
		}

		[Fact]
		public void ReportAndQslFieldsStepWithTheArrowKeysAndTheMonthLinksFillThem()
		{
			string log = Ui.NewLog();
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Ui.Click(form, "toolAdd");
				Control report = Ui.Get<Control>(form, "ReportSentText");
				// Up on an empty report gives 11, and stepping up from 19 goes to 21 and back down
				// to 19.
				Key(report, Keys.Up);
				Assert.Equal("11", report.Text);
				report.Text = "19";
				Key(report, Keys.Up);
				Assert.Equal("21", report.Text);
				Key(report, Keys.Down);
				Assert.Equal("19", report.Text);
				Control qsl = Ui.Get<Control>(form, "QslSentText");
				qsl.Text = "12/2020";
				// Stepping the QSL month wraps the year: 12/2020 goes up to 01/2021 and back down.
				Key(qsl, Keys.Up);
				Assert.Equal("01/2021", qsl.Text);
				Key(qsl, Keys.Down);
				Assert.Equal("12/2020", qsl.Text);

				// F7 fills this month into the sent field after asking; F10 into the received one
				string thisMonth = DateTime.Now.ToString("MM") + "/" + DateTime.Now.Year;
				// F7 shows one question, answered Yes. F10 fills the received month without
				// asking.
				Assert.Single(Ui.Answer(() => Key(form, Keys.F7), DialogResult.Yes));
				Assert.Empty(Ui.Answer(() => Key(form, Keys.F10)));
				Assert.Equal(thisMonth + "|" + thisMonth, qsl.Text + "|" + Text(form, "QslRcvdText"));
				Ui.Close(form);
			});
		}

		[Fact]
		public void CopyLeavesOutTheStationsPersonalDataAndRemoveAsksFirst()
		{
			string log = Ui.NewLog();
			Ui.Seed(log, q => { q.call = "DL1ABC"; q.date = Ui.DaysAgo(1); q.freq = 14.2; q.mode = "SSB"; q.name = "Hans"; q.qth = "Berlin"; q.dok = "D01"; q.locator = "JO62QM"; q.distance = 502; });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Select(form, 0);
				Ui.Click(form, "toolCopy");
				Ui.Settle(form);
				QSO copy = Stored(form)[1];
				// The copy keeps call, frequency and mode, while name, QTH, DOK and locator are
				// empty and the distance is 0.
				Assert.Equal("DL1ABC|14,2|SSB|||||0", string.Join("|", copy.call, copy.freq, copy.mode, copy.name, copy.qth, copy.dok, copy.locator, copy.distance));
				Assert.Equal(2, Ui.List(form).Items.Count);

				// Delete asks; No keeps the QSOs, Yes removes the selected one
				Select(form, 0);
				// Answering No leaves both QSOs stored.
				Assert.Single(Ui.Answer(() => Key(Ui.List(form), Keys.Delete), DialogResult.No));
				Ui.Settle(form);
				Assert.Equal(2, Stored(form).Count);
				Assert.Single(Ui.Answer(() => Ui.Click(form, "toolRemove"), DialogResult.Yes));
				Ui.Settle(form);
				// Only the copy's id is left, so item 0 at this point was the seeded QSO.
				Assert.Equal(new[] { copy.id }, Stored(form).Select(q => q.id));
				Assert.Single(Ui.List(form).Items);
				Ui.Close(form);
			});
		}

		[Fact]
		public void CommitRollbackAndTheClosePrompt()
		{
			string log = Ui.NewLog();
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Ui.Click(form, "toolAdd");
				Ui.Type(form, "CallText", "DL1AAA");
				// Control+S commits, after which the commit button is disabled because nothing is
				// pending.
				Key(form, Keys.Control | Keys.S);
				Assert.False(Ui.Get<ToolStripItem>(form, "toolCommit").Enabled);
				Ui.Click(form, "toolAdd");
				Ui.Type(form, "CallText", "DL1BBB");
				// After the confirmed rollback only the committed DL1AAA is left, and DL1BBB is
				// gone.
				Assert.Single(Ui.Answer(() => Ui.Click(form, "toolRollback"), DialogResult.Yes));
				Ui.Settle(form);
				Assert.Equal(new[] { "DL1AAA" }, Ui.Calls(form));
				Ui.Click(form, "toolAdd");
				Ui.Type(form, "CallText", "DL1CCC");
				// Cancel keeps the window open, Yes saves and closes
				Assert.Single(Ui.Answer(() => form.Close(), DialogResult.Cancel));
				Assert.True(form.Visible);
				Assert.Single(Ui.Close(form, DialogResult.Yes));
			});
			// Queried from the file after the window has closed, so both committed calls must be
			// stored there.
			Assert.Equal(new[] { "DL1AAA", "DL1CCC" }, Ui.Query(log, "SELECT call FROM qsos ORDER BY id"));

			// Compressing leaves a transaction open for the next commit
			Database db = new Database(log, null);
			// Works on the database directly. The save after Compress is kept by the following
			// Commit, which gives three rows.
			db.Compress();
			new QSO(db) { call = "DL1DDD" }.Save();
			db.Commit();
			db.Close();
			Assert.Equal(new[] { "3" }, Ui.Query(log, "SELECT COUNT(*) FROM qsos"));
		}

		[Fact]
		public void AutoCommitKeepsEveryChangeAtOnce()
		{
			string log = Ui.NewLog("database.autocommit = true", "database.compressonend = true");
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Ui.Click(form, "toolAdd");
				Ui.Type(form, "CallText", "DL1AAA");
				Ui.Settle(form);
				// With autocommit on, rollback stays disabled and the row is already in the file
				// before the window closes.
				Assert.False(Ui.Get<ToolStripItem>(form, "toolRollback").Enabled);
				Assert.Equal(new[] { "DL1AAA" }, Ui.Query(log, "SELECT call FROM qsos"));
				// Closing asks nothing, because nothing is uncommitted.
				Assert.Empty(Ui.Close(form));
			});
		}

		[Fact]
		public void WindowAndColumnLayoutComeBackAndKeysStepThroughTheList()
		{
			string log = Ui.NewLog();
			Ui.Seed(log, q => { q.call = "DL1AAA"; q.date = Ui.DaysAgo(3); }, q => { q.call = "DL1BBB"; q.date = Ui.DaysAgo(2); }, q => { q.call = "DL1CCC"; q.date = Ui.DaysAgo(1); });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				form.Bounds = new Rectangle(40, 30, 900, 650);
				Ui.Get<ColumnHeader>(form, "columnHeaderCall").Width = 120;
				Ui.Pump(100);
				// Two Alt+Down presses end on DL1BBB and one Alt+Up goes back to DL1AAA, each
				// leaving a single selected item. Control+A selects all three.
				Key(form, Keys.Alt | Keys.Down);
				Key(form, Keys.Alt | Keys.Down);
				Assert.Equal(new[] { "DL1BBB" }, Ui.List(form).SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
				Key(form, Keys.Alt | Keys.Up);
				Assert.Equal(new[] { "DL1AAA" }, Ui.List(form).SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
				Key(form, Keys.Control | Keys.A);
				Assert.Equal(3, Ui.List(form).SelectedItems.Count);
				Ui.Close(form);

				// A second start on the same log must bring back the window size and column width
				// set above.
				form = Ui.Start(log);
				Assert.Equal(new Size(900, 650), form.Size);
				Assert.Equal(120, Ui.Get<ColumnHeader>(form, "columnHeaderCall").Width);
				Ui.Close(form);
			});
		}
	}
}
