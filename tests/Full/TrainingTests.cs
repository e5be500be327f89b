using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BleStandIn;
using lanvavik;
using Xunit;

namespace Tests
{
	// The live session (Training) and the preview after it, through a logged-in Form1 on a
	// temporary working directory, on the engine stand-in's simulated sensor, in real time.
	public class TrainingTests : IDisposable
	{
		// The engine stand-in's own export: 1 opens the driver's module licence, which nothing in
		// the program can (Open answers 100 until then); 0 shuts it again.
		[DllImport("htdraws")]
		static extern void OpenModuleForTest(int open);

		readonly string cwd = Directory.GetCurrentDirectory();
		readonly Config config = CSH.MainConfig;
		readonly string dir;

		public TrainingTests()
		{
			TestEnv.Init();
			dir = TestEnv.NewDir("training");
			Directory.SetCurrentDirectory(dir);
			CSH.MainConfig = new Config(true);
			// The sensor a fresh start has (Form1.OpenConfig keeps the last one when the new
			// database has no config row).
			Form1.ST = new ConfigDB.stConfig(0);
			OpenModuleForTest(1);
		}

		public void Dispose()
		{
			// No session left running (see Abort).
			Assert.False(Screen() is Training t && Field<System.Windows.Forms.Timer>(t, "myTimer").Enabled);
			OpenModuleForTest(0);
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

		static Training Live()
		{
			return Assert.IsType<Training>(Screen());
		}

		static GraphObject Graph(string name)
		{
			return Field<GraphObject>(Live(), name);
		}

		// A wait ends as soon as its condition holds; the limit only ends a test that fails.
		const int Limit = 120000;

		// Lets the window's timers run (the session ticks on the UI thread) until done or ms pass.
		static bool Run(Func<bool> done, int ms)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!done())
			{
				if (clock.ElapsedMilliseconds > ms)
					return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		// Runs a step and answers every message box it opens with answer; returns their texts.
		static List<string> Answer(Action step, DialogResult answer)
		{
			return TestEnv.Drive(step, answer, other: d => { });
		}

		// Ends a session as the user does (Abort, Yes). A test leaves none running: the page of one
		// would keep its timer after the window is disposed and take the sensor's samples of the next.
		static void Abort(Form1 f)
		{
			Answer(() => f.SendCommand(tCommands.ID_ABORT_SESSION), DialogResult.Yes);
		}

		delegate void Edit(ref SettingsDB.stSettings s);

		// Signs in as the administrator of the new database and selects a new client whose
		// settings row (the way the settings screen stores it) skips the pre-session page.
		static long LogInWithClient(Form1 f, Edit settings = null)
		{
			Find<TextBox>((Form)Screen(), "UserID").Text = "Admin";
			Find<TextBox>((Form)Screen(), "Password").Text = "";
			typeof(SwitchClient).GetMethod("Enter_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Screen(), new object[] { null, EventArgs.Empty });
			Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);

			ClientDB.stClient c = new ClientDB.stClient(0);
			c.FirstName = "Tess";
			c.LastName = "Trainee";
			c.UserID = "tess";
			c.Birthday = new DateTime(1980, 2, 3);
			long client = new ClientDB().AddRecord(ref c);
			SettingsDB.stSettings s = new SettingsDB.stSettings(0);
			s.ClientID = (int)client;
			s.SessionTime = 300;
			s.AccTime = 30;
			s.SetShowPacer();
			s.DontShowNext();
			if (settings != null)
				settings(ref s);
			Assert.True(new SettingsDB().AddRecord(ref s));
			Form1.Current_Client.SetCurrentClient((int)client);
			return client;
		}

		// Run new session from the client's page: the training page opens on the driver.
		static Training Start(Form1 f)
		{
			f.Show();
			f.SendCommand(tCommands.ID_RUN_NEW);
			Assert.Equal((int)tScreen.TRAINING_PAGE, f.CurrentPage);
			Training t = Live();
			Assert.True(Field<bool>(t, "bDriverOpen"));
			return t;
		}

		static int Rows(long client)
		{
			ArrayList list = new ArrayList();
			new DataDB().GetList((int)client, ref list, false);
			return list.Count;
		}

		// A note typed during the recording, as NoteDlg's Save button takes it.
		static void AddNote(Form1 f, string text)
		{
			f.SendCommand(tCommands.ID_ADD_NOTE);
			NoteDlg note = Field<NoteDlg>(Live(), "NotesDlg");
			Assert.True(note.Visible);
			Find<TextBox>(note, "NoteText").Text = text;
			Find<BitmapButton>(note, "SaveButton").PerformClick();
			Assert.False(note.Visible);
		}

		//----------------------------------------------------------------------------------------------

		[Fact]
		public void RestartDropsTheRecordingSoFarAndItsNotes()
		{
			using (Form1 f = new Form1())
			{
				LogInWithClient(f);
				Training t = Start(f);
				GraphObject hr = Graph("Graph1");
				BarObject bar = Field<BarObject>(t, "Bar");
				HashSet<float> pacer = new HashSet<float>();
				// Before recording: the heart rate of the resting person the stand-in simulates, the
				// pulse wave in the status bar and the moving pacer bar.
				Assert.True(Run(() => { pacer.Add(bar.Plot.Val); return hr.Plot.GraphTrend.AllTr.Count > 0 && f.StatusBar.Plot.GraphTrend.Fill > 0 && pacer.Count > 5; }, Limit));
				Assert.InRange(hr.Plot.GraphTrend.LastVal, 45f, 100f);
				Assert.False(f.StatusBar.SessionProgress.Visible);
				Assert.False(Form1.MainWindow.StopSession.Enabled);

				f.SendCommand(tCommands.ID_START_RECORD);
				Assert.True(Field<bool>(t, "bRecord"));
				Assert.True(f.StatusBar.SessionProgress.Visible);
				Assert.True(Form1.MainWindow.StopSession.Enabled);
				Assert.True(Run(() => Draws.GetHRTSize() > 1 && hr.Plot.GraphTrend.AllTr.Count > 0, Limit));
				// A note is timed from the start of the recording to when its dialog opened; one
				// cancelled (and not kept when asked) is dropped.
				double before = (DateTime.Now - Training.StartRecordTime).TotalSeconds;
				AddNote(f, "restless");
				double after = (DateTime.Now - Training.StartRecordTime).TotalSeconds;
				EventDB.stEvent note = Assert.Single(Form1.Current_Session.EventArr, e => e.Note == "restless");
				Assert.InRange(note.Time, before, after);
				f.SendCommand(tCommands.ID_ADD_NOTE);
				NoteDlg dlg = Field<NoteDlg>(t, "NotesDlg");
				Find<TextBox>(dlg, "NoteText").Text = "never mind";
				List<string> asked = Answer(() => Find<BitmapButton>(dlg, "CloseButton").PerformClick(), DialogResult.No);
				Assert.Equal(new[] { StringRS.GetString(StringID.YouInputNoteContinues) }, asked);
				Assert.False(dlg.Visible);
				Assert.DoesNotContain(Form1.Current_Session.EventArr, e => e.Note == "never mind");
				int beats = Draws.GetHRTSize();
				int points = hr.Plot.GraphTrend.AllTr.Count;

				f.SendCommand(tCommands.ID_RESTART_SESSION);
				Assert.DoesNotContain(Form1.Current_Session.EventArr, e => e.Note == "restless");
				Assert.True(Draws.GetHRTSize() < beats);
				Assert.True(hr.Plot.GraphTrend.AllTr.Count < points);
				Assert.True(Field<bool>(t, "bRecord"));
				Assert.InRange((DateTime.Now - Training.StartRecordTime).TotalSeconds, 0, 1);
				Abort(f);
			}
		}

		[Fact]
		public void RecordingEndsAtTheSetLengthAndSaveStoresTheSessionForTheClient()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f, (ref SettingsDB.stSettings s) => s.DifLevel = 1);
				Training t = Start(f);
				// Shorter than the 5 minutes the settings offer, to keep the test short; long enough
				// for the 40 beats a session needs to be kept.
				CSH.MainConfig.stSettings.nTrainingLen = 50;
				f.SendCommand(tCommands.ID_START_RECORD);
				Assert.True(Run(() => Draws.GetHRTSize() > 1, Limit));
				AddNote(f, "deep breath");

