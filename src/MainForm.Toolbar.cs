/*
 * Handles the main window's own-station fields, the QSL and lookup links, the toolbar commands,
 * search and time filters, view history and the settings callbacks. Each own-station text field
 * writes its normalised text into loadedQso between a saveTimeout.Cancel and a Reset(200), unless
 * loadingQso is set or nothing is loaded. Toolbar commands first fire a waiting saveTimeout and
 * then change data through db, set modified and refill or update the list. ADIF and CSV export
 * write a QSO list taken from db.GetAllList, and ADIF import turns tagged fields back into new QSO
 * objects, saving one at each end-of-record tag. Search handlers copy the search text and menu
 * checks into db filter properties, and settingFilter stops the delayed search while code sets the
 * text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Unclassified;
using Unclassified.UI;

namespace AmateurRadioLog
{
	public partial class MainForm : Form
	{
		#region Events

		/// <summary>
		/// Ignores edits made while a QSO is being loaded or when none is loaded. Otherwise it
		/// stores the upper-cased text in loadedQso.mycept, and each keystroke cancels saveTimeout
		/// and restarts it at 200.
		/// </summary>
		private void MyCEPTText_TextChanged(object sender, EventArgs e)
		{
			if (loadingQso || loadedQso == null) return;
			saveTimeout.Cancel();
			loadedQso.mycept = MyCEPTText.Text.ToUpper();
			saveTimeout.Reset(200);
		}

		/// <summary>
		/// Assigning a different Text raises TextChanged again, so the trimmed, upper-cased value
		/// also reaches loadedQso.
		/// </summary>
		private void MyCEPTText_Leave(object sender, EventArgs e)
		{
			// Trim input value
			MyCEPTText.Text = MyCEPTText.Text.Trim().ToUpper();
		}

		/// <summary>
		/// Same pattern as the CEPT field, but the suffix is kept in lower case in loadedQso.myext.
		/// </summary>
		private void MySuffixText_TextChanged(object sender, EventArgs e)
		{
			if (loadingQso || loadedQso == null) return;
			saveTimeout.Cancel();
			loadedQso.myext = MySuffixText.Text.ToLower();
			saveTimeout.Reset(200);
		}

		private void MySuffixText_Leave(object sender, EventArgs e)
		{
			// Trim input value
			MySuffixText.Text = MySuffixText.Text.Trim().ToLower();
		}

		/// <summary>
		/// Can clear the error colour while the user types, once the text is empty or a full
		/// six-character locator (two letters A–R, two digits, two letters A–X). It never sets the
		/// colour; only Leave marks a bad value.
		/// </summary>
		private void MyLocatorText_TextChanged(object sender, EventArgs e)
		{
			if (loadingQso || loadedQso == null) return;
			saveTimeout.Cancel();
			loadedQso.myloc = MyLocatorText.Text.ToUpper();

			// Validate field
			if (loadedQso.myloc == "" || Regex.IsMatch(loadedQso.myloc, @"^[A-R]{2}[0-9]{2}[A-X]{2}$"))
				MyLocatorText.BackColor = Color.Empty;

			// Calculate distance
			try
			{
				// The distance to the worked station's locator is worked out again on every edit.
				// When Distance throws FormatException, the box is blanked instead of keeping an
				// old number.
				DistanceText.Text = MaidenheadLocator.Distance(LocatorText.Text, MyLocatorText.Text).ToString("0");
			}
			catch (FormatException)
			{
				DistanceText.Text = "";
			}

			saveTimeout.Reset(200);
		}

		/// <summary>
		/// Four-character input of two digits and two letters gets two letters put in front, chosen
		/// by its second digit. For example, "31LK" has '1', which is not above '5', and becomes
		/// "JO31LK", while "49LA" has '9' and becomes "JN49LA". The result is then checked against
		/// the full pattern, and anything else that is not empty turns the box a light red.
		/// </summary>
		private void MyLocatorText_Leave(object sender, EventArgs e)
		{
			// Trim input value
			MyLocatorText.Text = MyLocatorText.Text.Trim().ToUpper();
			// Try to complete valid but too short input
			if (Regex.IsMatch(MyLocatorText.Text, @"^[0-9]{2}[A-X]{2}$"))
				MyLocatorText.Text = (MyLocatorText.Text[1] > '5' ? "JN" : "JO") + MyLocatorText.Text;

			// Validate field
			if (MyLocatorText.Text == "" || Regex.IsMatch(MyLocatorText.Text, @"^[A-R]{2}[0-9]{2}[A-X]{2}$"))
				MyLocatorText.BackColor = Color.Empty;
			else
				MyLocatorText.BackColor = Color.FromArgb(255, 220, 210);
		}

		/// <summary>
		/// Stores the upper-cased operator callsign in loadedQso.myopcall, using the same loading
		/// guard and save-timer restart as the other own-station fields.
		/// </summary>
		private void MyOpCallText_TextChanged(object sender, EventArgs e)
		{
			if (loadingQso || loadedQso == null) return;

			saveTimeout.Cancel();
			loadedQso.myopcall = MyOpCallText.Text.ToUpper();
			saveTimeout.Reset(200);
		}

		private void MyOpCallText_Leave(object sender, EventArgs e)
		{
			// Trim input value
			MyOpCallText.Text = MyOpCallText.Text.Trim().ToUpper();
		}

		/// <summary>
		/// Like every link handler here, it acts when e is null, so code can call it, or on a left
		/// click only. It fills the QSL-sent box with last month as two-digit month, slash,
		/// four-digit year.
		/// </summary>
		private void linkSentLastMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				// The escaped slash is written literally, so the culture's date separator does not
				// change the stored form.
				string s = DateTime.Now.AddMonths(-1).ToString(@"MM\/yyyy");
				// The user is asked to confirm only when the box already holds a different
				// non-empty value. Answering No leaves it as it is.
				if (QslSentText.Text != "" && QslSentText.Text != s &&
					MessageBox.Show("Soll der eingegebene Wert durch den letzten Monat (" + s + ") überschrieben werden?", "Eingabe ersetzen",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
				QslSentText.Text = s;
			}
		}

		/// <summary>
		/// Same as the last-month link, using the current month.
		/// </summary>
		private void linkSentThisMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				string s = DateTime.Now.ToString(@"MM\/yyyy");
				if (QslSentText.Text != "" && QslSentText.Text != s &&
					MessageBox.Show("Soll der eingegebene Wert durch den aktuellen Monat (" + s + ") überschrieben werden?", "Eingabe ersetzen",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
				QslSentText.Text = s;
			}
		}

		/// <summary>
		/// Same as the last-month link, using the month after the current one.
		/// </summary>
		private void linkSentNextMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				string s = DateTime.Now.AddMonths(1).ToString(@"MM\/yyyy");
				if (QslSentText.Text != "" && QslSentText.Text != s &&
					MessageBox.Show("Soll der eingegebene Wert durch den nächsten Monat (" + s + ") überschrieben werden?", "Eingabe ersetzen",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
				QslSentText.Text = s;
			}
		}

		/// <summary>
		/// Puts the single letter "E" into the sent box, with the same overwrite question.
		/// </summary>
		private void linkSentError_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				string s = "E";
				if (QslSentText.Text != "" && QslSentText.Text != s &&
					MessageBox.Show("Soll der eingegebene Wert durch einen Fehlerwert („E“) überschrieben werden?", "Eingabe ersetzen",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
				QslSentText.Text = s;
			}
		}

		/// <summary>
		/// A left click fills the received box. A right click instead stores the box's current
		/// trimmed text as customQslRcvdDate for later left clicks.
		/// </summary>
		private void linkRcvdLastMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				string s;
				// A custom date set earlier by right click takes the place of last month until it
				// is reset.
				if (customQslRcvdDate != "")
					s = customQslRcvdDate;
				else
					s = DateTime.Now.AddMonths(-1).ToString(@"MM\/yyyy");

				if (QslRcvdText.Text != "" && QslRcvdText.Text != s &&
					MessageBox.Show("Soll der eingegebene Wert durch den letzten Monat (" + s + ") überschrieben werden?", "Eingabe ersetzen",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
				QslRcvdText.Text = s;
			}

			// A right click with an empty box resets the custom date to "", so left clicks go back
			// to last month.
			if (e != null && e.Button == MouseButtons.Right)
			{
				customQslRcvdDate = QslRcvdText.Text.Trim();
				if (customQslRcvdDate != "")
					MessageBox.Show("Benutzerdefiniertes Datum für diese Funktion auf „" + customQslRcvdDate + "“ gesetzt.", "Datum gesetzt", MessageBoxButtons.OK, MessageBoxIcon.Information);
				else
					MessageBox.Show("Benutzerdefiniertes Datum für diese Funktion zurückgesetzt.", "Datum zurückgesetzt", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Fills the received box with the current month. Unlike the last-month link, it has no
		/// custom override.
		/// </summary>
		private void linkRcvdThisMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				string s = DateTime.Now.ToString(@"MM\/yyyy");
				if (QslRcvdText.Text != "" && QslRcvdText.Text != s &&
					MessageBox.Show("Soll der eingegebene Wert durch den aktuellen Monat (" + s + ") überschrieben werden?", "Eingabe ersetzen",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
				QslRcvdText.Text = s;
			}
		}

		/// <summary>
		/// Filters the list to the loaded QSO's operator callsign, searching the callsign field
		/// only. Nothing happens when there is no QSO or no operator callsign.
		/// </summary>
		private void linkSearchOpCall_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				if (loadedQso != null && loadedQso.opcall != "")
				{
					searchTimeout.Cancel();
					// While settingFilter is true, toolSearchText_TextChanged skips its 500
					// restart, so setting the text here does not start a delayed search of its
					// own.
					settingFilter = true;
					toolSearchText.Text = loadedQso.opcall;
					toolMenuCall.Checked = true;
					toolMenuDate.Checked = false;
					toolMenuFreq.Checked = false;
					toolMenuMode.Checked = false;
					toolMenuDOK.Checked = false;
					toolMenuName.Checked = false;
					toolMenuRemarks.Checked = false;
					toolMenuOthers.Checked = false;

					// Copies the menu checks into db so that the filter flags match what the menu
					// shows.
					db.FilterCall = toolMenuCall.Checked;
					db.FilterDate = toolMenuDate.Checked;
					db.FilterFreq = toolMenuFreq.Checked;
					db.FilterMode = toolMenuMode.Checked;
					db.FilterDOK = toolMenuDOK.Checked;
					db.FilterName = toolMenuName.Checked;
					db.FilterRemarks = toolMenuRemarks.Checked;
					db.FilterOthers = toolMenuOthers.Checked;

					settingFilter = false;
					// The short 20 wait on searchTimeout replaces the usual typing pause, so the
					// filtered list appears almost at once.
					searchTimeout.Reset(20);
				}
			}
		}

		// Supporting links

		private void linkCallbook_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				// Process.Start with a web address hands it to the shell's default handler. The
				// other reference links below work the same way.
				Process.Start("https://ans.bundesnetzagentur.de/Amateurfunk/Rufzeichen.aspx");
			}
		}

		private void linkFrequencies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				Process.Start("https://de.wikipedia.org/wiki/Amateurfunkband");
			}
		}

		private void linkDOK_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				Process.Start("https://www.darc.de/der-club/distrikte/");
			}
		}

		private void linkLocator_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				Process.Start("http://locator-map.example/qth-locator-karte/");
			}
		}

		private void linkCEPT_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e == null || e.Button == MouseButtons.Left)
			{
				Process.Start("https://www.darc.de/der-club/referate/ausland/funken-im-ausland/cept-laenderliste/");
			}
		}

		#endregion Events

		#region Toolbar Buttons

		// Add a QSO to the database
		private void toolAdd_Click(object sender, EventArgs e)
		{
			// Firing a waiting saveTimeout first settles the edit of the current QSO before a new
			// record is made.
			if (saveTimeout.IsWaiting)
				saveTimeout.Fire();

			// A new QSO can only be added when the loaded one is not empty
			if (loadedQso != null && loadedQso.call == "")
				return;

			// Add QSO to database
			QSO qso = new QSO(db);
			// A new QSO takes mode and the own-station CEPT, suffix and locator from the saved
			// defaults. Other fields keep the values the QSO constructor gives them.
			qso.mode = settings.GetString("defaults.mode");
			qso.mycept = settings.GetString("defaults.mycept");
			qso.myext = settings.GetString("defaults.myext");
			qso.myloc = settings.GetString("defaults.mylocator");
			qso.Save();
			// The new record becomes the selection, and modified marks that there are changes not
			// yet committed.
			selectedQsoId = qso.id;
			modified = true;

			// Update controls
			UpdateList(qso);
			LoadQSO(qso);

			// Focus callsign input field
			CallText.Focus();
		}

		// Copy a QSO in the database
		private void toolCopy_Click(object sender, EventArgs e)
		{
			// Ignore multiple copy button presses within a few seconds.
			if (lastCopiedQSO.AddSeconds(3).CompareTo(DateTime.Now) > 0)
				return;
			// The timestamp is taken only after the 3-second check passes. For example, presses at
			// 0 s and 2 s give one copy, and a press at 3.5 s copies again. A press that is later
			// stopped by the empty-call check still starts the window.
			lastCopiedQSO = DateTime.Now;

			if (saveTimeout.IsWaiting)
				saveTimeout.Fire();

			// A copy can only be inserted when the loaded one is not empty
			if (loadedQso != null && loadedQso.call == "")
				return;

			// In theory, a new copy can always be inserted into the database of the loaded QSO is not empty
			if (loadedQso == null)
				throw new ApplicationException("Logic error: no QSO loaded to be copied");

			// Add a copy of the QSO to the database, assuming the displayed worked station
			ErrorHandling.TraceLine("toolCopy_Click:");
			// Writes the source QSO's id, callsign, date and start time to the trace output.
			ErrorHandling.TraceLine("    loadedQso: " + loadedQso.id + ", " + loadedQso.call + ", " + loadedQso.date + ", " + loadedQso.timestart);
			// The copy keeps the source's other fields, but the station-specific name, QTH, DOK,
			// locator and distance are cleared, because the next contact is usually a different
			// station.
			QSO qso = new QSO(db, loadedQso);
			qso.name = "";
			qso.qth = "";
			qso.dok = "";
			qso.sdok = false;
			qso.locator = "";
			qso.distance = 0;
			qso.Save();
			selectedQsoId = qso.id;
			modified = true;
			performTestFilterHidingQSO = true;

			// Update controls
			FillList();
			LoadQSO(qso);

			// Focus callsign input field
			CallText.Focus();
			// Selecting the copied callsign lets the user type the new station over it straight
			// away.
			CallText.SelectAll();
		}

		// Remove a QSO from the database
		private void toolRemove_Click(object sender, EventArgs e)
		{
			// Removes every selected list row after one confirmation. The question uses singular
			// wording for one row and shows the count for more.
			if (saveTimeout.IsWaiting)
				saveTimeout.Fire();

			// Determine the selected item count
			int itemCount = QsoList.SelectedItems.Count;
			if (itemCount == 0)
				return;

			// Create message box text
			string text = "";
			if (itemCount == 1)
				text = "Die ausgewählte Verbindung wird entfernt. Fortsetzen?";
			else
				text = itemCount + " ausgewählte Verbindungen werden entfernt. Fortsetzen?";

			// Confirm the remove operation
			if (MessageBox.Show(text, "Verbindungen entfernen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;

			// Remove items from the database
			foreach (ListViewItem item in QsoList.SelectedItems)
			{
				// Each list item's Tag holds the QSO it shows, and that QSO is what db.Remove
				// gets.
				db.Remove(item.Tag as QSO);
			}
			// The removed rows may include the loaded QSO, so nothing stays loaded and the
			// selection id is set to -1.
			loadedQso = null;
			modified = true;
			selectedQsoId = -1;

			// Update controls
			FillList();
		}

		// Undo all database operations by issuing a rollback
		private void toolRollback_Click(object sender, EventArgs e)
		{
			// The confirmation defaults to the second button, No, so pressing Enter does not
			// discard changes.
			if (saveTimeout.IsWaiting)
				saveTimeout.Fire();

			// Confirm the rollback operation
			if (MessageBox.Show("Alle seit dem letzten Speichern vorgenommenen Änderungen werden widerrufen. Fortsetzen?", "Rückgängig",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
				return;

			// Perform a rollback
			db.Rollback();
			// After the rollback nothing is left unsaved, so modified is cleared and the list is
			// filled again from db.
			modified = false;
			selectedQsoId = -1;

			// Update controls
			FillList();
			QsoList.Focus();
		}

		// Save changes to database by committing
		private void toolCommit_Click(object sender, EventArgs e)
		{
			// Any edit still waiting in saveTimeout is fired first so that the commit includes it.
			if (saveTimeout.IsWaiting)
				saveTimeout.Fire();

			// Perform a commit
			db.Commit();
			modified = false;
		}

		// Export to ADIF
		private void toolExportAllToAdif_Click(object sender, EventArgs e)
		{
			// Passing null asks GetAllList for every QSO, not for a list of ids.
			ExportToAdif(db.GetAllList(null));
		}

		private void toolExportDisplayedToAdif_Click(object sender, EventArgs e)
		{
			// Gathers the ids of all rows currently in the list, so the export follows the active
			// search and time filters.
			List<int> list = new List<int>();
			foreach (ListViewItem item in QsoList.Items)
			{
				list.Add((item.Tag as QSO).id);
			}
			ExportToAdif(db.GetAllList(list.ToArray()));
		}

		private void toolExportSelectedToAdif_Click(object sender, EventArgs e)
		{
			// Only the selected rows' ids are passed. With no selection the array is empty.
			List<int> list = new List<int>();
			foreach (ListViewItem item in QsoList.SelectedItems)
			{
				list.Add((item.Tag as QSO).id);
			}
			ExportToAdif(db.GetAllList(list.ToArray()));
		}

		/// <summary>
		/// Writes one ADIF line per QSO: a header text closed by &lt;eoh&gt;, then tags of the form
		/// &lt;name:length&gt;value and a closing &lt;eor&gt;. Nothing is written if the save
		/// dialog is cancelled. The wait cursor is reset and the dialog disposed in finally on
		/// every path.
		/// </summary>
		private void ExportToAdif(List<QSO> qsoList)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			try
			{
				Cursor = Cursors.WaitCursor;
				dlg.AddExtension = true;
				dlg.CheckPathExists = true;
				dlg.DefaultExt = "adif";
				dlg.Filter = "ADIF-Dateien (*.adif)|*.adif|Alle Dateien|*.*";
				dlg.Title = "ADIF-Dateinamen angeben";
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// append is false, so an existing file is replaced. Text is written as UTF-8.
					StreamWriter f = new StreamWriter(dlg.FileName, false, Encoding.UTF8);
					// This free text before <eoh> is what toolImportAdif_Click skips when it reads
					// a file back.
					f.WriteLine("This ADIF file was exported from Alex Sample's AmateurRadioLog application on " + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + ", using UTF-8 encoding.<eoh>");

					foreach (QSO qso in qsoList)
					{
						// A text field is written only when it is not empty, and its length goes
						// into the tag. For example, call "AB1CDE" becomes <call:6>AB1CDE.
						if (qso.call.Length > 0)
							f.Write("<call:" + qso.call.Length + ">" + qso.call);

						if (qso.cept.Length > 0)
							f.Write("<app_cept:" + qso.cept.Length + ">" + qso.cept);

						if (qso.ext.Length > 0)
							f.Write("<app_call_ext:" + qso.ext.Length + ">" + qso.ext);

						// The stored date loses its dashes, leaving eight digits, so the tag
						// length is fixed at 8.
						if (qso.date.Length > 0)
							f.Write("<qso_date:8>" + qso.date.Replace("-", ""));

						// A start time such as "14:05" is written as <time_on:4>1405. time_off
						// below works the same way.
						if (qso.timestart.Length > 0)
							f.Write("<time_on:4>" + qso.timestart.Replace(":", ""));

						if (qso.timeend.Length > 0)
							f.Write("<time_off:4>" + qso.timeend.Replace(":", ""));

						// The frequency uses the invariant culture, so the decimal point stays a
						// dot. For example, 14.2 becomes <freq:4>14.2.
						if (qso.freq > 0)
							f.Write("<freq:" + qso.freq.ToString(CultureInfo.InvariantCulture).Length + ">" + qso.freq.ToString(CultureInfo.InvariantCulture));

						// The band is written only with a known frequency. Spaces are removed from
						// formattedband before its length is counted.
						if (qso.freq > 0)
							f.Write("<band:" + qso.formattedband.Replace(" ", "").Length + ">" + qso.formattedband.Replace(" ", ""));

						if (qso.mode.Length > 0)
							f.Write("<mode:" + qso.mode.Length + ">" + qso.mode);

						// Reports and, below, distance are written only when greater than zero.
						// Zero counts as not set.
						if (qso.reportrcvd > 0)
							f.Write("<rst_rcvd:" + qso.reportrcvd.ToString().Length + ">" + qso.reportrcvd.ToString());

						if (qso.reportsent > 0)
							f.Write("<rst_sent:" + qso.reportsent.ToString().Length + ">" + qso.reportsent.ToString());

						if (qso.contestcall.Length > 0)
							f.Write("<station_callsign:" + qso.contestcall.Length + ">" + qso.contestcall);

						if (qso.contestname.Length > 0)
							f.Write("<contest_id:" + qso.contestname.Length + ">" + qso.contestname);

						if (qso.distance > 0)
							f.Write("<distance:" + qso.distance.ToString().Length + ">" + qso.distance.ToString());

						if (qso.dok.Length > 0)
							f.Write("<app_dok:" + qso.dok.Length + ">" + qso.dok);

						if (qso.locator.Length > 0)
							f.Write("<locator:" + qso.locator.Length + ">" + qso.locator);

						if (qso.mycept.Length > 0)
							f.Write("<my_cept:" + qso.mycept.Length + ">" + qso.mycept);

						if (qso.myext.Length > 0)
							f.Write("<my_ext:" + qso.myext.Length + ">" + qso.myext);

						if (qso.myloc.Length > 0)
							f.Write("<my_locator:" + qso.myloc.Length + ">" + qso.myloc);

						if (qso.name.Length > 0)
							f.Write("<name:" + qso.name.Length + ">" + qso.name);

						if (qso.opcall.Length > 0)
							f.Write("<operator:" + qso.opcall.Length + ">" + qso.opcall);

						if (qso.adifQslRcvd.Length > 0)
							f.Write("<qsl_rcvd:" + qso.adifQslRcvd.Length + ">" + qso.adifQslRcvd);

						if (qso.adifQslRcvdDate.Length > 0)
							f.Write("<qslrdate:" + qso.adifQslRcvdDate.Length + ">" + qso.adifQslRcvdDate);

						if (qso.adifQslSent.Length > 0)
							f.Write("<qsl_sent:" + qso.adifQslSent.Length + ">" + qso.adifQslSent);

						if (qso.adifQslSentDate.Length > 0)
							f.Write("<qslsdate:" + qso.adifQslSentDate.Length + ">" + qso.adifQslSentDate);

						if (qso.qth.Length > 0)
							f.Write("<qth:" + qso.qth.Length + ">" + qso.qth);

						if (qso.relaisname.Length > 0)
							f.Write("<app_relais:" + qso.relaisname.Length + ">" + qso.relaisname);

						if (qso.remarks.Length > 0)
							f.Write("<notes:" + qso.remarks.Length + ">" + qso.remarks);

						if (qso.myopcall.Length > 0)
							f.Write("<my_operator:" + qso.myopcall.Length + ">" + qso.myopcall);

						// The record id is always written, even when every other field is empty.
						f.Write("<app_qso_id:" + qso.id.ToString().Length + ">" + qso.id);

						f.WriteLine("<eor>");
					}

					// Closing flushes the writer. The success message appears only after the file
					// is complete.
					f.Close();
					MessageBox.Show("ADIF-Datei erstellt.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				Cursor = Cursors.Default;
			}
			finally
			{
				Cursor = Cursors.Default;
				dlg.Dispose();
			}
		}
		/// <summary>
		/// Reads an ADIF file, builds one QSO per record and saves each one through db. The file
		/// dialog is disposed in finally, even after an early return.
		/// </summary>
		private void toolImportAdif_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			try
			{
				dlg.CheckFileExists = true;
				dlg.Filter = "ADIF-Dateien (*.adif, *.adi)|*.adif;*.adi|Alle Dateien|*.*";
				dlg.Title = "ADIF-Datei importieren";
				if (dlg.ShowDialog() != DialogResult.OK)
					return;
				if (saveTimeout.IsWaiting)
					saveTimeout.Fire();

				// Read the file the way ExportToAdif writes it: a header up to <eoh>, then fields
				// <name:length>value or <name:length:type>value, each record ended by <eor>.
				string text = File.ReadAllText(dlg.FileName, Encoding.UTF8);
				// Everything before <eoh> is header. The 5 skips the tag itself, and a file with
				// no header is parsed from its first character.
				int pos = text.IndexOf("<eoh>", StringComparison.OrdinalIgnoreCase);
				pos = pos < 0 ? 0 : pos + 5;
				// Matches a tag name with an optional length and an optional type. For example,
				// <freq:4:N> gives "freq" and 4, and <eor> gives "eor" with no length.
				Regex fieldRegex = new Regex(@"<(\w+)(?::(\d+)(?::\w+)?)?>");
				Match m;
				QSO qso = null;
				int counter = 0;
				while ((m = fieldRegex.Match(text, pos)).Success)
				{
					// A tag without a length has an empty value. The value is taken by count, not
					// by searching for the next '<'.
					int length = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
					string value = text.Substring(m.Index + m.Length, length);
					// Parsing goes on right after the value, so a '<' inside a value is never read
					// as a tag.
					pos = m.Index + m.Length + length;
					// A QSO object is created at the first tag of each record and released at
					// <eor>.
					if (qso == null)
					{
						// Date and time come from the record alone
						qso = new QSO(db);
						qso.date = "";
						qso.timestart = "";
					}
					// Tag names are compared in lower case. Tags not listed below are read past
					// and dropped.
					switch (m.Groups[1].Value.ToLower())
					{
						case "call": qso.call = value; break;
						case "app_cept": qso.cept = value; break;
						case "app_call_ext": qso.ext = value; break;
						// An eight-digit value such as yyyyMMdd is stored as yyyy-MM-dd.
						case "qso_date": qso.date = value.Substring(0, 4) + "-" + value.Substring(4, 2) + "-" + value.Substring(6, 2); break;
						// Only the first four digits are kept, so "140530" becomes "14:05".
						case "time_on": qso.timestart = value.Substring(0, 2) + ":" + value.Substring(2, 2); break;
						case "time_off": qso.timeend = value.Substring(0, 2) + ":" + value.Substring(2, 2); break;
						// The invariant culture reads a dot as the decimal point, matching what
						// ExportToAdif writes.
						case "freq": qso.freq = double.Parse(value, CultureInfo.InvariantCulture); break;
						case "mode": qso.mode = value; break;
						case "rst_rcvd": qso.reportrcvd = int.Parse(value); break;
						case "rst_sent": qso.reportsent = int.Parse(value); break;
						case "station_callsign": qso.contestcall = value; break;
						case "contest_id": qso.contestname = value; break;
						case "distance": qso.distance = int.Parse(value); break;
						case "app_dok":
							qso.dok = value;
							// sdok becomes false for an empty DOK, "-" or one capital letter
							// followed by two digits such as "B01", and true for anything else,
							// such as "XYZ".
							qso.sdok = !Regex.IsMatch(qso.dok, "^(|-|[A-Z][0-9]{2})$");
							break;
						case "locator": qso.locator = value; break;
						case "my_cept": qso.mycept = value; break;
						case "my_ext": qso.myext = value; break;
						case "my_locator": qso.myloc = value; break;
						case "name": qso.name = value; break;
						case "operator": qso.opcall = value; break;
						case "qsl_rcvd": qso.adifQslRcvd = value; break;
						case "qsl_sent": qso.adifQslSent = value; break;
						case "qth": qso.qth = value; break;
						case "app_relais": qso.relaisname = value; break;
						case "notes": qso.remarks = value; break;
						case "my_operator": qso.myopcall = value; break;
						// Each <eor> saves the QSO built so far and counts it. Tags after the last
						// <eor> start a QSO that is never saved.
						case "eor":
							qso.Save();
							qso = null;
							counter++;
							break;
					}
				}

				// If no record was saved, modified stays unchanged and the list is not refilled.
				if (counter == 0)
				{
					MessageBox.Show("Die Datei enthält keine Verbindungen.", "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				modified = true;
				FillList();
				MessageBox.Show(counter + " Verbindungen wurden importiert.", "Import abgeschlossen", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			finally
			{
				dlg.Dispose();
			}
		}
		#endregion Toolbar Buttons

		/// <summary>
		/// Exports only the selected rows, in the same way as the selected ADIF export.
		/// </summary>
		private void toolExportSelectedToCsv_Click(object sender, EventArgs e)
		{
			List<int> list = new List<int>();
			foreach (ListViewItem item in QsoList.SelectedItems)
			{
				list.Add((item.Tag as QSO).id);
			}
			ExportToCsv(db.GetAllList(list.ToArray()));
		}

		/// <summary>
		/// Writes a header row, then one row per QSO, with the columns in the same order in both.
		/// The cursor and dialog are cleaned up in finally.
		/// </summary>
		private void ExportToCsv(List<QSO> qsoList)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			try
			{
				Cursor = Cursors.WaitCursor;
				dlg.AddExtension = true;
				dlg.CheckPathExists = true;
				dlg.DefaultExt = "csv";
				dlg.Filter = "CSV-Dateien (*.csv)|*.csv|Alle Dateien|*.*";
				dlg.Title = "CSV-Dateinamen angeben";
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// Encoding.Default is the system's ANSI code page, unlike the UTF-8 used for
					// ADIF.
					StreamWriter f = new StreamWriter(dlg.FileName, false, Encoding.Default);

					// Write header
					WriteCsvValue(f, "Call", false);
					// Every column after the first passes true so that a separator is written in
					// front of it. Header and data calls must stay in matching order.
					WriteCsvValue(f, "CEPT", true);
					WriteCsvValue(f, "Ext", true);
					WriteCsvValue(f, "Date", true);
					WriteCsvValue(f, "TimeStart", true);
					WriteCsvValue(f, "TimeEnd", true);
					WriteCsvValue(f, "Freq", true);
					WriteCsvValue(f, "Mode", true);
					WriteCsvValue(f, "ReportRcvd", true);
					WriteCsvValue(f, "ReportSent", true);
					WriteCsvValue(f, "ContestCall", true);
					WriteCsvValue(f, "ContestName", true);
					WriteCsvValue(f, "Distance", true);
					WriteCsvValue(f, "DOK", true);
					WriteCsvValue(f, "Locator", true);
					WriteCsvValue(f, "MyCEPT", true);
					WriteCsvValue(f, "MyExt", true);
					WriteCsvValue(f, "MyLocator", true);
					WriteCsvValue(f, "Name", true);
					WriteCsvValue(f, "Operator", true);
					WriteCsvValue(f, "QslRcvd", true);
					WriteCsvValue(f, "QslSent", true);
					WriteCsvValue(f, "QTH", true);
					WriteCsvValue(f, "Relais", true);
					WriteCsvValue(f, "Notes", true);
					f.WriteLine();

					// Write data
					foreach (QSO qso in qsoList)
					{
						// Unlike ADIF, every column is written even when empty or zero.
						WriteCsvValue(f, qso.call, false);
						WriteCsvValue(f, qso.cept, true);
						WriteCsvValue(f, qso.ext, true);
						WriteCsvValue(f, qso.date, true);
						WriteCsvValue(f, qso.timestart, true);
						WriteCsvValue(f, qso.timeend, true);
						// Numbers are formatted with the current culture, which also supplies the
						// list separator between columns.
						WriteCsvValue(f, qso.freq.ToString(), true);
						WriteCsvValue(f, qso.mode, true);
						WriteCsvValue(f, qso.reportrcvd.ToString(), true);
						WriteCsvValue(f, qso.reportsent.ToString(), true);
						WriteCsvValue(f, qso.contestcall, true);
						WriteCsvValue(f, qso.contestname, true);
						WriteCsvValue(f, qso.distance.ToString(), true);
						WriteCsvValue(f, qso.dok, true);
						WriteCsvValue(f, qso.locator, true);
						WriteCsvValue(f, qso.mycept, true);
						WriteCsvValue(f, qso.myext, true);
						WriteCsvValue(f, qso.myloc, true);
						WriteCsvValue(f, qso.name, true);
						WriteCsvValue(f, qso.opcall, true);
						WriteCsvValue(f, qso.qslrcvd, true);
						WriteCsvValue(f, qso.qslsent, true);
						WriteCsvValue(f, qso.qth, true);
						WriteCsvValue(f, qso.relaisname, true);
						WriteCsvValue(f, qso.remarks, true);
						f.WriteLine();
					}

					f.Close();
					MessageBox.Show("CSV-Datei erstellt.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				Cursor = Cursors.Default;
			}
			finally
			{
				Cursor = Cursors.Default;
				dlg.Dispose();
			}
		}

		/// <summary>
		/// Uses the current culture's list separator, for example ";" in many European cultures. A
		/// value holding that separator, a quote or a line feed is quoted with its inner quotes
		/// doubled. For example, a;"b" becomes "a;""b""".
		/// </summary>
		private void WriteCsvValue(StreamWriter w, string value, bool appendToLine)
		{
			string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			if (appendToLine)
				w.Write(separator);
			if (value.Contains(separator) || value.Contains("\"") || value.Contains("\n"))
				value = "\"" + value.Replace("\"", "\"\"") + "\"";
			w.Write(value);
		}

		#region Search and filter

		/// <summary>
		/// The filter text goes to db at once, but the list is refilled only through searchTimeout.
		/// </summary>
		private void toolSearchText_TextChanged(object sender, EventArgs e)
		{
			db.FilterText = toolSearchText.Text;
			// The list is filled once the user pauses typing
			if (!settingFilter)
				searchTimeout.Reset(500);
		}

		private void toolClearSearch_Click(object sender, EventArgs e)
		{
			// Clearing the text goes through TextChanged and its delayed search.
			toolSearchText.Text = "";
		}

		private void toolClearFind_Click(object sender, EventArgs e)
		{
			// Also resets the time range to all, which refills the list right away.
			toolSearchText.Text = "";
			SetTimeRange(0, "Alle");
		}

		/// <summary>
		/// Called by the search-in menu items and by SearchSame with null arguments. It applies all
		/// eight field checks to db and refills now, dropping any delayed search.
		/// </summary>
		private void toolMenuSearchInItem_Click(object sender, EventArgs e)
		{
			db.FilterCall = toolMenuCall.Checked;
			db.FilterDate = toolMenuDate.Checked;
			db.FilterFreq = toolMenuFreq.Checked;
			db.FilterMode = toolMenuMode.Checked;
			db.FilterDOK = toolMenuDOK.Checked;
			db.FilterName = toolMenuName.Checked;
			db.FilterRemarks = toolMenuRemarks.Checked;
			db.FilterOthers = toolMenuOthers.Checked;
			searchTimeout.Cancel();
			FillList();
		}

		/// <summary>
		/// Searches the text in the one field that searchInItem stands for.
		/// </summary>
		private void SearchSame(string text, ToolStripMenuItem searchInItem)
		{
			// The search text is set with settingFilter on, and exactly the given menu item is
			// left checked, so the filter runs once through toolMenuSearchInItem_Click.
			searchTimeout.Cancel();
			settingFilter = true;
			toolSearchText.Text = text;
			foreach (ToolStripItem item in toolMenuSearchIn.DropDownItems)
			{
				if (item is ToolStripMenuItem)
					((ToolStripMenuItem) item).Checked = item == searchInItem;
			}
			settingFilter = false;
			toolMenuSearchInItem_Click(null, null);
		}

		private void toolMenuSameCall_Click(object sender, EventArgs e)
		{
			if (loadedQso != null)
				SearchSame(loadedQso.call, toolMenuCall);
		}

		private void toolMenuSameDate_Click(object sender, EventArgs e)
		{
			// GetList turns a date typed as dd.MM.yyyy into the stored yyyy-MM-dd
			if (loadedQso != null)
				SearchSame(Datebox.Value.ToString("dd.MM.yyyy"), toolMenuDate);
		}

		private void toolMenuSameDOK_Click(object sender, EventArgs e)
		{
			if (loadedQso != null)
				SearchSame(loadedQso.dok, toolMenuDOK);
		}

		private void toolMenuSameName_Click(object sender, EventArgs e)
		{
			// A name with a space is wrapped in quotes so that it is searched as one phrase rather
			// than as separate words.
			if (loadedQso != null)
				SearchSame(loadedQso.name.Contains(" ") ? "\"" + loadedQso.name + "\"" : loadedQso.name, toolMenuName);
		}

		private void toolMenuSameBand_Click(object sender, EventArgs e)
		{
			// The frequency search compares the band number
			if (loadedQso != null)
				SearchSame(loadedQso.band.ToString(), toolMenuFreq);
		}

		/// <summary>
		/// Puts the QSL word into the search text in place of an earlier one; "" removes it.
		/// </summary>
		private void SetQslFilter(string word)
		{
			// Removes any earlier qsl: word together with the whitespace before it. For example,
			// "abc qsl:-sent" with "qsl:+rcvd" becomes "abc qsl:+rcvd", and "" leaves "abc".
			string text = Regex.Replace(toolSearchText.Text, @"(^|\s+)qsl:\S*", "", RegexOptions.IgnoreCase).Trim();
			toolSearchText.Text = (text + " " + word).Trim();
		}

		private void toolMenuAllQSL_Click(object sender, EventArgs e)
		{
			SetQslFilter("");
		}

		private void toolMenuUnsentQSL_Click(object sender, EventArgs e)
		{
			SetQslFilter("qsl:-sent");
		}

		private void toolMenuSentQSL_Click(object sender, EventArgs e)
		{
			SetQslFilter("qsl:+sent");
		}

		private void toolMenuUnrcvdQSL_Click(object sender, EventArgs e)
		{
			SetQslFilter("qsl:-rcvd");
		}

		private void toolMenuRcvdQSL_Click(object sender, EventArgs e)
		{
			SetQslFilter("qsl:+rcvd");
		}

		private void toolMenuQSLToSend_Click(object sender, EventArgs e)
		{
			SetQslFilter("qsl:tosend");
		}

		/// <summary>
		/// Sets the day range and the menu label and refills at once. 0 goes with the label "Alle".
		/// </summary>
		private void SetTimeRange(int days, string text)
		{
			db.RangeDays = days;
			toolMenuTimeRange.Text = text;
			searchTimeout.Cancel();
			FillList();
		}

		private void toolMenu1Week_Click(object sender, EventArgs e)
		{
			SetTimeRange(7, "Eine Woche");
		}

		private void toolMenu1Month_Click(object sender, EventArgs e)
		{
			SetTimeRange(30, "Ein Monat");
		}

		private void toolMenu2Months_Click(object sender, EventArgs e)
		{
			// Two months are counted as 61 days, and half a year below as 183.
			SetTimeRange(61, "2 Monate");
		}

		private void toolMenu6Months_Click(object sender, EventArgs e)
		{
			SetTimeRange(183, "Halbes Jahr");
		}

		private void toolMenu1Year_Click(object sender, EventArgs e)
		{
			SetTimeRange(365, "Ein Jahr");
		}

		private void toolMenu2Years_Click(object sender, EventArgs e)
		{
			SetTimeRange(730, "2 Jahre");
		}

		private void toolMenuAllTime_Click(object sender, EventArgs e)
		{
			SetTimeRange(0, "Alle");
		}

		/// <summary>
		/// The clicked menu item's text must be a whole number, because it is parsed as the year
		/// filter and also shown as the label.
		/// </summary>
		private void toolMenuTimeYear_Click(object sender, EventArgs e)
		{
			ToolStripItem item = (ToolStripItem) sender;
			db.RangeYear = int.Parse(item.Text);
			toolMenuTimeRange.Text = item.Text;
			FillList();
		}

		#endregion Search and filter

		#region History, windows and info

		private void toolHistoryBack_Click(object sender, EventArgs e)
		{
			ShowHistoryState(viewHistory.Back());
		}

		private void toolHistoryForward_Click(object sender, EventArgs e)
		{
			ShowHistoryState(viewHistory.Forward());
		}

		/// <summary>
		/// Applies a state from the history, if there is one, and updates the two buttons.
		/// </summary>
		private void ShowHistoryState(ViewHistory.ViewState state)
		{
			// A null state from Back or Forward means there was nothing to go to, so only the
			// button states are updated.
			if (state != null)
				ViewState = state;
			toolHistoryBack.Enabled = viewHistory.AllowBack;
			toolHistoryForward.Enabled = viewHistory.AllowForward;
		}

		private void toolInfo_Click(object sender, EventArgs e)
		{
			// The version shown comes from the executing MainForm assembly's version number.
			MessageBox.Show("Amateur Radio Log\nVersion " + typeof(MainForm).Assembly.GetName().Version + "\n\nLogbuch für Funkamateure", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void toolSettings_Click(object sender, EventArgs e)
		{
			// The one settings window hides itself and is shown again; closed, it is made anew
			if (settingsForm == null || settingsForm.IsDisposed)
				settingsForm = new SettingsForm(this);
			// Activate brings a window that is already open to the front.
			settingsForm.Show();
			settingsForm.Activate();
		}

		private void toolMenuDOKsProBand_Click(object sender, EventArgs e)
		{
			// Each click creates and shows a new DOK window owned by this form.
			dokForm = new DokForm(db, this);
			dokForm.Show(this);
		}

		private void toolCancelButton_Click(object sender, EventArgs e)
		{
			// Asks backgroundFillList to stop filling the list.
			backgroundFillList.CancelAsync();
		}

		#endregion History, windows and info

		#region Settings handlers

		// Some of these run from the constructor, before db and viewHistory exist.

		private void ColumnQTHVisibleChanged(string key, object oldValue, object newValue)
		{
			// The QTH column is inserted at index 10 or removed, and is never added twice.
			bool visible = settings.GetBool(key);
			if (visible && !QsoList.Columns.Contains(columnHeaderQTH))
				QsoList.Columns.Insert(10, columnHeaderQTH);
			else if (!visible && QsoList.Columns.Contains(columnHeaderQTH))
				QsoList.Columns.Remove(columnHeaderQTH);
			if (viewHistory != null)
				FillList();
		}

		private void ColumnFreqPrecisionChanged(string key, object oldValue, object newValue)
		{
			// The setting is cast to ushort and stored in the static QSO.precision, which all QSO
			// objects share.
			QSO.precision = (ushort) settings.GetInt(key);
			if (viewHistory != null)
				FillList();
		}

		private void HistoryEnabledChanged(string key, object oldValue, object newValue)
		{
			// Shows or hides both history buttons and their separator together.
			bool enabled = settings.GetBool(key);
			toolHistoryBack.Visible = enabled;
			toolHistoryForward.Visible = enabled;
			toolStripSeparatorHist.Visible = enabled;
		}

		private void TimeRangeEnabledChanged(string key, object oldValue, object newValue)
		{
			// Shows or hides the time-range label, menu and separator together.
			bool enabled = settings.GetBool(key);
			toolStripLabelTR.Visible = enabled;
			toolMenuTimeRange.Visible = enabled;
			toolStripSeparatorTR.Visible = enabled;
			// A hidden range can't be seen, so it is dropped
			if (!enabled && db != null && (db.RangeDays != 0 || db.RangeYear != 0))
			{
				db.RangeDays = 0;
				toolMenuTimeRange.Text = "Alle";
				if (viewHistory != null)
					FillList();
			}
		}

		private void AutoCommitChanged(string key, object oldValue, object newValue)
		{
			// Changing the commit mode clears modified.
			db.AutoCommit = settings.GetBool(key);
			modified = false;
		}

		#endregion Settings handlers
	}
}
