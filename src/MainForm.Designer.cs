namespace AmateurRadioLog
{
	partial class MainForm
	{
		#region Vom Windows Form-Designer generierter Code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.infoLabel1 = new Unclassified.UI.InfoLabel();
			this.infolabelContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuitemOpenWebsite = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemIgnoreVersion = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemParticipateSurvey = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStatusText = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripSeparatorS = new System.Windows.Forms.ToolStripSeparator();
			this.toolProgress = new System.Windows.Forms.ToolStripProgressBar();
			this.toolCancelButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.NothingFoundLabel = new System.Windows.Forms.Label();
			this.QsoList = new System.Windows.Forms.ListView();
			this.columnHeaderCall = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTimestart = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFreq = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderBand = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderMode = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderReport = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderQSL = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDOK = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderQTH = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRem = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.CeptText = new Unclassified.UI.ValidatingTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.CallText = new Unclassified.UI.ValidatingTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.ExtText = new Unclassified.UI.ValidatingTextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.OpCallText = new Unclassified.UI.ValidatingTextBox();
			this.linkSearchOpCall = new System.Windows.Forms.LinkLabel();
			this.label20 = new System.Windows.Forms.Label();
			this.NameText = new Unclassified.UI.ValidatingTextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.QTHText = new Unclassified.UI.ValidatingTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.DOKText = new Unclassified.UI.ValidatingTextBox();
			this.SDOKCheckbox = new System.Windows.Forms.CheckBox();
			this.label23 = new System.Windows.Forms.Label();
			this.LocatorText = new Unclassified.UI.ValidatingTextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.DistanceText = new Unclassified.UI.ValidatingTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.Datebox = new System.Windows.Forms.DateTimePicker();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.Starttimebox = new System.Windows.Forms.DateTimePicker();
			this.label14 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.Endtimebox = new System.Windows.Forms.DateTimePicker();
			this.label18 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.FreqText = new Unclassified.UI.ValidatingTextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.Modebox = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.ReportSentText = new Unclassified.UI.ValidatingTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.ReportRcvdText = new Unclassified.UI.ValidatingTextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.ContestNameText = new Unclassified.UI.ValidatingTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.RelaisText = new Unclassified.UI.ValidatingTextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.QslSentText = new Unclassified.UI.ValidatingTextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.linkSentLastMonth = new System.Windows.Forms.LinkLabel();
			this.linkSentThisMonth = new System.Windows.Forms.LinkLabel();
			this.linkSentNextMonth = new System.Windows.Forms.LinkLabel();
			this.linkSentError = new System.Windows.Forms.LinkLabel();
			this.label24 = new System.Windows.Forms.Label();
			this.QslRcvdText = new Unclassified.UI.ValidatingTextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.linkRcvdLastMonth = new System.Windows.Forms.LinkLabel();
			this.linkRcvdThisMonth = new System.Windows.Forms.LinkLabel();
			this.label34 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.MyCEPTText = new Unclassified.UI.ValidatingTextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.MySuffixText = new Unclassified.UI.ValidatingTextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.MyLocatorText = new Unclassified.UI.ValidatingTextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.MyOpCallText = new Unclassified.UI.ValidatingTextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.RemarksText = new Unclassified.UI.ValidatingTextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.linkCallbook = new System.Windows.Forms.LinkLabel();
			this.linkFrequencies = new System.Windows.Forms.LinkLabel();
			this.linkDOK = new System.Windows.Forms.LinkLabel();
			this.linkLocator = new System.Windows.Forms.LinkLabel();
			this.linkCEPT = new System.Windows.Forms.LinkLabel();
			this.toolStrip1 = new Unclassified.UI.ToolStripEx();
			this.toolAdd = new System.Windows.Forms.ToolStripButton();
			this.toolCopy = new System.Windows.Forms.ToolStripButton();
			this.toolRemove = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolCommit = new System.Windows.Forms.ToolStripButton();
			this.toolRollback = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparatorHist = new System.Windows.Forms.ToolStripSeparator();
			this.toolHistoryBack = new System.Windows.Forms.ToolStripButton();
			this.toolHistoryForward = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolExport = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolExportAllToAdif = new System.Windows.Forms.ToolStripMenuItem();
			this.toolExportDisplayedToAdif = new System.Windows.Forms.ToolStripMenuItem();
			this.toolExportSelectedToAdif = new System.Windows.Forms.ToolStripMenuItem();
			this.toolExportSelectedToCsv = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolImportAdif = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuStat = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolMenuDOKsProBand = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolSettings = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolInfo = new System.Windows.Forms.ToolStripButton();
			this.toolStrip2 = new Unclassified.UI.ToolStripEx();
			this.toolMenuSearchIn = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolMenuCall = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuDate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuFreq = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuMode = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuDOK = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuName = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuRemarks = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuOthers = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolSearchText = new System.Windows.Forms.ToolStripTextBox();
			this.toolClearSearch = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolMenuSame = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolMenuSameCall = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuSameDate = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuSameDOK = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuSameName = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuSameBand = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolMenuAllQSL = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuUnsentQSL = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuSentQSL = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuUnrcvdQSL = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuRcvdQSL = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuQSLToSend = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabelTR = new System.Windows.Forms.ToolStripLabel();
			this.toolMenuTimeRange = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolMenu1Week = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenu1Month = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenu2Months = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenu6Months = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenu1Year = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenu2Years = new System.Windows.Forms.ToolStripMenuItem();
			this.toolMenuAllTime = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparatorTR = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolClearFind = new System.Windows.Forms.ToolStripButton();
			this.backgroundFillList = new System.ComponentModel.BackgroundWorker();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.mouseFilter1 = new Unclassified.UI.MouseFilter(this.components);
			this.infolabelContextMenu.SuspendLayout();
			this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoLabel1
			// 
			this.infoLabel1.BackColor = System.Drawing.SystemColors.Info;
			this.infoLabel1.ContextMenuStrip = this.infolabelContextMenu;
			this.infoLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.infoLabel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoLabel1.ForeColor = System.Drawing.SystemColors.InfoText;
			this.infoLabel1.Location = new System.Drawing.Point(0, 0);
			this.infoLabel1.Name = "infoLabel1";
			this.infoLabel1.Size = new System.Drawing.Size(1000, 24);
			this.infoLabel1.TabIndex = 1;
			this.infoLabel1.TabStop = false;
			this.infoLabel1.Text = "Hinweis";
			this.infoLabel1.Visible = false;
			this.infoLabel1.SizeChanged += new System.EventHandler(this.infoLabel1_SizeChanged);
			this.infoLabel1.VisibleChanged += new System.EventHandler(this.infoLabel1_SizeChanged);
			// 
			// infolabelContextMenu
			// 
			this.infolabelContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuitemOpenWebsite,
			this.menuitemIgnoreVersion,
			this.menuitemParticipateSurvey});
			this.infolabelContextMenu.Name = "infolabelContextMenu";
			this.infolabelContextMenu.Size = new System.Drawing.Size(215, 70);
			// 
			// menuitemOpenWebsite
			// 
			this.menuitemOpenWebsite.Name = "menuitemOpenWebsite";
			this.menuitemOpenWebsite.Size = new System.Drawing.Size(214, 22);
			this.menuitemOpenWebsite.Text = "Webseite öffnen";
			this.menuitemOpenWebsite.Click += new System.EventHandler(this.menuitemOpenWebsite_Click);
			// 
			// menuitemIgnoreVersion
			// 
			this.menuitemIgnoreVersion.Name = "menuitemIgnoreVersion";
			this.menuitemIgnoreVersion.Size = new System.Drawing.Size(214, 22);
			this.menuitemIgnoreVersion.Text = "Diese Version ignorieren";
			this.menuitemIgnoreVersion.Click += new System.EventHandler(this.menuitemIgnoreVersion_Click);
			// 
			// menuitemParticipateSurvey
			// 
			this.menuitemParticipateSurvey.Name = "menuitemParticipateSurvey";
			this.menuitemParticipateSurvey.Size = new System.Drawing.Size(214, 22);
			this.menuitemParticipateSurvey.Text = "An der Umfrage teilnehmen";
			this.menuitemParticipateSurvey.Click += new System.EventHandler(this.menuitemParticipateSurvey_Click);
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.NothingFoundLabel);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.QsoList);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label1);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label4);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.CeptText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label3);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.CallText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label5);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.ExtText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label19);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.OpCallText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkSearchOpCall);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label20);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.NameText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label21);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.QTHText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label15);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.DOKText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.SDOKCheckbox);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label23);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.LocatorText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label31);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.DistanceText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label2);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label6);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.Datebox);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label9);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label7);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.Starttimebox);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label14);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label8);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.Endtimebox);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label18);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label10);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.FreqText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label11);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.Modebox);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label12);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.ReportSentText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label13);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.ReportRcvdText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label17);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.ContestNameText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label16);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.RelaisText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label32);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label22);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.QslSentText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label25);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkSentLastMonth);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkSentThisMonth);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkSentNextMonth);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkSentError);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label24);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.QslRcvdText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label33);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkRcvdLastMonth);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkRcvdThisMonth);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label34);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label29);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.MyCEPTText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label28);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.MySuffixText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label30);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.MyLocatorText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label35);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.MyOpCallText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label26);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.RemarksText);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.label27);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkCallbook);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkFrequencies);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkDOK);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkLocator);
			this.toolStripContainer1.ContentPanel.Controls.Add(this.linkCEPT);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1000, 628);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(1000, 700);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1,
			this.toolStatusText,
			this.toolStripSeparatorS,
			this.toolProgress,
			this.toolCancelButton,
			this.toolStripStatusLabel2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 0);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
			this.statusStrip1.TabIndex = 0;
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
			// 
			// toolStatusText
			// 
			this.toolStatusText.Name = "toolStatusText";
			this.toolStatusText.Size = new System.Drawing.Size(968, 17);
			this.toolStatusText.Spring = true;
			this.toolStatusText.Text = "Bereit";
			this.toolStatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripSeparatorS
			// 
			this.toolStripSeparatorS.Name = "toolStripSeparatorS";
			this.toolStripSeparatorS.Size = new System.Drawing.Size(6, 22);
			// 
			// toolProgress
			// 
			this.toolProgress.Name = "toolProgress";
			this.toolProgress.Size = new System.Drawing.Size(150, 16);
			this.toolProgress.Visible = false;
			// 
			// toolCancelButton
			// 
			this.toolCancelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolCancelButton.Name = "toolCancelButton";
			this.toolCancelButton.ShowDropDownArrow = false;
			this.toolCancelButton.Size = new System.Drawing.Size(61, 22);
			this.toolCancelButton.Text = "Abbrechen";
			this.toolCancelButton.ToolTipText = "Aktualisierung der Liste abbrechen";
			this.toolCancelButton.Visible = false;
			this.toolCancelButton.Click += new System.EventHandler(this.toolCancelButton_Click);
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
			// 
			// NothingFoundLabel
			// 
			this.NothingFoundLabel.AutoSize = true;
			this.NothingFoundLabel.BackColor = System.Drawing.SystemColors.Window;
			this.NothingFoundLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.NothingFoundLabel.Location = new System.Drawing.Point(425, 183);
			this.NothingFoundLabel.Name = "NothingFoundLabel";
			this.NothingFoundLabel.Size = new System.Drawing.Size(150, 13);
			this.NothingFoundLabel.TabIndex = 74;
			this.NothingFoundLabel.Text = "Keine Verbindungen gefunden";
			this.NothingFoundLabel.Visible = false;
			// 
			// QsoList
			// 
			this.QsoList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.QsoList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderCall,
			this.columnHeaderDate,
			this.columnHeaderTimestart,
			this.columnHeaderFreq,
			this.columnHeaderBand,
			this.columnHeaderMode,
			this.columnHeaderReport,
			this.columnHeaderQSL,
			this.columnHeaderDOK,
			this.columnHeaderName,
			this.columnHeaderQTH,
			this.columnHeaderRem});
			this.QsoList.FullRowSelect = true;
			this.QsoList.HideSelection = false;
			this.QsoList.Location = new System.Drawing.Point(0, 0);
			this.QsoList.Name = "QsoList";
			this.QsoList.Size = new System.Drawing.Size(1000, 380);
			this.QsoList.TabIndex = 0;
			this.QsoList.UseCompatibleStateImageBehavior = false;
			this.QsoList.View = System.Windows.Forms.View.Details;
			this.QsoList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.QsoList_ColumnClick);
			this.QsoList.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.QsoList_ColumnWidthChanged);
			this.QsoList.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.QsoList_ColumnWidthChanging);
			this.QsoList.SelectedIndexChanged += new System.EventHandler(this.QsoList_SelectedIndexChanged);
			this.QsoList.SizeChanged += new System.EventHandler(this.QsoList_SizeChanged);
			this.QsoList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QsoList_KeyDown);
			// 
			// columnHeaderCall
			// 
			this.columnHeaderCall.Text = "Call";
			this.columnHeaderCall.Width = 90;
			// 
			// columnHeaderDate
			// 
			this.columnHeaderDate.Text = "Datum";
			this.columnHeaderDate.Width = 75;
			// 
			// columnHeaderTimestart
			// 
			this.columnHeaderTimestart.Text = "Zeit";
			this.columnHeaderTimestart.Width = 45;
			// 
			// columnHeaderFreq
			// 
			this.columnHeaderFreq.Text = "Frequenz";
			this.columnHeaderFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderFreq.Width = 80;
			// 
			// columnHeaderBand
			// 
			this.columnHeaderBand.Text = "Band";
			this.columnHeaderBand.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderBand.Width = 55;
			// 
			// columnHeaderMode
			// 
			this.columnHeaderMode.Text = "Betriebsart";
			this.columnHeaderMode.Width = 65;
			// 
			// columnHeaderReport
			// 
			this.columnHeaderReport.Text = "Rapport";
			this.columnHeaderReport.Width = 65;
			// 
			// columnHeaderQSL
			// 
			this.columnHeaderQSL.Text = "QSL";
			this.columnHeaderQSL.Width = 65;
			// 
			// columnHeaderDOK
			// 
			this.columnHeaderDOK.Text = "DOK";
			this.columnHeaderDOK.Width = 50;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 90;
			// 
			// columnHeaderQTH
			// 
			this.columnHeaderQTH.Text = "QTH";
			this.columnHeaderQTH.Width = 100;
			// 
			// columnHeaderRem
			// 
			this.columnHeaderRem.Text = "Bemerkungen";
			this.columnHeaderRem.Width = 150;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 386);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Gegenstation";
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 407);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(31, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "CEPT:";
			// 
			// CeptText
			// 
			this.CeptText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.CeptText.Location = new System.Drawing.Point(110, 404);
			this.CeptText.Name = "CeptText";
			this.CeptText.Size = new System.Drawing.Size(50, 20);
			this.CeptText.TabIndex = 3;
			this.CeptText.TextChanged += new System.EventHandler(this.CeptText_TextChanged);
			this.CeptText.Leave += new System.EventHandler(this.CeptText_Leave);
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 431);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Rufzeichen:";
			// 
			// CallText
			// 
			this.CallText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.CallText.Location = new System.Drawing.Point(110, 428);
			this.CallText.Name = "CallText";
			this.CallText.Size = new System.Drawing.Size(110, 20);
			this.CallText.TabIndex = 5;
			this.CallText.TextChanged += new System.EventHandler(this.CallText_TextChanged);
			this.CallText.Leave += new System.EventHandler(this.CallText_Leave);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 455);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(33, 13);
			this.label5.TabIndex = 6;
			this.label5.Text = "Suffix:";
			// 
			// ExtText
			// 
			this.ExtText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ExtText.Location = new System.Drawing.Point(110, 452);
			this.ExtText.Name = "ExtText";
			this.ExtText.Size = new System.Drawing.Size(50, 20);
			this.ExtText.TabIndex = 7;
			this.ExtText.TextChanged += new System.EventHandler(this.ExtText_TextChanged);
			this.ExtText.Leave += new System.EventHandler(this.ExtText_Leave);
			// 
			// label19
			// 
			this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(8, 479);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(46, 13);
			this.label19.TabIndex = 8;
			this.label19.Text = "Operator:";
			// 
			// OpCallText
			// 
			this.OpCallText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.OpCallText.Location = new System.Drawing.Point(110, 476);
			this.OpCallText.Name = "OpCallText";
			this.OpCallText.Size = new System.Drawing.Size(80, 20);
			this.OpCallText.TabIndex = 9;
			this.OpCallText.TextChanged += new System.EventHandler(this.OpCallText_TextChanged);
			this.OpCallText.Leave += new System.EventHandler(this.OpCallText_Leave);
			// 
			// linkSearchOpCall
			// 
			this.linkSearchOpCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkSearchOpCall.AutoSize = true;
			this.linkSearchOpCall.Location = new System.Drawing.Point(194, 479);
			this.linkSearchOpCall.Name = "linkSearchOpCall";
			this.linkSearchOpCall.Size = new System.Drawing.Size(37, 13);
			this.linkSearchOpCall.TabIndex = 10;
			this.linkSearchOpCall.TabStop = true;
			this.linkSearchOpCall.Text = "Suchen";
			this.toolTip1.SetToolTip(this.linkSearchOpCall, "Verbindungen mit diesem Operator suchen");
			this.linkSearchOpCall.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSearchOpCall_LinkClicked);
			// 
			// label20
			// 
			this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(8, 503);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(31, 13);
			this.label20.TabIndex = 11;
			this.label20.Text = "Name:";
			// 
			// NameText
			// 
			this.NameText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.NameText.Location = new System.Drawing.Point(110, 500);
			this.NameText.Name = "NameText";
			this.NameText.Size = new System.Drawing.Size(120, 20);
			this.NameText.TabIndex = 12;
			this.NameText.TextChanged += new System.EventHandler(this.NameText_TextChanged);
			this.NameText.Enter += new System.EventHandler(this.NameText_Enter);
			this.NameText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NameText_KeyDown);
			this.NameText.Leave += new System.EventHandler(this.NameText_Leave);
			// 
			// label21
			// 
			this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(8, 527);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(24, 13);
			this.label21.TabIndex = 13;
			this.label21.Text = "QTH:";
			// 
			// QTHText
			// 
			this.QTHText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.QTHText.Location = new System.Drawing.Point(110, 524);
			this.QTHText.Name = "QTHText";
			this.QTHText.Size = new System.Drawing.Size(120, 20);
			this.QTHText.TabIndex = 14;
			this.QTHText.TextChanged += new System.EventHandler(this.QTHText_TextChanged);
			this.QTHText.Enter += new System.EventHandler(this.QTHText_Enter);
			this.QTHText.Leave += new System.EventHandler(this.QTHText_Leave);
			// 
			// label15
			// 
			this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(8, 551);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(24, 13);
			this.label15.TabIndex = 15;
			this.label15.Text = "DOK:";
			// 
			// DOKText
			// 
			this.DOKText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.DOKText.Location = new System.Drawing.Point(110, 548);
			this.DOKText.Name = "DOKText";
			this.DOKText.Size = new System.Drawing.Size(60, 20);
			this.DOKText.TabIndex = 16;
			this.toolTip1.SetToolTip(this.DOKText, "Distrikts-Ortsverbandskenner");
			this.DOKText.TextChanged += new System.EventHandler(this.DOKText_TextChanged);
			this.DOKText.Enter += new System.EventHandler(this.DOKText_Enter);
			this.DOKText.Leave += new System.EventHandler(this.DOKText_Leave);
			// 
			// SDOKCheckbox
			// 
			this.SDOKCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.SDOKCheckbox.AutoSize = true;
			this.SDOKCheckbox.Location = new System.Drawing.Point(176, 550);
			this.SDOKCheckbox.Name = "SDOKCheckbox";
			this.SDOKCheckbox.Size = new System.Drawing.Size(52, 17);
			this.SDOKCheckbox.TabIndex = 17;
			this.SDOKCheckbox.Text = "S-DOK";
			this.toolTip1.SetToolTip(this.SDOKCheckbox, "Sonder-DOK");
			this.SDOKCheckbox.UseVisualStyleBackColor = true;
			this.SDOKCheckbox.CheckedChanged += new System.EventHandler(this.SDOKCheckbox_CheckedChanged);
			// 
			// label23
			// 
			this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(8, 575);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(42, 13);
			this.label23.TabIndex = 18;
			this.label23.Text = "Locator:";
			// 
			// LocatorText
			// 
			this.LocatorText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.LocatorText.Location = new System.Drawing.Point(110, 572);
			this.LocatorText.Name = "LocatorText";
			this.LocatorText.Size = new System.Drawing.Size(70, 20);
			this.LocatorText.TabIndex = 19;
			this.toolTip1.SetToolTip(this.LocatorText, "Maidenhead-Locator, z.B. JO31AB");
			this.LocatorText.TextChanged += new System.EventHandler(this.LocatorText_TextChanged);
			this.LocatorText.Enter += new System.EventHandler(this.LocatorText_Enter);
			this.LocatorText.Leave += new System.EventHandler(this.LocatorText_Leave);
			// 
			// label31
			// 
			this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(8, 599);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(85, 13);
			this.label31.TabIndex = 20;
			this.label31.Text = "Entfernung (km):";
			// 
			// DistanceText
			// 
			this.DistanceText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.DistanceText.Location = new System.Drawing.Point(110, 596);
			this.DistanceText.Name = "DistanceText";
			this.DistanceText.ReadOnly = true;
			this.DistanceText.Size = new System.Drawing.Size(50, 20);
			this.DistanceText.TabIndex = 21;
			this.toolTip1.SetToolTip(this.DistanceText, "Wird aus Locator und eigenem Locator berechnet");
			this.DistanceText.TextChanged += new System.EventHandler(this.DistanceText_TextChanged);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(250, 386);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 13);
			this.label2.TabIndex = 22;
			this.label2.Text = "Verbindung";
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(250, 407);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(35, 13);
			this.label6.TabIndex = 23;
			this.label6.Text = "Datum:";
			// 
			// Datebox
			// 
			this.Datebox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Datebox.CustomFormat = "dd.MM.yyyy";
			this.Datebox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.Datebox.Location = new System.Drawing.Point(356, 404);
			this.Datebox.Name = "Datebox";
			this.Datebox.Size = new System.Drawing.Size(90, 20);
			this.Datebox.TabIndex = 24;
			this.Datebox.ValueChanged += new System.EventHandler(this.Datebox_ValueChanged);
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(450, 407);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(21, 13);
			this.label9.TabIndex = 25;
			this.label9.Text = "UTC";
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(250, 431);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(37, 13);
			this.label7.TabIndex = 26;
			this.label7.Text = "Beginn:";
			// 
			// Starttimebox
			// 
			this.Starttimebox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Starttimebox.CustomFormat = "HH:mm";
			this.Starttimebox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.Starttimebox.Location = new System.Drawing.Point(356, 428);
			this.Starttimebox.Name = "Starttimebox";
			this.Starttimebox.ShowUpDown = true;
			this.Starttimebox.Size = new System.Drawing.Size(60, 20);
			this.Starttimebox.TabIndex = 27;
			this.Starttimebox.ValueChanged += new System.EventHandler(this.Starttimebox_ValueChanged);
			// 
			// label14
			// 
			this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(420, 431);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(21, 13);
			this.label14.TabIndex = 28;
			this.label14.Text = "UTC";
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(250, 455);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(28, 13);
			this.label8.TabIndex = 29;
			this.label8.Text = "Ende:";
			// 
			// Endtimebox
			// 
			this.Endtimebox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Endtimebox.CustomFormat = "HH:mm";
			this.Endtimebox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.Endtimebox.Location = new System.Drawing.Point(356, 452);
			this.Endtimebox.Name = "Endtimebox";
			this.Endtimebox.ShowUpDown = true;
			this.Endtimebox.Size = new System.Drawing.Size(60, 20);
			this.Endtimebox.TabIndex = 30;
			this.Endtimebox.ValueChanged += new System.EventHandler(this.Endtimebox_ValueChanged);
			// 
			// label18
			// 
			this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(420, 455);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(21, 13);
			this.label18.TabIndex = 31;
			this.label18.Text = "UTC";
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(250, 479);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(84, 13);
			this.label10.TabIndex = 32;
			this.label10.Text = "Frequenz (MHz):";
			// 
			// FreqText
			// 
			this.FreqText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.FreqText.Location = new System.Drawing.Point(356, 476);
			this.FreqText.Name = "FreqText";
			this.FreqText.Size = new System.Drawing.Size(80, 20);
			this.FreqText.TabIndex = 33;
			this.FreqText.TextChanged += new System.EventHandler(this.FreqText_TextChanged);
			this.FreqText.Leave += new System.EventHandler(this.FreqText_Leave);
			// 
			// label11
			// 
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(250, 503);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(59, 13);
			this.label11.TabIndex = 34;
			this.label11.Text = "Betriebsart:";
			// 
			// Modebox
			// 
			this.Modebox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Modebox.FormattingEnabled = true;
			this.Modebox.Items.AddRange(new object[] {
			"CW",
			"SSB",
			"FM",
			"AM",
			"RTTY",
			"PSK31",
			"FT8",
			"FT4",
			"SSTV",
			"DV"});
			this.Modebox.Location = new System.Drawing.Point(356, 500);
			this.Modebox.MaxDropDownItems = 10;
			this.Modebox.Name = "Modebox";
			this.Modebox.Size = new System.Drawing.Size(80, 21);
			this.Modebox.TabIndex = 35;
			this.Modebox.TextChanged += new System.EventHandler(this.Modebox_TextChanged);
			this.Modebox.Leave += new System.EventHandler(this.Modebox_Leave);
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(250, 527);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(88, 13);
			this.label12.TabIndex = 36;
			this.label12.Text = "Rapport gegeben:";
			// 
			// ReportSentText
			// 
			this.ReportSentText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ReportSentText.Location = new System.Drawing.Point(356, 524);
			this.ReportSentText.Name = "ReportSentText";
			this.ReportSentText.Size = new System.Drawing.Size(40, 20);
			this.ReportSentText.TabIndex = 37;
			this.toolTip1.SetToolTip(this.ReportSentText, "Rapport, z.B. 59; Pfeiltasten ändern den Wert");
			this.ReportSentText.TextChanged += new System.EventHandler(this.ReportSentText_TextChanged);
			this.ReportSentText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ReportSentRcvdText_KeyDown);
			// 
			// label13
			// 
			this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(250, 551);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(87, 13);
			this.label13.TabIndex = 38;
			this.label13.Text = "Rapport erhalten:";
			// 
			// ReportRcvdText
			// 
			this.ReportRcvdText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ReportRcvdText.Location = new System.Drawing.Point(356, 548);
			this.ReportRcvdText.Name = "ReportRcvdText";
			this.ReportRcvdText.Size = new System.Drawing.Size(40, 20);
			this.ReportRcvdText.TabIndex = 39;
			this.toolTip1.SetToolTip(this.ReportRcvdText, "Rapport, z.B. 59; Pfeiltasten ändern den Wert");
			this.ReportRcvdText.TextChanged += new System.EventHandler(this.ReportRcvdText_TextChanged);
			this.ReportRcvdText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ReportSentRcvdText_KeyDown);
			// 
			// label17
			// 
			this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(250, 575);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(42, 13);
			this.label17.TabIndex = 40;
			this.label17.Text = "Contest:";
			// 
			// ContestNameText
			// 
			this.ContestNameText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ContestNameText.Location = new System.Drawing.Point(356, 572);
			this.ContestNameText.Name = "ContestNameText";
			this.ContestNameText.Size = new System.Drawing.Size(110, 20);
			this.ContestNameText.TabIndex = 41;
			this.ContestNameText.TextChanged += new System.EventHandler(this.ContestNameText_TextChanged);
			this.ContestNameText.Leave += new System.EventHandler(this.ContestNameText_Leave);
			// 
			// label16
			// 
			this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(250, 599);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(34, 13);
			this.label16.TabIndex = 42;
			this.label16.Text = "Relais:";
			// 
			// RelaisText
			// 
			this.RelaisText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.RelaisText.Location = new System.Drawing.Point(356, 596);
			this.RelaisText.Name = "RelaisText";
			this.RelaisText.Size = new System.Drawing.Size(110, 20);
			this.RelaisText.TabIndex = 43;
			this.RelaisText.TextChanged += new System.EventHandler(this.RelaisText_TextChanged);
			this.RelaisText.Leave += new System.EventHandler(this.RelaisText_Leave);
			// 
			// label32
			// 
			this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label32.AutoSize = true;
			this.label32.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label32.Location = new System.Drawing.Point(486, 386);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(64, 13);
			this.label32.TabIndex = 44;
			this.label32.Text = "QSL-Karten";
			// 
			// label22
			// 
			this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(486, 407);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(74, 13);
			this.label22.TabIndex = 45;
			this.label22.Text = "QSL gesendet:";
			// 
			// QslSentText
			// 
			this.QslSentText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.QslSentText.Location = new System.Drawing.Point(576, 404);
			this.QslSentText.Name = "QslSentText";
			this.QslSentText.Size = new System.Drawing.Size(60, 20);
			this.QslSentText.TabIndex = 46;
			this.toolTip1.SetToolTip(this.QslSentText, "J, D, E, - oder Monat/Jahr, z.B. 03/2024; Pfeiltasten ändern den Monat");
			this.QslSentText.TextChanged += new System.EventHandler(this.QslSentText_TextChanged);
			this.QslSentText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QslSentRcvdText_KeyDown);
			this.QslSentText.Leave += new System.EventHandler(this.QslSentText_Leave);
			// 
			// label25
			// 
			this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(642, 407);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(38, 13);
			this.label25.TabIndex = 47;
			this.label25.Text = "Setzen:";
			// 
			// linkSentLastMonth
			// 
			this.linkSentLastMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkSentLastMonth.AutoSize = true;
			this.linkSentLastMonth.Location = new System.Drawing.Point(691, 407);
			this.linkSentLastMonth.Name = "linkSentLastMonth";
			this.linkSentLastMonth.Size = new System.Drawing.Size(72, 13);
			this.linkSentLastMonth.TabIndex = 48;
			this.linkSentLastMonth.TabStop = true;
			this.linkSentLastMonth.Text = "Letzter Monat";
			this.toolTip1.SetToolTip(this.linkSentLastMonth, "QSL im letzten Monat gesendet (F6)");
			this.linkSentLastMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSentLastMonth_LinkClicked);
			// 
			// linkSentThisMonth
			// 
			this.linkSentThisMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkSentThisMonth.AutoSize = true;
			this.linkSentThisMonth.Location = new System.Drawing.Point(775, 407);
			this.linkSentThisMonth.Name = "linkSentThisMonth";
			this.linkSentThisMonth.Size = new System.Drawing.Size(67, 13);
			this.linkSentThisMonth.TabIndex = 49;
			this.linkSentThisMonth.TabStop = true;
			this.linkSentThisMonth.Text = "Dieser Monat";
			this.toolTip1.SetToolTip(this.linkSentThisMonth, "QSL in diesem Monat gesendet (F7)");
			this.linkSentThisMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSentThisMonth_LinkClicked);
			// 
			// linkSentNextMonth
			// 
			this.linkSentNextMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkSentNextMonth.AutoSize = true;
			this.linkSentNextMonth.Location = new System.Drawing.Point(856, 407);
			this.linkSentNextMonth.Name = "linkSentNextMonth";
			this.linkSentNextMonth.Size = new System.Drawing.Size(80, 13);
			this.linkSentNextMonth.TabIndex = 50;
			this.linkSentNextMonth.TabStop = true;
			this.linkSentNextMonth.Text = "Nächster Monat";
			this.toolTip1.SetToolTip(this.linkSentNextMonth, "QSL im nächsten Monat gesendet (F8)");
			this.linkSentNextMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSentNextMonth_LinkClicked);
			// 
			// linkSentError
			// 
			this.linkSentError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkSentError.AutoSize = true;
			this.linkSentError.Location = new System.Drawing.Point(951, 407);
			this.linkSentError.Name = "linkSentError";
			this.linkSentError.Size = new System.Drawing.Size(32, 13);
			this.linkSentError.TabIndex = 51;
			this.linkSentError.TabStop = true;
			this.linkSentError.Text = "Fehler";
			this.toolTip1.SetToolTip(this.linkSentError, "QSL-Versand fehlgeschlagen");
			this.linkSentError.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSentError_LinkClicked);
			// 
			// label24
			// 
			this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(486, 431);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(69, 13);
			this.label24.TabIndex = 52;
			this.label24.Text = "QSL erhalten:";
			// 
			// QslRcvdText
			// 
			this.QslRcvdText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.QslRcvdText.Location = new System.Drawing.Point(576, 428);
			this.QslRcvdText.Name = "QslRcvdText";
			this.QslRcvdText.Size = new System.Drawing.Size(60, 20);
			this.QslRcvdText.TabIndex = 53;
			this.toolTip1.SetToolTip(this.QslRcvdText, "J, D, E, - oder Monat/Jahr, z.B. 03/2024; Pfeiltasten ändern den Monat");
			this.QslRcvdText.TextChanged += new System.EventHandler(this.QslRcvdText_TextChanged);
			this.QslRcvdText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QslSentRcvdText_KeyDown);
			this.QslRcvdText.Leave += new System.EventHandler(this.QslRcvdText_Leave);
			// 
			// label33
			// 
			this.label33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(642, 431);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(38, 13);
			this.label33.TabIndex = 54;
			this.label33.Text = "Setzen:";
			// 
			// linkRcvdLastMonth
			// 
			this.linkRcvdLastMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkRcvdLastMonth.AutoSize = true;
			this.linkRcvdLastMonth.Location = new System.Drawing.Point(691, 431);
			this.linkRcvdLastMonth.Name = "linkRcvdLastMonth";
			this.linkRcvdLastMonth.Size = new System.Drawing.Size(72, 13);
			this.linkRcvdLastMonth.TabIndex = 55;
			this.linkRcvdLastMonth.TabStop = true;
			this.linkRcvdLastMonth.Text = "Letzter Monat";
			this.toolTip1.SetToolTip(this.linkRcvdLastMonth, "QSL im letzten Monat erhalten (F9); Rechtsklick legt ein eigenes Datum fest");
			this.linkRcvdLastMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRcvdLastMonth_LinkClicked);
			// 
			// linkRcvdThisMonth
			// 
			this.linkRcvdThisMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkRcvdThisMonth.AutoSize = true;
			this.linkRcvdThisMonth.Location = new System.Drawing.Point(775, 431);
			this.linkRcvdThisMonth.Name = "linkRcvdThisMonth";
			this.linkRcvdThisMonth.Size = new System.Drawing.Size(67, 13);
			this.linkRcvdThisMonth.TabIndex = 56;
			this.linkRcvdThisMonth.TabStop = true;
			this.linkRcvdThisMonth.Text = "Dieser Monat";
			this.toolTip1.SetToolTip(this.linkRcvdThisMonth, "QSL in diesem Monat erhalten (F10)");
			this.linkRcvdThisMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRcvdThisMonth_LinkClicked);
			// 
			// label34
			// 
			this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label34.AutoSize = true;
			this.label34.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label34.Location = new System.Drawing.Point(486, 458);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(80, 13);
			this.label34.TabIndex = 57;
			this.label34.Text = "Eigene Station";
			// 
			// label29
			// 
			this.label29.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(486, 479);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(73, 13);
			this.label29.TabIndex = 58;
			this.label29.Text = "Eigener CEPT:";
			// 
			// MyCEPTText
			// 
			this.MyCEPTText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.MyCEPTText.Location = new System.Drawing.Point(586, 476);
			this.MyCEPTText.Name = "MyCEPTText";
			this.MyCEPTText.Size = new System.Drawing.Size(96, 20);
			this.MyCEPTText.TabIndex = 59;
			this.MyCEPTText.TextChanged += new System.EventHandler(this.MyCEPTText_TextChanged);
			this.MyCEPTText.Leave += new System.EventHandler(this.MyCEPTText_Leave);
			// 
			// label28
			// 
			this.label28.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(696, 479);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(75, 13);
			this.label28.TabIndex = 60;
			this.label28.Text = "Eigener Suffix:";
			// 
			// MySuffixText
			// 
			this.MySuffixText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.MySuffixText.Location = new System.Drawing.Point(802, 476);
			this.MySuffixText.Name = "MySuffixText";
			this.MySuffixText.Size = new System.Drawing.Size(96, 20);
			this.MySuffixText.TabIndex = 61;
			this.MySuffixText.TextChanged += new System.EventHandler(this.MySuffixText_TextChanged);
			this.MySuffixText.Leave += new System.EventHandler(this.MySuffixText_Leave);
			// 
			// label30
			// 
			this.label30.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(486, 503);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(84, 13);
			this.label30.TabIndex = 62;
			this.label30.Text = "Eigener Locator:";
			// 
			// MyLocatorText
			// 
			this.MyLocatorText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.MyLocatorText.Location = new System.Drawing.Point(586, 500);
			this.MyLocatorText.Name = "MyLocatorText";
			this.MyLocatorText.Size = new System.Drawing.Size(96, 20);
			this.MyLocatorText.TabIndex = 63;
			this.toolTip1.SetToolTip(this.MyLocatorText, "Eigener Maidenhead-Locator, z.B. JO31AB");
			this.MyLocatorText.TextChanged += new System.EventHandler(this.MyLocatorText_TextChanged);
			this.MyLocatorText.Leave += new System.EventHandler(this.MyLocatorText_Leave);
			// 
			// label35
			// 
			this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(696, 503);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(88, 13);
			this.label35.TabIndex = 64;
			this.label35.Text = "Eigener Operator:";
			// 
			// MyOpCallText
			// 
			this.MyOpCallText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.MyOpCallText.Location = new System.Drawing.Point(802, 500);
			this.MyOpCallText.Name = "MyOpCallText";
			this.MyOpCallText.Size = new System.Drawing.Size(96, 20);
			this.MyOpCallText.TabIndex = 65;
			this.MyOpCallText.TextChanged += new System.EventHandler(this.MyOpCallText_TextChanged);
			this.MyOpCallText.Leave += new System.EventHandler(this.MyOpCallText_Leave);
			// 
			// label26
			// 
			this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(486, 527);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(71, 13);
			this.label26.TabIndex = 66;
			this.label26.Text = "Bemerkungen:";
			// 
			// RemarksText
			// 
			this.RemarksText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.RemarksText.Location = new System.Drawing.Point(576, 524);
			this.RemarksText.Multiline = true;
			this.RemarksText.Name = "RemarksText";
			this.RemarksText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.RemarksText.Size = new System.Drawing.Size(416, 68);
			this.RemarksText.TabIndex = 67;
			this.RemarksText.TextChanged += new System.EventHandler(this.RemarksText_TextChanged);
			this.RemarksText.Leave += new System.EventHandler(this.RemarksText_Leave);
			// 
			// label27
			// 
			this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(486, 599);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(32, 13);
			this.label27.TabIndex = 68;
			this.label27.Text = "Hilfen:";
			// 
			// linkCallbook
			// 
			this.linkCallbook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkCallbook.AutoSize = true;
			this.linkCallbook.Location = new System.Drawing.Point(576, 599);
			this.linkCallbook.Name = "linkCallbook";
			this.linkCallbook.Size = new System.Drawing.Size(78, 13);
			this.linkCallbook.TabIndex = 69;
			this.linkCallbook.TabStop = true;
			this.linkCallbook.Text = "Rufzeichenliste";
			this.linkCallbook.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCallbook_LinkClicked);
			// 
			// linkFrequencies
			// 
			this.linkFrequencies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkFrequencies.AutoSize = true;
			this.linkFrequencies.Location = new System.Drawing.Point(669, 599);
			this.linkFrequencies.Name = "linkFrequencies";
			this.linkFrequencies.Size = new System.Drawing.Size(46, 13);
			this.linkFrequencies.TabIndex = 70;
			this.linkFrequencies.TabStop = true;
			this.linkFrequencies.Text = "Bandplan";
			this.linkFrequencies.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkFrequencies_LinkClicked);
			// 
			// linkDOK
			// 
			this.linkDOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkDOK.AutoSize = true;
			this.linkDOK.Location = new System.Drawing.Point(730, 599);
			this.linkDOK.Name = "linkDOK";
			this.linkDOK.Size = new System.Drawing.Size(51, 13);
			this.linkDOK.TabIndex = 71;
			this.linkDOK.TabStop = true;
			this.linkDOK.Text = "DOK-Liste";
			this.linkDOK.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDOK_LinkClicked);
			// 
			// linkLocator
			// 
			this.linkLocator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkLocator.AutoSize = true;
			this.linkLocator.Location = new System.Drawing.Point(791, 599);
			this.linkLocator.Name = "linkLocator";
			this.linkLocator.Size = new System.Drawing.Size(70, 13);
			this.linkLocator.TabIndex = 72;
			this.linkLocator.TabStop = true;
			this.linkLocator.Text = "Locator-Karte";
			this.linkLocator.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLocator_LinkClicked);
			// 
			// linkCEPT
			// 
			this.linkCEPT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkCEPT.AutoSize = true;
			this.linkCEPT.Location = new System.Drawing.Point(874, 599);
			this.linkCEPT.Name = "linkCEPT";
			this.linkCEPT.Size = new System.Drawing.Size(89, 13);
			this.linkCEPT.TabIndex = 73;
			this.linkCEPT.TabStop = true;
			this.linkCEPT.Text = "CEPT-Länderliste";
			this.linkCEPT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCEPT_LinkClicked);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolAdd,
			this.toolCopy,
			this.toolRemove,
			this.toolStripSeparator1,
			this.toolCommit,
			this.toolRollback,
			this.toolStripSeparatorHist,
			this.toolHistoryBack,
			this.toolHistoryForward,
			this.toolStripSeparator5,
			this.toolExport,
			this.toolMenuStat,
			this.toolStripSeparator6,
			this.toolSettings,
			this.toolStripSeparator7,
			this.toolInfo});
			this.toolStrip1.Location = new System.Drawing.Point(3, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(720, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// toolAdd
			// 
			this.toolAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolAdd.Image = ((System.Drawing.Image)(resources.GetObject("toolAdd.Image")));
			this.toolAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolAdd.Name = "toolAdd";
			this.toolAdd.Size = new System.Drawing.Size(39, 22);
			this.toolAdd.Text = "Neu";
			this.toolAdd.ToolTipText = "Neue Verbindung hinzufügen (Strg+N, Einfg)";
			this.toolAdd.Click += new System.EventHandler(this.toolAdd_Click);
			// 
			// toolCopy
			// 
			this.toolCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolCopy.Image")));
			this.toolCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolCopy.Name = "toolCopy";
			this.toolCopy.Size = new System.Drawing.Size(64, 22);
			this.toolCopy.Text = "Kopieren";
			this.toolCopy.ToolTipText = "Verbindung kopieren";
			this.toolCopy.Click += new System.EventHandler(this.toolCopy_Click);
			// 
			// toolRemove
			// 
			this.toolRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolRemove.Image = ((System.Drawing.Image)(resources.GetObject("toolRemove.Image")));
			this.toolRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolRemove.Name = "toolRemove";
			this.toolRemove.Size = new System.Drawing.Size(69, 22);
			this.toolRemove.Text = "Entfernen";
			this.toolRemove.ToolTipText = "Ausgewählte Verbindungen entfernen (Entf)";
			this.toolRemove.Click += new System.EventHandler(this.toolRemove_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolCommit
			// 
			this.toolCommit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolCommit.Image = ((System.Drawing.Image)(resources.GetObject("toolCommit.Image")));
			this.toolCommit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolCommit.Name = "toolCommit";
			this.toolCommit.Size = new System.Drawing.Size(70, 22);
			this.toolCommit.Text = "Speichern";
			this.toolCommit.ToolTipText = "Änderungen speichern (Strg+S)";
			this.toolCommit.Click += new System.EventHandler(this.toolCommit_Click);
			// 
			// toolRollback
			// 
			this.toolRollback.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolRollback.Image = ((System.Drawing.Image)(resources.GetObject("toolRollback.Image")));
			this.toolRollback.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolRollback.Name = "toolRollback";
			this.toolRollback.Size = new System.Drawing.Size(78, 22);
			this.toolRollback.Text = "Rückgängig";
			this.toolRollback.ToolTipText = "Alle Änderungen seit dem letzten Speichern widerrufen";
			this.toolRollback.Click += new System.EventHandler(this.toolRollback_Click);
			// 
			// toolStripSeparatorHist
			// 
			this.toolStripSeparatorHist.Name = "toolStripSeparatorHist";
			this.toolStripSeparatorHist.Size = new System.Drawing.Size(6, 25);
			// 
			// toolHistoryBack
			// 
			this.toolHistoryBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolHistoryBack.Image = ((System.Drawing.Image)(resources.GetObject("toolHistoryBack.Image")));
			this.toolHistoryBack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolHistoryBack.Name = "toolHistoryBack";
			this.toolHistoryBack.Size = new System.Drawing.Size(23, 22);
			this.toolHistoryBack.Text = "Zurück";
			this.toolHistoryBack.ToolTipText = "Zurück (Alt+Links)";
			this.toolHistoryBack.Click += new System.EventHandler(this.toolHistoryBack_Click);
			// 
			// toolHistoryForward
			// 
			this.toolHistoryForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolHistoryForward.Image = ((System.Drawing.Image)(resources.GetObject("toolHistoryForward.Image")));
			this.toolHistoryForward.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolHistoryForward.Name = "toolHistoryForward";
			this.toolHistoryForward.Size = new System.Drawing.Size(23, 22);
			this.toolHistoryForward.Text = "Vorwärts";
			this.toolHistoryForward.ToolTipText = "Vorwärts (Alt+Rechts)";
			this.toolHistoryForward.Click += new System.EventHandler(this.toolHistoryForward_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// toolExport
			// 
			this.toolExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolExportAllToAdif,
			this.toolExportDisplayedToAdif,
			this.toolExportSelectedToAdif,
			this.toolExportSelectedToCsv,
			this.toolStripMenuItem1,
			this.toolImportAdif});
			this.toolExport.Image = ((System.Drawing.Image)(resources.GetObject("toolExport.Image")));
			this.toolExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolExport.Name = "toolExport";
			this.toolExport.Size = new System.Drawing.Size(66, 22);
			this.toolExport.Text = "Export";
			this.toolExport.ToolTipText = "Export und Import";
			// 
			// toolExportAllToAdif
			// 
			this.toolExportAllToAdif.Name = "toolExportAllToAdif";
			this.toolExportAllToAdif.Size = new System.Drawing.Size(300, 22);
			this.toolExportAllToAdif.Text = "Alle Verbindungen als ADIF exportieren...";
			this.toolExportAllToAdif.Click += new System.EventHandler(this.toolExportAllToAdif_Click);
			// 
			// toolExportDisplayedToAdif
			// 
			this.toolExportDisplayedToAdif.Name = "toolExportDisplayedToAdif";
			this.toolExportDisplayedToAdif.Size = new System.Drawing.Size(300, 22);
			this.toolExportDisplayedToAdif.Text = "Angezeigte Verbindungen als ADIF exportieren...";
			this.toolExportDisplayedToAdif.Click += new System.EventHandler(this.toolExportDisplayedToAdif_Click);
			// 
			// toolExportSelectedToAdif
			// 
			this.toolExportSelectedToAdif.Name = "toolExportSelectedToAdif";
			this.toolExportSelectedToAdif.Size = new System.Drawing.Size(300, 22);
			this.toolExportSelectedToAdif.Text = "Ausgewählte Verbindungen als ADIF exportieren...";
			this.toolExportSelectedToAdif.Click += new System.EventHandler(this.toolExportSelectedToAdif_Click);
			// 
			// toolExportSelectedToCsv
			// 
			this.toolExportSelectedToCsv.Name = "toolExportSelectedToCsv";
			this.toolExportSelectedToCsv.Size = new System.Drawing.Size(300, 22);
			this.toolExportSelectedToCsv.Text = "Ausgewählte Verbindungen als CSV exportieren...";
			this.toolExportSelectedToCsv.Click += new System.EventHandler(this.toolExportSelectedToCsv_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(297, 6);
			// 
			// toolImportAdif
			// 
			this.toolImportAdif.Name = "toolImportAdif";
			this.toolImportAdif.Size = new System.Drawing.Size(300, 22);
			this.toolImportAdif.Text = "ADIF-Datei importieren...";
			this.toolImportAdif.Click += new System.EventHandler(this.toolImportAdif_Click);
			// 
			// toolMenuStat
			// 
			this.toolMenuStat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolMenuStat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolMenuDOKsProBand});
			this.toolMenuStat.Image = ((System.Drawing.Image)(resources.GetObject("toolMenuStat.Image")));
			this.toolMenuStat.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolMenuStat.Name = "toolMenuStat";
			this.toolMenuStat.Size = new System.Drawing.Size(76, 22);
			this.toolMenuStat.Text = "Statistik";
			// 
			// toolMenuDOKsProBand
			// 
			this.toolMenuDOKsProBand.Name = "toolMenuDOKsProBand";
			this.toolMenuDOKsProBand.Size = new System.Drawing.Size(170, 22);
			this.toolMenuDOKsProBand.Text = "DOKs pro Band...";
			this.toolMenuDOKsProBand.Click += new System.EventHandler(this.toolMenuDOKsProBand_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// toolSettings
			// 
			this.toolSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolSettings.Image")));
			this.toolSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolSettings.Name = "toolSettings";
			this.toolSettings.Size = new System.Drawing.Size(88, 22);
			this.toolSettings.Text = "Einstellungen";
			this.toolSettings.ToolTipText = "Programmeinstellungen";
			this.toolSettings.Click += new System.EventHandler(this.toolSettings_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// toolInfo
			// 
			this.toolInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolInfo.Image = ((System.Drawing.Image)(resources.GetObject("toolInfo.Image")));
			this.toolInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolInfo.Name = "toolInfo";
			this.toolInfo.Size = new System.Drawing.Size(43, 22);
			this.toolInfo.Text = "Info";
			this.toolInfo.ToolTipText = "Programminformationen (F1)";
			this.toolInfo.Click += new System.EventHandler(this.toolInfo_Click);
			// 
			// toolStrip2
			// 
			this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolMenuSearchIn,
			this.toolStripLabel1,
			this.toolSearchText,
			this.toolClearSearch,
			this.toolStripSeparator2,
			this.toolMenuSame,
			this.toolStripDropDownButton2,
			this.toolStripSeparator3,
			this.toolStripLabelTR,
			this.toolMenuTimeRange,
			this.toolStripSeparator4,
			this.toolClearFind});
			this.toolStrip2.Location = new System.Drawing.Point(3, 25);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(760, 25);
			this.toolStrip2.TabIndex = 1;
			// 
			// toolMenuSearchIn
			// 
			this.toolMenuSearchIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolMenuSearchIn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolMenuCall,
			this.toolMenuDate,
			this.toolMenuFreq,
			this.toolMenuMode,
			this.toolMenuDOK,
			this.toolMenuName,
			this.toolMenuRemarks,
			this.toolMenuOthers});
			this.toolMenuSearchIn.Image = ((System.Drawing.Image)(resources.GetObject("toolMenuSearchIn.Image")));
			this.toolMenuSearchIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolMenuSearchIn.Name = "toolMenuSearchIn";
			this.toolMenuSearchIn.Size = new System.Drawing.Size(83, 22);
			this.toolMenuSearchIn.Text = "Suchen in";
			this.toolMenuSearchIn.ToolTipText = "Felder, in denen gesucht wird";
			// 
			// toolMenuCall
			// 
			this.toolMenuCall.CheckOnClick = true;
			this.toolMenuCall.Name = "toolMenuCall";
			this.toolMenuCall.Size = new System.Drawing.Size(150, 22);
			this.toolMenuCall.Text = "Rufzeichen";
			this.toolMenuCall.Click += new System.EventHandler(this.toolMenuSearchInItem_Click);
			// 
			// toolMenuDate
			// 
			this.toolMenuDate.CheckOnClick = true;
			this.toolMenuDate.Name = "toolMenuDate";
			this.toolMenuDate.Size = new System.Drawing.Size(150, 22);
			this.toolMenuDate.Text = "Datum";
			this.toolMenuDate.Click += new System.EventHandler(this.toolMenuSearchInItem_Click);
			// 
			// toolMenuFreq
			// 
			this.toolMenuFreq.CheckOnClick = true;
			this.toolMenuFreq.Name = "toolMenuFreq";
			this.toolMenuFreq.Size = new System.Drawing.Size(150, 22);
			this.toolMenuFreq.Text = "Frequenz";
			this.toolMenuFreq.Click += new System.EventHandler(this.toolMenuSearchInItem_Click);
			// 
			// toolMenuMode
			// 
			this.toolMenuMode.CheckOnClick = true;
			this.toolMenuMode.Name = "toolMenuMode";
			this.toolMenuMode.Size = new System.Drawing.Size(150, 22);
			this.toolMenuMode.Text = "Betriebsart";
			this.toolMenuMode.Click += new System.EventHandler(this.toolMenuSearchInItem_Click);
			// 
			// toolMenuDOK
			// 
			this.toolMenuDOK.CheckOnClick = true;
			this.toolMenuDOK.Name = "toolMenuDOK";
			this.toolMenuDOK.Size = new System.Drawing.Size(150, 22);
			this.toolMenuDOK.Text = "DOK";
			this.toolMenuDOK.Click += new System.EventHandler(this.toolMenuSearchInItem_Click);
			// 
			// toolMenuName
			// 
			this.toolMenuName.CheckOnClick = true;
			this.toolMenuName.Name = "toolMenuName";
			this.toolMenuName.Size = new System.Drawing.Size(150, 22);
			this.toolMenuName.Text = "Name";
			this.toolMenuName.Click += new System.EventHandler(this.toolMenuSearchInItem_Click);
			// 
			// toolMenuRemarks
			// 
			this.toolMenuRemarks.CheckOnClick = true;
			this.toolMenuRemarks.Name = "toolMenuRemarks";
			this.toolMenuRemarks.Size = new System.Drawing.Size(150, 22);
			this.toolMenuRemarks.Text = "Bemerkungen";
			this.toolMenuRemarks.Click += new System.EventHandler(this.toolMenuSearchInItem_Click);
			// 
			// toolMenuOthers
			// 
			this.toolMenuOthers.CheckOnClick = true;
			this.toolMenuOthers.Name = "toolMenuOthers";
			this.toolMenuOthers.Size = new System.Drawing.Size(150, 22);
			this.toolMenuOthers.Text = "Alle anderen";
			this.toolMenuOthers.Click += new System.EventHandler(this.toolMenuSearchInItem_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(39, 22);
			this.toolStripLabel1.Text = "Suche:";
			// 
			// toolSearchText
			// 
			this.toolSearchText.Name = "toolSearchText";
			this.toolSearchText.Size = new System.Drawing.Size(150, 21);
			this.toolSearchText.TextBox.MinimumSize = new System.Drawing.Size(150, 0);
			this.toolSearchText.ToolTipText = "Suchbegriff";
			this.toolSearchText.TextChanged += new System.EventHandler(this.toolSearchText_TextChanged);
			// 
			// toolClearSearch
			// 
			this.toolClearSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolClearSearch.Image = ((System.Drawing.Image)(resources.GetObject("toolClearSearch.Image")));
			this.toolClearSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolClearSearch.Name = "toolClearSearch";
			this.toolClearSearch.Size = new System.Drawing.Size(23, 22);
			this.toolClearSearch.Text = "Suche leeren";
			this.toolClearSearch.ToolTipText = "Suche leeren";
			this.toolClearSearch.Click += new System.EventHandler(this.toolClearSearch_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolMenuSame
			// 
			this.toolMenuSame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolMenuSame.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolMenuSameCall,
			this.toolMenuSameDate,
			this.toolMenuSameDOK,
			this.toolMenuSameName,
			this.toolMenuSameBand});
			this.toolMenuSame.Image = ((System.Drawing.Image)(resources.GetObject("toolMenuSame.Image")));
			this.toolMenuSame.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolMenuSame.Name = "toolMenuSame";
			this.toolMenuSame.Size = new System.Drawing.Size(70, 22);
			this.toolMenuSame.Text = "Gleiche";
			this.toolMenuSame.ToolTipText = "Verbindungen mit gleichen Angaben wie die ausgewählte anzeigen";
			// 
			// toolMenuSameCall
			// 
			this.toolMenuSameCall.Name = "toolMenuSameCall";
			this.toolMenuSameCall.Size = new System.Drawing.Size(180, 22);
			this.toolMenuSameCall.Text = "Gleiches Rufzeichen";
			this.toolMenuSameCall.Click += new System.EventHandler(this.toolMenuSameCall_Click);
			// 
			// toolMenuSameDate
			// 
			this.toolMenuSameDate.Name = "toolMenuSameDate";
			this.toolMenuSameDate.Size = new System.Drawing.Size(180, 22);
			this.toolMenuSameDate.Text = "Gleiches Datum";
			this.toolMenuSameDate.Click += new System.EventHandler(this.toolMenuSameDate_Click);
			// 
			// toolMenuSameDOK
			// 
			this.toolMenuSameDOK.Name = "toolMenuSameDOK";
			this.toolMenuSameDOK.Size = new System.Drawing.Size(180, 22);
			this.toolMenuSameDOK.Text = "Gleicher DOK";
			this.toolMenuSameDOK.Click += new System.EventHandler(this.toolMenuSameDOK_Click);
			// 
			// toolMenuSameName
			// 
			this.toolMenuSameName.Name = "toolMenuSameName";
			this.toolMenuSameName.Size = new System.Drawing.Size(180, 22);
			this.toolMenuSameName.Text = "Gleicher Name";
			this.toolMenuSameName.Click += new System.EventHandler(this.toolMenuSameName_Click);
			// 
			// toolMenuSameBand
			// 
			this.toolMenuSameBand.Name = "toolMenuSameBand";
			this.toolMenuSameBand.Size = new System.Drawing.Size(180, 22);
			this.toolMenuSameBand.Text = "Gleiches Band";
			this.toolMenuSameBand.Click += new System.EventHandler(this.toolMenuSameBand_Click);
			// 
			// toolStripDropDownButton2
			// 
			this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolMenuAllQSL,
			this.toolMenuUnsentQSL,
			this.toolMenuSentQSL,
			this.toolMenuUnrcvdQSL,
			this.toolMenuRcvdQSL,
			this.toolMenuQSLToSend});
			this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
			this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
			this.toolStripDropDownButton2.Size = new System.Drawing.Size(54, 22);
			this.toolStripDropDownButton2.Text = "QSL";
			this.toolStripDropDownButton2.ToolTipText = "Nach QSL-Status filtern";
			// 
			// toolMenuAllQSL
			// 
			this.toolMenuAllQSL.Name = "toolMenuAllQSL";
			this.toolMenuAllQSL.Size = new System.Drawing.Size(160, 22);
			this.toolMenuAllQSL.Text = "Alle";
			this.toolMenuAllQSL.Click += new System.EventHandler(this.toolMenuAllQSL_Click);
			// 
			// toolMenuUnsentQSL
			// 
			this.toolMenuUnsentQSL.Name = "toolMenuUnsentQSL";
			this.toolMenuUnsentQSL.Size = new System.Drawing.Size(160, 22);
			this.toolMenuUnsentQSL.Text = "Nicht gesendet";
			this.toolMenuUnsentQSL.Click += new System.EventHandler(this.toolMenuUnsentQSL_Click);
			// 
			// toolMenuSentQSL
			// 
			this.toolMenuSentQSL.Name = "toolMenuSentQSL";
			this.toolMenuSentQSL.Size = new System.Drawing.Size(160, 22);
			this.toolMenuSentQSL.Text = "Gesendet";
			this.toolMenuSentQSL.Click += new System.EventHandler(this.toolMenuSentQSL_Click);
			// 
			// toolMenuUnrcvdQSL
			// 
			this.toolMenuUnrcvdQSL.Name = "toolMenuUnrcvdQSL";
			this.toolMenuUnrcvdQSL.Size = new System.Drawing.Size(160, 22);
			this.toolMenuUnrcvdQSL.Text = "Nicht erhalten";
			this.toolMenuUnrcvdQSL.Click += new System.EventHandler(this.toolMenuUnrcvdQSL_Click);
			// 
			// toolMenuRcvdQSL
			// 
			this.toolMenuRcvdQSL.Name = "toolMenuRcvdQSL";
			this.toolMenuRcvdQSL.Size = new System.Drawing.Size(160, 22);
			this.toolMenuRcvdQSL.Text = "Erhalten";
			this.toolMenuRcvdQSL.Click += new System.EventHandler(this.toolMenuRcvdQSL_Click);
			// 
			// toolMenuQSLToSend
			// 
			this.toolMenuQSLToSend.Name = "toolMenuQSLToSend";
			this.toolMenuQSLToSend.Size = new System.Drawing.Size(160, 22);
			this.toolMenuQSLToSend.Text = "Zu senden";
			this.toolMenuQSLToSend.Click += new System.EventHandler(this.toolMenuQSLToSend_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabelTR
			// 
			this.toolStripLabelTR.Name = "toolStripLabelTR";
			this.toolStripLabelTR.Size = new System.Drawing.Size(53, 22);
			this.toolStripLabelTR.Text = "Zeitraum:";
			// 
			// toolMenuTimeRange
			// 
			this.toolMenuTimeRange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolMenuTimeRange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolMenu1Week,
			this.toolMenu1Month,
			this.toolMenu2Months,
			this.toolMenu6Months,
			this.toolMenu1Year,
			this.toolMenu2Years,
			this.toolMenuAllTime,
			this.toolStripSeparatorTR});
			this.toolMenuTimeRange.Name = "toolMenuTimeRange";
			this.toolMenuTimeRange.Size = new System.Drawing.Size(64, 22);
			this.toolMenuTimeRange.Text = "Ein Jahr";
			this.toolMenuTimeRange.ToolTipText = "Angezeigter Zeitraum";
			// 
			// toolMenu1Week
			// 
			this.toolMenu1Week.Name = "toolMenu1Week";
			this.toolMenu1Week.Size = new System.Drawing.Size(140, 22);
			this.toolMenu1Week.Text = "Eine Woche";
			this.toolMenu1Week.Click += new System.EventHandler(this.toolMenu1Week_Click);
			// 
			// toolMenu1Month
			// 
			this.toolMenu1Month.Name = "toolMenu1Month";
			this.toolMenu1Month.Size = new System.Drawing.Size(140, 22);
			this.toolMenu1Month.Text = "Ein Monat";
			this.toolMenu1Month.Click += new System.EventHandler(this.toolMenu1Month_Click);
			// 
			// toolMenu2Months
			// 
			this.toolMenu2Months.Name = "toolMenu2Months";
			this.toolMenu2Months.Size = new System.Drawing.Size(140, 22);
			this.toolMenu2Months.Text = "2 Monate";
			this.toolMenu2Months.Click += new System.EventHandler(this.toolMenu2Months_Click);
			// 
			// toolMenu6Months
			// 
			this.toolMenu6Months.Name = "toolMenu6Months";
			this.toolMenu6Months.Size = new System.Drawing.Size(140, 22);
			this.toolMenu6Months.Text = "Halbes Jahr";
			this.toolMenu6Months.Click += new System.EventHandler(this.toolMenu6Months_Click);
			// 
			// toolMenu1Year
			// 
			this.toolMenu1Year.Name = "toolMenu1Year";
			this.toolMenu1Year.Size = new System.Drawing.Size(140, 22);
			this.toolMenu1Year.Text = "Ein Jahr";
			this.toolMenu1Year.Click += new System.EventHandler(this.toolMenu1Year_Click);
			// 
			// toolMenu2Years
			// 
			this.toolMenu2Years.Name = "toolMenu2Years";
			this.toolMenu2Years.Size = new System.Drawing.Size(140, 22);
			this.toolMenu2Years.Text = "2 Jahre";
			this.toolMenu2Years.Click += new System.EventHandler(this.toolMenu2Years_Click);
			// 
			// toolMenuAllTime
			// 
			this.toolMenuAllTime.Name = "toolMenuAllTime";
			this.toolMenuAllTime.Size = new System.Drawing.Size(140, 22);
			this.toolMenuAllTime.Text = "Alle";
			this.toolMenuAllTime.Click += new System.EventHandler(this.toolMenuAllTime_Click);
			// 
			// toolStripSeparatorTR
			// 
			this.toolStripSeparatorTR.Name = "toolStripSeparatorTR";
			this.toolStripSeparatorTR.Size = new System.Drawing.Size(137, 6);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// toolClearFind
			// 
			this.toolClearFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
			this.toolClearFind.Image = ((System.Drawing.Image)(resources.GetObject("toolClearFind.Image")));
			this.toolClearFind.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolClearFind.Name = "toolClearFind";
			this.toolClearFind.Size = new System.Drawing.Size(88, 22);
			this.toolClearFind.Text = "Alle anzeigen";
			this.toolClearFind.ToolTipText = "Suche und Filter zurücksetzen";
			this.toolClearFind.Click += new System.EventHandler(this.toolClearFind_Click);
			// 
			// backgroundFillList
			// 
			this.backgroundFillList.WorkerReportsProgress = true;
			this.backgroundFillList.WorkerSupportsCancellation = true;
			this.backgroundFillList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundFillList_DoWork);
			this.backgroundFillList.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundFillList_ProgressChanged);
			this.backgroundFillList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundFillList_RunWorkerCompleted);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.Add("sortdown", ((System.Drawing.Image)(resources.GetObject("sortdown"))));
			this.imageList1.Images.Add("sortup", ((System.Drawing.Image)(resources.GetObject("sortup"))));
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Controls.Add(this.infoLabel1);
			this.Controls.Add(this.toolStripContainer1);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.KeyPreview = true;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
			this.Text = "Amateur Radio Log";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.LocationChanged += new System.EventHandler(this.MainForm_LocationChanged);
			this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			this.infolabelContextMenu.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.ContentPanel.PerformLayout();
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
