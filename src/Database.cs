/*
 * Stores a log of radio contacts (QSOs) in one SQLite table and serves it to the main form. The
 * constructor opens the file, creates or upgrades the table, and, while auto-commit is off, opens
 * a transaction; Commit and Rollback end it and start the next one, so writes stay pending until
 * Commit. GetList turns the form's filter text, field flags, date range and sort settings into
 * WHERE and ORDER BY clauses, and reports counts and progress to the form's background worker,
 * which can also cancel it. The other reads build QSO objects from fixed column positions, and
 * writes build SQL with literal values through the FullQuote helpers, with the query and write
 * methods locking on the instance.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Unclassified;

namespace AmateurRadioLog
{
  /// <summary>
  /// Wraps one open SQLite connection plus the list view's sort and filter settings, which GetList
  /// reads on each call.
  /// </summary>
  public class Database
  {
    // Note: Always execute SQL queries within `lock (this) { ... }` because event handlers
    // might be working on the database at the same time (work in background thread).

    private string filename;
    /// <summary>
    /// Opened once in the constructor and shared by every query; Close closes it.
    /// </summary>
    private SQLiteConnection conn;
    /// <summary>
    /// The open transaction while autoCommit is false; Commit, Rollback, Compress and the
    /// AutoCommit setter each end it and, where auto-commit stays off, replace it with a fresh one.
    /// </summary>
    private SQLiteTransaction ta;
    /// <summary>
    /// Starts false, so the constructor opens a transaction and every write stays pending until
    /// Commit.
    /// </summary>
    private bool autoCommit;

    /// <summary>
    /// Supplies the qsolist.limit setting, receives the total and limited counts, and owns the
    /// background worker that GetList reports progress to and checks for cancellation.
    /// </summary>
    private MainForm mainForm;

    /// <summary>OrderCol darf leer sein, "call", "freq", "mode", "date, timestart", "dok", "name" oder "qth" und beschreibt, wie die Liste sortiert sein soll.</summary>
    private string orderCol;
    /// <summary>True, wenn OrderCol aufsteigend (ASC) oder false, wenn OrderCol absteigend (DESC) sortiert werden soll.</summary>
    private bool orderAsc;
    /// <summary>Filtertext der Liste. Kann einzelne Infos enthalten oder auch kombiniert suchen.</summary>
    private string filterText;
    /// <summary>True, wenn der Filtertext zum Rufzeichen passen muss.</summary>
    private bool filterCall;
    /// <summary>True, wenn der Filtertext zum Datum passen muss.</summary>
    private bool filterDate;
    /// <summary>True, wenn der Filtertext zur Frequenz passen muss.</summary>
    private bool filterFreq;
    /// <summary>True, wenn der Filtertext zum Modus passen muss.</summary>
    private bool filterMode;
    /// <summary>True, wenn der Filtertext zum DOK passen muss.</summary>
    private bool filterDOK;
    /// <summary>True, wenn der Filtertext zum Namen passen muss.</summary>
    private bool filterName;
    /// <summary>True, wenn der Filtertext zu den Bemerkungen passen muss.</summary>
    private bool filterRemarks;
    /// <summary>True, wenn der Filtertext zu den sonstigen Daten passen muss.</summary>
    private bool filterOthers;
    /// <summary>Wenn der QSL-Filter eingeschaltet ist, können hiermit die auszufilternden QSOs nach Tagen bzw. Jahren eingegrenzt werden.</summary>
    private int rangeDays;
    /// <summary>
    /// Year filter used by GetList whenever above zero; the RangeDays and RangeYear setters clear
    /// each other, so at most one of the two is non-zero after a setter runs.
    /// </summary>
    private int rangeYear;

    /// <summary>Spalte, nach der die Listenansicht sortiert ist.</summary>
    public string OrderCol { get { return orderCol; } set { orderCol = value; } }
    /// <summary>Sortierreihenfolge der Listenansicht.</summary>
    public bool OrderAsc { get { return orderAsc; } set { orderAsc = value; } }
    /// <summary>Filtertext der Listenansicht.</summary>
    public string FilterText { get { return filterText; } set { filterText = value; } }
    /// <summary>True, wenn der Filtertext zum Rufzeichen passen muss.</summary>
    public bool FilterCall  { get { return filterCall; } set { filterCall = value; } }
    /// <summary>True, wenn der Filtertext zum Datum passen muss.</summary>
    public bool FilterDate { get { return filterDate; } set { filterDate = value; } }
    /// <summary>True, wenn der Filtertext zur Frequenz passen muss.</summary>
    public bool FilterFreq { get { return filterFreq; } set { filterFreq = value; } }
    /// <summary>True, wenn der Filtertext zum Modus passen muss.</summary>
    public bool FilterMode { get { return filterMode; } set { filterMode = value; } }
    /// <summary>True, wenn der Filtertext zum DOK passen muss.</summary>
    public bool FilterDOK { get { return filterDOK; } set { filterDOK = value; } }
    /// <summary>True, wenn der Filtertext zum Namen passen muss.</summary>
    public bool FilterName { get { return filterName; } set { filterName = value; } }
    /// <summary>True, wenn der Filtertext zu den Bemerkungen passen muss.</summary>
    public bool FilterRemarks { get { return filterRemarks; } set { filterRemarks = value; } }
    /// <summary>True, wenn der Filtertext zu den sonstigen Daten passen muss.</summary>
    public bool FilterOthers { get { return filterOthers; } set { filterOthers = value; } }
    /// <summary>Wenn der QSL-Filter eingeschaltet ist, kann hiermit die Dauer der zu QSLenden QSOs eingeschränkt werden (Anzahl der Tage vom heutigen Tag aus gerechnet, oder 0 wenn nicht eingeschränkt wird).</summary>
    public int RangeDays { get { return rangeDays; } set { rangeDays = value; rangeYear = 0; } }
    /// <summary>Wenn der QSL-Filter eingeschaltet ist, kann hiermit das Jahr der zu QSLenden QSOs eingeschränkt werden (z.B. 2007 oder 0 wenn nicht eingeschränkt wird).</summary>
    public int RangeYear { get { return rangeYear; } set { rangeYear = value; rangeDays = 0; } }

    /// <summary>
    /// Opening needs no separate call: the file is opened, the schema checked and upgraded, and a
    /// transaction started before the constructor returns.
    /// </summary>
    public Database(string filename, MainForm mainForm)
    {
      this.filename = filename;
      this.mainForm = mainForm;
      filterText = "";
      orderCol = "";
      rangeDays = 0;

      // SQLite creates the file on open if it does not exist, so a new log starts as an empty
      // database that the checks below fill with the table.
      SQLiteConnectionStringBuilder b = new SQLiteConnectionStringBuilder();
      b.DataSource = filename;
      conn = new SQLiteConnection(b.ToString());
      conn.Open();

      // Check/create tables/indexes
      SQLiteCommand cmd = null;
      // A SELECT run through ExecuteNonQuery throws when the table is missing, so the catch block
      // is reached only for a database without the qsos table.
      try
      {
        // The probe is disposed only on success; on failure a new command replaces it in the catch
        // block.
        cmd = new SQLiteCommand("SELECT * FROM qsos LIMIT 1", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();
      }
      catch
      {
        cmd = new SQLiteCommand(
          "CREATE TABLE IF NOT EXISTS qsos" +
            " (id INTEGER PRIMARY KEY AUTOINCREMENT," +
            " call TEXT, ext TEXT, cept TEXT, date TEXT, timestart TEXT, timeend TEXT," +
            " mode TEXT, freq DOUBLE, reportsent INTEGER, reportrcvd INTEGER," +
            " remarks TEXT, name TEXT, qth TEXT, dok TEXT, sdok INTEGER, contestcall TEXT," +
            " contestname TEXT, relaisname TEXT, opcall TEXT, locator TEXT, distance INTEGER," +
            " qslsent TEXT, qslrcvd TEXT, myext TEXT, mycept TEXT, myloc TEXT,band INTEGER,myopcall TEXT)",
          conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("CREATE INDEX IF NOT EXISTS call ON qsos (call)", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("CREATE INDEX IF NOT EXISTS date ON qsos (date)", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("CREATE INDEX IF NOT EXISTS mode ON qsos (mode)", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("CREATE INDEX IF NOT EXISTS dok ON qsos (dok)", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("CREATE INDEX IF NOT EXISTS band ON qsos (band)", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();
      }

      // A table created just above already has the band column, so this upgrade runs only for
      // older files that lack it.
      try
      {
        // Selecting the column by name fails if it does not exist, which sends control to the
        // catch block that adds and fills it.
        cmd = new SQLiteCommand("SELECT band FROM qsos LIMIT 1", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();
      }
      catch
      {
        // Adds the column and then fills it from freq, so existing rows get a band number without
        // user action.
        cmd = new SQLiteCommand("ALTER TABLE qsos ADD COLUMN band INTEGER", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        // Every row starts at band 0 so that a frequency outside all the ranges below keeps a
        // defined value.
        cmd = new SQLiteCommand("UPDATE qsos SET band = 0", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        // BETWEEN includes both ends, so freq 1 gives band 1 and freq 14.2 gives band 14, while
        // freq 5 matches no range and stays 0.
        cmd = new SQLiteCommand("UPDATE qsos SET band = 1 WHERE freq BETWEEN 0.1 AND 1", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 2 WHERE freq BETWEEN 1.8 AND 2", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 3 WHERE freq BETWEEN 3 AND 3.8", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 7 WHERE freq BETWEEN 7 AND 7.2", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 10 WHERE freq BETWEEN 10 AND 10.2", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 14 WHERE freq BETWEEN 14 AND 14.4", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 18 WHERE freq BETWEEN 18 AND 18.2", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 21 WHERE freq BETWEEN 21 AND 21.5", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 24 WHERE freq BETWEEN 24 AND 25", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 28 WHERE freq BETWEEN 28 AND 30", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 50 WHERE freq BETWEEN 50 AND 52", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 70 WHERE freq BETWEEN 70 AND 70.5", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 144 WHERE freq BETWEEN 144 AND 146", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 430 WHERE freq BETWEEN 430 AND 440", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 1240 WHERE freq BETWEEN 1240 AND 1325", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 2310 WHERE freq BETWEEN 2310 AND 2450", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 3400 WHERE freq BETWEEN 3400 AND 3475", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 5650 WHERE freq BETWEEN 5650 AND 5850", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 10000 WHERE freq BETWEEN 10000 AND 10500", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 24000 WHERE freq BETWEEN 24000 AND 24250", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 47000 WHERE freq BETWEEN 47000 AND 47200", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("UPDATE qsos SET band = 75500 WHERE freq BETWEEN 75500 AND 81000", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        // Only this range is open-ended: any freq of 100000 or more gets band 100000.
        cmd = new SQLiteCommand("UPDATE qsos SET band = 100000 WHERE freq >= 100000", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        // Indexes are created again here because this catch block can run on an old file where
        // they are absent; IF NOT EXISTS makes the repeat harmless when they are already there.
        cmd = new SQLiteCommand("CREATE INDEX IF NOT EXISTS call ON qsos (call)", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("CREATE INDEX IF NOT EXISTS date ON qsos (date)", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("CREATE INDEX IF NOT EXISTS mode ON qsos (mode)", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("CREATE INDEX IF NOT EXISTS dok ON qsos (dok)", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();

        cmd = new SQLiteCommand("CREATE INDEX IF NOT EXISTS band ON qsos (band)", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();
      }

      // Same probe pattern for myopcall; older files gain the column as TEXT, and existing rows
      // hold NULL in it.
      try
      {
        cmd = new SQLiteCommand("SELECT myopcall FROM qsos LIMIT 1", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();
      }
      catch
      {
        // Only the column is added here; no index and no fill step follow.
        cmd = new SQLiteCommand("ALTER TABLE qsos ADD COLUMN myopcall TEXT", conn);
        cmd.ExecuteNonQuery();
        cmd.Dispose();
      }

      // Start transaction
      if (!autoCommit)
      {
        // This transaction stays open until Commit, Rollback, Compress or AutoCommit replaces or
        // ends it.
        ta = conn.BeginTransaction();
      }
    }

    /// <summary>
    /// Only the connection is closed here; nothing is committed, so callers who want pending writes
    /// kept must call Commit first.
    /// </summary>
    public void Close()
    {
      conn.Close();
    }

    /// <summary>
    /// Reclaims file space; a failure is shown to the user in a message box instead of being
    /// thrown.
    /// </summary>
    public void Compress()
    {
      try
      {
        lock (this)
        {
          if (!autoCommit)
          {
            // Uncommitted changes are discarded here, because VACUUM cannot run inside an open
            // transaction. A new transaction is started afterwards.
            ta.Rollback();
          }
          // VACUUM rebuilds the whole database file, dropping the space left by deleted rows.
          SQLiteCommand cmd = new SQLiteCommand("VACUUM", conn);
          cmd.ExecuteNonQuery();
          cmd.Dispose();
          // Reopens the transaction so later writes again stay pending until Commit.
          if (!autoCommit)
            ta = conn.BeginTransaction();
        }
      }
      catch (SQLiteException e)
      {
        MessageBox.Show("Komprimieren der Datenbank fehlgeschlagen. Begründung:\n" + e.Message, "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// In auto-commit mode there is no transaction, so this does nothing.
    /// </summary>
    public void Commit()
    {
      if (!autoCommit)
      {
        lock (this)
        {
          // Writes all pending changes since the last commit or rollback.
          ta.Commit();
          // A new transaction starts at once so that ta is always open while auto-commit is off.
          ta = conn.BeginTransaction();
        }
      }
    }

    /// <summary>
    /// Unlike Commit, this throws in auto-commit mode because there is nothing left to undo.
    /// </summary>
    public void Rollback()
    {
      if (!autoCommit)
      {
        lock (this)
        {
          ta.Rollback();
          ta = conn.BeginTransaction();
        }
      }
      else
      {
        // Rolled-back changes cannot be recovered in auto-commit mode, so callers must check
        // AutoCommit before calling.
        throw new ApplicationException("Database.Rollback ist im AutoCommit-Modus nicht verfügbar.");
      }
    }

    /// <summary>
    /// Switching modes changes the transaction state as well as the flag; setting the current value
    /// again changes nothing.
    /// </summary>
    public bool AutoCommit
    {
      get
      {
        return autoCommit;
      }
      set
      {
        // From on to off a transaction begins; from off to on the open one is committed, so
        // pending changes are kept.
        if (autoCommit && !value)
        {
          // AutoCommit OFF
          lock (this)
          {
            ta = conn.BeginTransaction();
          }
        }
        else if (!autoCommit && value)
        {
          // AutoCommit ON
          lock (this)
          {
            // After this commit ta is not replaced, and while autoCommit is true the other methods
            // do not touch it.
            ta.Commit();
          }
        }
        // The flag is set only after the transaction state is switched.
        autoCommit = value;
      }
    }

    /// <summary>
    /// Builds the filtered, sorted and possibly limited QSO list for the list view. It is meant for
    /// the main form's background worker, and returns the rows read so far if that worker is
    /// cancelled.
    /// </summary>
    public List<QSO> GetList()
    {
      lock (this)
      {
        string filter = "";

        int fieldcount = 0;
        bool enableDupesFilter = false;
        // With no filter text, the word and field filters are skipped, and only the day or year
        // range can restrict the rows.
        if (filterText != "")
        {
          // The filter text is split into words so that each word becomes one bracketed condition;
          // the words are later joined with AND, so every word must match.
          string[] words = Unclassified.EasyConvert.SplitQuoted(FilterText);
          List<string> wordFilters = new List<string>();
          foreach (string word in words)
          {
            string wordFilter = "";

            // Reset for each word: within one word the field conditions are joined with OR.
            fieldcount = 0;
            // Words starting with qsl: or dok: are keywords and do not search the text fields.
            if (word.ToLower().StartsWith("qsl:"))
            {
              // tosend also turns on the in-memory duplicate check after the rows are read.
              if (word.ToLower().Contains("tosend"))
              {
                enableDupesFilter = true;
                // A QSO passes when its own qslsent is empty and no other QSO with the same call,
                // band, mode and dok has both qslsent and qslrcvd outside the empty-like set '',
                // '-', 'E', 'D'.
                wordFilter += (wordFilter != "" ? " AND " : "") + "(qslsent = '' AND NOT EXISTS (SELECT * FROM qsos a WHERE a.id != q.id AND a.call = q.call AND a.band = q.band AND a.mode = q.mode AND a.dok = q.dok AND a.qslsent NOT IN ('', '-', 'E', 'D') AND a.qslrcvd NOT IN ('', '-', 'E', 'D')))";
              }
              else
              {
                // Each sign is checked separately, so qsl:-rcvd+sent yields the -rcvd AND the
                // +sent condition.
                if (word.ToLower().Contains("-rcvd"))
                  wordFilter += (wordFilter != "" ? " AND " : "") + "upper(qslrcvd) IN ('', '-', 'D', 'E')";
                if (word.ToLower().Contains("+rcvd"))
                  wordFilter += (wordFilter != "" ? " AND " : "") + "NOT (upper(qslrcvd) IN ('', '-', 'D', 'E'))";
                if (word.ToLower().Contains("-sent"))
                  wordFilter += (wordFilter != "" ? " AND " : "") + "upper(qslsent) IN ('', '-', 'D', 'E')";
                if (word.ToLower().Contains("+sent"))
                  wordFilter += (wordFilter != "" ? " AND " : "") + "NOT (upper(qslsent) IN ('', '-', 'D', 'E'))";
              }
            }
            else if (word.ToLower().StartsWith("dok:"))
            {
              // dok:+set keeps rows whose dok is neither empty nor '-'; dok:-set keeps exactly
              // those.
              if (word.ToLower().Contains("+set"))
                wordFilter += (wordFilter != "" ? " AND " : "") + "NOT (dok IN ('', '-'))";
              if (word.ToLower().Contains("-set"))
                wordFilter += (wordFilter != "" ? " AND " : "") + "dok IN ('', '-')";
            }
            else
            {
              // Two conditions are added: the bare call, and the prefix joined with a slash, so a
              // word such as DL/xyz can match a call stored as xyz with cept DL.
              if (filterCall)
              {
                wordFilter += (fieldcount > 0 ? " OR " : "") + "call LIKE '" + QuoteForLike(word) + "'";
                fieldcount++;
                wordFilter += (fieldcount > 0 ? " OR " : "") + "(cept || '/' || call) LIKE '" + QuoteForLike(word) + "'";
                fieldcount++;
              }
              if (filterDate)
              {
                // Converts a day-first date into the stored year-first form: 24.12.2007 splits
                // into 24, 12 and 2007, and prepending each part gives 2007-12-24.
                string s = "";
                // Slashes and dashes count as separators too, so 24/12/2007 and 24-12-2007 give
                // the same result.
                string[] tokens = word.Replace('/', '.').Replace('-', '.').Split('.');
                foreach (string token in tokens)
                {
                  string part = token;
                  // Single digits are zero-padded, so 5.3 becomes 03-05. A lone 0 becomes 0_,
                  // where the underscore is a LIKE wildcard for any one character.
                  if ((part.Length == 1) && (part != "0"))
                    part = "0" + part;
                  else if (part == "0")
                    part += "_";
                  // Each part goes in front of the parts so far, which reverses their order.
                  s = part + (s != "" ? "-" : "") + s;
                }
                // QuoteForLike wraps the pattern in % signs unless it already contains one, so the
                // partial date 03-05 matches any date containing that text.
                wordFilter += (fieldcount > 0 ? " OR " : "") + "date LIKE '" + QuoteForLike(s) + "'";
                fieldcount++;
              }
              if (FilterFreq)
              {
                // A decimal comma is accepted, so 3,5 is handled like 3.5.
                string s = word.Replace(',', '.');
                // These map a typed frequency onto the band number stored by the upgrade below:
                // 0.1 maps to band 1, 1.8 to band 2, 3.5 to band 3 and 5.3 to band 5. Any other
                // input is compared to band exactly as typed.
                if (s == "0.1") s = "1";
                else if (s == "1.8") s = "2";
                else if (s == "3.5") s= "3";
                else if (s == "5.3") s = "5";

                // band is compared for equality with the quoted text, so only whole band numbers
                // such as 14 or 144 match.
                wordFilter += (fieldcount > 0 ? " OR " : "") + "band = " + FullQuote(s);
                fieldcount++;
              }
              if (filterMode)
              {
                wordFilter += (fieldcount > 0 ? " OR " : "") + "mode LIKE '" + QuoteForLike(word) + "'";
                fieldcount++;
              }
              if (FilterDOK)
              {
                wordFilter += (fieldcount > 0 ? " OR " : "") + "dok LIKE '" + QuoteForLike(word) + "'";
                fieldcount++;
              }
              if (FilterName)
              {
                wordFilter += (fieldcount > 0 ? " OR " : "") + "name LIKE '" + QuoteForLike(word) + "'";
                fieldcount++;
              }
              if (FilterRemarks)
              {
                wordFilter += (fieldcount > 0 ? " OR " : "") + "remarks LIKE '" + QuoteForLike(word) + "'";
                fieldcount++;
              }
              // Eight more columns are matched with OR, but they count as a single field.
              if (filterOthers)
              {
                wordFilter += (fieldcount > 0 ? " OR " : "") + "cept LIKE '" + QuoteForLike(word) + "'";
                wordFilter += " OR reportsent LIKE '" + QuoteForLike(word) + "'";
                wordFilter += " OR reportrcvd LIKE '" + QuoteForLike(word) + "'";
                wordFilter += " OR qth LIKE '" + QuoteForLike(word) + "'";
                wordFilter += " OR contestname LIKE '" + QuoteForLike(word) + "'";
                wordFilter += " OR relaisname LIKE '" + QuoteForLike(word) + "'";
                wordFilter += " OR opcall LIKE '" + QuoteForLike(word) + "'";
                wordFilter += " OR locator LIKE '" + QuoteForLike(word) + "'";
                // Counting once is enough here: fieldcount only decides whether the next condition
                // needs a leading OR.
                fieldcount++;
              }
            }
            if (wordFilter != "")
              wordFilters.Add(wordFilter);
          }
          // Words that produced no condition, such as a bare qsl: with no known sign, were not
          // added and so do not narrow the result.
          if (wordFilters.Count > 0)
          {
            fieldcount = 0;
            foreach (string wordFilter in wordFilters)
            {
              filter += (fieldcount > 0 ? " AND " : "") + "(" + wordFilter + ")";
              fieldcount++;
            }
          }
        }

        // Applied whenever above zero, independent of the QSL keywords. The date is compared as
        // text, so it works only when dates are stored in year-month-day form.
        if (rangeDays > 0)
        {
          if (filter != "")
            filter = "(" + filter + ") AND ";
          // With 30 days, this keeps dates on or after the day 30 days before now, formatted
          // yyyy-MM-dd.
          filter += "date >= '" + DateTime.Now.AddDays(-rangeDays).ToString("yyyy-MM-dd") + "'";
        }

        if (rangeYear > 0)
        {
          if (filter != "")
            filter = "(" + filter + ") AND ";
          // For 2007 this keeps dates from 2007-01-01 through 2007-12-31, inclusive by text
          // comparison.
          filter += "date >= '" + rangeYear.ToString() + "-01-01' AND date <= '" + rangeYear.ToString() + "-12-31'";
        }

        // The same clause is used both for the count and for the row query, so the two always
        // agree.
        if (filter != "")
          filter = " WHERE " + filter;

        string ordersql = "";
        // An empty orderCol leaves the order to SQLite.
        if (orderCol != "")
        {
          string orderColumns = orderCol;
          // Only call, freq, mode, dok and name get tiebreaker columns. Any other column name
          // (date, qth and so on) goes into ORDER BY exactly as stored.
          if (orderColumns == "call")
            orderColumns = orderColumns + ", band, mode, date, timestart";
          else if (orderColumns == "freq")
            orderColumns = "band, mode, date, timestart";
          else if (orderColumns == "mode")
            orderColumns = orderColumns + ", band, date, timestart";
          else if (orderColumns == "dok")
            orderColumns = orderColumns + ", band, mode, date, timestart";
          else if (orderColumns == "name")
            orderColumns = orderColumns + ", call, date, timestart";
          // orderCol goes into the SQL as is, so it must be a column list of qsos, such as date,
          // timestart.
          ordersql = " ORDER BY " + orderColumns;
          if (!orderAsc)
          {
            ordersql += " DESC";
            // Adds DESC to every column, not only the last. ORDER BY call, band, mode, date,
            // timestart DESC becomes call DESC, band DESC, mode DESC, date DESC, timestart DESC.
            ordersql = ordersql.Replace(",", " DESC,");
          }
        }

        List<QSO> list = new List<QSO>();
        // The alias q is needed because the tosend condition refers to q.id and q.call.
        SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM qsos q" + filter, conn);
        fieldcount = int.Parse(cmd.ExecuteScalar().ToString());
        // A limit of 0 or below, which is also the default, means no limit.
        int maxQsosInList = mainForm.Settings.GetInt("qsolist.limit", 0);
        string limitstring = "";
        // The form gets the full match count even when fewer rows are loaded.
        mainForm.IsCountLimited = maxQsosInList > 0 && fieldcount > maxQsosInList;
        mainForm.ActualQsoCount = fieldcount;
        if (maxQsosInList > 0 && fieldcount > maxQsosInList)
        {
          // The limit keeps the last rows of the sort order. With 1500 matches and a limit of
          // 1000, OFFSET 500 skips the first 500.
          limitstring = " LIMIT " + maxQsosInList.ToString() + " OFFSET " + (fieldcount - maxQsosInList).ToString();
          fieldcount = maxQsosInList;
        }

        // BackgroundWorker: Anzahl der QSOs schon mal weitermelden
        mainForm.backgroundFillList.ReportProgress(/* percent */ 0, /* userValue */ fieldcount);

        cmd = new SQLiteCommand("SELECT id, call, ext, cept, date, timestart, timeend, mode," +
          " freq, reportsent, reportrcvd, remarks, name, qth, dok, sdok, contestcall," +
          " contestname, relaisname, opcall, locator, distance, qslsent, qslrcvd, myext, mycept, myloc, myopcall" +
          " FROM qsos q" + filter + ordersql + limitstring, conn);
        SQLiteDataReader reader = cmd.ExecuteReader();
        int rowsRead = 0;
        while (reader.Read())
        {
          QSO qso = new QSO(this);
          // Column positions must match the SELECT list above; INTEGER columns come back as long
          // and are narrowed to int.
          qso.id = (int)(long)reader.GetValue(0);
          qso.call = reader.GetValue(1).ToString();
          qso.ext = reader.GetValue(2).ToString();
          qso.cept = reader.GetValue(3).ToString();
          qso.date = reader.GetValue(4).ToString();
          qso.timestart = reader.GetValue(5).ToString();
          qso.mode = reader.GetValue(7).ToString();
          // timeend, contestcall, opcall, locator, distance and the my-fields are selected but not
          // copied here, so list entries leave them unset.
          qso.freq = (double)reader.GetValue(8);
          qso.reportsent = (int)(long)reader.GetValue(9);
          qso.reportrcvd = (int)(long)reader.GetValue(10);
          qso.remarks = reader.GetValue(11).ToString();
          qso.name = reader.GetValue(12).ToString();
          qso.qth = reader.GetValue(13).ToString();
          qso.dok = reader.GetValue(14).ToString();
          qso.sdok = (int)(long)reader.GetValue(15) != 0;
          qso.qslsent = reader.GetValue(22).ToString();
          qso.qslrcvd = reader.GetValue(23).ToString();

          // The duplicate check keeps only the first row of each call, band, mode and dok group in
          // sort order, on top of the SQL condition. It scans the whole list for every row.
          bool skip = false;
          if (enableDupesFilter)
          {
            foreach (QSO qso2 in list)
            {
              if (qso2.call == qso.call && qso2.band == qso.band && qso2.mode == qso.mode && qso2.dok == qso.dok)
              {
                skip = true;
                break;
              }
            }
          }
          if (!skip)
            list.Add(qso);

          // BackgroundWorker: Bei Abbruch zurück und Ende
          if (mainForm.backgroundFillList.CancellationPending)
          {
            // On cancellation the reader is closed and the partial list is returned, so callers
            // must expect fewer rows than reported.
            reader.Close();
            cmd.Dispose();
            return list;
          }

          // BackgroundWorker: Bei erreichen eines neuen 1% der QSOs weitermelden
          rowsRead++;
          // Progress is reported every 100 rows, not for each row.
          if ((rowsRead % 100) == 0)
          {
            // Reading covers at most 75 percent: 400 of 1000 rows gives 400 * 0.75 / 1000 * 100 =
            // 30. The Math.Min cap keeps the value in range if more rows than counted arrive.
            int percent = Math.Min((int)(rowsRead * 0.75 / fieldcount * 100), 100);
            mainForm.backgroundFillList.ReportProgress(/* percent */ percent);
          }
        }
        reader.Close();
        cmd.Dispose();
        return list;
      }
    }

    /// <summary>
    /// Loads complete QSOs with every column filled; a null array loads the whole table.
    /// </summary>
    public List<QSO> GetAllList(int[] qsoIDs)
    {
      lock (this)
      {
        // Nur eine Liste mit bestimmten QSO-IDs
        List<QSO> list = new List<QSO>();
        StringBuilder sql = new StringBuilder();
        sql.Append("SELECT id, call, ext, cept, date, timestart, timeend, mode," +
          " freq, reportsent, reportrcvd, remarks, name, qth, dok, sdok, contestcall," +
          " contestname, relaisname, opcall, locator, distance, qslsent, qslrcvd, myext, mycept, myloc, myopcall" +
          " FROM qsos q ");
        // The ids are joined with OR: 3 and 7 give WHERE id = 3 OR id = 7. The order comes from
        // ORDER BY, not from the array.
        if (qsoIDs != null)
        {
          sql.Append("WHERE ");
          int qsocount = 0;
          foreach (int id in qsoIDs)
          {
            if (qsocount > 0)
              sql.Append("OR ");
            // Ids are ints, so this text is only digits and spaces.
            sql.Append("id = " + id.ToString() + " ");
            qsocount++;
          }
        }
        // id breaks ties between QSOs with the same date and start time.
        sql.Append("ORDER BY date, timestart, id");
        SQLiteCommand cmd = new SQLiteCommand(sql.ToString(), conn);
        SQLiteDataReader reader = cmd.ExecuteReader();
        while (reader.Read())
        {
          QSO qso = new QSO(this);
          qso.id = (int)(long)reader.GetValue(0);
          qso.call = reader.GetValue(1).ToString();
          qso.ext = reader.GetValue(2).ToString();
          qso.cept = reader.GetValue(3).ToString();
          qso.date = reader.GetValue(4).ToString();
          qso.timestart = reader.GetValue(5).ToString();
          qso.timeend = reader.GetValue(6).ToString();
          qso.mode = reader.GetValue(7).ToString();
          qso.freq = (double)reader.GetValue(8);
          qso.reportsent = (int)(long)reader.GetValue(9);
          qso.reportrcvd = (int)(long)reader.GetValue(10);
          qso.remarks = reader.GetValue(11).ToString();
          qso.name = reader.GetValue(12).ToString();
          qso.qth = reader.GetValue(13).ToString();
          qso.dok = reader.GetValue(14).ToString();
          qso.sdok = (int)(long)reader.GetValue(15) != 0;
          qso.contestcall = reader.GetValue(16).ToString();
          qso.contestname = reader.GetValue(17).ToString();
          qso.relaisname = reader.GetValue(18).ToString();
          qso.opcall = reader.GetValue(19).ToString();
          qso.locator = reader.GetValue(20).ToString();
          qso.distance = (int)(long)reader.GetValue(21);
          qso.qslsent = reader.GetValue(22).ToString();
          qso.qslrcvd = reader.GetValue(23).ToString();
          qso.myext = reader.GetValue(24).ToString();
          qso.mycept = reader.GetValue(25).ToString();
          qso.myloc = reader.GetValue(26).ToString();
          qso.myopcall = reader.GetValue(27).ToString();
          list.Add(qso);
        }
        reader.Close();
        cmd.Dispose();
        return list;
      }
    }

    /// <summary>
    /// Returns earlier QSOs with this call, newest first, filling only the fields shown below.
    /// </summary>
    public List<QSO> GetListForCall(string call)
    {
      lock (this)
      {
        List<QSO> list = new List<QSO>();
        // LIKE without added wildcards matches the whole call but ignores ASCII case; any % or _
        // in the call act as wildcards.
        SQLiteCommand cmd = new SQLiteCommand("SELECT id, name, qth, dok, sdok, locator FROM qsos WHERE call LIKE " + FullQuote(call) + " ORDER BY date DESC", conn);
        SQLiteDataReader reader = cmd.ExecuteReader();
        while (reader.Read())
        {
          QSO qso = new QSO(this);
          // Values are parsed through their text form, so this works whatever integer type the
          // reader returns.
          qso.id = int.Parse(reader.GetValue(0).ToString());
          // call is copied from the argument, so it keeps the caller's case, not the stored one.
          qso.call = call;
          qso.name = reader.GetValue(1).ToString();
          qso.qth = reader.GetValue(2).ToString();
          qso.dok = reader.GetValue(3).ToString();
          qso.sdok = int.Parse(reader.GetValue(4).ToString()) != 0;
          qso.locator = reader.GetValue(5).ToString();
          list.Add(qso);
        }
        reader.Close();
        cmd.Dispose();
        return list;
      }
    }

    /// <summary>
    /// Returns the smallest non-empty date by text order, which is the earliest only for year-first
    /// dates.
    /// </summary>
    public string GetOldestDate()
    {
      lock (this)
      {
        // With no dated rows, MIN gives a database null, whose ToString result is returned instead
        // of an exception being thrown.
        SQLiteCommand cmd = new SQLiteCommand("SELECT MIN(date) FROM qsos WHERE date <> '' ORDER BY date", conn);
        string s = cmd.ExecuteScalar().ToString();
        cmd.Dispose();
        return s;
      }
    }

    /// <summary>
    /// Returns a fully filled QSO, or null when no row has this id.
    /// </summary>
    public QSO GetQSO(int id)
    {
      lock (this)
      {
        SQLiteCommand cmd = new SQLiteCommand("SELECT id, call, ext, cept, date, timestart, timeend, mode," +
          " freq, reportsent, reportrcvd, remarks, name, qth, dok, sdok, contestcall," +
          " contestname, relaisname, opcall, locator, distance, qslsent, qslrcvd, myext, mycept, myloc, myopcall" +
          " FROM qsos WHERE id = " + id.ToString(), conn);
        SQLiteDataReader reader = cmd.ExecuteReader();
        // id is the primary key, so at most one row is read.
        if (reader.Read())
        {
          QSO qso = new QSO(this);
          qso.id = (int)(long)reader.GetValue(0);
          qso.call = reader.GetValue(1).ToString();
          qso.ext = reader.GetValue(2).ToString();
          qso.cept = reader.GetValue(3).ToString();
          qso.date = reader.GetValue(4).ToString();
          qso.timestart = reader.GetValue(5).ToString();
          qso.timeend = reader.GetValue(6).ToString();
          qso.mode = reader.GetValue(7).ToString();
          qso.freq = (double)reader.GetValue(8);
          qso.reportsent = (int)(long)reader.GetValue(9);
          qso.reportrcvd = (int)(long)reader.GetValue(10);
          qso.remarks = reader.GetValue(11).ToString();
          qso.name = reader.GetValue(12).ToString();
          qso.qth = reader.GetValue(13).ToString();
          qso.dok = reader.GetValue(14).ToString();
          qso.sdok = (int)(long)reader.GetValue(15) != 0;
          qso.contestcall = reader.GetValue(16).ToString();
          qso.contestname = reader.GetValue(17).ToString();
          qso.relaisname = reader.GetValue(18).ToString();
          qso.opcall = reader.GetValue(19).ToString();
          qso.locator = reader.GetValue(20).ToString();
          qso.distance = (int)(long)reader.GetValue(21);
          qso.qslsent = reader.GetValue(22).ToString();
          qso.qslrcvd = reader.GetValue(23).ToString();
          qso.myext = reader.GetValue(24).ToString();
          qso.mycept = reader.GetValue(25).ToString();
          qso.myloc = reader.GetValue(26).ToString();
          qso.myopcall = reader.GetValue(27).ToString();
          reader.Close();
          cmd.Dispose();
          return qso;
        }
        else
        {
          reader.Close();
          cmd.Dispose();
          return null;
        }
      }
    }

    /// <summary>
    /// Inserts the QSO and writes the row id that SQLite assigned back into qso.id.
    /// </summary>
    public void Add(QSO qso)
    {
      lock (this)
      {
        // band is written from qso.band, so callers must have it set; the column list must stay in
        // step with the VALUES list.
        string insert = "INSERT INTO qsos" +
          " (call, ext, cept, date, timestart, timeend," +
          " mode, freq, reportsent, reportrcvd, remarks, name, qth, dok, sdok, contestcall," +
          " contestname, relaisname, opcall, locator, distance, qslsent, qslrcvd, myext, mycept, myloc, band, myopcall)" +
          " VALUES (" + FullQuote(qso.call) + ", " + FullQuote(qso.ext) + ", " + FullQuote(qso.cept) + ", " + FullQuote(qso.date) + ", " + FullQuote(qso.timestart) + ", " + FullQuote(qso.timeend) + ", " + FullQuote(qso.mode) +
          ", " + FullQuote(qso.freq) + ", " + FullQuote(qso.reportsent) + ", " + FullQuote(qso.reportrcvd) + ", " + FullQuote(qso.remarks) + ", " + FullQuote(qso.name) + ", " + FullQuote(qso.qth) + ", " + FullQuote(qso.dok) + ", " + (qso.sdok ? "1" : "0") + ", " + FullQuote(qso.contestcall) +
          ", " + FullQuote(qso.contestname) + ", " + FullQuote(qso.relaisname) + ", " + FullQuote(qso.opcall) + ", " + FullQuote(qso.locator) + ", " + FullQuote(qso.distance) + ", " + FullQuote(qso.qslsent) + ", " + FullQuote(qso.qslrcvd) + ", " + FullQuote(qso.myext) + ", " + FullQuote(qso.mycept) + ", " + FullQuote(qso.myloc) + ", " + FullQuote(qso.band) + ", " + FullQuote(qso.myopcall) + ")";
        SQLiteCommand cmd = new SQLiteCommand(insert, conn);
        // A failing statement throws SQLiteException here; a zero count is turned into a general
        // exception below.
        int rowcount = cmd.ExecuteNonQuery();
        cmd.Dispose();
        if (rowcount == 0)
        {
          throw new Exception("QSO not added");
        }
        // last_insert_rowid is per connection, and the lock keeps other work on the instance from
        // inserting between the two statements.
        cmd = new SQLiteCommand("SELECT last_insert_rowid()", conn);
        object rowid = cmd.ExecuteScalar();
        cmd.Dispose();
        qso.id = (int)(long)rowid;
      }
    }

    /// <summary>
    /// Overwrites every column of the row with qso.id from the object, including band and myopcall.
    /// </summary>
    public void Change(QSO qso)
    {
      lock (this)
      {
        // Strings are quoted with doubled apostrophes, numbers are written with a dot decimal
        // point, and sdok is written as 1 or 0.
        string update = "UPDATE qsos" +
          " SET call = " + FullQuote(qso.call) +
          ", ext = " + FullQuote(qso.ext) + ", cept = " + FullQuote(qso.cept) + ", date = " + FullQuote(qso.date) + ", timestart = " + FullQuote(qso.timestart) + ", timeend = " + FullQuote(qso.timeend) +
          ", mode = " + FullQuote(qso.mode) + ", freq = " + FullQuote(qso.freq) + ", reportsent = " + FullQuote(qso.reportsent) + ", reportrcvd = " + FullQuote(qso.reportrcvd) +
          ", remarks = " + FullQuote(qso.remarks) + ", name = " + FullQuote(qso.name) + ", qth = " + FullQuote(qso.qth) + ", dok = " + FullQuote(qso.dok) + ", sdok = " + (qso.sdok ? "1" : "0") +
          ", contestcall = " + FullQuote(qso.contestcall) + ", contestname = " + FullQuote(qso.contestname) + ", relaisname = " + FullQuote(qso.relaisname) + ", opcall = " + FullQuote(qso.opcall) + ", locator = " + FullQuote(qso.locator) + ", distance = " + FullQuote(qso.distance) +
          ", qslsent = " + FullQuote(qso.qslsent) + ", qslrcvd = " + FullQuote(qso.qslrcvd) +
          ", myext = " + FullQuote(qso.myext) + ", mycept = " + FullQuote(qso.mycept) + ", myloc = " + FullQuote(qso.myloc) +
          ", band = " + FullQuote(qso.band) + ", myopcall = " + FullQuote(qso.myopcall) +
          " WHERE id = " + qso.id.ToString();
        SQLiteCommand cmd = new SQLiteCommand(update, conn);
        int rowcount = cmd.ExecuteNonQuery();
        cmd.Dispose();
        // Zero rows means no row has this id, for example one already removed, and that becomes an
        // exception.
        if (rowcount == 0)
        {
          throw new Exception("QSO not changed");
        }
      }
    }

    /// <summary>
    /// Deletes by id only; the other fields of qso are ignored.
    /// </summary>
    public void Remove(QSO qso)
    {
      lock (this)
      {
        string delete = "DELETE FROM qsos" +
          " WHERE id = " + qso.id.ToString();
        SQLiteCommand cmd = new SQLiteCommand(delete, conn);
        int rowcount = cmd.ExecuteNonQuery();
        cmd.Dispose();
        // An id that no longer exists throws, so removing the same QSO twice fails the second
        // time.
        if (rowcount == 0)
        {
          throw new Exception("QSO not removed");
        }
      }
    }

    /// <summary>
    /// Groups distinct DOK values by band, counting only QSOs whose QSL is received, which have a
    /// DOK and an empty cept.
    /// </summary>
    public Dictionary<int, List<string>> GetDOKsProBand()
    {
      lock (this)
      {
        Dictionary<int, List<string>> dicDOKsProBand = new Dictionary<int, List<string>>();
        // Only four columns are read, so the QSO objects built here are partial and used just for
        // the test below.
        SQLiteCommand cmd = new SQLiteCommand("SELECT cept, freq, dok, qslrcvd FROM qsos ORDER BY freq, dok", conn);
        SQLiteDataReader reader = cmd.ExecuteReader();
        while (reader.Read())
        {
          QSO qso = new QSO(this);
          qso.cept = reader.GetValue(0).ToString();
          qso.freq = double.Parse(reader.GetValue(1).ToString());
          qso.dok = reader.GetValue(2).ToString();
          qso.qslrcvd = reader.GetValue(3).ToString();

          // qso.band and qso.isqslrcvd are read from the QSO after freq and qslrcvd are set; band
          // 0 and below are skipped.
          if (qso.band >= 1 && qso.isqslrcvd && qso.dok != "" && qso.cept == "")
          {
            if (!dicDOKsProBand.ContainsKey(qso.band))
              dicDOKsProBand.Add(qso.band, new List<string>());
            // Contains keeps each DOK once per band: two QSOs on band 14 with the same DOK add one
            // entry.
            if (!dicDOKsProBand[qso.band].Contains(qso.dok))
              dicDOKsProBand[qso.band].Add(qso.dok);
          }
        }
        reader.Close();
        cmd.Dispose();
        return dicDOKsProBand;
      }
    }

    /// <summary>
    /// Returns per band a list of counts: the distinct normal DOKs first, then the distinct sdok
    /// ones when any exist.
    /// </summary>
    public Dictionary<int, List<int>> GetDOKCountProBand()
    {
      lock (this)
      {
        Dictionary<int, List<string>> dicDOKsProBand_DOKs = new Dictionary<int, List<string>>();
        Dictionary<int, List<string>> dicDOKsProBand_SDOKs = new Dictionary<int, List<string>>();
        // sdok is added to the columns so that normal and sdok entries can be counted separately.
        SQLiteCommand cmd = new SQLiteCommand("SELECT cept, freq, dok, sdok, qslrcvd FROM qsos ORDER BY freq, dok", conn);
        SQLiteDataReader reader = cmd.ExecuteReader();
        while (reader.Read())
        {
          QSO qso = new QSO(this);
          qso.cept = reader.GetValue(0).ToString();
          qso.freq = double.Parse(reader.GetValue(1).ToString());
          qso.dok = reader.GetValue(2).ToString();
          // Any stored value other than 0, NULL included, counts as sdok here.
          qso.sdok = reader.GetValue(3).ToString() != "0";
          qso.qslrcvd = reader.GetValue(4).ToString();

          // Same selection rule as GetDOKsProBand, so both methods count the same QSOs.
          if (qso.band >= 1 && qso.isqslrcvd && qso.dok != "" && qso.cept == "")
          {
            if (!qso.sdok)
            {
              if (!dicDOKsProBand_DOKs.ContainsKey(qso.band))
                dicDOKsProBand_DOKs.Add(qso.band, new List<string>());
              if (!dicDOKsProBand_DOKs[qso.band].Contains(qso.dok))
                dicDOKsProBand_DOKs[qso.band].Add(qso.dok);
            }
            else
            {
              if (!dicDOKsProBand_SDOKs.ContainsKey(qso.band))
                dicDOKsProBand_SDOKs.Add(qso.band, new List<string>());
              if (!dicDOKsProBand_SDOKs[qso.band].Contains(qso.dok))
                dicDOKsProBand_SDOKs[qso.band].Add(qso.dok);
            }
          }
        }
        reader.Close();
        cmd.Dispose();

        // Combined result: 5 normal and 2 sdok DOKs on a band give [5, 2], only normal gives [5],
        // and only sdok gives [0, 2].
        Dictionary<int, List<int>> countDicDOKs = new Dictionary<int, List<int>>();
        foreach (int band in dicDOKsProBand_DOKs.Keys)
        {
          if (!countDicDOKs.ContainsKey(band))
            countDicDOKs.Add(band, new List<int>());
          countDicDOKs[band].Add(dicDOKsProBand_DOKs[band].Count);
        }
        // Runs after the normal counts so that the sdok count always lands in the second place.
        foreach (int band in dicDOKsProBand_SDOKs.Keys)
        {
          // A band without normal DOKs is given a leading 0, which keeps the sdok count at index
          // 1.
          if (!countDicDOKs.ContainsKey(band))
            countDicDOKs.Add(band, new List<int>(new int[] { 0 }));
          countDicDOKs[band].Add(dicDOKsProBand_SDOKs[band].Count);
        }

        return countDicDOKs;
      }
    }

    /// <summary>
    /// Turns a string into an SQL literal: null becomes NULL, and O'Neil becomes 'O''Neil'.
    /// </summary>
    private string FullQuote(string s)
    {
      if (s == null)
        return "NULL";
      // escape quotes
      s = s.Replace("'", "''");
      // quote string
      s = "'" + s + "'";
      return s;
    }

    /// <summary>
    /// Integers are written without quotes.
    /// </summary>
    private string FullQuote(int i)
    {
      return i.ToString();
    }

    /// <summary>
    /// Turns a double into an SQL number regardless of the current culture.
    /// </summary>
    private string FullQuote(double d)
    {
      // The current culture may print a decimal comma, and 14,2 becomes 14.2, the form SQL
      // expects.
      return d.ToString().Replace(",", ".");
    }

    /// <summary>
    /// Turns a user word into a LIKE pattern; the result is placed inside quotes by the caller.
    /// </summary>
    private string QuoteForLike(string s)
    {
      if (s == null)
        s = "";
      // escape quotes
      s = s.Replace("'", "''");

      // * and ? act as user wildcards and map to % and _, so DL* becomes DL%.
      s = s.Replace("*", "%");
      s = s.Replace("?", "_");
      // Without a user * the word matches anywhere: DL1 becomes %DL1%, while DL* stays DL% and
      // matches only at the start.
      if (!s.Contains("%"))
        s = "%" + s + "%";

      return s;
    }
  }
}
