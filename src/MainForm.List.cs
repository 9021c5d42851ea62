/*
 * Drives the main QSO list view: it refills the list on a background worker, refreshes single rows
 * in place, sorts when a column header is clicked, keeps column widths filling the client area,
 * and loads or unloads the selected QSO through short delayed calls. A refresh runs in order:
 * FillList starts backgroundFillList, DoWork builds the items off the UI thread and swaps them in
 * through Invoke, and RunWorkerCompleted updates the status, toolbar and selected QSO. The
 * handlers share the fields fillingList, selectedQsoId, adjustingColumnWidths and loadTimeout,
 * which keep selection, history and width changes from firing again or racing a refresh. Filter,
 * order and selection are captured as view states for back and forward history. The file also
 * shows the update-check notice in the info bar and saves window bounds and column widths to
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Unclassified;

namespace AmateurRadioLog
{
    public partial class MainForm : Form
	{
		/// <summary>
		/// Runs on location changes and saves the window geometry under the "window.*" keys.
		/// </summary>
		private void MainForm_LocationChanged(object sender, EventArgs e)
		{
			// Save window state
			if (WindowState == FormWindowState.Normal)
			{
				// Bounds are saved only in the Normal state, so a maximized or minimized window
				// does not overwrite the size and position it returns to when restored.
				settings.Set("window.left", Left);
				settings.Set("window.top", Top);
				settings.Set("window.width", Width);
				settings.Set("window.height", Height);
			}
			// The state is saved every time, as its integer value, including Maximized and
			// Minimized.
			settings.Set("window.state", (int) WindowState);
        }

        /// <summary>
        /// Keeps the "nothing found" label centred over the list whenever the list resizes.
        /// </summary>
        private void QsoList_SizeChanged(object sender, EventArgs e)
        {
            // Centre is list origin plus half the list size minus half the label size, e.g. Left
            // 0, Width 600 and label width 200 give a label Left of 200.
            NothingFoundLabel.Left = QsoList.Left +
                QsoList.Width / 2 - NothingFoundLabel.Width / 2;
            NothingFoundLabel.Top = QsoList.Top +
                QsoList.Height / 2 - NothingFoundLabel.Height / 2;
        }

        /// <summary>
        /// Maps a clicked header to a database order column, flips the direction when that column
        /// is already the order, and refills the list. Headers that cannot sort only clear the sort
        /// icons.
        /// </summary>
        private void QsoList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // iconCol starts as the clicked column and ends as the column that shows the arrow, or
            // -1 when the click did not change the sort order.
            int iconCol = e.Column;
            
            // Columns are matched by comparing e.Column with each header's DisplayIndex.
            if (e.Column == columnHeaderCall.DisplayIndex)
            {
                // sort by call
                searchTimeout.Cancel();
                // Clicking the current order column again only reverses the direction. A different
                // column always starts ascending.
                if (db.OrderCol == "call")
                    db.OrderAsc = !db.OrderAsc;
                else
                {
                    db.OrderCol = "call";
                    db.OrderAsc = true;
                }
            }
            else if (e.Column == columnHeaderDate.DisplayIndex ||
                e.Column == columnHeaderTimestart.DisplayIndex)
            {
                // sort by QSO date/time
                searchTimeout.Cancel();
                // Date and start time share one compound order string, so a click on either header
                // sorts by both.
                if (db.OrderCol == "date, timestart")
                    db.OrderAsc = !db.OrderAsc;
                else
                {
                    db.OrderCol = "date, timestart";
                    db.OrderAsc = true;
                }
                // The arrow for the date/time sort always goes on the date header, even when the
                // time header was clicked.
                iconCol = columnHeaderDate.DisplayIndex;
            }
            else if (e.Column == columnHeaderFreq.DisplayIndex ||
                e.Column == columnHeaderBand.DisplayIndex)
            {
                // sort by QSO frequency
                searchTimeout.Cancel();
                if (db.OrderCol == "freq")
                    db.OrderAsc = !db.OrderAsc;
                else
                {
                    db.OrderCol = "freq";
                    db.OrderAsc = true;
                }
                // Frequency and band share the "freq" order, and the arrow is shown on the
                // frequency header.
                iconCol = columnHeaderFreq.DisplayIndex;
            }
            else if (e.Column == columnHeaderMode.DisplayIndex)
            {
                // sort by QSO mode
                searchTimeout.Cancel();
                if (db.OrderCol == "mode")
                    db.OrderAsc = !db.OrderAsc;
                else
                {
                    db.OrderCol = "mode";
                    db.OrderAsc = true;
                }
            }
            else if (e.Column == columnHeaderDOK.DisplayIndex)
            {
                // sort by DOK
                searchTimeout.Cancel();
                if (db.OrderCol == "dok")
                    db.OrderAsc = !db.OrderAsc;
                else
                {
                    db.OrderCol = "dok";
                    db.OrderAsc = true;
                }
            }
            else if (e.Column == columnHeaderName.DisplayIndex)
            {
                // sort by name
                searchTimeout.Cancel();
                if (db.OrderCol == "name")
                    db.OrderAsc = !db.OrderAsc;
                else
                {
                    db.OrderCol = "name";
                    db.OrderAsc = true;
                }
            }
            else if (settings.GetBool("appearance.list.columns.qth.visible") &&
                e.Column == columnHeaderQTH.DisplayIndex)
            {
                // sort by QTH
                searchTimeout.Cancel();
                if (db.OrderCol == "qth")
                    db.OrderAsc = !db.OrderAsc;
                else
                {
                    db.OrderCol = "qth";
                    db.OrderAsc = true;
                }
            }
            else
                iconCol = -1;

            // Called for every click, so with iconCol -1 all arrows are cleared.
            UpdateQsoListColumnIcon(iconCol);

            // The list is refilled only when a sortable column was clicked. FillList reads the new
            // db.OrderCol and db.OrderAsc.
            if (iconCol != -1)
                FillList();
        }

        private void QsoList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With exactly one item selected, that QSO is loaded into the edit controls. Any other
            // count clears selectedQsoId and unloads them.
            if (QsoList.SelectedItems.Count == 1)
            {
                ErrorHandling.TraceLine("QsoList_SelectedIndexChanged: SelectedItems.Count == 1");
                // The loop only fetches the single selected item and leaves at the break below.
                foreach (ListViewItem lvi in QsoList.SelectedItems)
                {
                    // The item's Tag holds the QSO object. Its details are loaded on demand the
                    // first time it is selected.
                    QSO qso = (QSO) lvi.Tag;
                    if (!qso.loaded)
                        qso.Load();
                    ErrorHandling.TraceLine("    Selected QSO: " + qso.id + ", " + qso.call + ", " + qso.date + ", " + qso.timestart);
                    ErrorHandling.TraceLine("    Selected QSO is" + (qso == loadedQso ? "" : " NOT") + " loaded QSO");
                    // selectedQsoId is what FillList and UpdateList use to select the same QSO
                    // again after a refresh.
                    selectedQsoId = qso.id;

                    // A pending load or unload from an earlier selection change is cancelled, so
                    // only the latest selection reaches the edit controls.
                    if (loadTimeout != null)
                        loadTimeout.Cancel();
                    try
                    {
                        // The edit controls are loaded after 100 ms, so moving quickly through the
                        // list loads only the item where it stops. An InvalidOperationException
                        // from starting the call is ignored.
                        loadTimeout = DelayedCall<QSO>.Start(LoadQSO, qso,
                            100);
                    }
                    catch (InvalidOperationException)
                    {
                    }

                    // Add to ViewStates history if the selected item is not the one from the current history item
                    if (!fillingList && !viewHistory.GetEquals(ViewState))
                    {
                        // While fillingList is set, selection changes come from the refill itself
                        // and are not added to history. Otherwise the history entry is scheduled
                        // after 200 ms.
                        viewstateTimeout.Reset(200);
                        ErrorHandling.TraceLine("QsoList.SelectedChanged: current ViewState differs current history item, scheduled for adding");
                    }
                    break;
                }
            }
            else
            {
                ErrorHandling.TraceLine("QsoList_SelectedIndexChanged: SelectedItems.Count != 1");
                // -1 means no single selection, so the next refill selects nothing.
                selectedQsoId = -1;

                // The same loadTimeout field carries both the delayed load and the delayed unload,
                // so each cancels the other.
                if (loadTimeout != null)
                    loadTimeout.Cancel();
                // Instead of directly unloading the edit controls, delay it a bit to prevent flickering in
                // multiple-selection situations when user moves the selection into a single item.
                loadTimeout = DelayedCall.Start(UnloadQSO, 50);
            }

            // The status line shows the item count, with the plural "en" ending when the count is
            // not 1, and adds the selected count only when more than one item is selected.
            if (QsoList.SelectedItems.Count > 1)
                toolStatusText.Text = QsoList.Items.Count + " Verbindung" + (QsoList.Items.Count == 1 ? "" : "en") + " in der Ansicht (" + QsoList.SelectedItems.Count + " ausgewählt)";
            else
                toolStatusText.Text = QsoList.Items.Count + " Verbindung" + (QsoList.Items.Count == 1 ? "" : "en") + " in der Ansicht";
            // Remove and the "export selected" actions need at least one selected item, while copy
            // needs exactly one.
            toolRemove.Enabled = QsoList.SelectedItems.Count > 0;
            toolCopy.Enabled = QsoList.SelectedItems.Count == 1;
            toolExportSelectedToAdif.Enabled = QsoList.SelectedItems.Count > 0;
            toolExportSelectedToCsv.Enabled = QsoList.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Couples a column's width to its right neighbour, so the total of all column widths stays
        /// equal to the list's client width.
        /// </summary>
        private void QsoList_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // Setting a column Width below raises width events again. The flag makes those nested
            // calls return at once.
            if (adjustingColumnWidths)
                return;

            // Sums the widths the columns will have after the change, counting the proposed
            // NewWidth for the column being dragged.
            int newWidths = 0;
            foreach (ColumnHeader col in QsoList.Columns)
            {
                if (col.Index == e.ColumnIndex)
                    newWidths += e.NewWidth;
                else
                    newWidths += col.Width;
            }
            // Example: client width 800 and column sum 800. Widening column 2 by 30 gives
            // newWidths 830, so column 3 shrinks by 30 and the sum stays 800.
            int clientWidth = QsoList.ClientSize.Width;

            adjustingColumnWidths = true;
            // The last column has no right neighbour to take up the difference, so resizing it is
            // cancelled.
            if (e.ColumnIndex == QsoList.Columns.Count - 1)
                // Do not allow to resize the last column
                e.Cancel = true;
            else
                // Let the next column adapt by the negated (= difference) width change
                QsoList.Columns[e.ColumnIndex + 1].Width +=
                    clientWidth - newWidths;
            // The flag is cleared right after the adjustment, so later user drags are handled
            // again.
            adjustingColumnWidths = false;
        }

        /// <summary>
        /// After a resize finishes, reconciles the widths once more and saves them all.
        /// </summary>
        private void QsoList_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (adjustingColumnWidths)
                return;

            // Calls the changing handler with the column's final width. The next column takes any
            // remaining difference between the column sum and the client width.
            QsoList_ColumnWidthChanging(null,
                new ColumnWidthChangingEventArgs(e.ColumnIndex, QsoList.Columns[e.ColumnIndex].Width));

            // While widths are being loaded from settings, they are not written back. Otherwise
            // each width would be saved as it is applied.
            if (!loadingColumnWidths)
            {
                settings.Set("qsolist.colwidth.call", columnHeaderCall.Width);
                settings.Set("qsolist.colwidth.date", columnHeaderDate.Width);
                settings.Set("qsolist.colwidth.time", columnHeaderTimestart.Width);
                settings.Set("qsolist.colwidth.freq", columnHeaderFreq.Width);
                settings.Set("qsolist.colwidth.band", columnHeaderBand.Width);
                settings.Set("qsolist.colwidth.mode", columnHeaderMode.Width);
                settings.Set("qsolist.colwidth.report", columnHeaderReport.Width);
                settings.Set("qsolist.colwidth.qsl", columnHeaderQSL.Width);
                settings.Set("qsolist.colwidth.dok", columnHeaderDOK.Width);
                settings.Set("qsolist.colwidth.name", columnHeaderName.Width);
                settings.Set("qsolist.colwidth.qth", columnHeaderQTH.Width);
            }
        }

        /// <summary>
        /// Raised when the info bar's size changes, so the content below moves with its height.
        /// </summary>
        private void infoLabel1_SizeChanged(object sender, EventArgs e)
        {
            // Adjust padding below the info control depending on its Visible and Height
            int bottom = infoLabel1.Bottom + infoLabel1.Margin.Bottom;
            // A hidden label takes no room. The padding then ends at the label's top instead of
            // below its bottom margin.
            if (!infoLabel1.Visible)
                bottom = infoLabel1.Top;
            // The top padding of toolStripContainer1 is what pushes the toolbar and list below the
            // info bar.
            toolStripContainer1.Padding = new Padding(0, bottom, 0, 0);
        }

        #region Update check

        /// <summary>
        /// Starts the update check on a new BackgroundWorker, so the network request does not block
        /// the form.
        /// </summary>
        private void DoUpdateCheck()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += updateCheck_DoWork;
            bw.RunWorkerCompleted += updateCheck_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Builds the UpdateCheck object on the worker thread.
        /// </summary>
        private void updateCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            // updateCheckLock guards the updateCheck field, which the completed handler reads.
            lock (updateCheckLock)
            {
                // Any exception from the check is ignored and updateCheck keeps its old value,
                // which may be null. The completed handler then does nothing.
                try
                {
                    updateCheck = new UpdateCheck(settings.GetString("updates.url", "https://arlog-updates.example/files/bits/apps/arlog/update.xml"));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Decides whether to show the update notice once the worker has finished.
        /// </summary>
        private void updateCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The website menu item is hidden first and shown again only when a newer version is
            // announced.
            menuitemOpenWebsite.Visible = false;
            lock (updateCheckLock)
            {
                if (updateCheck != null)
                {
                    // A newer version is announced only if it is also newer than the version the
                    // user chose to ignore, stored under "updates.ignore-version".
                    bool showUpdateInfo = updateCheck.NewerAvailable;
                    if (!updateCheck.IsNewer(settings.GetString("updates.ignore-version")))
                        showUpdateInfo = false;
                    if (showUpdateInfo)
                    {
                        // The ignore item is labelled with the latest version, so choosing it
                        // stores exactly that version.
                        menuitemOpenWebsite.Visible = true;
                        menuitemIgnoreVersion.Visible = true;
                        menuitemIgnoreVersion.Text = "Neue Version " + updateCheck.LatestVersion + " ignorieren";
                        // The update notice reuses infoLabel1, so the survey item in its menu is
                        // hidden while the notice shows.
                        menuitemParticipateSurvey.Visible = false;
                        infoLabel1.Text = "Es ist eine neuere Version von Amateur Radio Log verfügbar. Klicken Sie hier für weitere Informationen.";
                        infoLabel1.IconImage = Properties.Resources.bell;
                        infoLabel1.Show();
                    }
                    else
                        infoLabel1.Hide();
                }
            }
        }

        /// <summary>
        /// After the user confirms with OK, opens the survey in the browser and asks about it again
        /// after 10 seconds.
        /// </summary>
        private void menuitemParticipateSurvey_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Die Planungen für die nächste Version 2 von Amateur Radio Log werden langsam konkreter. Zur Unterstützung weiterer Entscheidungen möchte ich Sie bitten, an einer kurzen Umfrage teilzunehmen. Ihre Antworten helfen mir, das Programm so zu verbessern, dass möglichst viele Benutzer davon profitieren. Die Umfrage wird in Ihrem Webbrowser geöffnet und erfordert etwa 5 Minuten.", "Umfrage", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                System.Diagnostics.Process.Start("https://docs.google.com/forms/d/1YR8rlN07OYLwfFbDY9pf4vOt1rrRfx9Nz_PhfpLYOp0/viewform");
                // The follow-up question comes 10 seconds after opening the browser.
                DelayedCall.Start(SurveyConfirmation, 10000);
            }
        }

        /// <summary>
        /// Asks whether the survey was taken or the notice should be hidden.
        /// </summary>
        private void SurveyConfirmation()
        {
            if (MessageBox.Show("Haben Sie an der Umfrage teilgenommen oder möchten Sie die Benachrichtigung ausblenden?", "Umfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Answering Yes stores "survey.done" and hides the info bar. Answering No leaves
                // both unchanged.
                settings.Set("survey.done", true);
                infoLabel1.Hide();
            }
        }

        /// <summary>
        /// Stores the announced version as ignored and hides the notice. Later checks then only
        /// notify about a version newer than that.
        /// </summary>
        private void menuitemIgnoreVersion_Click(object sender, EventArgs e)
        {
            if (updateCheck != null)
            {
                settings.Set("updates.ignore-version", updateCheck.LatestVersion);
                infoLabel1.Hide();
            }
        }

        /// <summary>
        /// Does nothing until an update check has produced a result.
        /// </summary>
        private void menuitemOpenWebsite_Click(object sender, EventArgs e)
        {
            // Re-check time-based version validity
            if (updateCheck != null)
                updateCheck.SafeOpenWebsiteIfNewer();
        }

        #endregion Update check

        #region QsoList background filling

        /// <summary>
        /// This builds the items on the worker thread and has the UI thread swap them into QsoList.
        /// Cancellation leaves the old items in place, because it returns before the Clear.
        /// </summary>
        private void backgroundFillList_DoWork(object sender, DoWorkEventArgs e)
        {
            // On a database read error a message box shows the error and stack trace, and the
            // method returns before the swap, so the list keeps its old items.
            List<QSO> qsolist = null;
            try
            {
                qsolist = db.GetList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die Liste der Verbindungen konnte nicht aus der Datenbank gelesen werden. Vielleicht ist die Datenbankstruktur nicht kompatibel.\n\nFehlermeldung: " + ex.Message + "\n\nStack trace:\n" + ex.StackTrace, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // i counts the built items. It sets the row shading, the progress interval and whether
            // the "nothing found" label is hidden.
            int i = 0;
            // The QTH column can be removed from the list. When it is, no QTH sub-item is added,
            // so the sub-items keep lining up with the columns that remain.
            bool showQth = QsoList.Columns.Contains(columnHeaderQTH);
            List<ListViewItem> qsoListItems = new List<ListViewItem>();

            foreach (QSO qso in qsolist)
            {
                // Even rows get a slightly tinted window colour. With a white window, 255 times
                // 0.99, 0.98 and 0.95 gives 252, 249, 242.
                Color normalBackColor = SystemColors.Window;
                if (i % 2 == 0)
                    normalBackColor = Color.FromArgb(
                        (int) (normalBackColor.R * 0.99),
                        (int) (normalBackColor.G * 0.98),
                        (int) (normalBackColor.B * 0.95));

                // The item text is fullcall, which becomes sub-item 0 in the call column.
                ListViewItem item = new ListViewItem(qso.fullcall);
                qsoListItems.Add(item);
                // Tag holds the QSO object. Selection handling, UpdateList and the ViewState
                // setter read its id from there.
                item.Tag = qso;
                item.Font = QsoList.Font;
                // Per-sub-item colours only apply when UseItemStyleForSubItems is false.
                item.UseItemStyleForSubItems = false;
                item.BackColor = normalBackColor;
                // Non-empty calls that are not classicCall are drawn in blue. Possible typos get a
                // light orange background.
                if (!qso.classicCall && qso.call != "")
                    item.SubItems[0].ForeColor = Color.Blue;
                if (qso.possibleCallTypo)
                    item.SubItems[0].BackColor = Color.FromArgb(255, 240, 200);
                // The QSO with the remembered selectedQsoId is selected and focused again, so the
                // selection survives the refill.
                if (qso.id == selectedQsoId)
                {
                    item.Selected = true;
                    item.Focused = true;
                }

                // Each sub-item gets the row shading explicitly, because the item style no longer
                // applies to sub-items.
                item.SubItems.Add(qso.formatteddate, Color.Empty, normalBackColor, item.Font);
                item.SubItems.Add(qso.formattedtimestart, Color.Empty, normalBackColor, item.Font);
                item.SubItems.Add(qso.formattedfreq, Color.Empty, normalBackColor, item.Font);
                // A leading space in formattedband marks the band in crimson. The space is trimmed
                // before it is shown.
                item.SubItems.Add(qso.formattedband.TrimStart(),
                    qso.formattedband.Length >= 1 && qso.formattedband.Substring(0, 1) == " " ? Color.Crimson : Color.Empty,
                    normalBackColor, item.Font);
                item.SubItems.Add(qso.mode, Color.Empty, normalBackColor, item.Font);
                item.SubItems.Add(qso.formattedreportboth, Color.Empty, normalBackColor, item.Font);
                // QSL colour: sent and received is forest green, sent only is olive, not sent is
                // gray.
                item.SubItems.Add(qso.formattedqsl, qso.isqslsent ? (qso.isqslrcvd ? Color.ForestGreen : Color.Olive) : Color.Gray, normalBackColor, item.Font);
                // DOK is green when sdok is set. Names containing "CS" are gray.
                item.SubItems.Add(qso.dok, qso.sdok ? Color.ForestGreen : Color.Empty, normalBackColor, item.Font);
                item.SubItems.Add(qso.name, qso.name.Contains("CS") ? Color.Gray : Color.Empty, normalBackColor, item.Font);
                if (showQth)
                    item.SubItems.Add(qso.qth, Color.Empty, normalBackColor, item.Font);
                // Line breaks in remarks are replaced by spaces so the remark fits on one row.
                item.SubItems.Add(qso.remarks.Replace("\r\n", " "), Color.Empty, normalBackColor, item.Font);

                // Cancellation is checked after each item. Returning here skips the swap, so the
                // visible list stays unchanged.
                if (backgroundFillList.CancellationPending)
                    return;
                i++;
                // Progress is reported every 50 items and runs from 75 to 100 percent. Example:
                // with 200 QSOs, i = 100 gives (150 + 25) / 200 * 100 = 87.
                if (i % 50 == 0)
                {
                    int perc = (int) ((qsolist.Count * 0.75 + i * 0.25) / qsolist.Count * 100);
                    perc = Math.Min(perc, 100);
                    backgroundFillList.ReportProgress(perc);
                }
            }

            // The swap runs on the UI thread. Only the hiding is done here. The completed handler
            // sets the final visibility from the item count.
            Invoke((MethodInvoker) delegate
            {
                // Only hides the label here. The completed handler sets the final visibility from
                // the item count.
                if (i > 0)
                    NothingFoundLabel.Visible = false;

                try
                {
                    // LockWindowUpdate stops the list from repainting during Clear and AddRange,
                    // so it does not flicker or show an empty state.
                    LockWindowUpdate(QsoList.Handle.ToInt32());
                    // The old items are replaced in one AddRange call on the UI thread, so the
                    // list never holds a mix of old and new rows.
                    QsoList.Items.Clear();
                    QsoList.Items.AddRange(qsoListItems.ToArray());
                    UpdateLastColumnWidth();
                }
                finally
                {
                    // Passing 0 unlocks painting again. Doing this in finally unlocks it even when
                    // the swap throws.
                    LockWindowUpdate(0);
                }
            });
        }

        /// <summary>
        /// Moves the status-bar progress bar to the reported percentage.
        /// </summary>
        private void backgroundFillList_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            toolProgress.Value = e.ProgressPercentage;
            // Only a report that carries an int user state appends a QSO count to the status text.
            // Update() then repaints the form at once.
            if (e.UserState is int)
            {
                toolStatusText.Text += " (" + e.UserState + " Verbindungen)";
                Update();
            }
        }

        /// <summary>
        /// Runs after every fill, whether it finished, was cancelled or returned early, and sets
        /// the UI from the items actually in the list.
        /// </summary>
        private void backgroundFillList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            int count = QsoList.Items.Count;
            // The "nothing found" label follows the real item count, including an old list kept
            // after a cancel.
            NothingFoundLabel.Visible = count == 0;
            // Cancels the delayed progress-bar display, so a fill that finishes within 500 ms
            // never lets that timeout fire.
            showProgressbarTimeout.Cancel();
            HideProgressbar();
            Cursor = Cursors.Default;
            // When the view is count-limited, the status line also shows how many QSOs exist in
            // total.
            toolStatusText.Text = count + " Verbindung" + (count == 1 ? "" : "en") + " in der Ansicht"
                + (IsCountLimited ? " (begrenzte Ansicht, " + ActualQsoCount + " vorhanden)" : "");
            // The time-range menu turns crimson when nothing was found while a day or year range
            // is active. "All" (both zero) never turns red.
            toolMenuTimeRange.ForeColor = count > 0 || (db.RangeDays == 0 && db.RangeYear == 0) ? SystemColors.ControlText : Color.Crimson;
            // Column widths are set again here, because a scroll bar may have appeared or gone and
            // changed the client width.
            UpdateLastColumnWidth();
            // fillingList is cleared before the selected QSO is loaded, so later selection changes
            // go back into history.
            fillingList = false;

            // Check if the selected QSO is actually visible and load/unload accordingly
            if (performTestFilterHidingQSO)
                TestFilterHidingQSO();
            // The check runs at most once per request and the flag is reset whether or not it ran.
            performTestFilterHidingQSO = false;

            // scroll down a little if there are any results
            if (QsoList.SelectedItems.Count == 1)
            {
                // Shows up to three rows below the selection. Example: selected index 10 of 20
                // ensures row 13, while index 18 is capped at row 19.
                QsoList.EnsureVisible(Math.Min(QsoList.SelectedIndices[0] + 3, QsoList.Items.Count - 1));
                // Loads the selected QSO directly, without the 100 ms delay used for user
                // selection changes.
                LoadQSO(QsoList.SelectedItems[0].Tag as QSO);
            }
            else
                UnloadQSO();
            // These toolbar states repeat the selection handler's rules, and "export displayed"
            // additionally needs at least one item in the list.
            toolRemove.Enabled = QsoList.SelectedItems.Count > 0;
            toolCopy.Enabled = QsoList.SelectedItems.Count == 1;
            toolExportDisplayedToAdif.Enabled = QsoList.Items.Count > 0;
            toolExportSelectedToAdif.Enabled = QsoList.SelectedItems.Count > 0;
            toolExportSelectedToCsv.Enabled = QsoList.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Delegate for cross-thread invokation.
        /// </summary>
        public delegate void FillListDelegate();

        /// <summary>
        /// Refreshes the list of QSO entries.
        /// </summary>
        public void FillList()
        {
            // Calls from other threads are sent to the UI thread with Invoke before any control is
            // touched.
            if (InvokeRequired)
            {
                Invoke(new FillListDelegate(FillList));
                return;
            }

            // add view state to history if visual changes have been made but no other history change actions
            if (!viewHistory.GetEquals(ViewState))
            {
                // The history entry is only scheduled, after 200 ms, so several quick filter
                // changes end up in one check.
                viewstateTimeout.Reset(200);
                ErrorHandling.TraceLine("FillList: current ViewState differs current history item, scheduled for adding");
            }

            if (saveTimeout.IsWaiting)
                // Save immediately before refreshing the list or the entry might be contained twice
                saveTimeout.Fire();

            // If a fill is still running, it is asked to cancel and FillList is retried after 20
            // ms. Each retry returns here again until the worker is no longer busy.
            while (backgroundFillList.IsBusy)
            {
                // In case a refresh is still in progress, cancel it properly before continueing the new one.
                backgroundFillList.CancelAsync();
                // Restart my own timeout because we can't set the callback now.
                DelayedCall.Start(FillList, 20);
                return;
            }

            // Set before the worker starts, so selection changes raised by the refill do not add
            // history entries.
            fillingList = true;

            toolStatusText.Text = "Aktualisiere Liste...";
            Cursor = Cursors.AppStarting;
            toolProgress.Value = 0;
            // The progress bar timeout starts at 500 ms, so short refreshes never show it.
            showProgressbarTimeout.Reset(500);
            Update();

            // Using my cross-thread invokation way to not depend on the underlying control's state
            Control.CheckForIllegalCrossThreadCalls = false;
            // The worker's DoWork builds the items, and its completed handler finishes the UI
            // update.
            backgroundFillList.RunWorkerAsync();
        }

        #endregion QsoList background filling

        /// <summary>
        /// Shows the progress bar and its cancel button together, and repaints at once.
        /// </summary>
        private void ShowProgressbar()
        {
            toolProgress.Visible = true;
            toolCancelButton.Visible = true;
            Update();
        }

        /// <summary>
        /// Hides both again. Update() repaints at once, so they vanish even before the UI thread is
        /// idle.
        /// </summary>
        private void HideProgressbar()
        {
            toolProgress.Visible = false;
            toolCancelButton.Visible = false;
            Update();
        }

        #region Refresh list item

        /// <summary>
        /// Updates the QSO's item in the list view to reflect its current properties.
        /// </summary>
        /// <param name="qso">The QSO object to refresh.</param>
        public void UpdateList(QSO qso)
        {
            // A running fill would replace the items, so the update is retried every 100 ms until
            // the worker is idle.
            if (backgroundFillList.IsBusy)
            {
                // Can't update a list that's currently filling, delay this operation a bit
                DelayedCall<QSO>.Start(UpdateList, qso, 100);
                return;
            }

            // Quick path: a single selected item with the same id is used directly. Otherwise all
            // items are scanned by id.
            ListViewItem item = null;
            if (QsoList.SelectedItems.Count == 1 &&
                (QsoList.SelectedItems[0].Tag as QSO).id == qso.id)
            {
                item = QsoList.SelectedItems[0];
                // The Tag is replaced with the given QSO object, so later reads see the updated
                // instance.
                item.Tag = qso;
            }
            else
            {
                foreach (ListViewItem lvi in QsoList.Items)
                {
                    if ((lvi.Tag as QSO).id == qso.id)
                    {
                        item = lvi;
                        item.Tag = qso;
                        break;
                    }
                }
            }
            // showQth decides how many sub-items a new item gets and where the remarks column
            // sits.
            bool showQth = QsoList.Columns.Contains(columnHeaderQTH);
            bool addNew = false;
            // A QSO not in the list is appended at the end, whatever the current sort order, and
            // becomes the only selected item.
            if (item == null)
            {
                NothingFoundLabel.Visible = false;
                foreach (ListViewItem lvi in QsoList.SelectedItems)
                    lvi.Selected = false;
                Color normalBackColor = SystemColors.Window;
                item = QsoList.Items.Add(qso.fullcall);
                // The shading uses the new item's index parity, the same rule as the full fill, so
                // the row stripes stay in step.
                if (item.Index % 2 == 0)
                    normalBackColor = Color.FromArgb(
                        (int) (normalBackColor.R * 0.99),
                        (int) (normalBackColor.G * 0.98),
                        (int) (normalBackColor.B * 0.95));
                item.Tag = qso;
                item.UseItemStyleForSubItems = false;
                item.BackColor = normalBackColor;
                // Adds empty sub-items up to the column count: 11 with QTH (12 with the call), 10
                // without. The texts are set below.
                for (int i = 1; i < 12 - (!showQth ? 1 : 0); i++)
                    item.SubItems.Add("", Color.Empty, normalBackColor, item.Font);
                item.Selected = true;
                item.Focused = true;
                addNew = true;
            }
            try
            {
                // Painting is locked while the sub-items change, and unlocked in finally.
                LockWindowUpdate(QsoList.Handle.ToInt32());

                item.SubItems[0].Text = qso.fullcall;
                // Colours are set in both branches, because a reused item may still carry colours
                // from its old values.
                if (!qso.classicCall && qso.call != "")
                    item.SubItems[0].ForeColor = Color.Blue;
                else
                    item.SubItems[0].ForeColor = Color.Empty;
                if (qso.possibleCallTypo)
                    item.SubItems[0].BackColor = Color.FromArgb(255, 240, 200);
                else
                    item.SubItems[0].BackColor = Color.Empty;

                item.SubItems[1].Text = qso.formatteddate;
                item.SubItems[2].Text = qso.formattedtimestart;
                item.SubItems[3].Text = qso.formattedfreq;
                item.SubItems[4].Text = qso.formattedband.TrimStart();
                // Same leading-space rule as the full fill: crimson marks the band and the space
                // is not shown.
                if (qso.formattedband.Length >= 1 && qso.formattedband.Substring(0, 1) == " ")
                    item.SubItems[4].ForeColor = Color.Crimson;
                else
                    item.SubItems[4].ForeColor = SystemColors.WindowText;
                item.SubItems[5].Text = qso.mode;
                item.SubItems[6].Text = qso.formattedreportboth;
                item.SubItems[7].Text = qso.formattedqsl;
                // Same QSL colours as the full fill: green for sent and received, olive for sent
                // only, gray for not sent.
                if (qso.isqslsent && qso.isqslrcvd)
                    item.SubItems[7].ForeColor = Color.ForestGreen;
                else if (qso.isqslsent)
                    item.SubItems[7].ForeColor = Color.Olive;
                else
                    item.SubItems[7].ForeColor = Color.Gray;
                item.SubItems[8].Text = qso.dok;
                item.SubItems[8].ForeColor = qso.sdok ? Color.ForestGreen : SystemColors.WindowText;
                item.SubItems[9].Text = qso.name;
                item.SubItems[9].ForeColor = qso.name.Contains("CS") ? Color.Gray : SystemColors.WindowText;
                if (showQth)
                    item.SubItems[10].Text = qso.qth;
                // Remarks sit at index 11 with QTH and at index 10 without, since the QTH sub-item
                // is missing then.
                item.SubItems[11 - (!showQth ? 1 : 0)].Text = qso.remarks.Replace("\r\n", " ");

                if (addNew)
                    // scroll down to show the new item
                    QsoList.EnsureVisible(item.Index);
            }
            finally
            {
                LockWindowUpdate(0);
            }
        }

        #endregion Refresh list item

        /// <summary>
        /// Sets the sort arrow on the header at iconCol and clears it on the other sortable
        /// headers, at fixed column indices 0, 1, 3, 5, 8, 9 and, when QTH is visible, 10.
        /// </summary>
        private void UpdateQsoListColumnIcon(int iconCol)
        {
            // Image 1 is used for ascending and 0 for descending. Passing false removes the icon.
            // iconCol -1 matches no index, so all arrows are cleared.
            if (iconCol == 0)
                ShowHeaderIcon(0, db.OrderAsc ? 1 : 0, true);
            else
                ShowHeaderIcon(0, 0, false);
            if (iconCol == 1)
                ShowHeaderIcon(1, db.OrderAsc ? 1 : 0, true);
            else
                ShowHeaderIcon(1, 0, false);
            if (iconCol == 3)
                ShowHeaderIcon(3, db.OrderAsc ? 1 : 0, true);
            else
                ShowHeaderIcon(3, 0, false);
            if (iconCol == 5)
                ShowHeaderIcon(5, db.OrderAsc ? 1 : 0, true);
            else
                ShowHeaderIcon(5, 0, false);
            if (iconCol == 8)
                ShowHeaderIcon(8, db.OrderAsc ? 1 : 0, true);
            else
                ShowHeaderIcon(8, 0, false);
            if (iconCol == 9)
                ShowHeaderIcon(9, db.OrderAsc ? 1 : 0, true);
            else
                ShowHeaderIcon(9, 0, false);
            // Index 10 is only touched when the QTH column is visible.
            if (settings.GetBool("appearance.list.columns.qth.visible"))
            {
                if (iconCol == 10)
                    ShowHeaderIcon(10, db.OrderAsc ? 1 : 0, true);
                else
                    ShowHeaderIcon(10, 0, false);
            }
        }

        /// <summary>
        /// Makes the remarks column take up whatever width the other columns leave free.
        /// </summary>
        private void UpdateLastColumnWidth()
        {
            int widths = 0;
            foreach (ColumnHeader col in QsoList.Columns)
                widths += col.Width;
            int clientWidth = QsoList.ClientSize.Width;

            // Let the last column absorb all the extra space or adapt to the required space.
            // If the required width is less than the client width, that space for the last
            // column is free and does not wrap around.
            adjustingColumnWidths = true;
            // The last column grows or shrinks by the difference. Example: columns 780 wide in a
            // client area of 800 gain 20, columns 820 wide lose 20.
            columnHeaderRem.Width += clientWidth - widths;
            adjustingColumnWidths = false;
        }

        #region View States (history)

        /// <summary>
        /// Gets or sets the position information that is necessary to restore the current QSO's
        /// details and scroll position in the previous or next filter state.
        /// </summary>
        public ViewHistory.ViewState ViewState
        {
            // Returns a new snapshot of the current filters, sort order, time range and selected
            // QSO id, for comparison with history entries or for storing in them.
            get
            {
                ViewHistory.ViewState state = new ViewHistory.ViewState();
                state.filterCall = db.FilterCall;
                state.filterDate = db.FilterDate;
                state.filterDOK = db.FilterDOK;
                state.filterFreq = db.FilterFreq;
                state.filterMode = db.FilterMode;
                state.filterName = db.FilterName;
                state.filterOthers = db.FilterOthers;
                state.filterRemarks = db.FilterRemarks;
                state.filterText = db.FilterText;
                state.orderAsc = db.OrderAsc;
                state.orderCol = db.OrderCol;
                state.rangeDays = db.RangeDays;
                state.rangeYear = db.RangeYear;
                // The selection is part of the state, so selecting another QSO alone already makes
                // the state differ from the history entry.
                state.selectedQsoId = selectedQsoId;
                return state;
            }
            set
            {
                // If only the selection differs, the list is not refilled. The matching item is
                // selected and scrolled into view.
                if (value.EqualsButSelection(ViewState))
                {
                    // Select the item here and scroll into view
                    // This makes history "Back" retain the current selection but scroll back to the
                    // QSO that was selected at that time.
                    int selectedQsoId = value.selectedQsoId;
                    // Every other item is deselected, so at most the item with the stored id stays
                    // selected.
                    foreach (ListViewItem item in QsoList.Items)
                    {
                        if (((QSO) item.Tag).id == selectedQsoId)
                        {
                            item.Selected = true;
                            item.Focused = true;
                            ErrorHandling.TraceLine("SetViewState: Selected list item id=", selectedQsoId);
                        }
                        else
                            item.Selected = false;
                    }
                    // Only scroll if some item got selected
                    if (QsoList.SelectedIndices.Count > 0)
                    {
                        ErrorHandling.TraceLine("SetViewState: At least one list item selected");
                        // Two calls keep two rows above and two rows below the selection visible.
                        // Example: index 10 ensures rows 8 and 12, and index 0 ensures rows 0 and
                        // 2.
                        QsoList.EnsureVisible(Math.Max(QsoList.SelectedIndices[0] - 2, 0));
                        QsoList.EnsureVisible(Math.Min(QsoList.SelectedIndices[0] + 2, QsoList.Items.Count - 1));
                    }
                    // The local selectedQsoId hides the field, so the field is written through
                    // this.
                    this.selectedQsoId = value.selectedQsoId;
                }
                else
                {
                    // Set filter and refresh list
                    toolSearchText.Text = value.filterText;
                    // The filter menu check states are set from the stored state.
                    toolMenuCall.Checked = value.filterCall;
                    toolMenuDate.Checked = value.filterDate;
                    toolMenuFreq.Checked = value.filterFreq;
                    toolMenuMode.Checked = value.filterMode;
                    toolMenuDOK.Checked = value.filterDOK;
                    toolMenuName.Checked = value.filterName;
                    toolMenuRemarks.Checked = value.filterRemarks;
                    toolMenuOthers.Checked = value.filterOthers;
                    // Selection will be applied when list is refreshed
                    selectedQsoId = value.selectedQsoId;

                    // The order is written to db directly. The sort arrow is recomputed from it
                    // below.
                    db.OrderCol = value.orderCol;
                    db.OrderAsc = value.orderAsc;

                    // A year range takes precedence. Day ranges are used only when rangeYear is 0
                    // or less.
                    if (value.rangeYear > 0)
                    {
                        toolMenuTimeRange.Text = value.rangeYear.ToString();
                        db.RangeYear = value.rangeYear;
                    }
                    else
                    {
                        // Only the preset day counts get a menu text. Any other value sets the
                        // range but leaves the menu text unchanged.
                        db.RangeDays = value.rangeDays;
                        switch (value.rangeDays)
                        {
                            case 0:
                                toolMenuTimeRange.Text = "Alle";
                                break;

                            case 7:
                                toolMenuTimeRange.Text = "Eine Woche";
                                break;

                            case 30:
                                toolMenuTimeRange.Text = "Ein Monat";
                                break;

                            case 61:
                                toolMenuTimeRange.Text = "2 Monate";
                                break;

                            case 183:
                                toolMenuTimeRange.Text = "Halbes Jahr";
                                break;

                            case 365:
                                toolMenuTimeRange.Text = "Ein Jahr";
                                break;

                            case 730:
                                toolMenuTimeRange.Text = "2 Jahre";
                                break;
                        }
                    }
                    // The crimson "no results" colour is reset. The next completed fill sets it
                    // again if needed.
                    toolMenuTimeRange.ForeColor = SystemColors.ControlText;

                    // Update icon of currently sorting column
                    int iconCol = -1;
                    // The order column is mapped back to its header. An order string not listed
                    // here leaves iconCol at -1 and clears all arrows.
                    switch (db.OrderCol)
                    {
                        case "call":
                            iconCol = columnHeaderCall.DisplayIndex;
                            break;

                        case "date, timestart":
                            iconCol = columnHeaderDate.DisplayIndex;
                            break;

                        case "freq":
                            iconCol = columnHeaderFreq.DisplayIndex;
                            break;

                        case "mode":
                            iconCol = columnHeaderMode.DisplayIndex;
                            break;

                        case "dok":
                            iconCol = columnHeaderDOK.DisplayIndex;
                            break;

                        case "name":
                            iconCol = columnHeaderName.DisplayIndex;
                            break;

                        case "qth":
                            iconCol = columnHeaderQTH.DisplayIndex;
                            break;
                    }
                    UpdateQsoListColumnIcon(iconCol);

                    // The search menu's click handler is called directly, with null sender and
                    // arguments, to apply the restored filters to the list.
                    toolMenuSearchInItem_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Adds the current view state with the 3-second merge rule below.
        /// </summary>
        private void AddViewState()
        {
            AddViewState(false);
        }

        /// <summary>
        /// Adds the current view state to history unless it equals the newest entry. forceAdd skips
        /// merging with a recent entry.
        /// </summary>
        private void AddViewState(bool forceAdd)
        {
            ErrorHandling.TraceLine("AddViewState");
            // Check if the current list state is the same as the last added one.
            if (!viewHistory.IsEmpty && viewHistory.Get().Equals(ViewState))
            {
                ErrorHandling.TraceLine("    ViewState has not changed, returning");
                return;
            }

            // Within 3 seconds of the last add, the newest entry is overwritten instead of a new
            // one being added. Example: a change 2 seconds later replaces it, and one 4 seconds
            // later adds a new entry.
            if (!forceAdd && lastAddedViewState.AddSeconds(3) > DateTime.Now)
            {
                ErrorHandling.TraceLine("    updating current ViewState");
                // Less than 3 seconds since the last action added a state,
                // replace it by just updating the current state
                viewHistory.Update(ViewState);
            }
            else
            {
                viewHistory.Add(ViewState);
            }
            // The time is also reset after a merge, so a run of changes each less than 3 seconds
            // apart keeps updating one entry.
            lastAddedViewState = DateTime.Now;

            // Update menu buttons
            toolHistoryBack.Enabled = viewHistory.AllowBack;
            toolHistoryForward.Enabled = viewHistory.AllowForward;
        }

        #endregion View States (history)
    }
}
