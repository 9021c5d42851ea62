namespace AmateurRadioLog
{
	partial class SettingsForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStartup = new System.Windows.Forms.ToolStripButton();
			this.toolAppearance = new System.Windows.Forms.ToolStripButton();
			this.toolDefaults = new System.Windows.Forms.ToolStripButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabEmpty = new System.Windows.Forms.TabPage();
			this.tabStartup = new System.Windows.Forms.TabPage();
			this.ShowIgnoredVersionsLink = new System.Windows.Forms.LinkLabel();
			this.checkCheckForUpdates = new System.Windows.Forms.CheckBox();
			this.checkCompressDB = new System.Windows.Forms.CheckBox();
			this.checkBackupOnStart = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.chklistFilterFields = new System.Windows.Forms.CheckedListBox();
			this.comboStartupTimeRange = new System.Windows.Forms.ComboBox();
			this.labelTR = new System.Windows.Forms.Label();
			this.tabAppearance = new System.Windows.Forms.TabPage();
			this.label10 = new System.Windows.Forms.Label();
			this.checkAutoCommitMode = new System.Windows.Forms.CheckBox();
			this.checkShowTimeRange = new System.Windows.Forms.CheckBox();
			this.checkUseHistory = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numericFreqPrecision = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.checkShowColumnQTH = new System.Windows.Forms.CheckBox();
			this.tabDefaults = new System.Windows.Forms.TabPage();
			this.label9 = new System.Windows.Forms.Label();
			this.textDefaultMode = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textDefaultMyLocator = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textDefaultMyCEPT = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textDefaultMyExt = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numericQsoLimit = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.toolStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabStartup.SuspendLayout();
			this.tabAppearance.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericFreqPrecision)).BeginInit();
			this.tabDefaults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericQsoLimit)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.SystemColors.Window;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStartup,
			this.toolAppearance,
			this.toolDefaults});
			this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.ShowItemToolTips = false;
			this.toolStrip1.Size = new System.Drawing.Size(358, 38);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStartup
			// 
			this.toolStartup.Image = ((System.Drawing.Image)(resources.GetObject("toolStartup.Image")));
			this.toolStartup.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStartup.Name = "toolStartup";
			this.toolStartup.Size = new System.Drawing.Size(91, 35);
			this.toolStartup.Text = "Programmstart";
			this.toolStartup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStartup.Click += new System.EventHandler(this.toolStartup_Click);
			// 
			// toolAppearance
			// 
			this.toolAppearance.AutoToolTip = false;
			this.toolAppearance.Image = ((System.Drawing.Image)(resources.GetObject("toolAppearance.Image")));
			this.toolAppearance.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolAppearance.Name = "toolAppearance";
			this.toolAppearance.Size = new System.Drawing.Size(71, 35);
			this.toolAppearance.Text = "Darstellung";
			this.toolAppearance.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolAppearance.Click += new System.EventHandler(this.toolAppearance_Click);
			// 
			// toolDefaults
			// 
			this.toolDefaults.AutoToolTip = false;
			this.toolDefaults.Image = ((System.Drawing.Image)(resources.GetObject("toolDefaults.Image")));
			this.toolDefaults.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolDefaults.Name = "toolDefaults";
			this.toolDefaults.Size = new System.Drawing.Size(61, 35);
			this.toolDefaults.Text = "Vorgaben";
			this.toolDefaults.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolDefaults.Click += new System.EventHandler(this.toolDefaults_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.Buttons;
			this.tabControl1.Controls.Add(this.tabEmpty);
			this.tabControl1.Controls.Add(this.tabStartup);
			this.tabControl1.Controls.Add(this.tabAppearance);
			this.tabControl1.Controls.Add(this.tabDefaults);
			this.tabControl1.Location = new System.Drawing.Point(0, 39);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(358, 317);
			this.tabControl1.TabIndex = 1;
			this.tabControl1.TabStop = false;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
			// 
			// tabEmpty
			// 
			this.tabEmpty.Location = new System.Drawing.Point(4, 25);
			this.tabEmpty.Name = "tabEmpty";
			this.tabEmpty.Padding = new System.Windows.Forms.Padding(3);
			this.tabEmpty.Size = new System.Drawing.Size(350, 288);
			this.tabEmpty.TabIndex = 2;
			this.tabEmpty.Text = "empty";
			this.tabEmpty.UseVisualStyleBackColor = true;
			// 
			// tabStartup
			// 
			this.tabStartup.Controls.Add(this.ShowIgnoredVersionsLink);
			this.tabStartup.Controls.Add(this.checkCheckForUpdates);
			this.tabStartup.Controls.Add(this.checkCompressDB);
			this.tabStartup.Controls.Add(this.checkBackupOnStart);
			this.tabStartup.Controls.Add(this.label5);
			this.tabStartup.Controls.Add(this.chklistFilterFields);
			this.tabStartup.Controls.Add(this.comboStartupTimeRange);
			this.tabStartup.Controls.Add(this.labelTR);
			this.tabStartup.Location = new System.Drawing.Point(4, 25);
			this.tabStartup.Name = "tabStartup";
			this.tabStartup.Size = new System.Drawing.Size(350, 288);
			this.tabStartup.TabIndex = 3;
			this.tabStartup.Text = "Programmstart";
			this.tabStartup.UseVisualStyleBackColor = true;
			// 
			// ShowIgnoredVersionsLink
			// 
			this.ShowIgnoredVersionsLink.AutoSize = true;
			this.ShowIgnoredVersionsLink.Location = new System.Drawing.Point(20, 226);
			this.ShowIgnoredVersionsLink.Name = "ShowIgnoredVersionsLink";
			this.ShowIgnoredVersionsLink.Size = new System.Drawing.Size(186, 13);
			this.ShowIgnoredVersionsLink.TabIndex = 5;
			this.ShowIgnoredVersionsLink.TabStop = true;
			this.ShowIgnoredVersionsLink.Text = "Ignorierte Versionen wieder anzeigen";
			this.ShowIgnoredVersionsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowIgnoredVersionsLink_LinkClicked);
			// 
			// checkCheckForUpdates
			// 
			this.checkCheckForUpdates.AutoSize = true;
			this.checkCheckForUpdates.Location = new System.Drawing.Point(3, 206);
			this.checkCheckForUpdates.Name = "checkCheckForUpdates";
			this.checkCheckForUpdates.Size = new System.Drawing.Size(216, 17);
			this.checkCheckForUpdates.TabIndex = 4;
			this.checkCheckForUpdates.Text = "Nach Programmaktualisierungen suchen";
			this.checkCheckForUpdates.UseVisualStyleBackColor = true;
			// 
			// checkCompressDB
			// 
			this.checkCompressDB.AutoSize = true;
			this.checkCompressDB.Location = new System.Drawing.Point(3, 183);
			this.checkCompressDB.Name = "checkCompressDB";
			this.checkCompressDB.Size = new System.Drawing.Size(214, 17);
			this.checkCompressDB.TabIndex = 4;
			this.checkCompressDB.Text = "Datenbank beim Beenden komprimieren";
			this.checkCompressDB.UseVisualStyleBackColor = true;
			// 
			// checkBackupOnStart
			// 
			this.checkBackupOnStart.AutoSize = true;
			this.checkBackupOnStart.Location = new System.Drawing.Point(3, 160);
			this.checkBackupOnStart.Name = "checkBackupOnStart";
			this.checkBackupOnStart.Size = new System.Drawing.Size(218, 17);
			this.checkBackupOnStart.TabIndex = 2;
			this.checkBackupOnStart.Text = "Sicherungskopie der Datenbank anlegen";
			this.checkBackupOnStart.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(157, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "Aktive Felder der Schnellsuche:";
			// 
			// chklistFilterFields
			// 
			this.chklistFilterFields.CheckOnClick = true;
			this.chklistFilterFields.FormattingEnabled = true;
			this.chklistFilterFields.Items.AddRange(new object[] {
			"Rufzeichen",
			"Datum",
			"Frequenz",
			"Betriebsart",
			"DOK",
			"Name",
			"Bemerkung",
			"Alle anderen"});
			this.chklistFilterFields.Location = new System.Drawing.Point(166, 3);
			this.chklistFilterFields.Name = "chklistFilterFields";
			this.chklistFilterFields.Size = new System.Drawing.Size(121, 124);
			this.chklistFilterFields.TabIndex = 1;
			this.chklistFilterFields.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklistFilterFields_ItemCheck);
			// 
			// comboStartupTimeRange
			// 
			this.comboStartupTimeRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboStartupTimeRange.FormattingEnabled = true;
			this.comboStartupTimeRange.Items.AddRange(new object[] {
			"Eine Woche",
			"Ein Monat",
			"2 Monate",
			"Halbes Jahr",
			"Ein Jahr",
			"2 Jahre",
			"Alle"});
			this.comboStartupTimeRange.Location = new System.Drawing.Point(166, 133);
			this.comboStartupTimeRange.Name = "comboStartupTimeRange";
			this.comboStartupTimeRange.Size = new System.Drawing.Size(121, 21);
			this.comboStartupTimeRange.TabIndex = 3;
			this.comboStartupTimeRange.SelectedIndexChanged += new System.EventHandler(this.comboStartupTimeRange_SelectedIndexChanged);
			// 
			// labelTR
			// 
			this.labelTR.AutoSize = true;
			this.labelTR.Location = new System.Drawing.Point(3, 136);
			this.labelTR.Name = "labelTR";
			this.labelTR.Size = new System.Drawing.Size(122, 13);
			this.labelTR.TabIndex = 2;
			this.labelTR.Text = "Ausgewählter Zeitraum:";
			// 
			// tabAppearance
			// 
			this.tabAppearance.Controls.Add(this.label4);
			this.tabAppearance.Controls.Add(this.numericQsoLimit);
			this.tabAppearance.Controls.Add(this.label11);
			this.tabAppearance.Controls.Add(this.label10);
			this.tabAppearance.Controls.Add(this.checkAutoCommitMode);
			this.tabAppearance.Controls.Add(this.checkShowTimeRange);
			this.tabAppearance.Controls.Add(this.checkUseHistory);
			this.tabAppearance.Controls.Add(this.label2);
			this.tabAppearance.Controls.Add(this.numericFreqPrecision);
			this.tabAppearance.Controls.Add(this.label1);
			this.tabAppearance.Controls.Add(this.checkShowColumnQTH);
			this.tabAppearance.Location = new System.Drawing.Point(4, 25);
			this.tabAppearance.Name = "tabAppearance";
			this.tabAppearance.Padding = new System.Windows.Forms.Padding(3);
			this.tabAppearance.Size = new System.Drawing.Size(350, 288);
			this.tabAppearance.TabIndex = 0;
			this.tabAppearance.Text = "Darstellung";
			this.tabAppearance.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(21, 117);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(311, 39);
			this.label10.TabIndex = 7;
			this.label10.Text = "Im Auto-Commit-Modus werden alle Eingaben sofort permanent\r\ngespeichert, es gibt keine Rückgängig-Funktion und es muss\r\nnicht mehr explizit gespeichert werden.";
			// 
			// checkAutoCommitMode
			// 
			this.checkAutoCommitMode.AutoSize = true;
			this.checkAutoCommitMode.Location = new System.Drawing.Point(3, 97);
			this.checkAutoCommitMode.Name = "checkAutoCommitMode";
			this.checkAutoCommitMode.Size = new System.Drawing.Size(173, 17);
			this.checkAutoCommitMode.TabIndex = 6;
			this.checkAutoCommitMode.Text = "Auto-Commit-Modus aktivieren";
			this.checkAutoCommitMode.UseVisualStyleBackColor = true;
			// 
			// checkShowTimeRange
			// 
			this.checkShowTimeRange.AutoSize = true;
			this.checkShowTimeRange.Location = new System.Drawing.Point(3, 74);
			this.checkShowTimeRange.Name = "checkShowTimeRange";
			this.checkShowTimeRange.Size = new System.Drawing.Size(158, 17);
			this.checkShowTimeRange.TabIndex = 5;
			this.checkShowTimeRange.Text = "Zeitraum-Auswahl anzeigen";
			this.checkShowTimeRange.UseVisualStyleBackColor = true;
			// 
			// checkUseHistory
			// 
			this.checkUseHistory.AutoSize = true;
			this.checkUseHistory.Location = new System.Drawing.Point(3, 51);
			this.checkUseHistory.Name = "checkUseHistory";
			this.checkUseHistory.Size = new System.Drawing.Size(318, 17);
			this.checkUseHistory.TabIndex = 4;
			this.checkUseHistory.Text = "Ansicht-Verlauf verwenden (Zurück-/Vorwärts-Schaltflächen)";
			this.checkUseHistory.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(174, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(141, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Nachkommastellen anzeigen";
			// 
			// numericFreqPrecision
			// 
			this.numericFreqPrecision.Location = new System.Drawing.Point(132, 25);
			this.numericFreqPrecision.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.numericFreqPrecision.Maximum = new decimal(new int[] {
			6,
			0,
			0,
			0});
			this.numericFreqPrecision.Name = "numericFreqPrecision";
			this.numericFreqPrecision.Size = new System.Drawing.Size(39, 20);
			this.numericFreqPrecision.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(126, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Frequenz in der Liste auf";
			// 
			// checkShowColumnQTH
			// 
			this.checkShowColumnQTH.AutoSize = true;
			this.checkShowColumnQTH.Location = new System.Drawing.Point(3, 3);
			this.checkShowColumnQTH.Name = "checkShowColumnQTH";
			this.checkShowColumnQTH.Size = new System.Drawing.Size(184, 17);
			this.checkShowColumnQTH.TabIndex = 0;
			this.checkShowColumnQTH.Text = "Spalte „Ort“ in der Liste anzeigen";
			this.checkShowColumnQTH.UseVisualStyleBackColor = true;
			// 
			// tabDefaults
			// 
			this.tabDefaults.Controls.Add(this.label9);
			this.tabDefaults.Controls.Add(this.textDefaultMode);
			this.tabDefaults.Controls.Add(this.label8);
			this.tabDefaults.Controls.Add(this.textDefaultMyLocator);
			this.tabDefaults.Controls.Add(this.label7);
			this.tabDefaults.Controls.Add(this.textDefaultMyCEPT);
			this.tabDefaults.Controls.Add(this.label6);
			this.tabDefaults.Controls.Add(this.textDefaultMyExt);
			this.tabDefaults.Controls.Add(this.label3);
			this.tabDefaults.Location = new System.Drawing.Point(4, 25);
			this.tabDefaults.Name = "tabDefaults";
			this.tabDefaults.Padding = new System.Windows.Forms.Padding(3);
			this.tabDefaults.Size = new System.Drawing.Size(350, 288);
			this.tabDefaults.TabIndex = 1;
			this.tabDefaults.Text = "Vorgaben";
			this.tabDefaults.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(3, 3);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(328, 26);
			this.label9.TabIndex = 0;
			this.label9.Text = "Diese Daten werden automatisch in die entsprechenden Felder von\r\nneuen Verbindungen eingefügt.";
			// 
			// textDefaultMode
			// 
			this.textDefaultMode.Location = new System.Drawing.Point(123, 38);
			this.textDefaultMode.Name = "textDefaultMode";
			this.textDefaultMode.Size = new System.Drawing.Size(112, 20);
			this.textDefaultMode.TabIndex = 2;
			this.textDefaultMode.Leave += new System.EventHandler(this.textDefaultMode_Leave);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(3, 41);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 13);
			this.label8.TabIndex = 1;
			this.label8.Text = "Betriebsart:";
			// 
			// textDefaultMyLocator
			// 
			this.textDefaultMyLocator.Location = new System.Drawing.Point(123, 116);
			this.textDefaultMyLocator.Name = "textDefaultMyLocator";
			this.textDefaultMyLocator.Size = new System.Drawing.Size(112, 20);
			this.textDefaultMyLocator.TabIndex = 8;
			this.textDefaultMyLocator.Leave += new System.EventHandler(this.textDefaultMyLocator_Leave);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(3, 119);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(86, 13);
			this.label7.TabIndex = 7;
			this.label7.Text = "Eigener Locator:";
			// 
			// textDefaultMyCEPT
			// 
			this.textDefaultMyCEPT.Location = new System.Drawing.Point(123, 64);
			this.textDefaultMyCEPT.Name = "textDefaultMyCEPT";
			this.textDefaultMyCEPT.Size = new System.Drawing.Size(112, 20);
			this.textDefaultMyCEPT.TabIndex = 4;
			this.textDefaultMyCEPT.Leave += new System.EventHandler(this.textDefaultMyCEPT_Leave);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(3, 67);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(75, 13);
			this.label6.TabIndex = 3;
			this.label6.Text = "Eigener CEPT:";
			// 
			// textDefaultMyExt
			// 
			this.textDefaultMyExt.Location = new System.Drawing.Point(123, 90);
			this.textDefaultMyExt.Name = "textDefaultMyExt";
			this.textDefaultMyExt.Size = new System.Drawing.Size(112, 20);
			this.textDefaultMyExt.TabIndex = 6;
			this.textDefaultMyExt.Leave += new System.EventHandler(this.textDefaultMyExt_Leave);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 93);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(78, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Eigener Suffix:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(132, 169);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(180, 13);
			this.label4.TabIndex = 10;
			this.label4.Text = "Einträge begrenzen (0: unbegrenzt)";
			// 
			// numericQsoLimit
			// 
			this.numericQsoLimit.Location = new System.Drawing.Point(54, 167);
			this.numericQsoLimit.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.numericQsoLimit.Maximum = new decimal(new int[] {
			999999,
			0,
			0,
			0});
			this.numericQsoLimit.Name = "numericQsoLimit";
			this.numericQsoLimit.Size = new System.Drawing.Size(75, 20);
			this.numericQsoLimit.TabIndex = 9;
			this.numericQsoLimit.ThousandsSeparator = true;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(3, 169);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(48, 13);
			this.label11.TabIndex = 8;
			this.label11.Text = "Liste auf";
			// 
			// SettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(358, 368);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.tabControl1);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "SettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Einstellungen - Amateur Radio Log";
			this.VisibleChanged += new System.EventHandler(this.SettingsForm_VisibleChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SettingsForm_KeyDown);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabStartup.ResumeLayout(false);
			this.tabStartup.PerformLayout();
			this.tabAppearance.ResumeLayout(false);
			this.tabAppearance.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericFreqPrecision)).EndInit();
			this.tabDefaults.ResumeLayout(false);
			this.tabDefaults.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericQsoLimit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolAppearance;
		private System.Windows.Forms.ToolStripButton toolDefaults;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabAppearance;
		private System.Windows.Forms.TabPage tabDefaults;
		private System.Windows.Forms.TabPage tabEmpty;
		private System.Windows.Forms.CheckBox checkShowColumnQTH;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericFreqPrecision;
		private System.Windows.Forms.TextBox textDefaultMyExt;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ToolStripButton toolStartup;
		private System.Windows.Forms.TabPage tabStartup;
		private System.Windows.Forms.ComboBox comboStartupTimeRange;
		private System.Windows.Forms.Label labelTR;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckedListBox chklistFilterFields;
		private System.Windows.Forms.TextBox textDefaultMode;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textDefaultMyLocator;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textDefaultMyCEPT;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox checkUseHistory;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox checkAutoCommitMode;
		private System.Windows.Forms.CheckBox checkShowTimeRange;
		private System.Windows.Forms.CheckBox checkBackupOnStart;
		private System.Windows.Forms.CheckBox checkCompressDB;
		private System.Windows.Forms.CheckBox checkCheckForUpdates;
		private System.Windows.Forms.LinkLabel ShowIgnoredVersionsLink;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericQsoLimit;
		private System.Windows.Forms.Label label11;
	}
}
