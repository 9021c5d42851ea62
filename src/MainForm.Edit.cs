/*
 * Edit-panel logic of the main form: LoadQSO copies a QSO record into the edit controls and
 * UnloadQSO clears and disables them, both with loadingQso set so the controls' change events do
 * not write back. Once a record is loaded, each control's change handler copies its value into
 * loadedQso, cancels saveTimeout and re-arms it with 200, so a burst of edits collapses into one
 * pending call; ChangeHandler saves loadedQso, marks the log modified and refreshes its list row.
 * Leave handlers trim, change case and expand shorthand, and tint fields pale red when they fail
 * format checks. Gray text marks values suggested from earlier contacts with the same call, which
 * reach the record only when the user enters that field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Unclassified;

namespace AmateurRadioLog
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Copies every field of qso into the edit controls and enables them. Unparseable date or
        /// time strings fall back to the current UTC date or today's midnight instead of throwing,
        /// and numeric fields of zero or less show as empty boxes.
        /// </summary>
        private void LoadQSO(QSO qso)
		{
            // Flush a pending save before loadedQso changes, so it still acts on the record that
            // was being edited.
            if (saveTimeout.IsWaiting) saveTimeout.Fire();

            ErrorHandling.TraceLine("LoadQSO: " + qso.id + ", " + qso.call + ", " + qso.date + ", " + qso.timestart);

            // Selecting the record that is already loaded only flushes; the controls keep their
            // current state, including any gray suggestions.
            if (qso == loadedQso) return;

            loadedQso = qso;

			EnableEditControls(true);

			loadingQso = true; // damit keine QSO-Events ausgelöst werden

            CeptText.Text = qso.cept;
            CallText.Text = qso.call;
            // Blue text flags a call that QSO does not count as classic, while an empty call keeps
            // the default color; a pale yellow background marks a possible typo.
            CallText.ForeColor = qso.classicCall || qso.call == "" ? Color.Empty : Color.Blue;
            CallText.BackColor = qso.possibleCallTypo ? Color.FromArgb(255, 240, 200) : Color.Empty;
            ExtText.Text = qso.ext;

            try { Datebox.Value = DateTime.Parse(qso.date); }
            catch (FormatException) { Datebox.Value = DateTime.Now.ToUniversalTime(); }

            try { Starttimebox.Value = DateTime.Parse(qso.timestart); }
            catch (FormatException) { Starttimebox.Value = DateTime.Today; }

            // An empty end time is shown as the start time, so the end picker never sits before
            // the start; the record itself keeps the empty string.
            try { Endtimebox.Value = qso.timeend == "" ? Starttimebox.Value : DateTime.Parse(qso.timeend); }
            catch (FormatException) { Endtimebox.Value = DateTime.Today; }

            FreqText.Text = qso.freq > 0 ? qso.freq.ToString() : "";
            Modebox.Text = qso.mode;
            ReportSentText.Text = qso.reportsent > 0 ? qso.reportsent.ToString() : "";
            ReportRcvdText.Text = qso.reportrcvd > 0 ? qso.reportrcvd.ToString() : "";
            OpCallText.Text = qso.opcall;
            ContestNameText.Text = qso.contestname;
            RelaisText.Text = qso.relaisname;

            NameText.Text = qso.name;
            NameText.ForeColor = Color.Empty;

            QTHText.Text = qso.qth;
            QTHText.ForeColor = Color.Empty;

            DOKText.Text = qso.dok;
            DOKText.ForeColor = Color.Empty;
            SDOKCheckbox.Checked = qso.sdok;
            // DOKText.ForeColor is set twice; this second assignment wins, giving green for a set
            // SDOK flag and the default color otherwise.
            DOKText.ForeColor = SDOKCheckbox.Checked ? Color.ForestGreen : Color.Empty;

            LocatorText.Text = qso.locator;
            LocatorText.ForeColor = Color.Empty;
            DistanceText.Text = qso.distance > 0 ? qso.distance.ToString() : "";
            // Red background only for non-empty text that is not a six-character Maidenhead square
            // such as JO62QB (two letters A–R, two digits, two letters A–X); the same check recurs
            // in LocatorText_TextChanged and LocatorText_Leave.
            LocatorText.BackColor = LocatorText.Text == "" || Regex.IsMatch(LocatorText.Text, @"^[A-R]{2}[0-9]{2}[A-X]{2}$") ? Color.Empty : Color.FromArgb(255, 220, 210);

            QslSentText.Text = qso.qslsent;
            // Valid QSL entries are J, D, E, a dash, or month and year as MM/YYYY such as 03/2021;
            // anything else is tinted pale red.
            QslSentText.BackColor = QslSentText.Text == "" || Regex.IsMatch(QslSentText.Text, @"^(J|D|E|-|[0-9]{2}/[0-9]{4})$") ? Color.Empty : Color.FromArgb(255, 220, 210);
            QslRcvdText.Text = qso.qslrcvd;
            QslRcvdText.BackColor = QslRcvdText.Text == "" || Regex.IsMatch(QslRcvdText.Text, @"^(J|D|E|-|[0-9]{2}/[0-9]{4})$") ? Color.Empty : Color.FromArgb(255, 220, 210);

            RemarksText.Text = qso.remarks;
            MyCEPTText.Text = qso.mycept;
            MySuffixText.Text = qso.myext;
            MyLocatorText.Text = qso.myloc;
            MyLocatorText.BackColor = MyLocatorText.Text == "" || Regex.IsMatch(MyLocatorText.Text, @"^[A-R]{2}[0-9]{2}[A-X]{2}$") ? Color.Empty : Color.FromArgb(255, 220, 210);
            MyOpCallText.Text = qso.myopcall;

			loadingQso = false;

			// The last-month links are enabled only when the current UTC month is later than the
			// QSO month; yyyy-MM strings compare in calendar order because both are fixed width
			// with the year first. These lines must run after EnableEditControls(true), which
			// switches every link on.
			linkSentLastMonth.Enabled = (DateTime.Now.ToUniversalTime().ToString("yyyy-MM").CompareTo(Datebox.Value.ToString("yyyy-MM")) > 0);
			linkRcvdLastMonth.Enabled = (DateTime.Now.ToUniversalTime().ToString("yyyy-MM").CompareTo(Datebox.Value.ToString("yyyy-MM")) > 0);
        }

        /// <summary>
        /// Checks whether the record with selectedQsoId still has a row in QsoList; if not, the
        /// user is asked whether to clear the search text. A value of -1 means nothing is selected
        /// and skips the check.
        /// </summary>
        private void TestFilterHidingQSO()
        {
            if (selectedQsoId == -1) return;

            bool SelectedStillThere = false;
            foreach (ListViewItem item in QsoList.Items)
                if (((QSO)item.Tag).id == selectedQsoId)
                {
                    SelectedStillThere = true;
                    break;
                }

            if (!SelectedStillThere
                && MessageBox.Show("Das anzuzeigende QSO ist nicht in der sichtbaren Liste enthalten. Möchten Sie die Filtereinstellungen zurücksetzen, um es anzuzeigen?", "Filter zurücksetzen", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Only the search box is cleared here; this method touches no other filter
                // setting.
                toolSearchText.Text = "";
            }
        }

		/// <summary>
		/// Clears and disables the edit panel after flushing any pending save, so nothing typed
		/// earlier is left waiting while loadedQso is null. The date and time pickers get the
		/// current UTC time because they hold a DateTime value and cannot be blank.
		/// </summary>
		private void UnloadQSO()
		{
            if (saveTimeout.IsWaiting) saveTimeout.Fire();

			loadedQso = null;

			EnableEditControls(false);

			loadingQso = true; // damit keine QSO-Events ausgelöst werden

            CeptText.Text = "";
            CallText.Text = "";
            ExtText.Text = "";
            Datebox.Value = DateTime.Now.ToUniversalTime();
            Starttimebox.Value = DateTime.Now.ToUniversalTime();
            Endtimebox.Value = DateTime.Now.ToUniversalTime();
            FreqText.Text = "";
            Modebox.Text = "";
            ReportSentText.Text = "";
            ReportRcvdText.Text = "";
            OpCallText.Text = "";
            ContestNameText.Text = "";
            RelaisText.Text = "";
            NameText.Text = "";
            QTHText.Text = "";
            DOKText.Text = "";
            SDOKCheckbox.Checked = false;
            LocatorText.Text = "";
            DistanceText.Text = "";
            QslSentText.Text = "";
            QslRcvdText.Text = "";
            RemarksText.Text = "";
            MyCEPTText.Text = "";
            MySuffixText.Text = "";
            MyLocatorText.Text = "";
            MyOpCallText.Text = "";

            // Validation tints are reset so the empty panel shows no stale red or yellow marks.
            CeptText.BackColor = Color.Empty;
            CallText.BackColor = Color.Empty;
            ExtText.BackColor = Color.Empty;
            FreqText.BackColor = Color.Empty;
            Modebox.BackColor = Color.Empty;
            ReportSentText.BackColor = Color.Empty;
            ReportRcvdText.BackColor = Color.Empty;
            OpCallText.BackColor = Color.Empty;
            ContestNameText.BackColor = Color.Empty;
            RelaisText.BackColor = Color.Empty;
            NameText.BackColor = Color.Empty;
            QTHText.BackColor = Color.Empty;
            DOKText.BackColor = Color.Empty;
            LocatorText.BackColor = Color.Empty;
            QslSentText.BackColor = Color.Empty;
            QslRcvdText.BackColor = Color.Empty;
            RemarksText.BackColor = Color.Empty;
            MyCEPTText.BackColor = Color.Empty;
            MySuffixText.BackColor = Color.Empty;
            MyLocatorText.BackColor = Color.Empty;
            MyOpCallText.BackColor = Color.Empty;

			loadingQso = false;
		}

		/// <summary>
		/// Switches all edit controls and the QSL month links together; LoadQSO overrides the two
		/// last-month links afterwards based on the QSO date.
		/// </summary>
		private void EnableEditControls(bool en)
		{
            toolMenuSame.Enabled = en;
            CeptText.Enabled = en;
            CallText.Enabled = en;
            ExtText.Enabled = en;
            Datebox.Enabled = en;
            Starttimebox.Enabled = en;
            Endtimebox.Enabled = en;
            FreqText.Enabled = en;
            Modebox.Enabled = en;
            ReportSentText.Enabled = en;
            ReportRcvdText.Enabled = en;
            OpCallText.Enabled = en;
            linkSearchOpCall.Enabled = en;
            ContestNameText.Enabled = en;
            RelaisText.Enabled = en;
            NameText.Enabled = en;
            QTHText.Enabled = en;
            DOKText.Enabled = en;
            SDOKCheckbox.Enabled = en;
            LocatorText.Enabled = en;
            DistanceText.Enabled = en;
            QslSentText.Enabled = en;
            QslRcvdText.Enabled = en;
			linkSentLastMonth.Enabled = en;
			linkSentThisMonth.Enabled = en;
			linkSentNextMonth.Enabled = en;
			linkSentError.Enabled = en;
			linkRcvdLastMonth.Enabled = en;
			linkRcvdThisMonth.Enabled = en;
            RemarksText.Enabled = en;
            MyCEPTText.Enabled = en;
            MySuffixText.Enabled = en;
            MyLocatorText.Enabled = en;
            MyOpCallText.Enabled = en;
		}

        /// <summary>
        /// Persists loadedQso, sets modified and refreshes the record's row via UpdateList. If the
        /// record was unloaded before this runs, the edit cannot be saved and an error box is shown
        /// instead.
        /// </summary>
        private void ChangeHandler()
        {
            if (loadedQso == null)
            {
                MessageBox.Show("Fehler beim Speichern der letzten Eingabe: Das bearbeitete QSO ist nicht mehr geladen.", "AmateurRadioLog", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            loadedQso.Save();
            modified = true;
            UpdateList(loadedQso);

            ErrorHandling.TraceLine("ChangeHandler:");
            ErrorHandling.TraceLine("    loadedQso: " + loadedQso.id + ", " + loadedQso.call + ", " + loadedQso.date + ", " + loadedQso.timestart);
        }

        /// <summary>
        /// Each change handler in this file follows the same pattern: ignore the event while
        /// loadingQso is set or no record is loaded, cancel saveTimeout, copy the control's value
        /// into loadedQso, then re-arm saveTimeout with 200 so consecutive keystrokes keep pushing
        /// the pending call back.
        /// </summary>
        private void CeptText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            // The record gets the upper-case text while the box keeps what was typed;
            // CeptText_Leave later rewrites the box, which fires this handler again with the
            // trimmed value.
            loadedQso.cept = CeptText.Text.ToUpper();
            saveTimeout.Reset(200);
        }

        private void CeptText_Leave(object sender, EventArgs e)
        {
            CeptText.Text = CeptText.Text.Trim().ToUpper();
        }

		/// <summary>
		/// Stores the call upper-case but untrimmed; CallText_Leave trims it, which re-fires this
		/// handler, and then looks up suggestions.
		/// </summary>
		private void CallText_TextChanged(object sender, EventArgs e)
		{
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
			loadedQso.call = CallText.Text.ToUpper();
			saveTimeout.Reset(200);
		}
		
		/// <summary>
		/// After the call is committed, recolors it and offers suggestions from earlier QSOs with
		/// the same call. Fields still showing gray suggestions from a previous call are emptied
		/// first, so only values the user typed survive a change of call.
		/// </summary>
		private void CallText_Leave(object sender, EventArgs e)
		{
			CallText.Text = CallText.Text.Trim().ToUpper();

            CallText.ForeColor = QSO.classicCallStatic(CallText.Text) || CallText.Text == "" ? Color.Empty : Color.Blue;
            CallText.BackColor = QSO.possibleCallTypoStatic(CallText.Text) ? Color.FromArgb(255, 240, 200) : Color.Empty;

			if (NameText.ForeColor == SystemColors.GrayText)
				NameText.Text = "";
			if (QTHText.ForeColor == SystemColors.GrayText)
				QTHText.Text = "";
			if (DOKText.ForeColor == SystemColors.GrayText)
				DOKText.Text = "";
			if (LocatorText.ForeColor == SystemColors.GrayText)
				LocatorText.Text = "";

			// Vorschlagswerte holen

			List<QSO> suggestions = db.GetListForCall(CallText.Text);

			// Suggestions are written with loadingQso set so the TextChanged handlers do not copy
			// them into loadedQso; they stay display-only until the field is entered.
			loadingQso = true;

			// For each field, the first QSO in the returned list with a non-empty value wins,
			// because later entries find the box already filled; fields the user has typed into
			// are never overwritten.
			foreach (QSO qso in suggestions)
			{
				if (NameText.Text == "" && qso.name != "")
				{
					NameText.ForeColor = SystemColors.GrayText;
					NameText.Text = qso.name;
				}

				if (QTHText.Text == "" && qso.qth != "")
				{
					QTHText.ForeColor = SystemColors.GrayText;
					QTHText.Text = qso.qth;
				}

				if (DOKText.Text == "" && qso.dok != "")
				{
					DOKText.ForeColor = SystemColors.GrayText;
					DOKText.Text = qso.dok;
					// The SDOK flag travels with the suggested DOK; DOKText_Enter later saves
					// both.
					SDOKCheckbox.Checked = qso.sdok;
				}

				if (LocatorText.Text == "" && qso.locator != "")
				{
					LocatorText.ForeColor = SystemColors.GrayText;
					LocatorText.Text = qso.locator;
				}
			}

			loadingQso = false;
		}

        private void ExtText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            // The extension is stored lower-case, unlike the other call fields.
            loadedQso.ext = ExtText.Text.ToLower();
            saveTimeout.Reset(200);
        }

        private void ExtText_Leave(object sender, EventArgs e)
        {
            ExtText.Text = ExtText.Text.Trim().ToLower();
        }

        /// <summary>
        /// Stores the date as yyyy-MM-dd and re-evaluates the last-month links the same way LoadQSO
        /// does, but against local time.
        /// </summary>
        private void Datebox_ValueChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.date = Datebox.Value.ToString("yyyy-MM-dd");
            saveTimeout.Reset(200);

            linkSentLastMonth.Enabled = (DateTime.Now.ToString("yyyy-MM").CompareTo(Datebox.Value.ToString("yyyy-MM")) > 0);
            linkRcvdLastMonth.Enabled = (DateTime.Now.ToString("yyyy-MM").CompareTo(Datebox.Value.ToString("yyyy-MM")) > 0);
        }

        /// <summary>
        /// Stores the start as HH:mm and keeps the end picker from falling behind the start.
        /// </summary>
        private void Starttimebox_ValueChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.timestart = Starttimebox.Value.ToString("HH:mm");

            // Die Endzeit darf auf keinen Fall vor der Startzeit liegen – niemals!
            // Wenn die Endzeit nicht explizit angegeben ist, entspricht sie aus Sicht der Steuerelemente der Startzeit.
            // Aus Sicht des QSO-Objektes und der Datenbank kann die Endzeit jedoch unverändert leer bleiben.
            if (loadedQso.timeend == "")
            {
                // With no end time recorded, the end picker silently follows the start; loadingQso
                // stops Endtimebox_ValueChanged from writing an end time.
                loadingQso = true;
                Endtimebox.Value = Starttimebox.Value;
                loadingQso = false;
            }
            // If an explicit end time is now earlier, it is moved to the start. This assignment is
            // not guarded, so Endtimebox_ValueChanged runs, finds end equal to start and clears
            // timeend; the Cancel then drops the delay that handler armed, before it is re-armed
            // below.
            if (Endtimebox.Value < Starttimebox.Value)
            {
                Endtimebox.Value = Starttimebox.Value;
                saveTimeout.Cancel();
            }
            saveTimeout.Reset(200);
        }

        /// <summary>
        /// Stores an explicit end time, clamped so it is never before the start. Example: with
        /// start 14:30, setting the end to 14:10 resets the picker to 14:30, which equals timestart
        /// and is therefore stored as the empty string.
        /// </summary>
        private void Endtimebox_ValueChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            // Die Startzeit gibt im Log eine eindeutige Reihenfolge vor.
            if (Endtimebox.Value < Starttimebox.Value)
            {
                // The clamp is done under loadingQso so this handler is not re-entered by its own
                // assignment.
                loadingQso = true;
                Endtimebox.Value = Starttimebox.Value;
                loadingQso = false;
            }
            loadedQso.timeend = Endtimebox.Value.ToString("HH:mm");
            // Endzeit gleich Startzeit ist als unspezifiziert zu behandeln
            if (loadedQso.timeend == loadedQso.timestart)
                loadedQso.timeend = "";
            saveTimeout.Reset(200);
        }

        /// <summary>
        /// Accepts a comma or a dot as decimal separator by rewriting commas and parsing with the
        /// invariant culture, so 14,074 and 14.074 both give 14.074. Empty or unparseable text
        /// stores 0; the red tint is set only in FreqText_Leave.
        /// </summary>
        private void FreqText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            try
            {
                if (FreqText.Text == "")
                    loadedQso.freq = 0;
                else
                    loadedQso.freq = double.Parse(FreqText.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
                FreqText.BackColor = Color.Empty;
            }
            catch (FormatException)
            {
                loadedQso.freq = 0;
            }
            saveTimeout.Reset(200);
        }

        /// <summary>
        /// Re-parses the frequency only to color the box: pale red when the non-empty text is not a
        /// number.
        /// </summary>
        private void FreqText_Leave(object sender, EventArgs e)
        {
            try
            {
                if (FreqText.Text != "")
                    double.Parse(FreqText.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
                FreqText.BackColor = Color.Empty;
            }
            catch (FormatException)
            {
                FreqText.BackColor = Color.FromArgb(255, 220, 210);
            }
        }

        /// <summary>
        /// Mode is stored upper-case; Modebox_Leave trims the box and re-fires this handler.
        /// </summary>
        private void Modebox_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.mode = Modebox.Text.ToUpper();
            saveTimeout.Reset(200);
        }

        private void Modebox_Leave(object sender, EventArgs e)
        {
            Modebox.Text = Modebox.Text.Trim().ToUpper();
        }

        /// <summary>
        /// Empty text stores 0; a non-integer also stores 0 and tints the box red right away while
        /// typing. The received report below works the same way.
        /// </summary>
        private void ReportSentText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            try
            {
                if (ReportSentText.Text == "")
                    loadedQso.reportsent = 0;
                else
                    loadedQso.reportsent = int.Parse(ReportSentText.Text);
                ReportSentText.BackColor = Color.Empty;
            }
            catch (FormatException)
            {
                loadedQso.reportsent = 0;
                ReportSentText.BackColor = Color.FromArgb(255, 220, 210);
            }
            saveTimeout.Reset(200);
        }

        private void ReportRcvdText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            try
            {
                if (ReportRcvdText.Text == "")
                    loadedQso.reportrcvd = 0;
                else
                    loadedQso.reportrcvd = int.Parse(ReportRcvdText.Text);
                ReportRcvdText.BackColor = Color.Empty;
            }
            catch (FormatException)
            {
                loadedQso.reportrcvd = 0;
                ReportRcvdText.BackColor = Color.FromArgb(255, 220, 210);
            }
            saveTimeout.Reset(200);
        }

        /// <summary>
        /// Shared KeyDown for both report boxes: plain Up and Down step through two-digit reports,
        /// skipping multiples of ten so the second digit stays 1–9. Up from empty gives 11, 19
        /// becomes 21, and 59 stays; Down from empty gives 59, 21 becomes 19, and 11 stays. Every
        /// plain Up or Down is swallowed, even when the value is out of range and left unchanged.
        /// </summary>
        private void ReportSentRcvdText_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txtReport = sender as TextBox;
            if (txtReport == null) return;
            // Non-numeric text makes int.Parse throw; the catch leaves the key unhandled, so the
            // arrows act normally.
            try
            {
                int rst = 0;
                if (txtReport.Text != "") rst = int.Parse(txtReport.Text);
                int selectionStart = txtReport.SelectionStart;
                int selectionLength = txtReport.SelectionLength;

                if (e.KeyCode == Keys.Up && !e.Alt && !e.Control && !e.Shift)
                {
                    if (rst == 0 || (rst >= 11 && rst < 59))
                    {
                        if (rst == 0) rst = 10;
                        rst++;
                        if (rst % 10 == 0) rst++;
                        txtReport.Text = rst.ToString();
                        // Restore the caret and selection, which replacing Text would otherwise
                        // reset.
                        txtReport.SelectionStart = selectionStart;
                        txtReport.SelectionLength = selectionLength;
                    }
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                if (e.KeyCode == Keys.Down && !e.Alt && !e.Control && !e.Shift)
                {
                    if (rst == 0 || (rst > 11 && rst <= 59))
                    {
                        if (rst == 0) rst = 60;
                        rst--;
                        if (rst % 10 == 0) rst--;
                        txtReport.Text = rst.ToString();
                        txtReport.SelectionStart = selectionStart;
                        txtReport.SelectionLength = selectionLength;
                    }
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
            catch (FormatException) { }
        }

        /// <summary>
        /// Operator call is stored upper-case; its Leave handler trims the box.
        /// </summary>
        private void OpCallText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.opcall = OpCallText.Text.ToUpper();
            saveTimeout.Reset(200);
        }

        private void OpCallText_Leave(object sender, EventArgs e)
        {
            OpCallText.Text = OpCallText.Text.Trim().ToUpper();
        }

        /// <summary>
        /// Contest and relay names keep their case; only the Leave handlers trim them.
        /// </summary>
        private void ContestNameText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.contestname = ContestNameText.Text;
            saveTimeout.Reset(200);
        }

        private void ContestNameText_Leave(object sender, EventArgs e)
        {
            ContestNameText.Text = ContestNameText.Text.Trim();
        }

        private void RelaisText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.relaisname = RelaisText.Text;
            saveTimeout.Reset(200);
        }

        private void RelaisText_Leave(object sender, EventArgs e)
        {
            RelaisText.Text = RelaisText.Text.Trim();
        }

        private void NameText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.name = NameText.Text;
            saveTimeout.Reset(200);
        }

        private void NameText_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// A gray name is a suggestion from CallText_Leave that never reached the record; entering
        /// the box adopts it by restoring the normal color and calling the TextChanged handler
        /// directly, since the text does not change and raises no event.
        /// </summary>
        private void NameText_Enter(object sender, EventArgs e)
        {
            if (NameText.ForeColor == SystemColors.GrayText)
            {
                NameText.ForeColor = Color.Empty;
                NameText_TextChanged(null, null);
            }
        }

        private void NameText_Leave(object sender, EventArgs e)
        {
            NameText.Text = NameText.Text.Trim();
        }

        private void QTHText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.qth = QTHText.Text;
            saveTimeout.Reset(200);
        }

        /// <summary>
        /// Adopts a gray QTH suggestion the same way NameText_Enter adopts a name.
        /// </summary>
        private void QTHText_Enter(object sender, EventArgs e)
        {
            if (QTHText.ForeColor == SystemColors.GrayText)
            {
                QTHText.ForeColor = Color.Empty;
                QTHText_TextChanged(null, null);
            }
        }

        private void QTHText_Leave(object sender, EventArgs e)
        {
            QTHText.Text = QTHText.Text.Trim();
        }

        /// <summary>
        /// DOK is stored upper-case; DOKText_Leave also re-evaluates the SDOK flag.
        /// </summary>
        private void DOKText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.dok = DOKText.Text.ToUpper();
            saveTimeout.Reset(200);
        }

        /// <summary>
        /// Adopting a suggested DOK also saves the SDOK flag that came with it, by calling the
        /// checkbox handler directly.
        /// </summary>
        private void DOKText_Enter(object sender, EventArgs e)
        {
            if (DOKText.ForeColor == SystemColors.GrayText)
            {
                DOKText.ForeColor = Color.Empty;
                DOKText_TextChanged(null, null);
                SDOKCheckbox_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// SDOK is checked for any DOK that is not empty, a dash, or one letter followed by two
        /// digits: P01 unchecks it, ABC checks it. The checkbox change then saves sdok and recolors
        /// the DOK.
        /// </summary>
        private void DOKText_Leave(object sender, EventArgs e)
        {
            DOKText.Text = DOKText.Text.Trim().ToUpper();
            SDOKCheckbox.Checked = !Regex.IsMatch(DOKText.Text, @"^(|-|[A-Z][0-9]{2})$");
        }

        /// <summary>
        /// Besides saving sdok, colors the DOK text green while the flag is set and default
        /// otherwise; nothing changes while loadingQso is set.
        /// </summary>
        private void SDOKCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.sdok = SDOKCheckbox.Checked;
            saveTimeout.Reset(200);
            DOKText.ForeColor = SDOKCheckbox.Checked ? Color.ForestGreen : Color.Empty;
        }

        /// <summary>
        /// Saves the locator in upper case, clears a red tint once the text is valid (setting red
        /// is left to LocatorText_Leave), and recomputes the distance to MyLocatorText with
        /// MaidenheadLocator.Distance, rounded to whole units. A pair that cannot be parsed clears
        /// the distance. Writing DistanceText fires DistanceText_TextChanged, which stores the new
        /// distance in the record.
        /// </summary>
        private void LocatorText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.locator = LocatorText.Text.ToUpper();
            if (loadedQso.locator == "" || Regex.IsMatch(loadedQso.locator, @"^[A-R]{2}[0-9]{2}[A-X]{2}$"))
                LocatorText.BackColor = Color.Empty;
            try
            {
                DistanceText.Text = MaidenheadLocator.Distance(LocatorText.Text, MyLocatorText.Text).ToString("0");
            }
            catch (FormatException)
            {
                DistanceText.Text = "";
            }
            saveTimeout.Reset(200);
        }

        /// <summary>
        /// Adopts a gray locator suggestion, which also computes and stores its distance through
        /// LocatorText_TextChanged.
        /// </summary>
        private void LocatorText_Enter(object sender, EventArgs e)
        {
            if (LocatorText.ForeColor == SystemColors.GrayText)
            {
                LocatorText.ForeColor = Color.Empty;
                LocatorText_TextChanged(null, null);
            }
        }

        /// <summary>
        /// Four-character input gets a field prefix: when its second digit is above 5 it becomes JN
        /// plus the text, otherwise JO, so 48NC turns into JN48NC and 62QB into JO62QB. Validity is
        /// judged only after this expansion.
        /// </summary>
        private void LocatorText_Leave(object sender, EventArgs e)
        {
            LocatorText.Text = LocatorText.Text.Trim().ToUpper();

            if (Regex.IsMatch(LocatorText.Text, @"^[0-9]{2}[A-X]{2}$"))
                LocatorText.Text = (LocatorText.Text[1] > '5' ? "JN" : "JO") + LocatorText.Text;

            // Plausibilitätsprüfung/Korrektur erst beim Verlassen des Feldes!
            if (LocatorText.Text == "" || Regex.IsMatch(LocatorText.Text, @"^[A-R]{2}[0-9]{2}[A-X]{2}$"))
                LocatorText.BackColor = Color.Empty;
            else
                LocatorText.BackColor = Color.FromArgb(255, 220, 210);
        }

        /// <summary>
        /// Empty or non-numeric distance text stores 0.
        /// </summary>
        private void DistanceText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            try
            {
                loadedQso.distance = int.Parse(DistanceText.Text);
            }
            catch (FormatException)
            {
                loadedQso.distance = 0;
            }
            saveTimeout.Reset(200);
        }

        /// <summary>
        /// Clears the red tint as soon as the QSL text is valid; red is only set on leaving the
        /// box.
        /// </summary>
        private void QslSentText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.qslsent = QslSentText.Text.ToUpper();
            if (QslSentText.Text == "" || Regex.IsMatch(QslSentText.Text, @"^(J|D|E|-|[0-9]{2}/[0-9]{4})$"))
                QslSentText.BackColor = Color.Empty;
            saveTimeout.Reset(200);
        }

        /// <summary>
        /// Shared KeyDown for the QSL boxes: when the text is MM/YYYY, plain Up and Down step one
        /// month and roll the year, so 12/2020 goes up to 01/2021 and 01/2021 down to 12/2020. Any
        /// other text lets the arrow keys through unchanged.
        /// </summary>
        private void QslSentRcvdText_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txtQslSentRcvd = sender as TextBox;
            if (txtQslSentRcvd == null) return;
            try
            {
                if (Regex.IsMatch(txtQslSentRcvd.Text, @"^[0-9]{2}/[0-9]{4}$"))
                {
                    int month = int.Parse(txtQslSentRcvd.Text.Substring(0, 2));
                    int year = int.Parse(txtQslSentRcvd.Text.Substring(3, 4));
                    int selectionStart = txtQslSentRcvd.SelectionStart;
                    int selectionLength = txtQslSentRcvd.SelectionLength;

                    if (e.KeyCode == Keys.Up && !e.Alt && !e.Control && !e.Shift)
                    {
                        month++;
                        while (month > 12)
                        {
                            month -= 12;
                            year++;
                        }
                        // Month is zero-padded to two digits and year to four, matching the
                        // MM/YYYY form the validation accepts.
                        txtQslSentRcvd.Text = month.ToString().PadLeft(2, '0') + "/" + year.ToString().PadLeft(4, '0');
                        txtQslSentRcvd.SelectionStart = selectionStart;
                        txtQslSentRcvd.SelectionLength = selectionLength;
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    if (e.KeyCode == Keys.Down && !e.Alt && !e.Control && !e.Shift)
                    {
                        month--;
                        while (month < 1)
                        {
                            month += 12;
                            year--;
                        }
                        txtQslSentRcvd.Text = month.ToString().PadLeft(2, '0') + "/" + year.ToString().PadLeft(4, '0');
                        txtQslSentRcvd.SelectionStart = selectionStart;
                        txtQslSentRcvd.SelectionLength = selectionLength;
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                }
            }
            catch (FormatException) {}
        }

        /// <summary>
        /// Normalizes QSL sent shorthand: dots become slashes, N clears the field, two-digit years
        /// are expanded, and a one-digit month is padded. Example: 3.21 becomes 3/21, then 3/2021,
        /// then 03/2021; 11/85 becomes 11/1985.
        /// </summary>
        private void QslSentText_Leave(object sender, EventArgs e)
        {
            QslSentText.Text = QslSentText.Text.Trim().ToUpper().Replace('.', '/');
            if (QslSentText.Text == "N")
            {
                QslSentText.Text = "";
            }
            else if (Regex.IsMatch(QslSentText.Text, @"^[0-9]/[0-9]{2}$"))
            {
                // The year starts at index 2 for M/YY and at index 3 for MM/YY below; years 80–99
                // get 19, years 00–79 get 20.
                int year = int.Parse(QslSentText.Text.Substring(2));
                QslSentText.Text = QslSentText.Text.Substring(0, 2) + (year >= 80 ? "19" : "20") + QslSentText.Text.Substring(2);
            }
            else if (Regex.IsMatch(QslSentText.Text, @"^[0-9]{2}/[0-9]{2}$"))
            {
                int year = int.Parse(QslSentText.Text.Substring(3));
                QslSentText.Text = QslSentText.Text.Substring(0, 3) + (year >= 80 ? "19" : "20") + QslSentText.Text.Substring(3);
            }
            if (Regex.IsMatch(QslSentText.Text, @"^[0-9]/[0-9]{4}$"))
                QslSentText.Text = "0" + QslSentText.Text;

            // The final check uses the same rule as LoadQSO, so a field passes only in one of the
            // accepted forms after normalization.
            if (QslSentText.Text == "" || Regex.IsMatch(QslSentText.Text, @"^(J|D|E|-|[0-9]{2}/[0-9]{4})$"))
                QslSentText.BackColor = Color.Empty;
            else
                QslSentText.BackColor = Color.FromArgb(255, 220, 210);
        }

        /// <summary>
        /// Stores the received QSL upper-case and clears the red tint once valid, mirroring
        /// QslSentText_TextChanged.
        /// </summary>
        private void QslRcvdText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.qslrcvd = QslRcvdText.Text.ToUpper();
            if (QslRcvdText.Text == "" || Regex.IsMatch(QslRcvdText.Text, @"^(J|D|E|-|[0-9]{2}/[0-9]{4})$"))
                QslRcvdText.BackColor = Color.Empty;
            saveTimeout.Reset(200);
        }

        /// <summary>
        /// Same normalization and validation as QslSentText_Leave, applied to the received field.
        /// </summary>
        private void QslRcvdText_Leave(object sender, EventArgs e)
        {
            QslRcvdText.Text = QslRcvdText.Text.Trim().ToUpper().Replace('.', '/');
            if (QslRcvdText.Text == "N")
            {
                QslRcvdText.Text = "";
            }
            else if (Regex.IsMatch(QslRcvdText.Text, @"^[0-9]/[0-9]{2}$"))
            {
                int year = int.Parse(QslRcvdText.Text.Substring(2));
                QslRcvdText.Text = QslRcvdText.Text.Substring(0, 2) + (year >= 80 ? "19" : "20") + QslRcvdText.Text.Substring(2);
            }
            else if (Regex.IsMatch(QslRcvdText.Text, @"^[0-9]{2}/[0-9]{2}$"))
            {
                int year = int.Parse(QslRcvdText.Text.Substring(3));
                QslRcvdText.Text = QslRcvdText.Text.Substring(0, 3) + (year >= 80 ? "19" : "20") + QslRcvdText.Text.Substring(3);
            }
            if (Regex.IsMatch(QslRcvdText.Text, @"^[0-9]/[0-9]{4}$"))
                QslRcvdText.Text = "0" + QslRcvdText.Text;

            if (QslRcvdText.Text == "" || Regex.IsMatch(QslRcvdText.Text, @"^(J|D|E|-|[0-9]{2}/[0-9]{4})$"))
                QslRcvdText.BackColor = Color.Empty;
            else
                QslRcvdText.BackColor = Color.FromArgb(255, 220, 210);
        }

        /// <summary>
        /// Remarks are stored as typed without case change; only RemarksText_Leave trims them,
        /// re-firing this handler.
        /// </summary>
        private void RemarksText_TextChanged(object sender, EventArgs e)
        {
            if (loadingQso || loadedQso == null) return;
            saveTimeout.Cancel();
            loadedQso.remarks = RemarksText.Text;
            saveTimeout.Reset(200);
        }

        private void RemarksText_Leave(object sender, EventArgs e)
        {
            RemarksText.Text = RemarksText.Text.Trim();
        }
    }
}
