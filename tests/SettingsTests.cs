/*
 * Tests change settings through the settings window and check the main window, then reopen the log
 * to see what was kept in its .conf file. The update check runs against a local HttpListener that
 * announces version 99.1 and counts requests, so tests can check when the program asks and when
 * the notice shows. Info and F1 are expected to show the assembly version in a message box.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AmateurRadioLog.Tests
{
	public class SettingsTests
	{
		private static SettingsForm OpenSettings(MainForm form)
		{
			Ui.Click(form, "toolSettings");
			// The short pump lets the settings window open before the form's settingsForm field is
			// read.
			Ui.Pump(100);
			return Ui.Get<SettingsForm>(form, "settingsForm");
		}

		[Fact]
		public void SettingsOfEachKindTakeEffectAndAreKept()
		{
			string log = Ui.NewLog();
			Ui.Seed(log, q => { q.call = "DL1ABC"; q.date = Ui.DaysAgo(3); q.freq = 14.2; q.qth = "Berlin"; q.remarks = "Notiz"; });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				SettingsForm settings = OpenSettings(form);
				Ui.Get<CheckBox>(settings, "checkShowColumnQTH").Checked = false;
				Ui.Get<NumericUpDown>(settings, "numericFreqPrecision").Value = 1;
				// The assertions below expect item 5 to add name to the saved filter fields and to
				// check toolMenuName.
				Ui.Get<CheckedListBox>(settings, "chklistFilterFields").SetItemChecked(5, true);
				TextBox mode = Ui.Get<TextBox>(settings, "textDefaultMode");
				mode.Text = "cw";
				// OnLeave is called so the typed mode is taken over, as when the user leaves the
				// field.
				Ui.Call(mode, "OnLeave", EventArgs.Empty);
				Ui.Call(settings, "OnKeyDown", new KeyEventArgs(Keys.Escape));
				Assert.False(settings.Visible);
				Ui.Settle(form);
				Assert.Equal(11, Ui.List(form).Columns.Count);
				// Subitem 3 shows the frequency with one decimal and subitem 10 shows remarks; the
				// hidden QTH column no longer sits between them.
				Assert.Equal("14,2|Notiz", Ui.List(form).Items[0].SubItems[3].Text + "|" + Ui.List(form).Items[0].SubItems[10].Text);
				Ui.Close(form);

				form = Ui.Start(log);
				Assert.Equal(11, Ui.List(form).Columns.Count);
				Assert.Equal("14,2", Ui.List(form).Items[0].SubItems[3].Text);
				Assert.True(Ui.Get<ToolStripMenuItem>(form, "toolMenuName").Checked);
				Ui.Click(form, "toolAdd");
				// The default mode was typed as "cw" and shows up upper-cased in a new entry.
				Assert.Equal("CW", Ui.Get<Control>(form, "Modebox").Text);
				Assert.True(OpenSettings(form).Visible);
				Ui.Close(form);
			});
			// The settings file is the log path with the .conf extension.
			Assert.Contains("startup.filter.fields = [\"call\", \"date\", \"dok\", \"name\"]", File.ReadAllLines(Path.ChangeExtension(log, ".conf")));
		}

		[Fact]
		public void HistoryTimeRangeAndAutoCommitSettingsTakeEffect()
		{
			string log = Ui.NewLog();
			// A 400-day-old QSO lies outside the default one-year range, so the list starts empty.
			Ui.Seed(log, q => { q.call = "DL1ABC"; q.date = Ui.DaysAgo(400); });
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(log);
				Assert.Empty(Ui.List(form).Items);
				SettingsForm settings = OpenSettings(form);
				Ui.Get<CheckBox>(settings, "checkUseHistory").Checked = false;
				Ui.Get<CheckBox>(settings, "checkShowTimeRange").Checked = false;
				Ui.Get<CheckBox>(settings, "checkAutoCommitMode").Checked = true;
				Ui.Settle(form);
				Assert.False(Ui.Get<ToolStripItem>(form, "toolHistoryBack").Available);
				Assert.False(Ui.Get<ToolStripItem>(form, "toolMenuTimeRange").Available);
				// With the time range turned off, the old QSO shows.
				Assert.Single(Ui.List(form).Items);
				Assert.True(Ui.Get<Database>(form, "db").AutoCommit);
				settings.Close();
				// Closing the settings window must not stop it from opening again.
				Assert.True(OpenSettings(form).Visible);
				Ui.Close(form);
			});
		}

		[Fact]
		public void NewerVersionShowsTheNoticeUntilItIsIgnored()
		{
			int port;
			// Port 0 lets the system pick a free port, which is then released and reused for the
			// HttpListener.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();
			HttpListener server = new HttpListener();
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			int requests = 0;
			// Every request gets the same answer naming version 99.1 and is counted. Closing the
			// listener makes GetContext throw, and that ends the loop.
			new Thread(() =>
			{
				while (server.IsListening)
				{
					try
					{
						HttpListenerContext context = server.GetContext();
						requests++;
						byte[] body = Encoding.UTF8.GetBytes("<update><version>99.1</version><website>http://127.0.0.1:" + port + "/</website></update>");
						context.Response.OutputStream.Write(body, 0, body.Length);
						context.Response.Close();
					}
					catch (HttpListenerException) { }
					catch (ObjectDisposedException) { }
				}
			}) { IsBackground = true }.Start();
			string url = "updates.url = \"http://127.0.0.1:" + port + "/update.xml\"";
			// NewLog writes "startup.checkforupdates = false" first, and the test relies on the
			// line given here overriding it.
			string log = Ui.NewLog("startup.checkforupdates = true", url);
			try
			{
				Ui.Run(() =>
				{
					MainForm form = Ui.Start(log);
					Control notice = Ui.Get<Control>(form, "infoLabel1");
					// The notice appears only after the server has answered, so the loop pumps for
					// up to 10 s.
					for (DateTime end = DateTime.Now.AddSeconds(10); !notice.Visible && DateTime.Now < end; )
						Ui.Pump(50);
					Assert.True(notice.Visible);
					Assert.Equal("Neue Version 99.1 ignorieren", Ui.Get<ToolStripItem>(form, "menuitemIgnoreVersion").Text);
					Ui.Click(form, "menuitemIgnoreVersion");
					Assert.False(notice.Visible);
					Ui.Close(form);

					form = Ui.Start(log);
					Ui.Pump(1000);
					// The second start still asks the server, which is why requests reaches 2, but
					// the ignored version keeps the notice hidden.
					Assert.False(Ui.Get<Control>(form, "infoLabel1").Visible);
					Ui.Close(form);
					Assert.Equal(2, requests);

					// Unticked, the program asks nothing
					form = Ui.Start(Ui.NewLog(url));
					Ui.Pump(1000);
					Ui.Close(form);
					Assert.Equal(2, requests);
				});
			}
			finally
			{
				// Runs even when an assertion fails, so the listener thread always stops.
				server.Close();
			}
		}

		[Fact]
		public void InfoShowsTheProgramAndItsVersion()
		{
			Ui.Run(() =>
			{
				MainForm form = Ui.Start(Ui.NewLog());
				string version = typeof(MainForm).Assembly.GetName().Version.ToString();
				// Both ways of opening the info are expected to show exactly one message box.
				Assert.Contains("Amateur Radio Log\nVersion " + version, Assert.Single(Ui.Answer(() => Ui.Click(form, "toolInfo"))));
				Assert.Contains("Version " + version, Assert.Single(Ui.Answer(() => Ui.Call(form, "OnKeyDown", new KeyEventArgs(Keys.F1)))));
				Ui.Close(form);
			});
		}
	}
}
