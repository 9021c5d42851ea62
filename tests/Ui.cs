using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AmateurRadioLog.Tests
{
	/// <summary>
	/// Runs the program's windows on a thread of their own and works them as a user would.
	/// </summary>
	static class Ui
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		private static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();

		/// <summary>
		/// Runs body on the one STA thread that all windows of the tests share, as the program has
		/// one UI thread, and passes on its exception.
		/// </summary>
		public static void Run(Action body)
		{
			lock (work)
			{
				if (uiThread == null)
				{
					uiThread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
					uiThread.IsBackground = true;
					uiThread.SetApartmentState(ApartmentState.STA);
					uiThread.Start();
				}
			}
			Exception error = null;
			ManualResetEvent done = new ManualResetEvent(false);
			work.Add(() =>
			{
				try { body(); }
				catch (Exception ex) { error = ex; }
				done.Set();
			});
			done.WaitOne();
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		private static Thread uiThread;

		/// <summary>A new log file path in a folder of its own; its LOG.conf holds the given lines.</summary>
		public static string NewLog(params string[] confLines)
		{
			string dir = Path.Combine(Path.GetTempPath(), "arlog-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllLines(Path.Combine(dir, "log.conf"), new[] { "startup.checkforupdates = false" }.Concat(confLines));
			return Path.Combine(dir, "log.db");
		}

		public static MainForm Start(params string[] args)
		{
			MainForm form = new MainForm(args);
			form.Show();
			Settle(form);
			return form;
		}

		/// <summary>Closes the window, answering a save prompt with answer.</summary>
		public static List<string> Close(MainForm form, DialogResult answer = DialogResult.No)
		{
			List<string> texts = Answer(() =>
			{
				form.Close();
				// A running list fill puts the close off until it has ended
				for (DateTime end = DateTime.Now.AddSeconds(10); form.Visible && DateTime.Now < end; )
					Pump(50);
			}, answer);
			form.Dispose();
			// The log is closed once the commands that the program leaves undisposed are finalized
			GC.Collect();
			GC.WaitForPendingFinalizers();
			return texts;
		}

		public static void Pump(int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		/// <summary>Pumps until the pending saves, searches and list fills are done.</summary>
		public static void Settle(MainForm form)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			Pump(300);
			while (DateTime.Now < end && (Get<bool>(form, "fillingList") || Get<System.ComponentModel.BackgroundWorker>(form, "backgroundFillList").IsBusy
				|| new[] { "searchTimeout", "saveTimeout", "viewstateTimeout" }.Any(t => Get<Unclassified.DelayedCall>(form, t).IsWaiting)))
				Pump(50);
			Pump(100);
		}

		/// <summary>
		/// Runs action and answers each message box it shows with answer, and each file dialog
		/// with file; returns the texts of the message boxes.
		/// </summary>
		public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK, string file = null)
		{
			List<string> texts = new List<string>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
				{
					if (dialog.GetType().Name == "MessageBoxForm")
					{
						texts.Add(Get<string>(dialog, "msgbox_text"));
						dialog.DialogResult = answer;
					}
					else if (dialog.AcceptButton != null && file == null)
						((Button) dialog.CancelButton).PerformClick();
					else if (dialog.AcceptButton != null)
					{
						// A file dialog: type the file name and press its open or save button
						Controls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
						((Button) dialog.AcceptButton).PerformClick();
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			return texts;
		}

		public static IEnumerable<Control> Controls(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control child in Controls(c))
					yield return child;
			}
		}

		/// <summary>Reads a field or property, public or not.</summary>
		public static T Get<T>(object obj, string name)
		{
			for (Type t = obj.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Members);
				if (f != null) return (T) f.GetValue(obj);
				PropertyInfo p = t.GetProperty(name, Members);
				if (p != null) return (T) p.GetValue(obj);
			}
			throw new MissingMemberException(obj.GetType().Name, name);
		}

		/// <summary>Calls a method, public or not, such as a control's OnLeave.</summary>
		public static object Call(object obj, string name, params object[] args)
		{
			for (Type t = obj as Type ?? obj.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(Members).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				if (m != null)
				{
					try { return m.Invoke(obj, args); }
					catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
				}
			}
			throw new MissingMethodException(obj.GetType().Name, name);
		}

		/// <summary>Gives the control's value a user would see: leaves the field as the user does.</summary>
		public static void Type(MainForm form, string field, string text)
		{
			Control c = Get<Control>(form, field);
			Call(c, "OnEnter", EventArgs.Empty);
			c.Text = text;
			Call(c, "OnLeave", EventArgs.Empty);
		}

		public static ListView List(MainForm form)
		{
			return Get<ListView>(form, "QsoList");
		}

		/// <summary>The calls of the list, top to bottom.</summary>
		public static string[] Calls(MainForm form)
		{
			return List(form).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		public static void Click(MainForm form, string item)
		{
			Get<ToolStripItem>(form, item).PerformClick();
		}

		/// <summary>Writes QSOs into a log through the program's database class.</summary>
		public static void Seed(string log, params Action<QSO>[] qsos)
		{
			Database db = new Database(log, null);
			foreach (Action<QSO> set in qsos)
			{
				QSO qso = new QSO(db);
				set(qso);
				qso.Save();
			}
			db.Commit();
			db.Close();
		}

		/// <summary>Reads rows of the log past the program, each row's values joined by |.</summary>
		public static List<string> Query(string log, string sql)
		{
			List<string> rows = new List<string>();
			using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + log))
			{
				conn.Open();
				using (SQLiteDataReader reader = new SQLiteCommand(sql, conn).ExecuteReader())
				{
					while (reader.Read())
						rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i).ToString())));
				}
			}
			return rows;
		}

		/// <summary>A date the given number of days ago, as the log stores it.</summary>
		public static string DaysAgo(int days)
		{
			return DateTime.Now.AddDays(-days).ToString("yyyy-MM-dd");
		}
	}
}