				// The score starts once the spectrum window (AccTime, 30 s) is full; then the spectrum
				// and the time in each score band can be viewed.
				GraphObject score = Graph("GraphScore");
				Assert.True(Run(() => score.Plot.GraphTrend.LastVal > 0, Limit));
				Assert.True(score.Plot.Visible);
				f.SendCommand(tCommands.ID_SPECTRUM);
				GraphObject spectrum = Graph("GraphSpectrum");
				Assert.True(spectrum.Plot.Visible);
				Assert.False(score.Plot.Visible);
				Assert.True(Run(() => spectrum.Plot.GraphTrend.Fill == 128 && spectrum.Plot.GraphTrend.Arr.Max() > 0, Limit));
				f.SendCommand(tCommands.ID_SCORE_BANDS);
				GraphObject bands = Graph("GraphScoreBands");
				Assert.True(bands.Plot.Visible);
				Assert.False(spectrum.Plot.Visible);
				Assert.True(Run(() => bands.Plot.GraphTrend.Fill == 4 && Math.Abs(bands.Plot.GraphTrend.Arr.Take(4).Sum() - 100f) < 0.05f, Limit));

				Assert.True(Run(() => f.CurrentPage == (int)tScreen.PREVIEW_PAGE, Limit));
				Assert.True(Training.StartRecordTime.AddSeconds(50) <= DateTime.Now);
				Assert.IsType<SessionSummary>(Screen());
				Assert.Equal(0, Rows(client));
				// The preview's graphs and report are the preview's pages, of this recording.
				f.SendCommand(tCommands.ID_HR_SCORE_GRAPHS);
				Assert.Equal((int)tScreen.PREVIEW_PAGE2, f.CurrentPage);
				f.SendCommand(tCommands.ID_SESSION_SUMMARY);
				f.SendCommand(tCommands.ID_PRINTABLE_REPORT);
				Assert.Equal((int)tScreen.PREVIEWREPORT_PAGE, f.CurrentPage);
				f.SendCommand(tCommands.ID_SESSION_SUMMARY);
				f.SendCommand(tCommands.ID_SAVE);
				Assert.Equal((int)tScreen.SELECTSESSION_PAGE, f.CurrentPage);

