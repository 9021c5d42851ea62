/*
 * Builds a dialog listing, per band, how many DOKs and S-DOKs the database holds, as a table of
 * labels added row by row to the designer's layout panel. The constructor reads the counts, writes
 * a header row, inserts KW and UKW divider rows as band keys cross 100, and then shrinks the panel
 * and form to fit. Each data row carries a link whose tag holds the frequency text; clicking it
 * rewrites the main form's view state to show QSOs on that frequency sorted by DOK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace AmateurRadioLog
{
	public partial class DokForm : Form
	{
		readonly Database db;
		readonly MainForm mainForm;

		public DokForm(Database db, MainForm mainForm)
		{
			this.db = db;
			this.mainForm = mainForm;

			InitializeComponent();

			var dicCountDok = db.GetDOKCountProBand();

			AddRow("Frequenz", "Band", "DOKs", "S-DOKs", "", true);

			var qso = new QSO(db);
			int lastBand = 0;

			// Keys are used in the dictionary's own order, so the divider logic assumes bands
			// below 100 come before those at 100 or above.
			foreach (int band in dicCountDok.Keys) {
				if (lastBand == 0 && band < 100) {
					AddRow("————————– KW ———————––", "", "", "", "");
				}

				if (lastBand < 100 && band >= 100) {
					AddRow("———————–– UKW ————————", "", "", "", "");
				}

				// Band keys are whole MHz except the few mapped below, e.g. key 2 becomes 1.8 and
				// shows as "1.8 MHz" (current culture formatting), while key 7 stays "7 MHz".
				double freq = band;
				if (band == 1) {
					freq = 0.1;
				} else if (band == 2) {
					freq = 1.8;
				} else if (band == 3) {
					freq = 3.5;
				} else if (band == 5) {
					freq = 5.3;
				}

				// Setting qso.freq is what lets qso.formattedband return the band name for this
				// row.
				qso.freq = freq;
				string freqText = freq.ToString() + " MHz";

				if (band == 100000) {
					freqText = "Über 10 GHz";
				}

				var countDOKs = dicCountDok[band][0].ToString();
				// A band with only one count entry shows "0" S-DOKs.
				var countSDOKs = dicCountDok[band].Count >= 2 ? dicCountDok[band][1].ToString() : "0";

				AddRow(freqText, qso.formattedband, countDOKs, countSDOKs, freq.ToString());

				lastBand = band;
			}

			tableLayoutPanel1.Height = tableLayoutPanel1.PreferredSize.Height;

			Size clientSize = this.ClientSize;
			// Uses the panel's top offset again as the bottom margin, so the form ends as far
			// below the table as it starts above it.
			clientSize.Height = tableLayoutPanel1.Top + tableLayoutPanel1.PreferredSize.Height + tableLayoutPanel1.Top;
			ClientSize = clientSize;
		}

		void AddRow(string freq, string band, string countDOKs, string countSDOKs, string filterText)
		{
			AddRow(freq, band, countDOKs, countSDOKs, filterText, false);
		}

		void AddRow(string freq, string band, string countDOKs, string countSDOKs, string filterText, bool header)
		{
			// The first call fills the panel's initial row; later calls append a 16-pixel row.
			if (tableLayoutPanel1.RowCount > 1 || tableLayoutPanel1.GetControlFromPosition(0, 0) != null) {
				tableLayoutPanel1.RowCount++;
				tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 16));
			}

			int row = tableLayoutPanel1.RowCount - 1;

			var labelFreq = new Label {
				Dock = DockStyle.Fill,
				TextAlign = ContentAlignment.MiddleRight,
				Text = freq,
			};
			if (header) {
				labelFreq.Font = new Font(this.Font, FontStyle.Italic);
			}
			tableLayoutPanel1.Controls.Add(labelFreq, 0, row);

			// Divider rows (empty band and DOK count) get one grey label spanning four columns;
			// the header row has a band text, so it takes the normal branch but gets no link.
			if (band == "" && (countDOKs == "" || countSDOKs != "")) {
				labelFreq.ForeColor = SystemColors.GrayText;
				tableLayoutPanel1.SetColumnSpan(labelFreq, 4);
			} else {
				var labelBand = new Label {
					Dock = DockStyle.Fill,
					TextAlign = ContentAlignment.MiddleRight,
					Text = band,
				};
				if (header) {
					labelBand.Font = new Font(this.Font, FontStyle.Italic);
				}
				tableLayoutPanel1.Controls.Add(labelBand, 1, row);

				var labelDOKs = new Label {
					Dock = DockStyle.Fill,
					TextAlign = ContentAlignment.MiddleRight,
					Text = countDOKs,
				};
				if (header) {
					labelDOKs.Font = new Font(this.Font, FontStyle.Italic);
				}
				tableLayoutPanel1.Controls.Add(labelDOKs, 2, row);

				var labelSDOKs = new Label {
					Dock = DockStyle.Fill,
					TextAlign = ContentAlignment.MiddleRight,
					Text = countSDOKs,
				};
				if (header) {
					labelSDOKs.Font = new Font(this.Font, FontStyle.Italic);
				}
				tableLayoutPanel1.Controls.Add(labelSDOKs, 3, row);

				if (!header) {
					var linkLabelSearch = new LinkLabel {
						Dock = DockStyle.Fill,
						Text = "Anzeigen",
						Padding = new Padding(0, 2, 0, 0),
					};
					tableLayoutPanel1.Controls.Add(linkLabelSearch,
						4, row);
					linkLabelSearch.Tag = filterText;
					linkLabelSearch.LinkClicked += labelSearch_Click;
				}
			}
		}

		void labelSearch_Click(object sender, EventArgs e)
		{
			var viewState = mainForm.ViewState;

			viewState.filterCall = false;
			viewState.filterDate = false;
			viewState.filterDOK = false;
			viewState.filterFreq = true;
			viewState.filterMode = false;
			viewState.filterName = false;
			viewState.filterOthers = false;
			viewState.filterRemarks = false;

			// The tag holds the frequency text from the constructor, e.g. "7" becomes "7
			// dok:+set".
			viewState.filterText = ((LinkLabel)sender).Tag + " dok:+set";

			viewState.rangeDays = 0;
			viewState.rangeYear = 0;
			viewState.selectedQsoId = -1;
			viewState.orderCol = "dok";
			viewState.orderAsc = true;
			// Assigning the edited copy back to the property is how the main form receives the new
			// state.
			mainForm.ViewState = viewState;
		}

		private void DokForm_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview lets the form see Escape even when a child control has focus.
			if (e.KeyCode == Keys.Escape && !e.Alt && !e.Control && !e.Shift) {
				Close();
			}
		}
	}
}
