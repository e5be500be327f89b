using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HTPlayer;
using lanvavik;
using Xunit;

namespace Tests
{
	// The small dialogs, the pacer's MIDI tone and the printable session report, used the way
	// Training, the summary screens and the report pages use them.
	public class DialogsTests : IDisposable
	{
		readonly string cwd = Directory.GetCurrentDirectory();
		readonly string dbName = CSH.MainConfig.stSettings.DB_Name;
		readonly string dir;

		public DialogsTests()
		{
			TestEnv.Init();
			dir = TestEnv.NewDir("dialogs");
			Directory.SetCurrentDirectory(dir);
			CSH.MainConfig.stSettings.DB_Name = dir + "\\ssp.sdf";
		}

		public void Dispose()
		{
			CSH.MainConfig.stSettings.DB_Name = dbName;
			Directory.SetCurrentDirectory(cwd);
		}

		static T Static<T>(string name)
		{
			return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public).GetValue(null);
		}

		// The note that sounds (-1: none), which Pause and the next note end.
		static int Sounding(Audio a)
		{
			return (int)typeof(Audio).GetField("LastNote", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a);
		}

		static T Find<T>(Form f, string name) where T : Control
		{
			return (T)f.Controls.Find(name, true)[0];
		}

		// Runs a data step; a message box from the data layer's error paths is closed and fails
		// the test.
		static void Quiet(Action step)
		{
			string shown = null;
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += (s, e) => {
					foreach (Form f in new ArrayList(Application.OpenForms)) {
						if (f.Modal) {
							shown = f.Text;
							f.DialogResult = DialogResult.Cancel;
						}
					}
				};
				timer.Start();
				step();
			}
			Assert.Null(shown);
		}

		// Shows the dialog modally, as the screens do, and lets act drive it once it is up.
		// A failed step, or a dialog still up after 30 s, closes it and fails the test.
		static DialogResult ShowAndDrive(Form dlg, Action act)
		{
			Exception failed = null;
			DateTime end = DateTime.Now.AddSeconds(30);
			DialogResult r;
			using (Timer t = new Timer { Interval = 100 })
			{
				bool done = false;
				t.Tick += (s, e) => {
					if (DateTime.Now > end) { failed = new TimeoutException("dialog still open"); dlg.Close(); return; }
					if (done || !dlg.Visible) return;
					done = true;
					try { act(); }
					catch (Exception ex) { failed = ex; dlg.Close(); }
				};
				t.Start();
				r = dlg.ShowDialog();
			}
			if (failed != null) throw failed;
			return r;
		}

		[Fact]
		public void PacerAudioSendsANoteWhenThePacerTurnsFromInhaleToExhaleAndNoneWhilePaused()
		{
			// As Form1 sets the pacer's limits, Training opens the player and the pacer model gives
			// it a sound's four instruments.
			STParam p = new STParam();
			p.fCurMin = 0;
			p.fCurMax = 100;
			STAudio aud = new STAudio();
			Audio a = new Audio();
			a.OpenAudio(aud, 0);
			a.SetAudio(ref aud, 22, 23, 24, 21);
			a.UpdateStAudio(aud);
			a.bPacerAudio = true;

			uint t = 0;
			foreach (float v in new float[] { 10, 20, 30, 40 })
			{
				p.fCurVal = v;
				a.UpdateAudio(p, t += 200);
			}
			// One note, started with the inhale at 10 (pitch 50 + 10% of 30), held while rising.
			Assert.Equal(53, Sounding(a));

			p.fCurVal = 30;
			a.UpdateAudio(p, t += 200);
			// The exhale starts its own note, pitched from where the pacer turned.
			Assert.Equal(59, Sounding(a));

			a.Pause();
			a.bPacerAudio = false;
			Assert.Equal(-1, Sounding(a));
			foreach (float v in new float[] { 20, 10, 0, 10, 20 })
			{
				p.fCurVal = v;
				a.UpdateAudio(p, t += 200);
			}
			Assert.Equal(-1, Sounding(a));

			// Switched on again, the next phase sounds.
			a.bPacerAudio = true;
			p.fCurVal = 30;
			a.UpdateAudio(p, t += 200);
			Assert.Equal(59, Sounding(a));
			a.CloseAudio();
			Assert.Equal(-1, Sounding(a));
		}

		[Fact]
		public void PacerAudioWaitsTheShortestIntervalBeforeTheNextNote()
		{
			STParam p = new STParam();
			p.fCurMin = 0;
			p.fCurMax = 100;
			STAudio aud = new STAudio();
			Audio a = new Audio();
			a.SetAudio(ref aud, 1, 2, 3, 4);
			a.OpenAudio(aud, 0);
			a.bPacerAudio = true;

			p.fCurVal = 50;
			a.UpdateAudio(p, 1000);
			Assert.Equal(65, Sounding(a));
			// A jitter back 50 ms later does not start a note (nIntervalMin is 100 ms) ...
			p.fCurVal = 49;
			a.UpdateAudio(p, 1050);
			Assert.Equal(65, Sounding(a));
			// ... the exhale is taken on the first tick after it.
			p.fCurVal = 48;
			a.UpdateAudio(p, 1110);
			Assert.Equal(64, Sounding(a));
		}

		[Fact]
		public void PacerAudioDialogGivesThePlayerTheChosenSoundsInstruments()
		{
			string snd = CSH.MainConfig.stSettings.DB_Sound_Name;
			int chosen = CSH.MainConfig.stSettings.PacerAudio;
			STAudio aud = Form1.aud;
			CSH.MainConfig.stSettings.DB_Sound_Name = dir + "\\sspsnd.sdf";
			try
			{
				ArrayList list = new ArrayList();
				Quiet(() => {
					PacerSndDB db = new PacerSndDB();
					db.CheckTable();
					PacerSndDB.stPacerSnd s = new PacerSndDB.stPacerSnd(0);
					s.Name = "Flute"; s.Instr1 = 73; s.Instr2 = 74; s.Instr3 = 75; s.Instr4 = 76;
					db.AddRecord(ref s);
					s.Name = "Bells"; s.Instr1 = 9; s.Instr2 = 10; s.Instr3 = 11; s.Instr4 = 12;
					db.AddRecord(ref s);
					db.GetList(ref list);
				});
				int flute = 0, bells = 0;
				foreach (PacerSndDB.stPacerSnd p in list)
				{
					if (p.Name == "Flute") flute = p.PacerSndID;
					if (p.Name == "Bells") bells = p.PacerSndID;
				}
				CSH.MainConfig.stSettings.PacerAudio = flute;

				// As Training shows it during a session: the sound in use is selected; a choice
				// and Update hand the new sound to the pacer's player.
				using (PacerAudio dlg = new PacerAudio())
				{
					Quiet(() => dlg.OpenDlg());
					dlg.Show();
					ComboBox cb = Find<ComboBox>(dlg, "PacerSoundCB");
					Assert.Equal("Flute", cb.SelectedItem.ToString());
					for (int i = 0; i < cb.Items.Count; i++)
						if (cb.Items[i].ToString() == "Bells") cb.SelectedIndex = i;
					Quiet(() => Find<Button>(dlg, "Enter").PerformClick());
					Assert.False(dlg.Visible);
				}
				Assert.Equal(bells, CSH.MainConfig.stSettings.PacerAudio);
				// Inhale, hold after inhale, exhale, hold after exhale.
				Assert.Equal(9, Form1.aud.nInstrumentAbove);
				Assert.Equal(10, Form1.aud.nInstrumentPause100);
				Assert.Equal(11, Form1.aud.nInstrumentBelow);
				Assert.Equal(12, Form1.aud.nInstrumentPause0);
			}
			finally
			{
				CSH.MainConfig.stSettings.DB_Sound_Name = snd;
				CSH.MainConfig.stSettings.PacerAudio = chosen;
				Form1.aud = aud;
			}
		}

		[Fact]
		public void EditNoteDlgSavesOnlyTheEditedMarker()
		{
			CurrentSession session = Static<CurrentSession>("Current_Session");
			List<EventDB.stEvent> saved = new List<EventDB.stEvent>(session.EventArr);
			try
			{
				session.EventArr.Clear();
				foreach (string n in new[] { "breath in", "phone" })
				{
					EventDB.stEvent ev = new EventDB.stEvent(0);
					ev.Note = n;
					ev.Time = 30 * session.EventArr.Count + 10;
					session.EventArr.Add(ev);
				}

				using (EditNoteDlg dlg = new EditNoteDlg())
				{
					DialogResult r = ShowAndDrive(dlg, () => {
						Find<ListBox>(dlg, "NoteList").SelectedIndex = 1;
						Assert.Equal("phone", Find<TextBox>(dlg, "NoteText").Text);
						Find<TextBox>(dlg, "NoteText").Text = "phone rang";
						Find<Button>(dlg, "SaveButton").PerformClick();
					});
					Assert.Equal(DialogResult.OK, r);
				}
				Assert.Equal("breath in", session.EventArr[0].Note);
				Assert.False(session.EventArr[0].bUpdated);
				Assert.Equal("phone rang", session.EventArr[1].Note);
				Assert.True(session.EventArr[1].bUpdated);

				// Closed without an edit, nothing is asked and nothing changes.
				using (EditNoteDlg dlg = new EditNoteDlg())
				{
					DialogResult r = ShowAndDrive(dlg, () => Find<Button>(dlg, "CloseButton").PerformClick());
					Assert.Equal(DialogResult.Cancel, r);
				}
				Assert.Equal("phone rang", session.EventArr[1].Note);
			}
			finally
			{
				session.EventArr.Clear();
				session.EventArr.AddRange(saved);
			}
		}

		[Fact]
		public void MailDlgTakesTheTypedMailAndOffersItAgainNextTime()
		{
			// As ViewHistorySSH asks for the addresses of a report e-mail.
			strEmail email = new strEmail();
			MailDlg dlg = new MailDlg();
			dlg.FileName = "email_history_test.dat";
			dlg.SetEmail(email);
			dlg.OpenDlg();
			email = dlg.GetEmail();
			email.Subject = "Progress report";
			dlg.SetEmail(email);
			dlg.SetDlg();
			DialogResult r = ShowAndDrive(dlg, () => {
				Assert.Equal("Progress report", Find<TextBox>(dlg, "SubjectText").Text);
				Find<TextBox>(dlg, "ToAddressText").Text = "coach@example.org";
				Find<TextBox>(dlg, "FromNameText").Text = "Kari";
				Find<Button>(dlg, "SendButton").PerformClick();
			});
			Assert.Equal(DialogResult.OK, r);
			email = dlg.GetEmail();
			Assert.Equal("coach@example.org", email.ToAddress);
			Assert.Equal("Kari", email.FromName);
			Assert.Equal("Progress report", email.Subject);
			dlg.CloseDlg();
			dlg.Dispose();

			MailDlg next = new MailDlg();
			next.FileName = "email_history_test.dat";
			next.OpenDlg();
			Assert.Equal("coach@example.org", next.GetEmail().ToAddress);
			Assert.Equal("Kari", next.GetEmail().FromName);
			next.Dispose();
		}

		[Fact]
		public void SensorMessageShowsAndHidesOnlyAfterTheDelay()
		{
			BLESensorMessage.StartBElSensorMessage();
			BLESensorMessage.ShowForm("Your finger is off the sensor clip.");
			Form box = null;
			foreach (Form f in Application.OpenForms)
				if (f is BLESensorMessage) box = f;
			Assert.NotNull(box);
			Assert.True(box.Visible);
			Assert.Equal("Your finger is off the sensor clip.", box.Controls.Find("MessageText", true)[0].Text);

			BLESensorMessage.HideFormWithDelay(300);
			Application.DoEvents();
			Assert.True(box.Visible);
			DateTime end = DateTime.Now.AddSeconds(3);
			while (box.Visible && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			Assert.False(box.Visible);

			// A new message cancels a pending hide.
			BLESensorMessage.ShowForm("Sensor lost.");
			BLESensorMessage.HideFormWithDelay(200);
			BLESensorMessage.ShowForm("Sensor lost.");
			end = DateTime.Now.AddMilliseconds(600);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			Assert.True(box.Visible);
			BLESensorMessage.HideForm();
			Assert.False(box.Visible);
		}

		[Fact]
		public void PacerChoicesOfTheSessionGoToTheClientsSettings()
		{
			CurrentClient client = Static<CurrentClient>("Current_Client");
			long savedId = client.tClient.ClientID;
			Config.tConfig savedSettings = CSH.MainConfig.stSettings;
			try
			{
				SettingsDB.stSettings s = new SettingsDB.stSettings(0);
				s.ClientID = 7;
				s.NeedBR = 6;
				s.SetPacerAudio();
				s.SetShowPacer();
				Quiet(() => {
					SettingsDB db = new SettingsDB();
					db.CheckTable();
					Assert.True(db.AddRecord(ref s));
				});

				// At the end of a session Training keeps the pacer rate and the audio choices.
				client.tClient.ClientID = 7;
				CSH.MainConfig.stSettings.nNeedBR = 5.5f;
				CSH.MainConfig.stSettings.PacerAudio = 3;
				CSH.MainConfig.stSettings.bPacerAudio = false;
				Quiet(() => PacerAudio.UpdateSettings());

				SettingsDB.stSettings read = new SettingsDB.stSettings(0);
				Quiet(() => Assert.True(new SettingsDB().GetList(7, ref read)));
				Assert.Equal(5.5f, read.NeedBR);
				Assert.Equal(3, read.PacerId);
				Assert.False(read.PacerAudio());
				Assert.True(read.ShowPacer());

				// A client without a settings record gets none.
				client.tClient.ClientID = 8;
				Quiet(() => PacerAudio.UpdateSettings());
				Quiet(() => Assert.False(new SettingsDB().GetList(8, ref read)));
			}
			finally
			{
				client.tClient.ClientID = savedId;
				CSH.MainConfig.stSettings = savedSettings;
			}
		}

		// The report page of a stored session, drawn into a bitmap.
		static Bitmap Report(int id)
		{
			PrintSessionReport SR = new PrintSessionReport();
			SR.bPreview = false;
			SR.OpenPar(id);
			Bitmap bmp = new Bitmap(768, 1024);
			using (Graphics g = Graphics.FromImage(bmp))
				SR.Draw(g, new Rectangle(0, 0, bmp.Width, bmp.Height), false);
			return bmp;
		}

		static int Differences(Bitmap a, Bitmap b)
		{
			int n = 0;
			for (int y = 0; y < a.Height; y += 2)
				for (int x = 0; x < a.Width; x += 2)
					if (a.GetPixel(x, y) != b.GetPixel(x, y)) n++;
			return n;
		}

		[Fact]
		public void SessionReportDrawsTheSessionsValuesOnAPage()
		{
			// Two stored sessions alike but for the beats: 5 minutes at 60 and at 100 beats a
			// minute.
			DataDB db = new DataDB();
			Quiet(() => db.CheckTable());
			long[] ids = new long[2];
			short[] rr = { 1000, 600 };
			for (int k = 0; k < 2; k++)
			{
				DataDB.stData s = new DataDB.stData(0);
				s.ClientID = 3;
				s.Time = 300;
				s.DateCreate = new DateTime(2026, 3, 1, 9, 0, 0);
				s.RR = new short[300000 / rr[k]];
				for (int i = 0; i < s.RR.Length; i++)
					s.RR[i] = rr[k];
				Quiet(() => Assert.True(db.AddRecord(ref s, ref ids[k])));
			}
			Form1.CurrentNote = "calm";

			Bitmap slow = null, fast = null, none = null;
			Quiet(() => {
				slow = Report((int)ids[0]);
				fast = Report((int)ids[1]);
				none = Report(-1);
			});
			using (slow)
			using (fast)
			using (none)
			{
				// A page is drawn, and the beats of each session change what it shows.
				Assert.NotEqual(Color.White.ToArgb(), none.GetPixel(0, 0).ToArgb());
				Assert.True(Differences(slow, none) > 0);
				Assert.True(Differences(slow, fast) > 0);
			}
		}
	}
}