				// The row holds the recorded beats (RR) with their times (ticks) and the session's
				// parameters, and the note goes with it.
				ArrayList list = new ArrayList();
				new DataDB().GetList((int)client, ref list, false);
				DataDB.stData d = (DataDB.stData)Assert.Single(list.ToArray());
				Assert.True(new DataDB().GetRecord((int)d.DataID, ref d));
				Assert.InRange(d.RR.Length, 41, 100);
				Assert.Equal(d.RR.Length, d.QRS.Length);
				for (int i = 1; i < d.RR.Length; i++)
				{
					Assert.InRange(d.RR[i], (short)500, (short)1500);
					Assert.InRange(d.QRS[i] - d.QRS[i - 1] - d.RR[i], -1, 1);
				}
				Assert.InRange(d.Time, 47, 51);
				Assert.Equal(30, d.Window);
				Assert.Equal(1, d.PartType);
				List<EventDB.stEvent> events = new List<EventDB.stEvent>();
				new EventDB().GetList(d.DataID, ref events, false);
				Assert.Contains(events, e => e.Note == "deep breath" && e.Time > 0 && e.Time < 5);
			}
		}

		[Fact]
		public void DontSaveLeavesNoSessionAndTheFeedbackImageAndBandSoundsFollowTheScore()
		{
			Directory.CreateDirectory(Path.Combine(dir, "images"));
			using (Bitmap b = new Bitmap(120, 80))
				b.Save(Path.Combine(dir, "images", "lake.png"), ImageFormat.Png);
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f, (ref SettingsDB.stSettings s) => {
					s.SetFBImage();
					s.FB_Image = "lake.png";
					s.FB_Score = 0;
					s.SetScoreAudio();
					s.Low = "low.wav";
					s.Med = "med.wav";
					s.High = "high.wav";
					s.Superb = "superb.wav";
				});
				Training t = Start(f);
				CSH.MainConfig.stSettings.nTrainingLen = 50;
				f.SendCommand(tCommands.ID_START_RECORD);

				// The feedback view: the client's image, its opacity rising with the score above the
				// feedback threshold.
				f.SendCommand(tCommands.ID_TRAINING_SUMMARY);
				FeedBackForm fb = Field<FeedBackForm>(t, "FBF");
				Assert.True(fb.Visible);
				Assert.NotNull(fb.panel1.FImage);
				Assert.False(Graph("Graph1").Plot.Visible);
				Assert.True(Run(() => Field<float>(fb.panel1, "Opacity") > FeedBackForm.MinimalOpacity + 0.05f, Limit));
				float opacity = Field<float>(fb.panel1, "Opacity");
				Assert.Equal(Math.Min(1, FeedBackForm.MinimalOpacity + Field<float>(t, "fFBScoreFB") / (100 - FeedBackForm.MinimalOpacity)), opacity, 3);
				// With the score, its band's sound has played: Core.PlaySound returned through the
				// winmm stand-in (a failing call would have left the band unset).
				Assert.True(CSH.MainConfig.stSettings.bScoreAudio);
				Assert.True(Run(() => Field<int>(t, "OldBand") >= 0, Limit));
				Assert.InRange(Field<int>(t, "OldBand"), 0, 3);

				Assert.True(Run(() => f.CurrentPage == (int)tScreen.PREVIEW_PAGE, Limit));
				Assert.True(Draws.GetHRTSize() > 40);
				f.SendCommand(tCommands.ID_DONT_SAVE);
				Assert.Equal((int)tScreen.SELECTSESSION_PAGE, f.CurrentPage);
				Assert.Equal(0, Rows(client));
			}
		}

		// The subliminal view: the client's text flashed over the client's image, for the set
		// duration, whenever the score is at the set level (0 here: always).
		[Fact]
		public void SubliminalViewFlashesTheClientsTextOverItsImage()
		{
			Directory.CreateDirectory(Path.Combine(dir, "images"));
			using (Bitmap b = new Bitmap(120, 80))
				b.Save(Path.Combine(dir, "images", "hills.png"), ImageFormat.Png);
			using (Form1 f = new Form1())
			{
				LogInWithClient(f, (ref SettingsDB.stSettings s) => {
					s.SetSLText();
					s.SL_Text = "I am calm";
					s.SL_BkImage = "hills.png";
					s.SL_Duration = 400;
					s.SL_Score = 0;
				});
				Training t = Start(f);
				f.SendCommand(tCommands.ID_SUBLIMINAL);
				FeedBackForm sl = Field<FeedBackForm>(t, "SBL");
				Assert.True(sl.Visible);
				Assert.NotNull(sl.panel1.FImage);
				Assert.Equal("I am calm", Field<string>(sl.panel1, "Text2"));
				Assert.False(Graph("Graph1").Plot.Visible);
				Stopwatch shown = new Stopwatch();
				Assert.True(Run(() => {
					if (Field<bool>(sl.panel1, "bFlashText")) shown.Start(); else if (shown.IsRunning) return true;
					return false;
				}, Limit));
				Assert.InRange(shown.ElapsedMilliseconds, 300, 900);
				Abort(f);
			}
		}

		[Fact]
		public void StopAfterTheBaselineGoesToThePreviewAndStartNewOpensTheNextSession()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				Training t = Start(f);
				f.SendCommand(tCommands.ID_START_RECORD);
				Assert.True(Run(() => Draws.GetHRTSize() > 2, Limit));
				// As if the recording had run past its baseline (AccTime) and the minute after it.
				Training.StartRecordTime = DateTime.Now.AddSeconds(-95);
				List<string> asked = Answer(() => f.SendCommand(tCommands.ID_STOP_SESSION), DialogResult.Yes);
				Assert.Equal(new[] { StringRS.GetString(StringID.IDS_STOP_SESSION_2) }, asked);
				Assert.Equal((int)tScreen.PREVIEW_PAGE, f.CurrentPage);
				Assert.False(Field<bool>(t, "bDriverOpen"));

				f.SendCommand(tCommands.ID_START_NEW);
				Assert.Equal((int)tScreen.TRAINING_PAGE, f.CurrentPage);
				Training next = Live();
				Assert.NotSame(t, next);
				// The pacer rate, locked while recording, can be changed again.
				float rate = Form1.MainPacer.PacerRate;
				typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<ChoiceElem>(f.LeftPanel.ChBar2, "PacerIncrElem"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
				Assert.NotEqual(rate, Form1.MainPacer.PacerRate);
				Assert.True(Field<bool>(next, "bDriverOpen"));
				Assert.False(Field<bool>(next, "bRecord"));
				Assert.Equal(0, Rows(client));
				Abort(f);
			}
		}

		// The preview's markers are not stored yet: editing one there leaves the stored ones be.
		[Fact]
		public void EditingAMarkerInThePreviewLeavesAnotherSessionsMarker()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f);
				DataDB.stData d = new DataDB.stData(0);
				d.ClientID = client;
				long id = 0, eid = 0;
				Assert.True(new DataDB().AddRecord(ref d, ref id));
				EventDB.stEvent stored = new EventDB.stEvent(0);
				stored.DataID = id;
				stored.Note = "felt restless";
				Assert.True(new EventDB().AddRecord(ref stored, ref eid));

				Start(f);
				f.SendCommand(tCommands.ID_START_RECORD);
				Assert.True(Run(() => Draws.GetHRTSize() > 2, Limit));
				AddNote(f, "calm");
				Training.StartRecordTime = DateTime.Now.AddSeconds(-95);
				Answer(() => f.SendCommand(tCommands.ID_STOP_SESSION), DialogResult.Yes);
				using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
				{
					timer.Tick += (s, e) => {
						foreach (EditNoteDlg dlg in Application.OpenForms.OfType<EditNoteDlg>().Where(x => x.Visible).ToList())
						{
							Find<ListBox>(dlg, "NoteList").SelectedIndex = 0;
							Find<TextBox>(dlg, "NoteText").Text = "calmer";
							Find<Button>(dlg, "SaveButton").PerformClick();
						}
					};
					timer.Start();
					f.SendCommand(tCommands.ID_EDIT_NOTE);
				}
				Assert.Equal("calmer", Form1.Current_Session.EventArr[0].Note);
				List<EventDB.stEvent> events = new List<EventDB.stEvent>();
				new EventDB().GetList(id, ref events, false);
				Assert.Equal("felt restless", Assert.Single(events).Note);
			}
		}

		[Fact]
		public void AbortAndAStopWithinTheBaselineLeaveWithoutSaving()
		{
			using (Form1 f = new Form1())
			{
				LogInWithClient(f);
				Training t = Start(f);
				f.SendCommand(tCommands.ID_START_RECORD);
				Assert.True(Run(() => Draws.GetHRTSize() > 1, Limit));

				// Abort asks first; No goes on recording.
				List<string> asked = Answer(() => f.SendCommand(tCommands.ID_ABORT_SESSION), DialogResult.No);
				Assert.Equal(new[] { StringRS.GetString(StringID.IDS_ABORT_SESSION) }, asked);
				Assert.Equal((int)tScreen.TRAINING_PAGE, f.CurrentPage);
				Assert.True(Field<bool>(t, "bDriverOpen"));

				// A stop before AccTime + 60 s is asked and handled as an abort: back to the client,
				// the driver closed, nothing kept.
				asked = Answer(() => f.SendCommand(tCommands.ID_STOP_SESSION), DialogResult.Yes);
				Assert.Equal(new[] { StringRS.GetString(StringID.IDS_ABORT_SESSION) }, asked);
				Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);
				Assert.False(Field<bool>(t, "bDriverOpen"));
				int beats = Draws.GetHRTSize();
				Run(() => false, 1200);
				Assert.Equal(beats, Draws.GetHRTSize());

				t = Start(f);
				f.SendCommand(tCommands.ID_START_RECORD);
				asked = Answer(() => f.SendCommand(tCommands.ID_ABORT_SESSION), DialogResult.Yes);
				Assert.Single(asked);
				Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);
				Assert.False(Field<bool>(t, "bDriverOpen"));
			}
		}

		[Fact]
		public void WithoutTheModuleLicenceTheSessionSaysSoAndGoesBack()
		{
			using (Form1 f = new Form1())
			{
				LogInWithClient(f);
				OpenModuleForTest(0);
				f.Show();
				List<string> shown = Answer(() => f.SendCommand(tCommands.ID_RUN_NEW), DialogResult.OK);
				Assert.Equal(new[] { StringRS.GetString(StringID.IDS_LICENSE_CODE_FOR_THIS_PROGRAM_MODULE_IS_MISSING),
					StringRS.GetString(StringID.IDS_DRIVER_CAN_NOT_BE_OPEN_) }, shown);
				Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);
			}
		}

		// The pacer sound themes a new sound database is given: one chosen on the client's settings
		// page is stored with the client, shown there again and on the pre-session page, and the
		// session's pacer plays its four instruments.
		[Fact]
		public void PacerSoundThemeChosenInTheSettingsIsPlayedByTheSessionsPacer()
		{
			using (Form1 f = new Form1())
			{
				long client = LogInWithClient(f, (ref SettingsDB.stSettings s) => s.SetPacerAudio());
				f.Show();
				f.SetPage(tScreen.MODIFYSETT_PAGE, (int)client);
				MyComboBox themes = Find<MyComboBox>((Form)Screen(), "PacerSoundCB");
				Assert.Equal(4, themes.Items.Count);
				themes.SelectedIndex = 2;
				string name = themes.Text;
				int id = themes.GetID();
				f.SendCommand(tCommands.ID_SAVE);
				SettingsDB.stSettings saved = new SettingsDB.stSettings(0);
				Assert.True(new SettingsDB().GetList((int)client, ref saved));
				Assert.Equal(id, saved.PacerId);

				f.SetPage(tScreen.MODIFYSETT_PAGE, (int)client);
				Assert.Equal(name, Find<MyComboBox>((Form)Screen(), "PacerSoundCB").Text);
				f.SetPage(tScreen.STARTTRAINING_PAGE);
				Assert.Equal(name, Find<MyComboBox>((Form)Screen(), "PacerSoundCB").Text);
				f.SendCommand(tCommands.ID_START_SESSION);
				Assert.Equal((int)tScreen.TRAINING_PAGE, f.CurrentPage);
				Assert.Equal(id, CSH.MainConfig.stSettings.PacerAudio);
				Assert.Equal(name, Find<MyComboBox>(Field<PacerAudio>(Live(), "AudioDlg"), "PacerSoundCB").Text);
				Assert.True(Form1.PacerMidi.bPacerAudio);
				PacerSndDB.stPacerSnd theme = new PacerSndDB.stPacerSnd(0);
				new PacerSndDB().GetRecord(id, ref theme);
				Assert.Equal(name, theme.Name);
				Assert.Equal(new[] { theme.Instr1, theme.Instr2, theme.Instr3, theme.Instr4 },
					new[] { Form1.aud.nInstrumentAbove, Form1.aud.nInstrumentPause100, Form1.aud.nInstrumentBelow, Form1.aud.nInstrumentPause0 });
				Abort(f);
			}
		}

		// Config Version bit 0x4000 selects the Berry BLE pulse sensor (here the WinRT stand-in's
		// simulated BC3500): the session runs on its beats and says when the finger is off.
		[Fact]
		public void WithTheBleBitTheSessionRunsOnTheBleSensorAndSaysWhenTheFingerIsOff()
		{
			using (Form1 f = new Form1())
			{
				LogInWithClient(f);
				ConfigDB db = new ConfigDB();
				ArrayList rows = new ArrayList();
				db.GetList(ref rows);
				ConfigDB.stConfig row = rows.Count > 0 ? (ConfigDB.stConfig)rows[0] : new ConfigDB.stConfig(1);
				row.SetBerryBLE();
				if (rows.Count > 0)
					db.UpdateRecord(ref row);
				else
					db.AddRecord(ref row);
				Form1.OpenConfig();
				try
				{
					Assert.True(Draws.IsBerryBLEDevice());
					Training t = Start(f);
					GraphObject hr = Graph("Graph1");
					Assert.True(Run(() => hr.Plot.GraphTrend.AllTr.Count > 2 && f.StatusBar.Plot.GraphTrend.Fill > 0, Limit));
					Assert.InRange(hr.Plot.GraphTrend.LastVal, 45f, 100f);

					Form box = null;
					SimulatedBC3500.FingerOn = false;
					Assert.True(Run(() => (box = Application.OpenForms.OfType<BLESensorMessage>().FirstOrDefault()) != null && box.Visible, Limit));
					Assert.Equal(StringRS.GetString(StringID.IDS_THE_FINGER_OFF_MSG), box.Controls.Find("MessageText", true)[0].Text);
					SimulatedBC3500.FingerOn = true;
					Assert.True(Run(() => !box.Visible, Limit));
					Abort(f);
					Assert.False(Field<bool>(t, "bDriverOpen"));
				}
				finally
				{
					SimulatedBC3500.FingerOn = true;
					db.DeleteAllRecord();
					Form1.ST = new ConfigDB.stConfig(0);
					Form1.OpenConfig();
				}
			}
		}
	}
}
