using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using lanvavik;
using Xunit;

namespace Tests
{
	// The client settings screen (ModifySettings, with the reminder's schedule) and the pre-session
	// settings (StartTraining), opened the way Form1 opens them and driven through Form1.SendCommand.
	public class SettingsTests
	{
		// The engine stand-in's module licence: only a test's own call opens it.
		[DllImport("htdraws")]
		static extern void OpenModuleForTest(int open);

		public SettingsTests()
		{
			TestEnv.Init();
		}

		static object Screen()
		{
			return typeof(Form1).GetField("ArrScreen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		static Control Find(string name)
		{
			return ((Form)Screen()).Controls.Find(name, true)[0];
		}

		static CurrentClient Client()
		{
			return (CurrentClient)typeof(Form1).GetField("Current_Client", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		// A click as the control raises it, through the handler the designer code wired.
		static void Click(Control c)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void SavedSettingsGoToTheClientsRowAndShowAgain()
		{
			using (Form1 f = new Form1())
			{
				int client = 800000 + new Random().Next(100000);
				f.SetPage(tScreen.MODIFYSETT_PAGE, client);
				Assert.IsType<ModifySettings>(Screen());
				((RadioButton)Find("Length15")).Checked = true;
				((RadioButton)Find("Advanced")).Checked = true;
				((CheckBox)Find("HRTFiltr")).Checked = true;
				f.SendCommand(tCommands.ID_SAVE);

				SettingsDB.stSettings s = new SettingsDB.stSettings(0);
				Assert.True(new SettingsDB().GetList(client, ref s));
				Assert.Equal(900, s.SessionTime);
				Assert.Equal(2, s.DifLevel);
				// The filter's bit is stored inverted: set means the filter is off.
				Assert.False(s.HRTFiltr());
				Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);

				f.SetPage(tScreen.MODIFYSETT_PAGE, client);
				Assert.True(((RadioButton)Find("Length15")).Checked);
				Assert.True(((RadioButton)Find("Advanced")).Checked);
				Assert.True(((CheckBox)Find("HRTFiltr")).Checked);

				// Reset shows the saved defaults, not the client's own text.
				Find("SLTextTB").Text = "calm";
				f.SendCommand(tCommands.ID_SAVE_AS_DEFAULTS);
				Find("SLTextTB").Text = "mine";
				f.SendCommand(tCommands.ID_SAVE);
				f.SetPage(tScreen.MODIFYSETT_PAGE, client);
				Assert.Equal("mine", Find("SLTextTB").Text);
				f.SendCommand(tCommands.ID_RESET_DEFAULTS);
				Assert.Equal("calm", Find("SLTextTB").Text);

				// Score text that is no number stops the save with an error, and the edits stay
				// marked unsaved.
				Find("BKScore").Text = "x";
				Assert.Single(TestEnv.Drive(() => f.SendCommand(tCommands.ID_SAVE)));
				Assert.True(((BaseForm)Screen()).bNeedToSave);
			}
		}

		// A client without a settings row is shown the pre-session page (its "Show next time" box
		// is the only way back) also after the first save.
		[Fact]
		public void FirstSaveOfANewClientKeepsThePreSessionPage()
		{
			using (Form1 f = new Form1())
			{
				int client = 800000 + new Random().Next(100000);
				f.SetPage(tScreen.MODIFYSETT_PAGE, client);
				f.SendCommand(tCommands.ID_SAVE);
				SettingsDB.stSettings s = new SettingsDB.stSettings(0);
				Assert.True(new SettingsDB().GetList(client, ref s));
				Assert.True(s.ShowNext());
			}
		}

		// The sound and image lists name the files of the program's folders as the settings keep them.
		[Fact]
		public void SoundAndImageListsShowTheSavedFileNames()
		{
			string cwd = Directory.GetCurrentDirectory(), dir = TestEnv.NewDir("lists");
			Directory.CreateDirectory(Path.Combine(dir, "sound"));
			Directory.CreateDirectory(Path.Combine(dir, "images"));
			File.WriteAllBytes(Path.Combine(dir, "sound", "high.wav"), new byte[0]);
			File.WriteAllBytes(Path.Combine(dir, "images", "calm-lake.png"), new byte[0]);
			using (Form1 f = new Form1())
			{
				int client = 800000 + new Random().Next(100000);
				SettingsDB.stSettings s = new SettingsDB.stSettings(0);
				s.ClientID = client;
				s.High = "high.wav";
				s.FB_Image = "calm-lake.png";
				new SettingsDB().AddRecord(ref s);
				Directory.SetCurrentDirectory(dir);
				try
				{
					f.SetPage(tScreen.MODIFYSETT_PAGE, client);
					Assert.Equal("high.wav", Find("HighSoundCB").Text);
					Assert.Equal("calm-lake.png", Find("FBImageCB").Text);
				}
				finally
				{
					Directory.SetCurrentDirectory(cwd);
				}
			}
		}

		// A sound and an image added with their buttons, the file dialog answered with files outside
		// the working folder, are copied into its folders, listed by their names, selected and saved.
		[Fact]
		public void SoundAndImageAddedWithTheirButtonsAreCopiedListedAndSaved()
		{
			string cwd = Directory.GetCurrentDirectory(), dir = TestEnv.NewDir("add"), picked = TestEnv.NewDir("picked");
			Directory.CreateDirectory(Path.Combine(dir, "sound"));   // made by the build in its output folder
			File.WriteAllBytes(Path.Combine(picked, "chime.wav"), new byte[] { 1 });
			File.WriteAllBytes(Path.Combine(picked, "sunset.png"), new byte[] { 2 });
			using (Form1 f = new Form1())
			{
				int client = 800000 + new Random().Next(100000);
				Directory.SetCurrentDirectory(dir);
				try
				{
					f.Show();
					f.SetPage(tScreen.MODIFYSETT_PAGE, client);
					Assert.Empty(TestEnv.Drive(() => Click(Find("AddHigh")), files: new[] { Path.Combine(picked, "chime.wav") }));
					Assert.Empty(TestEnv.Drive(() => Click(Find("AddFBImage")), files: new[] { Path.Combine(picked, "sunset.png") }));
					Assert.Equal(new byte[] { 1 }, File.ReadAllBytes(Path.Combine(dir, "sound", "chime.wav")));
					Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(Path.Combine(dir, "images", "sunset.png")));
					Assert.Equal("chime.wav", Find("HighSoundCB").Text);
					Assert.Equal("sunset.png", Find("FBImageCB").Text);
					f.SendCommand(tCommands.ID_SAVE);

					SettingsDB.stSettings s = new SettingsDB.stSettings(0);
					Assert.True(new SettingsDB().GetList(client, ref s));
					Assert.Equal("chime.wav", s.High);
					Assert.Equal("sunset.png", s.FB_Image);
				}
				finally
				{
					Directory.SetCurrentDirectory(cwd);
				}
			}
		}

		// The reminder reads the home edition's key (its Version stays 0), where the screen writes
		// in that edition.
		[Fact]
		public void ScheduleSavedHereIsWhatTheReminderReads()
		{
			bool home = CSH.bStressSweeperHomeEdition;
			Registry.LocalMachine.CreateSubKey("SOFTWARE\\AWS\\Stress Sweeper Home").Close();   // made by the installer
			using (Form1 f = new Form1())
			{
				try
				{
					CSH.bStressSweeperHomeEdition = true;
					Schedule.RegistrData.SetUpdate(0, 0);
					f.SetPage(tScreen.MODIFYSETT_PAGE, 800000 + new Random().Next(100000));
					f.SendCommand(tCommands.ID_SCHEDULE);
					((CheckBox)Find("EnableSchedule")).Checked = true;
					((DateTimePicker)Find("StartTime")).Value = DateTime.Today.AddHours(14).AddMinutes(30);
					((CheckBox)Find("RepeatAction")).Checked = true;
					((ComboBox)Find("RepeatInterval")).SelectedIndex = 2;
					Find("Message").Text = "Time to breathe";
					Find("MessageFontSize").Text = "24";
					Find("MessageDuration").Text = "15";
					((RadioButton)Find("MessagePositionHCenter")).Checked = true;
					((RadioButton)Find("MessagePositionBottom")).Checked = true;
					f.SendCommand(tCommands.ID_SAVE);

					Assert.True(Schedule.RegistrData.GetEnableSchedule(0));
					Assert.Equal(120, Schedule.RegistrData.GetRepeat(0));
					Schedule.TimeStr first = Schedule.RegistrData.GetFirstStart(0);
					Assert.Equal(14, first.Hour);
					Assert.Equal(30, first.Min);
					string message = "";
					Schedule.RegistrData.GetMessage(0, ref message);
					Assert.Equal("Time to breathe", message);
					int size = 0, duration = 0, position = 0, update = 0;
					Schedule.RegistrData.GetMessageFontSize(0, ref size);
					Schedule.RegistrData.GetMessageDuration(0, ref duration);
					Schedule.RegistrData.GetMessagePosition(0, ref position);
					Assert.Equal(24, size);
					Assert.Equal(15, duration);
					Assert.Equal(2 + 32, position);
					Schedule.RegistrData.GetUpdate(0, ref update);
					Assert.Equal(0, update);

					// Preview asks the reminder to show the message now.
					f.SetPage(tScreen.MODIFYSETT_PAGE, 800000 + new Random().Next(100000));
					Click(Find("Preview"));
					Schedule.RegistrData.GetUpdate(0, ref update);
					Assert.Equal(1, update);
				}
				finally
				{
					CSH.bStressSweeperHomeEdition = home;
				}
			}
		}

		[Fact]
		public void ChosenLengthAndTheClientsPacerRateReachTheTraining()
		{
			using (Form1 f = new Form1())
			{
				int client = 800000 + new Random().Next(100000);
				SettingsDB.stSettings s = new SettingsDB.stSettings(0);
				s.ClientID = client;
				s.NeedBR = 5.5f;
				s.InhaleTime = 4;
				s.ExhaleTime = 7;
				s.SessionTime = 300;
				s.AccTime = 60;
				new SettingsDB().AddRecord(ref s);
				long current = Client().tClient.ClientID;
				Client().tClient.ClientID = client;
				OpenModuleForTest(1);
				try
				{
					f.SetPage(tScreen.STARTTRAINING_PAGE);
					Assert.IsType<StartTraining>(Screen());
					Assert.True(((RadioButton)Find("Length5")).Checked);
					((RadioButton)Find("Length15")).Checked = true;
					f.SendCommand(tCommands.ID_START_SESSION);

					Assert.Equal((int)tScreen.TRAINING_PAGE, f.CurrentPage);
					Assert.Equal(900, CSH.MainConfig.stSettings.nTrainingLen);
					Assert.Equal(5.5f, Form1.MainPacer.PacerRate);
					SettingsDB.stSettings saved = new SettingsDB.stSettings(0);
					Assert.True(new SettingsDB().GetList(client, ref saved));
					Assert.Equal(900, saved.SessionTime);
					Assert.Equal(5.5f, saved.NeedBR);
				}
				finally
				{
					OpenModuleForTest(0);
					Client().tClient.ClientID = current;
				}
			}
		}
	}
}
