/*
 * Runs the main window of a QSO log. The constructor reads the command line or asks for a database
 * file, and names a settings file beside it. It can back the database up, then opens it and
 * restores sort order, time range, window placement and search filter fields from settings before
 * it schedules the first list fill. Column widths are restored later in the Load handler, and two
 * flags set in the constructor stay true until then. Keyboard shortcuts call the same handlers
 * that the toolbar and links use. Closing waits for the background list fill, runs a pending save
 * and asks about uncommitted changes before the database is closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AmateurRadioLog.Properties;
using Unclassified;
using Unclassified.UI;

namespace AmateurRadioLog
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Two declarations share the same user32 entry point. This one passes plain integers, and
		/// the one below passes an HD_ITEM structure by reference for header item messages.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessageHD(int hWnd, int Msg, int wParam, ref HD_ITEM lParam);

		[DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
		private static extern int LockWindowUpdate(int hwndLock);

		/// <summary>
		/// These are Win32 list-view and header-control message numbers and flag bits.
		/// LVM_GETHEADER returns the handle of the header control inside the list view, and
		/// HDM_SETITEM updates one header item from an HD_ITEM structure.
		/// </summary>
		private const int LVM_FIRST = 4096;

		private const int LVM_GETHEADER = LVM_FIRST + 31;

		private const int HDI_BITMAP = 0x10;

		private const int HDI_IMAGE = 0x20;

		private const int HDI_FORMAT = 0x4;

		private const int HDI_TEXT = 0x2;


		/// <summary>
		/// Header format bits go in HD_ITEM.fmt. HDF_IMAGE shows the image-list entry given by
		/// iImage, and HDF_BITMAP_ON_RIGHT puts it after the text.
		/// </summary>
		private const int HDF_BITMAP_ON_RIGHT = 0x1000;

		private const int HDF_BITMAP = 0x2000;

		private const int HDF_IMAGE = 0x800;

		private const int HDF_STRING = 0x4000;

		private const int HDF_SORTUP = 0x400;

		private const int HDF_SORTDOWN = 0x200;


		/// <summary>
		/// HDF_LEFT is zero, so OR-ing it into fmt leaves the value unchanged. Left alignment is
		/// what remains when neither the right bit nor the center bit is set.
		/// </summary>
		private const int HDF_LEFT = 0x0;

		private const int HDF_RIGHT = 0x1;

		private const int HDF_CENTER = 0x2;

		private const int HDM_FIRST = 0x1200;

		private const int HDM_SETITEM = HDM_FIRST + 4;

		private const int HDM_SETIMAGELIST = HDM_FIRST + 8;

		private const int HDM_GETIMAGELIST = HDM_FIRST + 9;

		/// <summary>
		/// Sets or clears the image on one column header of QsoList. It asks the list view for its
		/// header handle, fills an HD_ITEM whose mask selects only the format and image fields, and
		/// sends HDM_SETITEM for column colNo. The constructor calls it with column 1, using image
		/// 1 for ascending and 0 for descending order.
		/// </summary>
		private void ShowHeaderIcon(int colNo, int imgIconNo, bool showImage)
		{
			int headerHandle = SendMessage(QsoList.Handle.ToInt32(), LVM_GETHEADER, 0, 0);
			HD_ITEM hdItem = new HD_ITEM();

			hdItem.mask = HDI_FORMAT | HDI_IMAGE;

			hdItem.pszText = QsoList.Columns[colNo].Text;

			if (showImage)
			{
				// Display image at right of header text
				hdItem.fmt = HDF_STRING | HDF_IMAGE | HDF_BITMAP_ON_RIGHT;
				hdItem.iImage = imgIconNo;
			}
			else
			{
				// Without HDF_IMAGE in fmt the header draws no image, so iImage can keep its
				// default value.
				hdItem.fmt = HDF_STRING;
			}


			// Set header alignment
			if (QsoList.Columns[colNo].TextAlign == HorizontalAlignment.Left)
				hdItem.fmt |= HDF_LEFT;

			if (QsoList.Columns[colNo].TextAlign == HorizontalAlignment.Center)
				hdItem.fmt |= HDF_CENTER;

			if (QsoList.Columns[colNo].TextAlign == HorizontalAlignment.Right)
				hdItem.fmt |= HDF_RIGHT;

			// colNo serves as both the HDM_SETITEM item index and the QsoList.Columns index, so it
			// must be a valid column position.
			SendMessageHD(headerHandle, HDM_SETITEM, colNo, ref hdItem);
		}


		private System.ComponentModel.IContainer components;
		private ListView QsoList;
		private ColumnHeader columnHeaderCall;
		private ColumnHeader columnHeaderDate;
		private ColumnHeader columnHeaderTimestart;
		private ColumnHeader columnHeaderFreq;
		private ColumnHeader columnHeaderMode;
		private ColumnHeader columnHeaderReport;
		private ColumnHeader columnHeaderQSL;
		private ColumnHeader columnHeaderBand;
		private Label label4;
		private ValidatingTextBox CeptText;
		private ValidatingTextBox CallText;
		private Label label3;
		private DateTimePicker Starttimebox;
		private DateTimePicker Datebox;
		private Label label6;
		private ValidatingTextBox ExtText;
		private Label label5;
		private Label label9;
		private Label label8;
		private DateTimePicker Endtimebox;
		private Label label7;
		private Label label10;
		private ValidatingTextBox FreqText;
		private Label label11;
		private ComboBox Modebox;
		private Label label14;
		private ValidatingTextBox ReportRcvdText;
		private Label label13;
		private Label label12;
		private ValidatingTextBox ReportSentText;
		private ColumnHeader columnHeaderDOK;
		private ColumnHeader columnHeaderName;
		private ColumnHeader columnHeaderRem;
		private Label label15;
		private ValidatingTextBox DOKText;
		private Label label16;
		private ValidatingTextBox RelaisText;
		private Label label18;
		private ValidatingTextBox ContestNameText;
		private Label label17;
		private CheckBox SDOKCheckbox;
		private ValidatingTextBox OpCallText;
		private Label label19;
		private ValidatingTextBox QTHText;
		private Label label21;
		private ValidatingTextBox NameText;
		private Label label20;
		private Label label30;
		private ValidatingTextBox MyLocatorText;
		private Label label28;
		private ValidatingTextBox MySuffixText;
		private Label label29;
		private ValidatingTextBox MyCEPTText;
		private ValidatingTextBox RemarksText;
		private Label label26;
		private Label label24;
		private Label label23;
		private ValidatingTextBox QslRcvdText;
		private ValidatingTextBox LocatorText;
		private Label label25;
		private ValidatingTextBox QslSentText;
		private Label label22;
		private LinkLabel linkSentThisMonth;
		private ToolStripEx toolStrip1;
		private ToolStripButton toolAdd;
		private ToolStripButton toolRemove;
		private ToolStripButton toolCommit;
		private ToolStripButton toolRollback;
		private ToolStripButton toolCopy;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripEx toolStrip2;
		private ToolStripDropDownButton toolMenuSearchIn;
		private ToolStripMenuItem toolMenuCall;
		private ToolStripMenuItem toolMenuDate;
		private ToolStripMenuItem toolMenuFreq;
		private ToolStripMenuItem toolMenuMode;
		private ToolStripMenuItem toolMenuRemarks;
		private ToolStripMenuItem toolMenuOthers;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripDropDownButton toolMenuSame;
		private ToolStripMenuItem toolMenuSameCall;
		private ToolStripMenuItem toolMenuSameDate;
		private ToolStripMenuItem toolMenuSameDOK;
		private ToolStripButton toolClearSearch;
		private ToolStripTextBox toolSearchText;
		private ToolStripLabel toolStripLabel1;
		private ToolStripDropDownButton toolStripDropDownButton2;
		private ToolStripMenuItem toolMenuUnsentQSL;
		private ToolStripMenuItem toolMenuUnrcvdQSL;
		private ToolStripMenuItem toolMenuDOK;
		private ToolStripLabel toolStripLabelTR;
		private ToolStripDropDownButton toolMenuTimeRange;
		private ToolStripMenuItem toolMenu1Week;
		private ToolStripMenuItem toolMenu1Month;
		private ToolStripMenuItem toolMenu6Months;
		private ToolStripMenuItem toolMenu1Year;
		private ToolStripMenuItem toolMenu2Years;
		private ToolStripMenuItem toolMenuAllTime;
		private ToolStripSeparator toolStripSeparatorTR;
		private StatusStrip statusStrip1;
		private ToolStripContainer toolStripContainer1;
		private ToolStripSeparator toolStripSeparatorS;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripDropDownButton toolCancelButton;
		private Label label1;
		private ToolStripSeparator toolStripSeparator5;
		public ToolStripProgressBar toolProgress;
		private ToolStripMenuItem toolMenuSameName;
		private LinkLabel linkRcvdLastMonth;
		private LinkLabel linkSentLastMonth;
		private LinkLabel linkRcvdThisMonth;
		private Label label27;
		private Label label2;
		private LinkLabel linkFrequencies;
		private LinkLabel linkCEPT;
		private LinkLabel linkLocator;
		private LinkLabel linkDOK;
		private ToolStripMenuItem toolMenuAllQSL;
		private ToolStripMenuItem toolMenuSentQSL;
		private ToolStripMenuItem toolMenuRcvdQSL;
		private ToolStripMenuItem toolMenuName;
		private ToolStripMenuItem toolMenu2Months;
		private ToolStripStatusLabel toolStripStatusLabel2;
		private LinkLabel linkSearchOpCall;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripDropDownButton toolMenuStat;
		private ToolStripMenuItem toolMenuDOKsProBand;
		public ToolStripStatusLabel toolStatusText;
		private ImageList imageList1;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripButton toolInfo;
		private LinkLabel linkCallbook;
		public System.ComponentModel.BackgroundWorker backgroundFillList;
		private ToolTip toolTip1;
		private System.Windows.Forms.Label label32;
		private ValidatingTextBox DistanceText;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label NothingFoundLabel;
		private System.Windows.Forms.ColumnHeader columnHeaderQTH;
		private ToolStripButton toolSettings;
		private ToolStripButton toolHistoryBack;
		private ToolStripButton toolHistoryForward;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorHist;
		private System.Windows.Forms.Label label33;
		private LinkLabel linkSentError;
		private System.Windows.Forms.Label label34;
		private LinkLabel linkSentNextMonth;
		private ToolStripMenuItem toolMenuSameBand;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolClearFind;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem toolMenuQSLToSend;
		private InfoLabel infoLabel1;
		private System.Windows.Forms.ContextMenuStrip infolabelContextMenu;
		private System.Windows.Forms.ToolStripMenuItem menuitemOpenWebsite;
		private System.Windows.Forms.ToolStripMenuItem menuitemIgnoreVersion;
		private MouseFilter mouseFilter1;
		private System.Windows.Forms.ToolStripDropDownButton toolExport;
		private System.Windows.Forms.ToolStripMenuItem toolExportAllToAdif;
		private System.Windows.Forms.ToolStripMenuItem toolExportDisplayedToAdif;
		private System.Windows.Forms.ToolStripMenuItem toolExportSelectedToAdif;
		private System.Windows.Forms.Label label35;
		private ValidatingTextBox MyOpCallText;
		private System.Windows.Forms.ToolStripMenuItem toolExportSelectedToCsv;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolImportAdif;
		private System.Windows.Forms.ToolStripMenuItem menuitemParticipateSurvey;
		private System.Object updateCheckLock = new System.Object();
		private Unclassified.UpdateCheck updateCheck;
		/// <summary>
		/// The constructor binds these delayed calls: searchTimeout to FillList, saveTimeout to
		/// ChangeHandler, showProgressbarTimeout to ShowProgressbar and viewstateTimeout to
		/// AddViewState.
		/// </summary>
		private Unclassified.DelayedCall searchTimeout;
		private Unclassified.DelayedCall saveTimeout;
		private Unclassified.DelayedCall loadTimeout;
		private Unclassified.DelayedCall showProgressbarTimeout;
		private Unclassified.DelayedCall viewstateTimeout;
		private Database db;
		private SettingsForm settingsForm;
		private DokForm dokForm;
		/// <summary>
		/// -1 means no QSO is selected. The constructor sets this value after InitializeComponent.
		/// </summary>
		private int selectedQsoId;
		private bool _modified;
		/// <summary>
		/// Tracks uncommitted edits and mirrors them into the commit and rollback buttons. Setting
		/// false always applies, but setting true is ignored while db.AutoCommit is on, so with
		/// autocommit the buttons stay disabled. Setting false never reads db because of
		/// short-circuit evaluation, which lets the constructor set it before db exists.
		/// </summary>
		private bool modified
		{
			get { return _modified; }
			set
			{
				if (!value || (value && !db.AutoCommit))
				{
					// do not enable modified when autocommit already has committed
					_modified = value;
					toolRollback.Enabled = _modified;
					toolCommit.Enabled = _modified;
				}
			}
		}
		private QSO loadedQso;
		public Settings Settings { get { return settings; } }
		private Settings settings;
		public bool IsCountLimited { get; set; }
		public int ActualQsoCount { get; set; }
		private ViewHistory viewHistory;
		private DateTime lastAddedViewState;
		private DateTime lastCopiedQSO;
		private string customQslRcvdDate = "";
		/// <summary>
		/// Both width flags start false here. The constructor sets them true before
		/// InitializeComponent, and they are cleared only at the end of MainForm_Load, after
		/// designer and saved column widths are applied.
		/// </summary>
		private bool adjustingColumnWidths = false;
		private bool loadingColumnWidths  = false;
		private bool loadingQso;
		private bool settingFilter;
		private bool fillingList;
		private bool performTestFilterHidingQSO;

		/// <summary>
		/// Construction order matters. The database path must be known before the settings file can
		/// be named, settings must exist before the backup and before db is opened, and db must
		/// exist before sort, filters, import and the year menu use it. Several exits throw
		/// ApplicationException with the message want_quit: the usage screen, a cancelled file
		/// dialog and a finished import. A missing import file gets a different message.
		/// </summary>
		public MainForm(string[] args)
		{
			string dbFile = "";
			string importFile = "";

			// Created before InitializeComponent, so these fields are set before any
			// designer-wired event can fire.
			searchTimeout = DelayedCall.Create(FillList, 0);
			saveTimeout = DelayedCall.Create(ChangeHandler, 0);
			showProgressbarTimeout = DelayedCall.Create(ShowProgressbar, 0);
			viewstateTimeout = DelayedCall.Create(AddViewState, 0);
			Icon = Resources.arlog;

			// Commandline parsen	
			for (int iArg=0; iArg<args.Length; iArg++)
			{
				// Options are matched case-insensitively. Any argument that is not an option
				// becomes the database path, and with several such arguments the last one wins.
				if (args[iArg].ToLower() == "/import" && iArg + 1 < args.Length)
				{
					// A trailing /import with no file name shows the usage below.
					iArg++;
					importFile = args[iArg];
					if (! File.Exists(importFile))
					{
						// The existence check runs during parsing, before any database is opened.
						throw new ApplicationException("Die zu importierende Datei existiert nicht.");
					}
				}
				else if (args[iArg].ToLower() == "/?" || args[iArg].ToLower() == "/import")
				{
					MessageBox.Show("Aufruf: AmateurRadioLog.exe [Optionen] DBDatei\nOptionen:\n    /? - Diese Information\n    /import ‹TXTDatei› - Datei ‹TXTDatei› importieren. Vorhandene Einträge werden nicht gelöscht!",
						"Aufrufinformationen", MessageBoxButtons.OK, MessageBoxIcon.Information);
					throw new ApplicationException("want_quit");
				}
				else
				{
					dbFile = args[iArg];
				}
			}

			if (dbFile == "")
			{
				OpenFileDialog fileDialog = new OpenFileDialog();
				// With CheckFileExists off, a file name that does not exist yet is accepted and
				// passed on to Database.
				fileDialog.CheckFileExists = false;
				fileDialog.DefaultExt = ".db";
				fileDialog.Filter = "Datenbanken|*.db|Alle Dateien|*.*";
				fileDialog.InitialDirectory = Environment.CurrentDirectory;
				fileDialog.Title = "Log-Datenbank öffnen";
				if (fileDialog.ShowDialog() == DialogResult.Cancel)
				{
					throw new ApplicationException("want_quit");
				}
				dbFile = fileDialog.FileName;
			}

			// These flags stay set while InitializeComponent applies designer values. loadingQso
			// is cleared right after it, but the two width flags are cleared only at the end of
			// MainForm_Load.
			adjustingColumnWidths = true;
			loadingColumnWidths = true;
			loadingQso = true;
			InitializeComponent();
			loadingQso = false;
			EnableEditControls(false);
			selectedQsoId = -1;
			modified = false;
			toolRemove.Enabled = QsoList.SelectedItems.Count > 0;
			toolCopy.Enabled = QsoList.SelectedItems.Count == 1;
			infoLabel1.Dock= System.Windows.Forms.DockStyle.Top;
			infoLabel1.Hide();

			// Initialize settings and defaults
			string fileSettings = dbFile;
			// Example: log.db becomes log.conf, while log.sqlite keeps its full name and becomes
			// log.sqlite.conf. Only a lowercase .db ending is stripped.
			if (fileSettings.EndsWith(".db"))
			{
				fileSettings = fileSettings.Substring(0, fileSettings.Length-3);
			}
			fileSettings += ".conf";

			settings = new Settings(fileSettings);

			settings.SetDefault("appearance.list.columns.qth.visible", true, false);
			settings.AddHandler("appearance.list.columns.qth.visible", ColumnQTHVisibleChanged, true);
			settings.SetDefault("appearance.list.columns.freq.precision", 4, false);
			settings.AddHandler("appearance.list.columns.freq.precision", ColumnFreqPrecisionChanged, true);
			settings.SetDefault("appearance.history.enabled", true, false);
			settings.AddHandler("appearance.history.enabled", HistoryEnabledChanged, true);
			settings.SetDefault("appearance.filter.timerange.enabled", true, false);
			settings.AddHandler("appearance.filter.timerange.enabled", TimeRangeEnabledChanged, true);

			// The backup overwrites any previous .bak file and is made before the database is
			// opened, so it holds the state from before this session. A new log has none.
			if (settings.GetBool("database.backuponstart") && File.Exists(dbFile))
			{
				File.Copy(dbFile, dbFile+".bak", true);
			}

			// db receives this form as its second argument. The initial sort is by date, then
			// start time, ascending, and the image on header column 1 is set to match.
			db = new Database(dbFile, this);
			db.OrderCol = "date, timestart";
			db.OrderAsc = true;
			ShowHeaderIcon(1, db.OrderAsc ? 1 : 0, true);
			QsoList_SizeChanged(null, null);

			// startup.filter.fields defaults to call, date and dok, and the filter setup below
			// reads this setting.
			settings.SetDefault("startup.filter.fields", new string[] { "call", "date", "dok" });
			settings.SetDefault("startup.list.timerange", 365);
			settings.SetDefault("database.autocommit", false, false);
			settings.AddHandler("database.autocommit", AutoCommitChanged, true);

			// List range
			if (settings.GetBool("appearance.filter.timerange.enabled"))
			{
				db.RangeDays = settings.GetInt("startup.list.timerange");
				switch (db.RangeDays)
				{
					case 7: toolMenuTimeRange.Text = "Eine Woche"; break;
					case 30: toolMenuTimeRange.Text = "Ein Monat"; break;
					case 61: toolMenuTimeRange.Text = "2 Monate"; break;
					case 183: toolMenuTimeRange.Text = "Halbes Jahr"; break;
					case 365: toolMenuTimeRange.Text = "Ein Jahr"; break;
					case 730: toolMenuTimeRange.Text = "2 Jahre"; break;
					case 0: toolMenuTimeRange.Text = "Alle"; break;
					// Only the listed day counts have menu labels. Any other stored value, such as
					// 90, is reset to 0 and labelled as all entries, while the stored setting
					// itself is not changed.
					default: db.RangeDays = 0; toolMenuTimeRange.Text = "Alle"; break;
				}
			}

			// Get last used size, position and state of the window.
			Point wLocation = new Point(settings.GetInt("window.left", Left), settings.GetInt("window.top", Top));
			Size wSize = new Size(settings.GetInt("window.width", Width), settings.GetInt("window.height", Height));
			FormWindowState wState = (FormWindowState)settings.GetInt("window.state", (int)WindowState);
			// A window saved as minimized is reopened in the normal state.
			if (wState == FormWindowState.Minimized) wState = FormWindowState.Normal;

			// Apply size, position and state to the window.
			Location = wLocation;
			Size = wSize;
			WindowState = wState;

			// One membership test sets both the db filter flag and the matching menu check mark.
			// The default list turns on call, date and DOK and leaves frequency, mode, name,
			// remarks and others off. The key rem controls the remarks filter.
			List<string> filter = new List<string>(settings.GetStringArray("startup.filter.fields"));
			db.FilterText = toolSearchText.Text;
			db.FilterCall = toolMenuCall.Checked = filter.Contains("call");
			db.FilterDate = toolMenuDate.Checked = filter.Contains("date");
			db.FilterFreq = toolMenuFreq.Checked = filter.Contains("freq");
			db.FilterMode = toolMenuMode.Checked = filter.Contains("mode");
			db.FilterDOK = toolMenuDOK.Checked = filter.Contains("dok");
			db.FilterName = toolMenuName.Checked = filter.Contains("name");
			db.FilterRemarks = toolMenuRemarks.Checked = filter.Contains("rem");
			db.FilterOthers = toolMenuOthers.Checked = filter.Contains("others");
			
			// Example: a database file named mylog.db puts MYLOG in front of the designer title.
			Text = Path.GetFileNameWithoutExtension(dbFile).ToUpper()+" - "+Text;

			// Import runs only after db, filters and title are set up. The exception then ends
			// construction without returning a form.
			if (importFile != "")
			{
				ImportFile(importFile);
				throw new ApplicationException("want_quit");
			}


			// Add items for every year of logging
			string dataMinDateStr = db.GetOldestDate();
			// An empty log has no oldest date, so today's date is used and only the current year
			// gets a menu item.
			if (dataMinDateStr == "")
			{
				dataMinDateStr = DateTime.Now.ToString("yyyy-MM-dd");
			}

			// The first four characters are parsed as the year, so the date string must start with
			// a four-digit year, as in the yyyy-MM-dd format used above.
			int dataMinYear = int.Parse(dataMinDateStr.Substring(0, 4));

			// 20 years ago at most
			if (dataMinYear < DateTime.Now.Year-20)
			{
				dataMinYear = DateTime.Now.Year - 20;
			}

			// Adds one item per year up to and including the current year. For example, oldest
			// data 25 years back is clamped to 20 years back, which adds 21 items that all share
			// toolMenuTimeYear_Click.
			while (dataMinYear <= DateTime.Now.Year)
			{
				ToolStripItem item = toolMenuTimeRange.DropDownItems.Add(dataMinYear.ToString());
				item.Click += toolMenuTimeYear_Click;
				dataMinYear++;
			}


			// The history is created and receives the initial view state before the list is
			// filled.
			viewHistory = new ViewHistory();
			lastAddedViewState = DateTime.MinValue;
			AddViewState();

			lastCopiedQSO = DateTime.MinValue;
			UnloadQSO();
			// The first list fill starts through a 20 ms delayed call rather than being called
			// directly.
			DelayedCall.Start(FillList, 20);

			// The first lookup treats a missing value as true. When it reports true but the plain
			// lookup does not, true is written back before the update check is scheduled 200 ms
			// later.
			if (settings.GetBool("startup.checkforupdates", true))
			{
				if (!settings.GetBool("startup.checkforupdates"))
				{
					settings.Set("startup.checkforupdates", true);
				}
				DelayedCall.Start(DoUpdateCheck, 200);
			}
		}

		/// <summary>
		/// Runs after the constructor. Each width falls back to the column's current width when no
		/// value is stored.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			// Column widths only here because widths in designer are sometimes not respected.
			columnHeaderCall.Width = settings.GetInt("qsolist.colwidth.call", columnHeaderCall.Width);
			columnHeaderDate.Width = settings.GetInt("qsolist.colwidth.date", columnHeaderDate.Width);
			columnHeaderTimestart.Width = settings.GetInt("qsolist.colwidth.time", columnHeaderTimestart.Width);
			columnHeaderFreq.Width = settings.GetInt("qsolist.colwidth.freq", columnHeaderFreq.Width);
			columnHeaderBand.Width = settings.GetInt("qsolist.colwidth.band", columnHeaderBand.Width);
			columnHeaderMode.Width = settings.GetInt("qsolist.colwidth.mode", columnHeaderMode.Width);
			columnHeaderReport.Width = settings.GetInt("qsolist.colwidth.report", columnHeaderReport.Width);
			columnHeaderQSL.Width = settings.GetInt("qsolist.colwidth.qsl", columnHeaderQSL.Width);
			columnHeaderDOK.Width = settings.GetInt("qsolist.colwidth.dok", columnHeaderDOK.Width);
			columnHeaderName.Width = settings.GetInt("qsolist.colwidth.name", columnHeaderName.Width);
			columnHeaderQTH.Width = settings.GetInt("qsolist.colwidth.qth", columnHeaderQTH.Width);
			adjustingColumnWidths = false;
			loadingColumnWidths = false;
		}

		/// <summary>
		/// Shutdown order: stop the background fill, run a waiting save, save settings, resolve
		/// uncommitted changes, optionally compress, then close the database.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// While the list fill is running, this close is cancelled and Close is retried after
			// 20 ms. The retry repeats until the worker is no longer busy.
			if (backgroundFillList.IsBusy)
			{
				backgroundFillList.CancelAsync();
				DelayedCall.Start(Close, 20);
				e.Cancel = true;
				return;
			}

			if (saveTimeout.IsWaiting)
			{
				// Firing the pending save runs ChangeHandler now, before settings are saved and
				// before modified is checked below.
				saveTimeout.Fire();
			}

			settings.SaveNow();
			if (modified)
			{
				// Yes commits and No closes without committing. Cancel keeps the form and the
				// database open, since it returns before db.Close.
				DialogResult answer = MessageBox.Show("Vorgenommene Änderungen wurden noch nicht gespeichert. Jetzt speichern?", "Speichern", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (answer == DialogResult.Yes)
				{
					db.Commit();
				}
				if (answer == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
			}

			// Compression happens only on a close that was not cancelled.
			if (settings.GetBool("database.compressonend"))
			{
				db.Compress();
			}

			db.Close();
		}

		/// <summary>
		/// Delete and Insert call the remove and add handlers with null arguments, so those
		/// handlers must accept a null sender and null event args.
		/// </summary>
		private void QsoList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				toolRemove_Click(null, null);
			}

			if (e.KeyCode == Keys.Insert)
			{
				toolAdd_Click(null, null);
			}
		}

		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Alt+Up and Alt+Down move a single selection by one row and scroll so up to
			// scrollRows further rows stay visible in the direction of travel. With nothing
			// selected, Alt+Up jumps to the last row and Alt+Down to the first. Example: moving up
			// from row 10 selects row 9 and makes row 6 visible, clamped at 0.
			const int scrollRows = 3;
			if (e.KeyCode == Keys.Up && e.Alt && !e.Control && !e.Shift && QsoList.Items.Count > 0 && !QsoList.Items[0].Focused && QsoList.SelectedItems.Count == 1)
			{
				// The focused item is used first; when no item has focus, the first selected index
				// is used.
				int index = (QsoList.FocusedItem != null ? QsoList.FocusedItem.Index : QsoList.SelectedIndices[0]);
				QsoList.Items[index].Selected = false;
				QsoList.Items[index-1].Selected = true;
				QsoList.Items[index-1].Focused = true;
				QsoList.EnsureVisible(Math.Max(index-1-scrollRows, 0));
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Up && e.Alt && !e.Control && !e.Shift && QsoList.Items.Count > 0 && !QsoList.Items[0].Focused && QsoList.SelectedItems.Count == 0)
			{
				int index = QsoList.Items.Count-1;
				QsoList.Items[index].Selected = true;
				QsoList.Items[index].Focused = true;
				QsoList.EnsureVisible(Math.Max(index-scrollRows, 0));
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Down && e.Alt && !e.Control && !e.Shift && QsoList.Items.Count > 0 && !QsoList.Items[QsoList.Items.Count-1].Focused && QsoList.SelectedItems.Count == 1)
			{
				int index = (QsoList.FocusedItem != null ? QsoList.FocusedItem.Index : QsoList.SelectedIndices[0]);
				QsoList.Items[index].Selected = false;
				QsoList.Items[index+1].Selected = true;
				QsoList.Items[index+1].Focused = true;
				QsoList.EnsureVisible(Math.Min(index+1+scrollRows, QsoList.Items.Count-1));
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Down && e.Alt && !e.Control && !e.Shift && QsoList.Items.Count > 0 && !QsoList.Items[0].Focused && QsoList.SelectedItems.Count == 0)
			{
				int index = 0;
				QsoList.Items[index].Selected = true;
				QsoList.Items[index].Focused = true;
				QsoList.EnsureVisible(Math.Min(index+scrollRows, QsoList.Items.Count-1));
				e.Handled = true;
				e.SuppressKeyPress = true;
			}			
			else if ((e.KeyCode == Keys.Left && e.Alt && !e.Control && !e.Shift) || e.KeyCode == Keys.BrowserBack)
			{
				toolHistoryBack_Click(null, null);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if ((e.KeyCode == Keys.Right && e.Alt && !e.Control && !e.Shift) || e.KeyCode == Keys.BrowserForward)
			{
				toolHistoryForward_Click(null, null);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.F1 && !e.Alt && !e.Control && !e.Shift)
			{
				// F1 and the F6 to F10 shortcuts leave Handled unset, so the key still reaches the
				// focused control. Each F6 to F10 key acts only while its link is enabled.
				toolInfo_Click(null, null);
			}
			else if (e.KeyCode == Keys.F6 && !e.Alt && !e.Control && !e.Shift && linkSentLastMonth.Enabled)
			{
				linkSentLastMonth_LinkClicked(null, null);
			}
			else if (e.KeyCode == Keys.F7 && !e.Alt && !e.Control && !e.Shift && linkSentThisMonth.Enabled)
			{
				linkSentThisMonth_LinkClicked(null, null);
			}
			else if (e.KeyCode == Keys.F8 && !e.Alt && !e.Control && !e.Shift && linkSentNextMonth.Enabled)
			{
				linkSentNextMonth_LinkClicked(null, null);
			}
			else if (e.KeyCode == Keys.F9 && !e.Alt && !e.Control && !e.Shift && linkRcvdLastMonth.Enabled)
			{
				linkRcvdLastMonth_LinkClicked(null, null);
			}
			else if (e.KeyCode == Keys.F10 && !e.Alt && !e.Control && !e.Shift && linkRcvdThisMonth.Enabled)
			{
				linkRcvdThisMonth_LinkClicked(null, null);
			}
			else if (e.KeyCode == Keys.A && e.Control && !e.Alt && !e.Shift)
			{
				foreach (ListViewItem item in QsoList.Items)
				{
					item.Selected = true;
				}
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.N && e.Control && !e.Alt && !e.Shift && toolAdd.Enabled)
			{
				toolAdd_Click(null, null);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.S && e.Control && !e.Alt && !e.Shift && toolCommit.Enabled)
			{
				toolCommit_Click(null, null);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// SizeChanged can fire during InitializeComponent, before settings is assigned, which is
		/// why settings is checked for null.
		/// </summary>
		private void MainForm_SizeChanged(object sender, EventArgs e)
		{
			UpdateLastColumnWidth();
			if (settings != null)
			{
				// Bounds are stored only in the normal state, so a maximized window keeps its
				// earlier restore size. The window state itself is always stored, and the
				// constructor reads it back.
				if (WindowState == FormWindowState.Normal)
				{
					settings.Set("window.left", this.Left);
					settings.Set("window.top", this.Top);
					settings.Set("window.width", this.Width);
					settings.Set("window.height", this.Height);
				}
				settings.Set("window.state", (int)WindowState);
			}
		}
	}
}
