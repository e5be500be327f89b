/*
 * Each test builds a real Form1, then reads the screen it hosts from the private static ArrScreen
 * field by reflection and finds controls on that screen by name. A test opens a page with SetPage,
 * sends a command with SendCommand, and checks CurrentPage, the screen's type, or the rows read
 * back from UserDB and SettingsDB. Static flags and database paths that a test changes are saved
 * first and restored in finally blocks, because the statics outlive the Form1 instance. Commands
 * that leave a page are expected to land on SWITCHCLIENT_PAGE, the page the constructor opens.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using lanvavik;
using Xunit;

namespace Tests
{
	// The screens Form1.ChangeService hosts that the Form1 file names without a file of their own
	// (Main, User, PrintKey, GetAccessKey, GetRemoteDB, PacerModel(SSH), ViewHistory,
	// SessionReport(SSH)), opened the way the program opens them: through Form1.SetPage, and
	// driven through Form1.SendCommand. Form1 and its screens keep their state in statics, so
	// these tests run apart from the others.
	[CollectionDefinition("Form1 screens", DisableParallelization = true)]
	public class Form1ScreensCollection
	{
	}

	[Collection("Form1 screens")]
	public class ScreensTests
	{
		public ScreensTests()
		{
			// xUnit creates a new instance for each test method, so this setup runs before every
			// test.
			TestEnv.Init();
		}

		static object Screen()
		{
			// GetValue takes null because the field is static. It holds whichever screen SetPage
			// created last.
			return typeof(Form1).GetField("ArrScreen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		static Control Find(string name)
		{
			// The search includes nested controls. Indexing [0] throws if no control has that
			// name, so a renamed control fails the test here.
			return ((Form)Screen()).Controls.Find(name, true)[0];
		}

		[Fact]
		public void MainChecksTheTablesThenOpensTheLogin()
		{
			// New database files: the start page has to create them.
			string dir = TestEnv.NewDir("screens-main");
			// The current paths are kept so that the finally block can restore them.
			string db = CSH.MainConfig.stSettings.DB_Name;
			string snd = CSH.MainConfig.stSettings.DB_Sound_Name;
			CSH.MainConfig.stSettings.DB_Name = Path.Combine(dir, "ssp.sdf");
			CSH.MainConfig.stSettings.DB_Sound_Name = Path.Combine(dir, "sspsnd.sdf");
			try
			{
				// Only the constructor runs here, with no SetPage call, so the table checks and
				// the switch to the login page happen inside it.
				using (Form1 f = new Form1())
				{
					Assert.True(File.Exists(CSH.MainConfig.stSettings.DB_Name));
					Assert.True(File.Exists(CSH.MainConfig.stSettings.DB_Sound_Name));
					// The first administrator the checks add is in the login list.
					Assert.Contains(Form1.Current_User.Arr.ToArray(), u => ((UserDB.stUser)u).UserID == "Admin");
					Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);
					Assert.IsType<SwitchClient>(Screen());
					Assert.True(Form1.bNoGoBack);
				}
			}
			finally
			{
				// Restoring the paths lets later tests in the collection use the usual databases
				// again.
				CSH.MainConfig.stSettings.DB_Name = db;
				CSH.MainConfig.stSettings.DB_Sound_Name = snd;
			}
		}

		[Fact]
		public void EachScreenOpensThroughSetPageAndAnswersItsCommands()
		{
			bool home = CSH.bStressSweeperHomeEdition;
			bool bio = CSH.bBioBalance;
			using (Form1 f = new Form1())
			{
				try
				{
					Form1.MainDataService.Tag = "KEY-1234";

					// The User page takes a client ID, here the ID of the current user.
					f.SetPage(tScreen.USER_PAGE, (int)Form1.Current_User.tClient.ClientID);
					Assert.IsType<User>(Screen());
					f.SendCommand(tCommands.ID_DISCARD);
					Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);

					f.SetPage(tScreen.PRINTKEY_PAGE);
					Assert.IsType<PrintKey>(Screen());
					f.SendCommand(tCommands.ID_GO_BACK);
					Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);

					f.SetPage(tScreen.GETKEY_PAGE);
					Assert.IsType<GetAccessKey>(Screen());
					Assert.Equal("KEY-1234", Find("Key").Text);
					f.SendCommand(tCommands.ID_GO_BACK);
					Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);

					f.SetPage(tScreen.GETREMOTEDB_PAGE);
					Assert.IsType<GetRemoteDB>(Screen());
					f.SendCommand(tCommands.ID_GO_BACK);
					Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);

					// With bBioBalance false, PACER_MODEL opens PacerModelSSH. With it true,
					// PACER_MODEL opens PacerModel.
					CSH.bBioBalance = false;
					f.SetPage(tScreen.PACER_MODEL, 0);
					Assert.IsType<PacerModelSSH>(Screen());
					f.SendCommand(tCommands.ID_DISCARD);
					Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);
					CSH.bBioBalance = true;
					f.SetPage(tScreen.PACER_MODEL, 0);
					Assert.IsType<PacerModel>(Screen());
					f.SendCommand(tCommands.ID_DISCARD);
					Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);
					CSH.bBioBalance = bio;

					f.SetPage(tScreen.VIEWHISTORY_PAGE);
					Assert.IsType<ViewHistory>(Screen());
					f.SendCommand(tCommands.ID_VIEW_HISTORY2);
					Assert.Equal((int)tScreen.VIEWHISTORY2_PAGE, f.CurrentPage);

					f.SetPage(tScreen.PREVIEWREPORT_PAGE);
					Assert.IsType<SessionReport>(Screen());
					f.SendCommand(tCommands.ID_DONT_SAVE);
					Assert.Equal((int)tScreen.SELECTSESSION_PAGE, f.CurrentPage);

					// With the home edition flag set, the same PREVIEWREPORT_PAGE opens
					// SessionReportSSH instead of SessionReport.
					CSH.bStressSweeperHomeEdition = true;
					f.SetPage(tScreen.PREVIEWREPORT_PAGE);
					Assert.IsType<SessionReportSSH>(Screen());
					f.SendCommand(tCommands.ID_DONT_SAVE);
					Assert.Equal((int)tScreen.SELECTSESSION_PAGE, f.CurrentPage);
				}
				finally
				{
					// These flags are restored even if an assertion above fails.
					CSH.bStressSweeperHomeEdition = home;
					CSH.bBioBalance = bio;
				}
			}
		}

		[Fact]
		public void UserSavesTheAdministratorsChangedPassword()
		{
			using (Form1 f = new Form1())
			{
				// A login made from eight hex digits of a new Guid is unlikely to match a row that
				// an earlier run left in the database.
				string login = "adm" + Guid.NewGuid().ToString("N").Substring(0, 8);
				UserDB db = new UserDB();
				UserDB.stUser rec = new UserDB.stUser(0);
				rec.FirstName = "Ada";
				rec.LastName = "Admin";
				rec.UserID = login;
				rec.PW = "old1";
				rec.Birthday = new DateTime(1970, 1, 1);
				db.AddRecord(ref rec);
				ArrayList all = new ArrayList();
				db.GetList(ref all);
				long id = 0;
				foreach (UserDB.stUser u in all)
					if (u.UserID == login)
						id = u.ClientID;
				Assert.True(id > 0);
				// The list is reloaded so the User page can find the row added above.
				Form1.Current_User.GetList();

				f.SetPage(tScreen.USER_PAGE, (int)id);
				// The password fields are filled after the change-password command and before the
				// save.
				f.SendCommand(tCommands.ID_CHANGE_PASSWORD);
				Find("PW").Text = "old1";
				Find("PWNew").Text = "new2";
				Find("PWNewReenter").Text = "new2";
				f.SendCommand(tCommands.ID_SAVE);

				UserDB.stUser saved = new UserDB.stUser(0);
				Assert.True(db.GetRecord(id, ref saved));
				Assert.Equal("new2", saved.PW);
				// An unchanged FirstName shows that the save kept the user's other fields.
				Assert.Equal("Ada", saved.FirstName);
				// Saved, the page goes back to where it came from.
				Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);
			}
		}

		[Fact]
		public void PacerModelSavesTheClientsBreathInItsSettings()
		{
			using (Form1 f = new Form1())
			{
				// A random ID between 700000 and 799999 most likely names a client with no
				// settings row yet.
				int client = 700000 + new Random().Next(100000);
				f.SetPage(tScreen.PACER_MODEL, client);
				((NumericUpDown)Find("Rate")).Value = 5.5m;
				((NumericUpDown)Find("Inhale")).Value = 5;
				((NumericUpDown)Find("HoldInhale")).Value = 0;
				((NumericUpDown)Find("Exhale")).Value = 7;
				((NumericUpDown)Find("HoldExhale")).Value = 3;
				f.SendCommand(tCommands.ID_SAVE);

				SettingsDB.stSettings s = new SettingsDB.stSettings(0);
				Assert.True(new SettingsDB().GetList(client, ref s));
				// 5.5m converts exactly to 5.5f, so an exact equality check is reliable.
				Assert.Equal(5.5f, s.NeedBR);
				Assert.Equal(5, s.InhaleTime);
				Assert.Equal(0, s.HoldInhaleTime);
				Assert.Equal(7, s.ExhaleTime);
				Assert.Equal(3, s.HoldExhaleTime);
				Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);

				// Opened again, the page shows the stored model, not the defaults.
				f.SetPage(tScreen.PACER_MODEL, client);
				// Reopening the page reads the stored row, so Exhale shows 7 rather than the
				// default value.
				Assert.Equal(7m, ((NumericUpDown)Find("Exhale")).Value);
			}
		}
	}
}
