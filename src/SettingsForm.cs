/*
 * Keeps the settings window and the main form's settings store in step: checkboxes, number boxes
 * and text boxes are bound directly by key, while the quick-search field list and the startup time
 * range are translated by hand in both directions between list or combo positions and stored
 * values. A toolbar acts as the page selector; each button first shows the blank page, then starts
 * a vertical resize to fit the chosen page and shows that page from the animation's completion
 * callback. The manualAnimation and animating flags let tab selections and toolbar clicks route
 * through the same path without re-entering it.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Unclassified.Util;
using Unclassified.UI;

namespace AmateurRadioLog
{
	public partial class SettingsForm : Form
	{
		private MainForm    mainForm;
		private TabPage     prevTabPage;

		/// <summary>
		/// True while a page switch started by the tab control (or through its Selecting event) is
		/// in progress; the toolbar handlers skip their "already selected" early return while it is
		/// set.
		/// </summary>
		private bool manualAnimation;
		/// <summary>
		/// True from the moment a toolbar handler shows the blank page until the completion
		/// callback shows the target page; Selecting only lets the blank page be chosen while it is
		/// set.
		/// </summary>
		private bool animating;

		public SettingsForm(MainForm mainForm)
		{
			this.mainForm = mainForm;

			InitializeComponent();

			this.Owner = mainForm;
			CenterToParent();

			// Set initial tab size
			tabControl1.Top    = 14;
			tabControl1.Left   = 0;
			tabControl1.Height = this.ClientSize.Height - 4;
			tabControl1.Width  = this.ClientSize.Width;

			// Same fitting as toolStartup_Click, done without animation for the first display.
			// With the designer values: lowest bottom 226 + 13 = 239, plus tab control top 14,
			// page top 25 and margin 10 gives 288, plus the window frame (Height minus
			// ClientSize.Height).
			int height = 0;
			foreach (Control ctl in tabStartup.Controls)
			{
				height = Math.Max(height, ctl.Bottom);
			}
			height += Height - ClientSize.Height + tabControl1.Top + tabStartup.Top + 10;
			Height = height;

			toolStartup.Checked = true;
			tabControl1.SelectedTab = tabStartup;

			// Bind controls to settings

			mainForm.Settings.AddHandler("startup.filter.fields", FilterFieldsChanged, true);
			mainForm.Settings.AddHandler("startup.list.timerange", TimeRangeChanged, true);

			mainForm.Settings.BindControl("database.backuponstart",                       checkBackupOnStart, true);
			mainForm.Settings.BindControl("database.compressonend",                       checkCompressDB, true);
			mainForm.Settings.BindControl("startup.checkforupdates",                      checkCheckForUpdates, true);
			mainForm.Settings.AddHandler("updates.ignore-version", delegate (string key, object oldValue, object newValue) { ShowIgnoredVersionsLink.Enabled = mainForm.Settings.GetString("updates.ignore-version") != ""; }, true);

			mainForm.Settings.BindControl("appearance.list.columns.qth.visible",          checkShowColumnQTH, true);
			mainForm.Settings.BindControl("appearance.list.columns.freq.precision",       numericFreqPrecision, true);
			mainForm.Settings.BindControl("qsolist.limit",                                numericQsoLimit, true);
			mainForm.Settings.BindControl("appearance.history.enabled",                   checkUseHistory, true);
			mainForm.Settings.BindControl("appearance.filter.timerange.enabled",          checkShowTimeRange, true);
			mainForm.Settings.BindControl("database.autocommit",                          checkAutoCommitMode, true);

			mainForm.Settings.BindControl("defaults.mode",                                textDefaultMode, true);
			mainForm.Settings.BindControl("defaults.mycept",                              textDefaultMyCEPT, true);
			mainForm.Settings.BindControl("defaults.myext",                               textDefaultMyExt, true);
			mainForm.Settings.BindControl("defaults.mylocator",                           textDefaultMyLocator, true);

			mainForm.Settings.AddHandler("appearance.filter.timerange.enabled",           TimeRangeEnabledChanged, true);

			// Assigned but not read in the code shown.
			this.prevTabPage = tabControl1.SelectedTab;
		}
		
		#region == Events ==

		/// <summary>
		/// The checked state of each item follows the stored key list, in the designer's item
		/// order. Setting an item raises ItemCheck, but that handler finds the list already
		/// matching and stores nothing, so no loop follows.
		/// </summary>
		private void FilterFieldsChanged(string key, object oldValue, object newValue)
		{
			string[] filter = (string[]) newValue;
			List<string> filterFields = new List<string>(filter);
			chklistFilterFields.SetItemChecked(0, filterFields.Contains("call"));
			chklistFilterFields.SetItemChecked(1, filterFields.Contains("date"));
			chklistFilterFields.SetItemChecked(2, filterFields.Contains("freq"));
			chklistFilterFields.SetItemChecked(3, filterFields.Contains("mode"));
			chklistFilterFields.SetItemChecked(4, filterFields.Contains("dok"));
			chklistFilterFields.SetItemChecked(5, filterFields.Contains("name"));
			chklistFilterFields.SetItemChecked(6, filterFields.Contains("rem"));
			chklistFilterFields.SetItemChecked(7, filterFields.Contains("others"));
		}

		/// <summary>
		/// ItemCheck fires before the box changes, so the new state comes from e.NewValue rather
		/// than the list. The index-to-key mapping must match the item order in the designer and in
		/// FilterFieldsChanged.
		/// </summary>
		private void chklistFilterFields_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			string field = "";
			string[] oldFilter = mainForm.Settings.GetStringArray("startup.filter.fields");
			switch (e.Index)
			{
				case 0: field = "call"; break;
				case 1: field = "date"; break;
				case 2: field = "freq"; break;
				case 3: field = "mode"; break;
				case 4: field = "dok"; break;
				case 5: field = "name"; break;
				case 6: field = "rem"; break;
				case 7: field = "others"; break;
			}
			List<string> newFilterFields = new List<string>(oldFilter);
			bool changed = false;
			if (e.NewValue == CheckState.Checked && !newFilterFields.Contains(field))
			{
				newFilterFields.Add(field);
				changed = true;
			}
			else if (e.NewValue != CheckState.Checked && newFilterFields.Contains(field))
			{
				newFilterFields.Remove(field);
				changed = true;
			}
			if (changed)
			{
				// Sorting stores the same array whatever order the boxes were ticked in, e.g.
				// ticking "name" then "call" stores {"call", "name"}.
				newFilterFields.Sort();
				mainForm.Settings.Set("startup.filter.fields", newFilterFields.ToArray());
			}
		}

		/// <summary>
		/// Maps a stored day count to a combo position, e.g. 183 selects "Halbes Jahr" and 0
		/// selects "Alle"; any other count clears the selection with -1.
		/// </summary>
		private void TimeRangeChanged(string key, object oldValue, object newValue)
		{
			int days = (int) newValue;
			if (days == 7) { comboStartupTimeRange.SelectedIndex = 0; return; }
			if (days == 30) { comboStartupTimeRange.SelectedIndex = 1; return; }
			if (days == 61) { comboStartupTimeRange.SelectedIndex = 2; return; }
			if (days == 183) { comboStartupTimeRange.SelectedIndex = 3; return; }
			if (days == 365) { comboStartupTimeRange.SelectedIndex = 4; return; }
			if (days == 730) { comboStartupTimeRange.SelectedIndex = 5; return; }
			if (days == 0) { comboStartupTimeRange.SelectedIndex = 6; return; }
			comboStartupTimeRange.SelectedIndex = -1;
		}

		/// <summary>
		/// Reverse of TimeRangeChanged; any other index, including -1 after an unmatched value,
		/// stores 0.
		/// </summary>
		private void comboStartupTimeRange_SelectedIndexChanged(object sender, EventArgs e)
		{
			int days;
			if (comboStartupTimeRange.SelectedIndex == 0) { days = 7; }
			else if (comboStartupTimeRange.SelectedIndex == 1) { days = 30; }
			else if (comboStartupTimeRange.SelectedIndex == 2) { days = 61; }
			else if (comboStartupTimeRange.SelectedIndex == 3) { days = 183; }
			else if (comboStartupTimeRange.SelectedIndex == 4) { days = 365; }
			else if (comboStartupTimeRange.SelectedIndex == 5) { days = 730; }
			else if (comboStartupTimeRange.SelectedIndex == 6) { days = 0; }
			else { days = 0; }
			mainForm.Settings.Set("startup.list.timerange", days);
		}

		/// <summary>
		/// The time range controls follow the "show time range selection" setting, including when
		/// it is changed from outside this form.
		/// </summary>
		private void TimeRangeEnabledChanged(string key, object oldValue, object newValue)
		{
			bool showTimeRange = (bool) newValue;
			labelTR.Enabled = showTimeRange;
			comboStartupTimeRange.Enabled = showTimeRange;
		}

		private void ShowIgnoredVersionsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			mainForm.Settings.Unset("updates.ignore-version");
		}

		/// <summary>
		/// Mode and CEPT text is stored trimmed and upper-case; the suffix below is stored
		/// lower-case.
		/// </summary>
		private void textDefaultMode_Leave(object sender, EventArgs e)
		{
			textDefaultMode.Text = textDefaultMode.Text.Trim().ToUpper();
		}

		private void textDefaultMyCEPT_Leave(object sender, EventArgs e)
		{
			textDefaultMyCEPT.Text = textDefaultMyCEPT.Text.Trim().ToUpper();
		}

		private void textDefaultMyExt_Leave(object sender, EventArgs e)
		{
			textDefaultMyExt.Text = textDefaultMyExt.Text.Trim().ToLower();
		}

		private void textDefaultMyLocator_Leave(object sender, EventArgs e)
		{
			// Complete short locator notation without field letters to the 6-character version
			textDefaultMyLocator.Text = textDefaultMyLocator.Text.Trim().ToUpper();
			// Only a four-character entry of two digits and two letters from A to X is expanded;
			// the second digit picks the prefix, so "48SK" becomes "JN48SK" and "52PN" becomes
			// "JO52PN".
			if (Regex.IsMatch(textDefaultMyLocator.Text, "^[0-9]{2}[A-X]{2}$"))
			{
				textDefaultMyLocator.Text = (textDefaultMyLocator.Text[1] > '5' ? "JN" : "JO") + textDefaultMyLocator.Text;
			}
		}

		private void SettingsForm_VisibleChanged(object sender, EventArgs e)
		{
			// Acts only when the form is being hidden and some control holds focus. The active
			// control is saved first because focusing the tab control changes ActiveControl.
			if (!Visible && this.ActiveControl != null)
			{
				Control focused = this.ActiveControl;
				tabControl1.Focus();
				focused.Focus();
			}
		}

		/// <summary>
		/// Unchecks every toolbar button, checks this one, shows the blank page during the resize
		/// and passes the height difference with ShowTabStartup as the callback. The other two
		/// toolbar handlers follow the same steps for their pages.
		/// </summary>
		private void toolStartup_Click(object sender, EventArgs e)
		{
			if (tabControl1.SelectedTab == tabStartup && !manualAnimation) return;

			foreach (ToolStripItem item in toolStrip1.Items)
			{
				ToolStripButton tsb = item as ToolStripButton;
				if (tsb != null)
				{
					tsb.Checked = false;
				}
			}
			toolStartup.Checked = true;
			animating = true;
			tabControl1.SelectedTab = tabEmpty;

			int height = 0;
			foreach (Control ctl in tabStartup.Controls)
			{
				height = Math.Max(height, ctl.Bottom);
			}
			// Adds the window frame, the tab control and page offsets and a 10-pixel margin to the
			// lowest control bottom to get the window height that fits this page.
			height += Height - ClientSize.Height + tabControl1.Top + tabStartup.Top + 10;
			new Animation(AnimationTypes.ResizeVert, this, height - this.Height, ShowTabStartup);
		}

		/// <summary>
		/// Runs when the resize finishes. manualAnimation is cleared only after the page is
		/// selected, so the Selecting event raised here returns at once instead of starting another
		/// switch.
		/// </summary>
		private void ShowTabStartup(object target)
		{
			animating = false;
			tabControl1.SelectedTab = tabStartup;
			manualAnimation = false;
		}

		private void toolAppearance_Click(object sender, EventArgs e)
		{
			if (tabControl1.SelectedTab == tabAppearance && !manualAnimation) return;

			foreach (ToolStripItem item in toolStrip1.Items)
			{
				ToolStripButton tsb = item as ToolStripButton;
				if (tsb != null)
				{
					tsb.Checked = false;
				}
			}
			toolAppearance.Checked = true;
			animating = true;
			tabControl1.SelectedTab = tabEmpty;

			int height = 0;
			foreach (Control ctl in tabAppearance.Controls)
			{
				height = Math.Max(height, ctl.Bottom);
			}
			height += Height - ClientSize.Height + tabControl1.Top + tabAppearance.Top + 10;
			new Animation(AnimationTypes.ResizeVert, this, height - this.Height, ShowTabAppearance);
		}

		private void ShowTabAppearance(object target)
		{
			animating = false;
			tabControl1.SelectedTab = tabAppearance;
			manualAnimation = false;
		}

		private void toolDefaults_Click(object sender, EventArgs e)
		{
			if (tabControl1.SelectedTab == tabDefaults && !manualAnimation) return;

			foreach (ToolStripItem item in toolStrip1.Items)
			{
				ToolStripButton tsb = item as ToolStripButton;
				if (tsb != null)
				{
					tsb.Checked = false;
				}
			}
			toolDefaults.Checked = true;
			animating = true;
			tabControl1.SelectedTab = tabEmpty;

			int height = 0;
			foreach (Control ctl in tabDefaults.Controls)
			{
				height = Math.Max(height, ctl.Bottom);
			}
			height += Height - ClientSize.Height + tabControl1.Top + tabDefaults.Top + 10;
			new Animation(AnimationTypes.ResizeVert, this, height - this.Height, ShowTabDefaults);
		}

		private void ShowTabDefaults(object target)
		{
			animating = false;
			tabControl1.SelectedTab = tabDefaults;
			manualAnimation = false;
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			prevTabPage = tabControl1.SelectedTab;
		}

		/// <summary>
		/// A user click on a tab header is turned into the matching toolbar click; setting
		/// manualAnimation first stops the nested selections of the blank page and the target page
		/// from re-entering here. A direct choice of the blank page outside an animation is
		/// cancelled.
		/// </summary>
		private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
		{
			if (manualAnimation) return;
			manualAnimation = true;

			if (e.TabPage == tabStartup)
			{
				toolStartup_Click(null, null);
				return;
			}
			if (e.TabPage == tabAppearance)
			{
				toolAppearance_Click(null, null);
				return;
			}
			if (e.TabPage == tabDefaults)
			{
				toolDefaults_Click(null, null);
				return;
			}
			if (!animating && e.TabPage == tabEmpty)
			{
				manualAnimation = false;
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// KeyPreview is on, so Esc reaches the form even when a child control has focus. Hiding
		/// keeps the instance and its bindings for the next time it is shown.
		/// </summary>
		private void SettingsForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Close settings window when Esc key is pressed
			if (e.KeyCode == Keys.Escape)
			{
				Hide();
				e.SuppressKeyPress = true;
			}
		}

		#endregion
	}
}
