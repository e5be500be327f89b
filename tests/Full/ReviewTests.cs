using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using lanvavik;
using Xunit;

namespace Tests
{
	// Stored sessions through a logged-in Form1: the session list, the review pages (values
	// recomputed by the engine stand-in from the stored beats), the notes, the printable report,
	// the progress history and its report, and printing them through CUPS to its PDF printer.
	public class ReviewTests : IDisposable
	{
		readonly string cwd = Directory.GetCurrentDirectory();
		readonly Config config = CSH.MainConfig;
		readonly bool home = CSH.bStressSweeperHomeEdition;
		readonly bool dratemex = CSH.bDratemex;
		readonly string dir;

		public ReviewTests()
		{
			TestEnv.Init();
			dir = TestEnv.NewDir("review");
			Directory.SetCurrentDirectory(dir);
			CSH.MainConfig = new Config(true);
		}

		public void Dispose()
		{
			CSH.bStressSweeperHomeEdition = home;
			CSH.bDratemex = dratemex;
			CSH.MainConfig = config;
			Directory.SetCurrentDirectory(cwd);
		}

		static object Screen()
		{
			return typeof(Form1).GetField("ArrScreen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		static T Find<T>(Control c, string name) where T : Control
		{
			return (T)c.Controls.Find(name, true)[0];
		}

		static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (fi != null)
					return (T)fi.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		static List<float> Trend(GraphObject g)
		{
			return g.Plot.GraphTrend.AllTr.Cast<float>().ToList();
		}

		// The points a graph that keeps no whole trend holds (progress graphs, bands diagram).
		static List<float> Shown(GraphObject g)
		{
			return g.Plot.GraphTrend.Arr.Take(g.Plot.GraphTrend.Fill).ToList();
		}

		// The time (%) in the four score bands, as the summary's bands diagram holds it.
		static List<float> Bands(object page)
		{
			return Shown(Field<GraphObject>(page, "GraphScoreBands"));
		}

		// Runs a step; drive is called once with each modal window it opens (message box, dialog).
		// A failure while driving one closes it and fails the test once the step returns.
		static List<Form> Modal(Action step, Action<Form> drive)
		{
			List<Form> shown = new List<Form>();
			Exception failed = null;
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
			{
				timer.Tick += (s, e) => {
					foreach (Form f in new ArrayList(Application.OpenForms))
						if (f.Modal && f.Visible && !shown.Contains(f))
						{
							shown.Add(f);
							try
							{
								drive(f);
							}
							catch (Exception ex)
							{
								failed = failed ?? ex;
								f.DialogResult = DialogResult.Cancel;
							}
						}
				};
				timer.Start();
				step();
			}
			if (failed != null)
				throw failed;
			return shown;
		}

		// Signs in as the administrator of the new database and selects a new client.
		static long LogInWithClient(Form1 f)
		{
			f.Show();
			Find<TextBox>((Form)Screen(), "UserID").Text = "Admin";
			Find<TextBox>((Form)Screen(), "Password").Text = "";
			typeof(SwitchClient).GetMethod("Enter_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Screen(), new object[] { null, EventArgs.Empty });
			Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);

			ClientDB.stClient c = new ClientDB.stClient(0);
			c.FirstName = "Rita";
			// A name of this run's own, which its printed pages show (no letters PDF text joins
			// into ligatures).
			c.LastName = "Review" + new string(Guid.NewGuid().ToString("N").Substring(0, 5).Select(h => "abcdeghjkmnopqrs"[Convert.ToInt32(h.ToString(), 16)]).ToArray());
			c.UserID = "rita";
			c.Birthday = new DateTime(1975, 5, 6);
			long client = new ClientDB().AddRecord(ref c);
			SettingsDB.stSettings s = new SettingsDB.stSettings(0);
			s.ClientID = (int)client;
			s.SessionTime = 300;
			s.AccTime = 30;
			Assert.True(new SettingsDB().AddRecord(ref s));
			Form1.Current_Client.SetCurrentClient((int)client);
			return client;
		}

		// A session stored the way CurrentSession.SaveData stores a recording: the beats (RR, ms),
		// their times (QRS ticks) and the pacer's breathing reference at each beat (ECG), of a
		// person whose heart rate swings by swing bpm around hr with a breath of 10 s. Markers are
		// stored as SaveEvents stores them, at 20 s, 40 s, ...
		static long Session(long client, DateTime date, float hr, float swing, int seconds, int level, string note, params string[] markers)
		{
			List<short> rr = new List<short>();
			List<int> ticks = new List<int>();
			List<float> br = new List<float>();
			double t = 0;
			while (t < seconds * 1000.0)
			{
				double phase = 2 * Math.PI * t / 10000.0;
				short beat = (short)Math.Round(60000.0 / (hr + swing * Math.Sin(phase)));
				t += beat;
				rr.Add(beat);
				ticks.Add((int)t);
				br.Add((float)(50 + 50 * Math.Sin(phase)));
			}
			DataDB.stData d = new DataDB.stData(0);
			d.ClientID = client;
			d.DateCreate = date;
			d.Note = note;
			d.PartType = level;
			d.DeviceType = 3;
			d.SampleRate = 100;
			d.TestType = 1;
			d.Time = seconds;
			d.Window = 30;
			d.RR = rr.ToArray();
			d.QRS = ticks.ToArray();
			d.ECG = br.ToArray();
			long id = 0;
			Assert.True(new DataDB().AddRecord(ref d, ref id));
			for (int i = 0; i < markers.Length; i++)
			{
				EventDB.stEvent e = new EventDB.stEvent(0);
				e.DataID = id;
				e.Time = 20 * (i + 1);
				e.Note = markers[i];
				long eid = 0;
				Assert.True(new EventDB().AddRecord(ref e, ref eid));
			}
			return id;
		}

		static List<long> Stored(long client)
		{
			ArrayList list = new ArrayList();
			new DataDB().GetList((int)client, ref list, false);
			return list.Cast<DataDB.stData>().Select(d => d.DataID).ToList();
		}

		//----------------------------------------------------------------------------------------------
		// Printing: Mono's PrintDocument prints through libcups to the default CUPS queue, which
		// the README sets up as the cups-pdf printer; it leaves each job as a PDF in its folder.

		static string PdfFolder()
		{
			string out_ = "${HOME}/PDF";
			if (File.Exists("/etc/cups/cups-pdf.conf"))
				foreach (string l in File.ReadAllLines("/etc/cups/cups-pdf.conf"))
					if (l.StartsWith("Out "))
						out_ = l.Substring(4).Trim();
			return out_.Replace("${HOME}", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
		}

		static string Run(string exe, string args)
		{
			ProcessStartInfo si = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			using (Process p = Process.Start(si))
			{
				string o = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return o;
			}
		}

		// Runs a step that prints through the program's print dialog (answered with its OK
		// button) and returns the pages' text of the PDF the job leaves: the new one that names
		// the client (several test runs may print at once).
		static string[] PrintToPdf(Action step)
		{
			Assert.True(PrinterSettings.InstalledPrinters.Count > 0 && new PrinterSettings().IsValid,
				"No default printer: printing needs CUPS running with the cups-pdf queue as its default " +
				"(README, Install: apt-get install cups printer-driver-cups-pdf poppler-utils; cupsd; " +
				"lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd; lpadmin -d PDF).");
			string folder = PdfFolder();
			HashSet<string> seen = new HashSet<string>(Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0]);

			List<Form> dialogs = Modal(step, d => {
				foreach (Button b in d.Controls.OfType<Button>())
					if (b.Text == "OK")
						b.PerformClick();
				// Not taken (no printer to print on): closed, so the step ends and the test fails.
				if (d.DialogResult != DialogResult.OK)
					d.DialogResult = DialogResult.Cancel;
			});
			Assert.Equal("Print", Assert.Single(dialogs).Text);

			string name = Form1.Current_Client.tClient.GetName();
			Stopwatch clock = Stopwatch.StartNew();
			while (clock.ElapsedMilliseconds < 60000)
			{
				Thread.Sleep(300);
				if (!Directory.Exists(folder))
					continue;
				foreach (string pdf in Directory.GetFiles(folder, "*.pdf").Where(p => !seen.Contains(p)))
				{
					// Ghostscript writes it in place: complete once it ends with its %%EOF.
					byte[] bytes = File.ReadAllBytes(pdf);
					if (!System.Text.Encoding.ASCII.GetString(bytes, Math.Max(0, bytes.Length - 32), Math.Min(32, bytes.Length)).Contains("%%EOF"))
						continue;
					string text = Run("pdftotext", "-layout \"" + pdf + "\" -");
					seen.Add(pdf);
					if (text.Contains(name))
					{
						File.Delete(pdf);
						return text.Split('\f').Where(p => p.Trim() != "").ToArray();
					}
				}
			}
			Assert.Fail("The print job left no PDF in " + folder + " within a minute (lpstat -W all -o; /var/log/cups/error_log).");
			return null;
		}

		//----------------------------------------------------------------------------------------------

		[Fact]
		public void SessionListSelectsAllDeletesTheSelectedAndOpensTheFirstForReview()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				Session(client, new DateTime(2026, 4, 1, 8, 0, 0), 65, 4, 90, 0, "morning");
				Session(client, new DateTime(2026, 4, 2, 8, 0, 0), 65, 4, 120, 1, "after run");
				long third = Session(client, new DateTime(2026, 4, 3, 8, 0, 0), 65, 4, 150, 2, "evening");

				f.SendCommand(tCommands.ID_SESSION);
				Assert.Equal((int)tScreen.SELECTSESSION_PAGE, f.CurrentPage);
				SelectSession page = Assert.IsType<SelectSession>(Screen());
				ListView list = Find<ListView>(page, "ClientList");
				// Newest first: date, length, difficulty and the session's note; the first row is
				// selected.
				Assert.Equal(new[] { "evening", "after run", "morning" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
				Assert.Equal(Score.LevelName(1), list.Items[1].SubItems[2].Text);
				Assert.Equal(Form1.Current_Session.GetSessionLength(120, true), list.Items[1].SubItems[1].Text);
				Assert.Equal(new[] { 0 }, list.SelectedIndices.Cast<int>());

				f.SendCommand(tCommands.ID_SELECT_ALL);
				Assert.Equal(3, list.SelectedItems.Count);

				// Delete asks first; No keeps them all.
				list.Items[0].Selected = false;
				List<Form> asked = Modal(() => f.SendCommand(tCommands.ID_DELETE_SESSION), m => m.DialogResult = DialogResult.No);
				Assert.Single(asked);
				Assert.Equal(3, Stored(client).Count);
				asked = Modal(() => f.SendCommand(tCommands.ID_DELETE_SESSION), m => m.DialogResult = DialogResult.Yes);
				Assert.Equal(StringRS.GetString(StringID.IDS_DELETE_SELECTED), Field<string>(Assert.Single(asked), "msgbox_text"));
				Assert.Equal(new[] { third }, Stored(client));
				Assert.Equal(new[] { "evening" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));

				f.SendCommand(tCommands.ID_VIEW_SELECTED);
				Assert.Equal((int)tScreen.REVIEW_PAGE, f.CurrentPage);
				SessionSummary review = Assert.IsType<SessionSummary>(Screen());
				Assert.Equal((int)third, review.ClientID);
				Assert.Equal("evening", Find<TextBox>(review, "Note").Text);
			}
		}

		[Fact]
		public void ReviewRecomputesTheStoredBeatsAndSavesTheEditedNote()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				// Breathing at 6 a minute swings the heart rate with it; a steady heart rate does not.
				long calm = Session(client, new DateTime(2026, 4, 1, 8, 0, 0), 60, 8, 180, 0, "calm");
				long steady = Session(client, new DateTime(2026, 4, 2, 8, 0, 0), 80, 0, 180, 0, "steady");

				f.SetPage(tScreen.REVIEW_PAGE, (int)calm);
				SessionSummary review = Assert.IsType<SessionSummary>(Screen());
				List<float> hr = Trend(Field<GraphObject>(review, "GraphRaw"));
				List<float> score = Trend(Field<GraphObject>(review, "GraphScore"));
				float[] spectrum = Field<GraphObject>(review, "GraphSpectrum").Plot.GraphTrend.Arr;
				List<float> bands = Bands(review);
				// The heart rate of the stored beats.
				Assert.InRange(hr.Average(), 59f, 62f);
				Assert.InRange(hr.Max(), 66f, 69f);
				// The score counts once the 30 s window is full; the spectrum peaks at the breath
				// (0.1 Hz, bin 26 of 128 up to 0.5 Hz); the time in the four bands adds up to 100%.
				Assert.True(score.Take(20).All(v => v <= 0));
				Assert.True(score.Max() > 10);
				Assert.Equal(128, spectrum.Length);
				Assert.InRange(Array.IndexOf(spectrum, spectrum.Max()), 25, 27);
				Assert.Equal(4, bands.Count);
				Assert.Equal(100f, bands.Sum(), 1);
				Assert.True(bands[0] < 100);
				Assert.Equal("calm", Find<TextBox>(review, "Note").Text);

				Find<TextBox>(review, "Note").Text = "calm, then yawned";
				f.SendCommand(tCommands.ID_SAVE);
				DataDB.stData d = new DataDB.stData(0);
				Assert.True(new DataDB().GetRecord((int)calm, ref d));
				Assert.Equal("calm, then yawned", d.Note);

				// Heart rate and score alone, of the same session.
				f.SendCommand(tCommands.ID_HR_SCORE_GRAPHS);
				Assert.Equal((int)tScreen.REVIEW_PAGE2, f.CurrentPage);
				SessionSummary2 review2 = Assert.IsType<SessionSummary2>(Screen());
				Assert.Equal(hr.Count, Trend(Field<GraphObject>(review2, "GraphRaw")).Count);
				Assert.Equal(score.Max(), Trend(Field<GraphObject>(review2, "GraphScore")).Max(), 3);
				// A session that cannot be read shows no beats, not those of the one before.
				f.SetPage(tScreen.REVIEW_PAGE2, (int)steady + 1000);
				Assert.Empty(Trend(Field<GraphObject>(Assert.IsType<SessionSummary2>(Screen()), "GraphRaw")));

				// The steady session: its own heart rate, no score, all the time in the low band.
				f.SetPage(tScreen.REVIEW_PAGE, (int)steady);
				review = Assert.IsType<SessionSummary>(Screen());
				Assert.True(Trend(Field<GraphObject>(review, "GraphRaw")).All(v => v == 80f));
				Assert.True(Trend(Field<GraphObject>(review, "GraphScore")).All(v => v <= 0));
				Assert.Equal(new[] { 100f, 0f, 0f, 0f }, Bands(review));
			}
		}

		[Fact]
		public void ReviewGraphsSpanTheWholeSessionAndItsBandsHoldItsScore()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				long id = Session(client, new DateTime(2026, 4, 1, 8, 0, 0), 60, 8, 90, 0, "");
				f.SetPage(tScreen.REVIEW_PAGE, (int)id);
				// Two points a second, as the time axis counts them, up to the last beat at 90 s.
				Assert.InRange(Trend(Field<GraphObject>(Screen(), "GraphRaw")).Count, 179, 182);
				// A score that builds up over minutes is still low after 90 s, and so is all its time.
				Assert.Equal(Score.ZoneName(0, 0), Score.ZoneName(0, Draws.Score()));
				Assert.Equal(new[] { 100f, 0f, 0f, 0f }, Bands(Screen()));
			}
		}

		[Fact]
		public void EditNoteOnTheReviewStoresTheEditedMarker()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				long id = Session(client, new DateTime(2026, 4, 1, 8, 0, 0), 62, 5, 90, 0, "", "sigh", "cough");
				f.SetPage(tScreen.REVIEW_PAGE, (int)id);
				Assert.IsType<SessionSummary>(Screen());

				List<Form> shown = Modal(() => f.SendCommand(tCommands.ID_EDIT_NOTE), d => {
					ListBox notes = Find<ListBox>(d, "NoteList");
					Assert.Equal(2, notes.Items.Count);
					Assert.Contains("cough", notes.Items[1].ToString());
					notes.SelectedIndex = 1;
					Find<TextBox>(d, "NoteText").Text = "coughed twice";
					Find<Button>(d, "SaveButton").PerformClick();
				});
				Assert.IsType<EditNoteDlg>(Assert.Single(shown));

				List<EventDB.stEvent> stored = new List<EventDB.stEvent>();
				new EventDB().GetList(id, ref stored, false);
				Assert.Equal(new[] { "sigh", "coughed twice" }, stored.Select(e => e.Note));
				Assert.Equal(new[] { 20f, 40f }, stored.Select(e => e.Time));
			}
		}

		[Fact]
		public void PrintableReportOfAStoredSessionPrintsItsPageAsPdf()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				long id = Session(client, new DateTime(2026, 4, 1, 8, 0, 0), 60, 8, 180, 1, "slow breaths");
				f.SetPage(tScreen.REVIEW_PAGE, (int)id);
				int points = Trend(Field<GraphObject>(Screen(), "GraphRaw")).Count;
				f.SendCommand(tCommands.ID_PRINTABLE_REPORT);
				Assert.Equal((int)tScreen.REVIEWREPORT_PAGE, f.CurrentPage);
				SessionReport page = Assert.IsType<SessionReport>(Screen());
				// The page's report holds the session recomputed from its beats, as the review.
				PrintSessionReport report = Field<PrintSessionReport>(page, "Report");
				Assert.Equal(points, Field<ArrayList>(report, "HRT").Count);
				Assert.InRange(Field<int>(report, "iMeanHR"), 59, 62);
				Assert.Equal(1, Field<int>(report, "Level"));

				string[] pages = PrintToPdf(() => f.SendCommand(tCommands.ID_PRINT_REPORT));
				string text = Assert.Single(pages);
				Assert.Contains(StringRS.GetString(StringID.SESSION_RESULTS), text);
				Assert.Contains(Form1.Current_Client.tClient.GetName(), text);
				Assert.Contains(Score.LevelName(1), text);
				// The note the review page handed over; at the foot of the page, it is on the paper
				// only when text and lines are placed in the same units.
				Assert.Contains("slow breaths", text);
				Assert.Contains(Field<int>(report, "iMeanHR").ToString(), text);
			}
		}

		[Fact]
		public void KeyCardPrintsTheKeyAndItsLetter()
		{
			using (Form1 f = new Form1())
			{
				LogInWithClient(f);
				// The key: this run's own name, by which PrintToPdf knows its PDF.
				Form1.MainDataService.Tag = Form1.Current_Client.tClient.GetName();
				f.SetPage(tScreen.PRINTKEY_PAGE);
				string text = Assert.Single(PrintToPdf(() => f.SendCommand(tCommands.ID_PRINT_REPORT)));
				Assert.Contains(StringRS.GetString(StringID.ID_PRINTKEY6) + Form1.MainDataService.Tag, text);
				Assert.Contains(StringRS.GetString(StringID.ID_PRINTKEY1).Split(' ')[0], text);
			}
		}

		[Fact]
		public void ProgressHistoryShowsEachSessionOldestFirstAndItsReportPrintsAsPdf()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				Session(client, new DateTime(2026, 4, 3, 8, 0, 0), 60, 8, 120, 2, "");
				Session(client, new DateTime(2026, 4, 1, 8, 0, 0), 75, 2, 120, 0, "");
				Session(client, new DateTime(2026, 4, 2, 8, 0, 0), 68, 5, 120, 1, "");

				f.SendCommand(tCommands.ID_SESSION);
				f.SendCommand(tCommands.ID_VIEW_HISTORY);
				Assert.Equal((int)tScreen.VIEWHISTORY_PAGE, f.CurrentPage);
				ViewHistory history = Assert.IsType<ViewHistory>(Screen());
				// One point a session, oldest first, with the values the engine gives each one's beats.
				List<float> hr = Shown(Field<GraphObject>(history, "GraphRaw"));
				Assert.Equal(3, hr.Count);
				Assert.InRange(hr[0], 74f, 76f);
				Assert.InRange(hr[1], 67f, 69.5f);
				Assert.InRange(hr[2], 59f, 61.5f);
				List<float> rsa = Shown(Field<GraphObject>(history, "GraphScore"));
				Assert.True(rsa[0] < rsa[1] && rsa[1] < rsa[2]);
				Assert.Equal(new[] { 0, 1, 2 }, Form1.Current_Session.ProgressArr.Cast<tProgress>().Select(p => p.Difficulty));

				// The two-graph page: RSA with consistency, and the score bands, a session each.
				f.SendCommand(tCommands.ID_VIEW_HISTORY2);
				ViewHistory2 history2 = Assert.IsType<ViewHistory2>(Screen());
				ArrayList pairs = Field<ArrayList>(Field<GraphObject>(history2, "GraphRaw").Plot, "TickArr");
				Assert.Equal(rsa, pairs.Cast<tProgress2>().Select(p => p.V1));
				Assert.Equal(3, Field<ArrayList>(Field<GraphObject>(history2, "GraphScore").Plot, "TickArr").Count);
				f.SendCommand(tCommands.ID_VIEW_HISTORY_REPORT);
				Assert.Equal((int)tScreen.VIEWHISTORYREPORT_PAGE, f.CurrentPage);
				Assert.IsType<ViewReport>(Screen());

				string text = Assert.Single(PrintToPdf(() => f.SendCommand(tCommands.ID_PRINT_REPORT)));
				Assert.Contains(StringRS.GetString(StringID.IDS_SESSION_REPORT), text);
				Assert.Contains(Form1.Current_Client.tClient.GetName(), text);
				Assert.Contains(Form1.Current_Session.GetDates(), text);
				Assert.Contains(StringRS.GetString(StringID.IDS_SESSION_TIME_MIN), text);
			}
		}

		[Fact]
		public void HomeEditionOpensItsOwnReviewHistoryAndReportPages()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				CSH.bStressSweeperHomeEdition = true;
				Session(client, new DateTime(2026, 4, 1, 8, 0, 0), 70, 3, 120, 0, "first try");
				long id = Session(client, new DateTime(2026, 4, 2, 8, 0, 0), 60, 8, 120, 0, "second try");

				f.SetPage(tScreen.REVIEW_PAGE, (int)id);
				SessionSummarySSH review = Assert.IsType<SessionSummarySSH>(Screen());
				int points = Trend(Field<GraphObject>(review, "GraphRaw")).Count;
				Assert.True(points > 0);
				Assert.Equal("second try", Find<TextBox>(review, "Note").Text);

				f.SendCommand(tCommands.ID_PRINTABLE_REPORT);
				Assert.Equal((int)tScreen.REVIEWREPORT_PAGE, f.CurrentPage);
				SessionReportSSH report = Assert.IsType<SessionReportSSH>(Screen());
				Assert.Equal(points, Field<ArrayList>(Field<PrintSessionReport>(report, "Report"), "HRT").Count);

				f.SendCommand(tCommands.ID_SESSION);
				f.SendCommand(tCommands.ID_VIEW_HISTORY);
				ViewHistorySSH history = Assert.IsType<ViewHistorySSH>(Screen());
				Assert.Equal(2, Shown(Field<GraphObject>(history, "GraphSust")).Count);
				// The history report prints one page through PrintViewReportSSH.
				string text = Assert.Single(PrintToPdf(() => f.SendCommand(tCommands.ID_PRINT_REPORT)));
				Assert.Contains(Form1.Current_Client.tClient.GetName(), text);
				Assert.Contains(Form1.Current_Session.GetDates(), text);
				Assert.Contains(StringRS.GetString("Page"), text);

				f.SendCommand(tCommands.ID_VIEW_HISTORY_REPORT);
				Assert.Equal((int)tScreen.VIEWHISTORYREPORT_PAGE, f.CurrentPage);
				Assert.IsType<ViewReportSSH>(Screen());
				text = Assert.Single(PrintToPdf(() => f.SendCommand(tCommands.ID_PRINT_REPORT)));
				Assert.Contains(StringRS.GetString(StringID.ID_SESSION_PROGRESS), text);
			}
		}

		[Fact]
		public void DeleteOnTheReviewRemovesTheSessionAndReturnsToTheList()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				long kept = Session(client, new DateTime(2026, 4, 1, 8, 0, 0), 64, 4, 60, 0, "kept");
				long gone = Session(client, new DateTime(2026, 4, 2, 8, 0, 0), 64, 4, 60, 0, "gone");
				f.SendCommand(tCommands.ID_SESSION);
				f.SendCommand(tCommands.ID_VIEW_SELECTED);
				Assert.Equal((int)gone, Assert.IsType<SessionSummary>(Screen()).ClientID);

				List<Form> asked = Modal(() => f.SendCommand(tCommands.ID_DELETE_SESSION), m => m.DialogResult = DialogResult.Yes);
				Assert.Equal(StringRS.GetString(StringID.SESSION_DELETE_QUESTION), Field<string>(Assert.Single(asked), "msgbox_text"));
				Assert.Equal(new[] { kept }, Stored(client));
				Assert.Equal((int)tScreen.SELECTSESSION_PAGE, f.CurrentPage);
				ListView list = Find<ListView>(Assert.IsType<SelectSession>(Screen()), "ClientList");
				Assert.Equal(new[] { "kept" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text));
			}
		}

		[Fact]
		public void HistoryReportPrintsFiftySessionsAPage()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				for (int i = 0; i < 51; i++)
					Session(client, new DateTime(2026, 1, 1, 8, 0, 0).AddDays(i), 70 - i / 5f, 4, 45, 0, "");
				f.SendCommand(tCommands.ID_SESSION);
				f.SendCommand(tCommands.ID_VIEW_HISTORY);
				Assert.Equal(51, Form1.Current_Session.ProgressArr.Count);
				// The page shows the first fifty.
				Assert.Equal(50, Shown(Field<GraphObject>(Assert.IsType<ViewHistory>(Screen()), "GraphRaw")).Count);
				f.SendCommand(tCommands.ID_VIEW_HISTORY_REPORT);

				string[] pages = PrintToPdf(() => f.SendCommand(tCommands.ID_PRINT_REPORT));
				Assert.Equal(2, pages.Length);
				Assert.All(pages, p => Assert.Contains(Form1.Current_Client.tClient.GetName(), p));
			}
		}

		[Fact]
		public void ReviewPanelShowsTheResultsAndStarsWhereThereIsNoScore()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				long calm = Session(client, new DateTime(2026, 4, 1, 8, 0, 0), 60, 8, 180, 1, "");
				long steady = Session(client, new DateTime(2026, 4, 2, 8, 0, 0), 80, 0, 180, 1, "");
				// The edition whose summary has the results panel beside the graphs.
				CSH.bDratemex = true;

				f.SetPage(tScreen.REVIEW_PAGE, (int)calm);
				SSH_Panel panel = Field<SSH_Panel>(Screen(), "ssH_Panel1");
				Assert.Equal(Form1.Current_Session.GetSessionLength(180, true), panel.Duration.Parameter.Text);
				Assert.InRange(int.Parse(panel.MeanHR.Parameter.Text), 59, 62);
				int score = (int)Draws.Score();
				Assert.True(score > 0);
				Assert.Equal(Score.ZoneName(1, score) + "\n(" + score + ")", panel.Score.Parameter.Text);
				Assert.Equal(Score.LevelName(1), panel.Difficulty.Parameter.Text);

				f.SetPage(tScreen.REVIEW_PAGE, (int)steady);
				panel = Field<SSH_Panel>(Screen(), "ssH_Panel1");
				Assert.Equal("80", panel.MeanHR.Parameter.Text);
				Assert.Equal("***\n(0)", panel.Score.Parameter.Text);
				Assert.Equal("***\n(0)", panel.Capability.Parameter.Text);
			}
		}
	}
}
