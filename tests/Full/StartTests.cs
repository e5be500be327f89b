using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using lanvavik;
using Xunit;

namespace Tests
{
	// The main window as Form1.Main opens it once the licence check has passed, on a fresh working
	// directory (its ssp.cfg and databases), and its general jobs: start, log in / switch client,
	// temporary user, client home and client editing, administrators, databases, configuration,
	// languages, about, web links, read update and exit. Everything goes through Form1's
	// SendCommand, its menu handlers and the controls of the screens it hosts.
	public class StartTests : IDisposable
	{
		readonly string cwd = Directory.GetCurrentDirectory();
		readonly Config config = CSH.MainConfig;
		readonly string dir;

		public StartTests()
		{
			TestEnv.Init();
			dir = TestEnv.NewDir("start");
			Directory.SetCurrentDirectory(dir);
			// What the program's start does before Form1: Config reads ssp.cfg from the working
			// directory, or creates it.
			CSH.MainConfig = new Config(true);
			Form1.bTemporaryUser = false;
			Form1.bAdmin = false;
			Form1.Current_Client.tClient = new ClientDB.stClient(0);
			Form1.Current_User.tClient = new UserDB.stUser(0);
			Form1.ST = new ConfigDB.stConfig(0);
			// The shutdown ends the process; closing the window here must not run it.
			Form1.bStopProcess = false;
		}

		public void Dispose()
		{
			Form1.bStopProcess = true;
			CSH.MainConfig = config;
			Directory.SetCurrentDirectory(cwd);
		}

		//----------------------------------------------------------------------------------------
		static object Screen()
		{
			return typeof(Form1).GetField("ArrScreen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		static T Find<T>(string name) where T : Control
		{
			Control[] found = ((Form)Screen()).Controls.Find(name, true);
			if (found.Length > 0)
				return (T)found[0];
			return Field<T>(Screen(), name);
		}

		static T Field<T>(object o, string name)
		{
			FieldInfo fi = null;
			for (Type t = o.GetType(); fi == null && t != null; t = t.BaseType)
				fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
			Assert.True(fi != null, name + " not on " + o.GetType().Name);
			return (T)fi.GetValue(o);
		}

		// The main window as Main runs it (shown, so its lists have their handles).
		static Form1 Start()
		{
			Form1 f = new Form1();
			f.Show();
			return f;
		}

		// Raises the Click of a control or menu item, as a click of the user does.
		static void Click(object item)
		{
			MethodInfo m = null;
			for (Type t = item.GetType(); m == null; t = t.BaseType)
				m = t.GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new[] { typeof(EventArgs) }, null);
			m.Invoke(item, new object[] { EventArgs.Empty });
		}

		static string MessageText(Form f)
		{
			FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return fi != null ? (string)fi.GetValue(f) : f.Text;
		}

		// Runs a step while a timer deals with each modal window the program opens: answer gets it
		// (a message box is answered with a DialogResult, a dialog filled in). Returns the texts.
		static List<string> Modal(Action step, Action<Form> answer)
		{
			var shown = new List<string>();
			var seen = new List<Form>();
			using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
			{
				timer.Tick += (s, e) => {
					foreach (Form f in new ArrayList(Application.OpenForms)) {
						if (f.Modal && !seen.Contains(f)) {
							seen.Add(f);
							shown.Add(MessageText(f));
							answer(f);
						}
					}
				};
				timer.Start();
				step();
				timer.Stop();
			}
			return shown;
		}

		static List<string> Answer(DialogResult result, Action step)
		{
			return Modal(step, f => f.DialogResult = result);
		}

		// The login page: the ID typed (manual login) and the password, then Enter.
		static List<string> Login(string id, string pw)
		{
			Find<TextBox>("UserID").Text = id;
			Find<TextBox>("Password").Text = pw;
			return Answer(DialogResult.OK, () => Click(Find<Button>("Enter")));
		}

		static long AddClient(string first, string login, string pw, string question = "", string response = "")
		{
			ClientDB.stClient c = new ClientDB.stClient(0);
			c.FirstName = first;
			c.LastName = "Test";
			c.Birthday = new DateTime(1980, 5, 6);
			c.UserID = login;
			c.PW = pw;
			c.Question = question;
			c.Response = response;
			return new ClientDB().AddRecord(ref c);
		}

		static ArrayList Clients()
		{
			ArrayList all = new ArrayList();
			new ClientDB().GetList(ref all);
			return all;
		}

		static ClientDB.stClient Client(long id)
		{
			ClientDB.stClient c = new ClientDB.stClient(0);
			Assert.True(new ClientDB().GetRecord(id, ref c));
			return c;
		}

		static void SelectRow(string text)
		{
			ListView list = Find<ListView>("ClientList");
			int row = -1;
			for (int i = 0; i < list.Items.Count; i++)
				if (list.Items[i].Text.Contains(text))
					row = i;
			Assert.True(row >= 0, text + " is not listed");
			for (int i = 0; i < list.Items.Count; i++)
				list.Items[i].Selected = (i == row);
		}

		static string[] ToolBar(Form1 f)
		{
			var texts = new List<string>();
			foreach (Control c in f.BottomToolBar.Controls)
				texts.Add(((MyPB)c).Header);
			return texts.ToArray();
		}

		// Lets the window handle its events for a second, as its message loop does between steps.
		static void Pump()
		{
			for (int i = 0; i < 20; i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
		}

		//----------------------------------------------------------------------------------------
		[Fact]
		public void StartBuildsTheWindowAndOpensTheLoginOnTheDatabasesItCreates()
		{
			// The first start creates an empty ssp.cfg and runs on the defaults, so the default
			// language of the config table decides.
			Assert.True(File.Exists(Path.Combine(dir, "ssp.cfg")));
			Assert.True(CSH.MainConfig.bDefaultConfig);
			// The settings can be written over it, as the exit does.
			Assert.True(CSH.MainConfig.Write());
			new ConfigDB().CheckTable();
			ConfigDB.stConfig row = new ConfigDB.stConfig(0);
			row.SetDefaultGerman();
			new ConfigDB().AddRecord(ref row);

			using (Form1 f = Start())
			{
				Assert.Same(f, Form1.MainWindow);
				Assert.True(File.Exists(Path.Combine(dir, "ssp.sdf")));
				Assert.True(File.Exists(Path.Combine(dir, "sspsnd.sdf")));
				Assert.True(Form1.ST.DefaultGerman());
				Assert.Equal(tLanguage.LANG_GERMAN, CSH.MainConfig.ComSettings.Language);
				Assert.IsType<SwitchClient>(Screen());
				Assert.Equal(StringRS.GetString(StringID.ID_Enter_The_Login_Information, tLanguage.LANG_GERMAN), Find<Control>("myLabel1").Text);
				// Before the login only the page and the status bar show: the toolbar is built but
				// hidden, there is no menu or left panel, and going back is refused.
				Assert.NotEmpty(ToolBar(f));
				Assert.True(f.bNoMenu, "menu");
				Assert.False(f.bToolBar, "toolbar");
				Assert.False(f.bLeftBar, "left panel");
				Assert.True(f.bStatusBar, "status bar");
				Assert.NotEmpty(Form1.Current_User.Arr);
				List<string> shown = Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_GO_BACK));
				Assert.Equal(new[] { StringRS.GetString(StringID.ID_No_Do) }, shown);
				Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);

				// The settings written at the end of a run (English) win over the table's default
				// on the next start.
				CSH.MainConfig.ComSettings.Language = tLanguage.LANG_ENGLISH;
				Assert.True(CSH.MainConfig.Write());
			}
			CSH.MainConfig = new Config(true);
			Assert.False(CSH.MainConfig.bDefaultConfig);
			using (Form1 f = Start())
			{
				Assert.Equal(tLanguage.LANG_ENGLISH, CSH.MainConfig.ComSettings.Language);
				Assert.Equal(StringRS.GetString(StringID.ID_Enter_The_Login_Information, tLanguage.LANG_ENGLISH), Find<Control>("myLabel1").Text);
			}
		}

		[Fact]
		public void LoginAndClientEditPagesLieInsideTheWindow()
		{
			using (Form1 f = Start())
			{
				Rectangle window = f.RectangleToScreen(f.ClientRectangle);
				Func<Control, bool> inside = c => window.Contains(c.RectangleToScreen(c.ClientRectangle));
				Assert.True(inside(Find<TextBox>("UserID")) && inside(Find<TextBox>("Password")) && inside(Find<Button>("Enter")), "login");
				Login("Admin", "");
				f.SendCommand(tCommands.ID_CREATE_NEW_PATIENT);
				Assert.True(inside((Form)Screen()), "client edit");
			}
		}

		[Fact]
		public void LeftPanelOpenedAfterALoginShowsItsGroups()
		{
			using (Form1 f = Start())
			{
				Login("Admin", "");
				Pump();
				f.SendCommand(tCommands.ID_LEFTPANEL_OPENCLOSE);
				Pump();
				// The first group's entries (below its caption) show their dark text on the screen.
				ChoiceBar bar = f.LeftPanel.ChBar1;
				int top = bar.Controls[0].Top;
				Rectangle r = bar.RectangleToScreen(new Rectangle(0, top, bar.Width, bar.Height - top));
				using (Bitmap bm = new Bitmap(r.Width, r.Height))
				{
					using (Graphics g = Graphics.FromImage(bm))
						g.CopyFromScreen(r.Location, Point.Empty, r.Size);
					bool text = false;
					for (int x = 0; x < r.Width; x++)
						for (int y = 0; y < r.Height; y++)
							text |= bm.GetPixel(x, y).GetBrightness() < 0.2f;
					Assert.True(text);
				}
			}
		}

		[Fact]
		public void MenuBarShowsTheClientPagesMenusRightAfterALogin()
		{
			bool home = CSH.bStressSweeperHomeEdition;
			tLoginType login = Form1.LoginType;
			Func<Form1, bool> clientMenus = f => new[] { "ModeMenu", "ViewMenu", "CommandMenu", "Languages", "HelpMenu" }
				.Select(n => Field<ToolStripItem>(f, n)).SequenceEqual(f.MainMenuStrip.Items.Cast<ToolStripItem>().Where(i => i.Visible));
			using (Form1 f = Start())
			{
				Login("Admin", "");
				Assert.True(clientMenus(f), "first login");
			}
			try
			{
				// In the home edition the temporary user, first in the list, logs in first.
				CSH.bStressSweeperHomeEdition = true;
				Form1.LoginType = tLoginType.LOGIN_CB;
				using (Form1 f = Start())
				{
					Find<ComboBox>("UserLogins").SelectedIndex = 0;
					Click(Find<Button>("Enter"));
					Assert.True(Form1.bTemporaryUser);
					f.SendCommand(tCommands.ID_SWITCH_CLIENT);
					Find<ComboBox>("UserLogins").SelectedIndex = 2;
					Click(Find<Button>("Enter"));
					Assert.True(Form1.bAdmin);
					Assert.True(clientMenus(f), "after the temporary user");
				}
			}
			finally
			{
				CSH.bStressSweeperHomeEdition = home;
				Form1.LoginType = login;
			}
		}

		[Fact]
		public void LoginRefusesAWrongPasswordAndSwitchesBetweenClients()
		{
			using (Form1 f = Start())
			{
				long ann = AddClient("Ann", "ann", "pw1");
				long bob = AddClient("Bob", "bob", "pw2");

				List<string> shown = Login("ann", "wrong");
				Assert.Equal(new[] { StringRS.GetString(StringID.ID_Your_user___or_password_is_not_match_) }, shown);
				Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);

				Assert.Empty(Login("ANN", "pw1"));
				Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);
				Assert.Equal(ann, Form1.Current_Client.tClient.ClientID);
				Assert.False(Form1.bAdmin);
				Assert.Contains("Ann", f.Text);
				Assert.Equal("ANN", CSH.MainConfig.stSettings.LastLogin);
				Assert.True(f.bToolBar, "toolbar");
				Assert.True(f.LeftPanel.Visible, "left panel");
				Assert.False(f.bNoMenu, "menu");
				Assert.False(Form1.bNoGoBack, "no go back");

				// Switch client: the login page again, with the last login filled in.
				f.SendCommand(tCommands.ID_SWITCH_CLIENT);
				Assert.IsType<SwitchClient>(Screen());
				Assert.Equal("ANN", Find<TextBox>("UserID").Text);
				Assert.Empty(Login("bob", "pw2"));
				Assert.Equal(bob, Form1.Current_Client.tClient.ClientID);
				Assert.Contains("Bob", f.Text);

				// The administrator (no password yet) gets the database and administrator buttons.
				f.SendCommand(tCommands.ID_SWITCH_CLIENT);
				Assert.Empty(Login("Admin", ""));
				Assert.True(Form1.bAdmin);
				Assert.Contains(StringRS.GetString(StringID.ID_STRING226), ToolBar(f));
				Assert.Contains(StringRS.GetString(StringID.ID_STRING225), ToolBar(f));
			}
		}

		[Fact]
		public void PasswordHintFillsThePasswordOnlyForTheRightAnswer()
		{
			bool home = CSH.bStressSweeperHomeEdition;
			tLoginType login = Form1.LoginType;
			try
			{
				// The home edition logs in from a list, with the password hint.
				CSH.bStressSweeperHomeEdition = true;
				Form1.LoginType = tLoginType.LOGIN_CB;
				using (Form1 f = Start())
				{
					long ann = AddClient("Ann", "ann", "pw1", "Pet?", "Rex");
					AddClient("Bob", "bob", "pw2", "Town?", "Oslo");
					Form1.Current_Client.GetList();
					f.SendCommand(tCommands.ID_SWITCH_CLIENT);
					ComboBox list = Find<ComboBox>("UserLogins");
					for (int i = 0; i < list.Items.Count; i++)
						if (list.Items[i].ToString().Contains("Ann"))
							list.SelectedIndex = i;

					string question = null;
					Action<string> hint = answer => Modal(() => Click(Find<Button>("Hint")), d => {
						if (d is PWHint) {
							question = d.Controls.Find("UserID", true)[0].Text;
							d.Controls.Find("Password", true)[0].Text = answer;
							Click(d.Controls.Find("Enter", true)[0]);
						} else
							d.DialogResult = DialogResult.OK;
					});

					hint("cat");
					Assert.Equal("Pet?", question);
					Assert.Equal((int)tScreen.SWITCHCLIENT_PAGE, f.CurrentPage);
					Assert.Equal("", Find<TextBox>("Password").Text);

					hint("rex");
					Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);
					Assert.Equal(ann, Form1.Current_Client.tClient.ClientID);
				}
			}
			finally
			{
				CSH.bStressSweeperHomeEdition = home;
				Form1.LoginType = login;
			}
		}

		[Fact]
		public void TemporaryUserIsCreatedOnceAndHasNoSessionList()
		{
			using (Form1 f = Start())
			{
				f.SendCommand(tCommands.ID_TEMPORARY_USER);
				ClientDB.stClient temp = (ClientDB.stClient)Assert.Single(Clients());
				Assert.True(temp.IsTemporaryUser());
				Assert.True(Form1.bTemporaryUser);
				Assert.False(Form1.bAdmin);
				Assert.Equal(temp.ClientID, Form1.Current_Client.tClient.ClientID);
				Assert.Equal(2, CSH.MainConfig.stSettings.LogType);
				Assert.Equal((int)tScreen.NEWPATIENT_PAGE, f.CurrentPage);
				Assert.IsType<Trainee>(Screen());
				Assert.Equal(StringRS.GetString(StringID.IDS_TEMPORARY_USER), Find<TextBox>("FirstName").Text);
				Assert.DoesNotContain(StringRS.GetString(StringID.ID_STRING63), ToolBar(f));

				// A temporary user has no session list.
				f.SendCommand(tCommands.ID_SESSION);
				Assert.Equal((int)tScreen.NEWPATIENT_PAGE, f.CurrentPage);

				// The second time the same temporary client is taken again.
				f.SendCommand(tCommands.ID_TEMPORARY_USER);
				Assert.Single(Clients());
				Assert.Equal(temp.ClientID, Form1.Current_Client.tClient.ClientID);

				// The administrator's list leaves it out, and a row opens the client it shows.
				AddClient("Zoe", "zoe", "pw2");
				f.SendCommand(tCommands.ID_SWITCH_CLIENT);
				Login("Admin", "");
				SelectRow("Zoe");
				f.SendCommand(tCommands.ID_EDIT_PATIENT);
				Assert.Equal("Zoe", Find<TextBox>("FirstName").Text);
			}
		}

		[Fact]
		public void ClientHomeCreatesEditsDiscardsAndClearsClients()
		{
			using (Form1 f = Start())
			{
				Login("Admin", "");
				Assert.IsType<StartMenu>(Screen());

				// A client without a first name is refused.
				f.SendCommand(tCommands.ID_CREATE_NEW_PATIENT);
				Assert.IsType<Trainee>(Screen());
				Find<TextBox>("UserID").Text = "ann";
				List<string> shown = Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_SAVE));
				Assert.Equal(new[] { StringRS.GetString(StringID.IDS_CORRONLY) }, shown);
				Assert.Empty(Clients());

				Action<string, string> create = (name, login) => {
					Find<TextBox>("FirstName").Text = name;
					Find<TextBox>("LastName").Text = "Berg";
					Find<DateTimePicker>("DOB_DTP").Value = new DateTime(1980, 5, 6);
					Find<TextBox>("UserID").Text = login;
					Find<TextBox>("PWNew").Text = "pw";
					Find<TextBox>("PWNewReenter").Text = "pw";
					Assert.Empty(Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_SAVE)));
				};
				create("Ann", "ann");
				Assert.IsType<StartMenu>(Screen());
				f.SendCommand(tCommands.ID_CREATE_NEW_PATIENT);
				create("Bob", "bob");
				Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);
				Assert.Equal(2, Clients().Count);
				Assert.Equal(2, Find<ListView>("ClientList").Items.Count);
				long bob = 0;
				foreach (ClientDB.stClient c in Clients())
					if (c.FirstName == "Bob")
						bob = c.ClientID;
				Assert.Equal("pw", Client(bob).PW);

				// Edit and save.
				SelectRow("Bob");
				f.SendCommand(tCommands.ID_EDIT_PATIENT);
				Assert.Equal("Bob", Find<TextBox>("FirstName").Text);
				Find<TextBox>("City").Text = "Oslo";
				Assert.Empty(Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_SAVE)));
				Assert.Equal("Oslo", Client(bob).City);
				Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);

				// Edit and discard: asked whether to save, No keeps the record.
				SelectRow("Bob");
				f.SendCommand(tCommands.ID_EDIT_PATIENT);
				Find<TextBox>("City").Text = "Bergen";
				shown = Answer(DialogResult.No, () => f.SendCommand(tCommands.ID_DISCARD));
				Assert.Single(shown);
				Assert.Equal("Oslo", Client(bob).City);
				Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);

				// Clear empties the form but keeps the login of a stored client.
				SelectRow("Bob");
				f.SendCommand(tCommands.ID_EDIT_PATIENT);
				f.SendCommand(tCommands.ID_CLEAR);
				Assert.Equal("", Find<TextBox>("FirstName").Text);
				Assert.Equal("", Find<TextBox>("City").Text);
				Assert.Equal("bob", Find<TextBox>("UserID").Text);
				Answer(DialogResult.No, () => f.SendCommand(tCommands.ID_DISCARD));
				Assert.Equal("Bob", Client(bob).FirstName);
			}
		}

		[Fact]
		public void TraineeChangesTheLoginAndThePasswordOnlyWithTheOldPassword()
		{
			using (Form1 f = Start())
			{
				long ann = AddClient("Ann", "ann", "pw1");
				AddClient("Bob", "bob", "pw2");
				Login("ann", "pw1");
				f.SendCommand(tCommands.ID_EDIT_PATIENT);
				Assert.IsType<Trainee>(Screen());

				f.SendCommand(tCommands.ID_CHANGE_USER_ID);
				Assert.True(Find<TextBox>("UserID").Enabled);
				Find<TextBox>("UserID").Text = "anna";
				Assert.Empty(Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_SAVE)));
				Assert.Equal("anna", Client(ann).UserID);
				Assert.Equal("pw1", Client(ann).PW);

				f.SendCommand(tCommands.ID_EDIT_PATIENT);
				f.SendCommand(tCommands.ID_CHANGE_PASSWORD);
				Find<TextBox>("PW").Text = "nope";
				Find<TextBox>("PWNew").Text = "pw9";
				Find<TextBox>("PWNewReenter").Text = "pw9";
				List<string> shown = Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_SAVE));
				Assert.Equal(new[] { StringRS.GetString(StringID.IDS_PW_NOT_SAME) }, shown);
				Assert.Equal("pw1", Client(ann).PW);

				Find<TextBox>("PW").Text = "pw1";
				Assert.Empty(Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_SAVE)));
				Assert.Equal("pw9", Client(ann).PW);

				// The new login and password let her in.
				f.SendCommand(tCommands.ID_SWITCH_CLIENT);
				Assert.Empty(Login("anna", "pw9"));
				Assert.Equal(ann, Form1.Current_Client.tClient.ClientID);
			}
		}

		[Fact]
		public void AdministratorsAreAddedEditedAndDeletedButNotTheOneLoggedIn()
		{
			using (Form1 f = Start())
			{
				Login("Admin", "");
				f.SendCommand(tCommands.ID_USERS);
				Assert.IsType<UserList>(Screen());
				Assert.Single(Find<ListView>("ClientList").Items);

				// A new administrator without a login is refused.
				f.SendCommand(tCommands.ID_CREATE_NEW_PATIENT);
				Assert.IsType<User>(Screen());
				Find<TextBox>("FirstName").Text = "Eve";
				Find<DateTimePicker>("DOB_DTP").Value = new DateTime(1975, 1, 2);
				List<string> shown = Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_SAVE));
				Assert.Equal(new[] { StringRS.GetString(StringID.IDS_INVALID_USER) }, shown);
				Find<TextBox>("UserID").Text = "eve";
				Find<TextBox>("PW").Text = "pw";
				Assert.Empty(Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_SAVE)));
				Assert.IsType<UserList>(Screen());
				Assert.Equal(2, Find<ListView>("ClientList").Items.Count);

				SelectRow("Eve");
				f.SendCommand(tCommands.ID_EDIT_PATIENT);
				Assert.Equal("eve", Find<TextBox>("UserID").Text);
				Find<TextBox>("City").Text = "Oslo";
				Assert.Empty(Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_SAVE)));
				ArrayList users = new ArrayList();
				new UserDB().GetList(ref users);
				Assert.Contains(users.ToArray(), u => ((UserDB.stUser)u).UserID == "eve" && ((UserDB.stUser)u).City == "Oslo");

				// A new login alone keeps the password.
				SelectRow("Eve");
				f.SendCommand(tCommands.ID_EDIT_PATIENT);
				f.SendCommand(tCommands.ID_CHANGE_USER_ID);
				Find<TextBox>("UserID").Text = "eve2";
				Assert.Empty(Answer(DialogResult.OK, () => f.SendCommand(tCommands.ID_SAVE)));
				users.Clear();
				new UserDB().GetList(ref users);
				Assert.Contains(users.ToArray(), u => ((UserDB.stUser)u).UserID == "eve2" && ((UserDB.stUser)u).PW == "pw");

				SelectRow("Administrator");
				shown = Answer(DialogResult.Yes, () => f.SendCommand(tCommands.ID_DELETE_PATIENT));
				Assert.Equal(new[] { StringRS.GetString(StringID.ID_UNABLE_DELETE_CLIENT) }, shown);
				Assert.Equal(2, Find<ListView>("ClientList").Items.Count);

				SelectRow("Eve");
				shown = Answer(DialogResult.Yes, () => f.SendCommand(tCommands.ID_DELETE_PATIENT));
				Assert.Single(shown);
				Assert.Single(Find<ListView>("ClientList").Items);
				users.Clear();
				new UserDB().GetList(ref users);
				Assert.Single(users);

				// Deleted together with others, the one logged in stays.
				UserDB.stUser max = new UserDB.stUser(0);
				max.FirstName = "Max";
				max.UserID = "max";
				max.PW = "pw";
				Assert.True(new UserDB().AddRecord(ref max));
				f.SendCommand(tCommands.ID_SWITCH_CLIENT);
				Login("max", "pw");
				f.SendCommand(tCommands.ID_USERS);
				foreach (ListViewItem item in Find<ListView>("ClientList").Items)
					item.Selected = true;
				Answer(DialogResult.Yes, () => f.SendCommand(tCommands.ID_DELETE_PATIENT));
				users.Clear();
				new UserDB().GetList(ref users);
				Assert.Equal("max", ((UserDB.stUser)Assert.Single(users)).UserID);
			}
		}

		[Fact]
		public void DatabasePageCreatesOpensRenamesAndDeletesDatabases()
		{
			using (Form1 f = Start())
			{
				Login("Admin", "");
				f.SendCommand(tCommands.ID_DATABASE);
				Assert.IsType<DataBaseList>(Screen());
				ListView list = Find<ListView>("ClientList");
				Assert.Equal(new[] { "ssp" }, Names(list));

				string fresh = StringRS.GetString(StringID.IDCS_NEWCLIENTNAME);
				f.SendCommand(tCommands.ID_CREATE_NEW_PATIENT);
				f.SendCommand(tCommands.ID_CREATE_NEW_PATIENT);
				Assert.True(File.Exists(Path.Combine(dir, fresh + ".sdf")));
				Assert.True(File.Exists(Path.Combine(dir, fresh + "1.sdf")));
				Assert.Equal(3, list.Items.Count);
				Assert.EndsWith("ssp.sdf", CSH.MainConfig.stSettings.DB_Name);

				// Open: the new database becomes the one in use, with its own (empty) clients.
				SelectRow(fresh + "1");
				f.SendCommand(tCommands.ID_OPEN);
				Assert.EndsWith(fresh + "1.sdf", CSH.MainConfig.stSettings.DB_Name);
				Assert.Contains(fresh + "1.sdf", f.Text);
				Assert.Empty(Form1.Current_Client.Arr);

				// Rename: the label edit the list starts; an empty name is refused.
				SelectRow(fresh + "1");
				f.SendCommand(tCommands.ID_RENAME);
				int row = list.SelectedIndices[0];
				List<string> shown = Answer(DialogResult.OK, () => EndEdit(list, row, " "));
				Assert.Single(shown);
				Assert.Empty(Answer(DialogResult.OK, () => EndEdit(list, row, "clinic")));
				Assert.True(File.Exists(Path.Combine(dir, "clinic.sdf")));
				Assert.False(File.Exists(Path.Combine(dir, fresh + "1.sdf")));
				Assert.EndsWith("clinic.sdf", CSH.MainConfig.stSettings.DB_Name);

				// Delete: not the database in use; another one after Yes.
				SelectRow("clinic");
				shown = Answer(DialogResult.Yes, () => f.SendCommand(tCommands.ID_DELETE_PATIENT));
				Assert.Equal(new[] { StringRS.GetString(StringID.IDCS_CURRENTDATABASE) }, shown);
				Assert.True(File.Exists(Path.Combine(dir, "clinic.sdf")));
				SelectRow(fresh);
				shown = Answer(DialogResult.Yes, () => f.SendCommand(tCommands.ID_DELETE_PATIENT));
				Assert.Single(shown);
				Assert.False(File.Exists(Path.Combine(dir, fresh + ".sdf")));
				Assert.Equal(2, list.Items.Count);

				// A file that cannot be moved, here one gone from the folder, keeps its name in the list.
				row = Array.IndexOf(Names(list), "ssp");
				File.Move(Path.Combine(dir, "ssp.sdf"), Path.Combine(dir, "ssp.bak"));
				EndEdit(list, row, "moved");
				Assert.Equal("ssp", list.Items[row].Text);
			}
		}

		static string[] Names(ListView list)
		{
			var names = new List<string>();
			foreach (ListViewItem i in list.Items)
				names.Add(i.Text);
			return names.ToArray();
		}

		// Ends the list's label edit with the given text, as the list does when the user presses
		// Enter.
		static void EndEdit(ListView list, int row, string label)
		{
			LabelEditEventArgs e = new LabelEditEventArgs(row, label);
			typeof(ListView).GetMethod("OnAfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(list, new object[] { e });
			if (!e.CancelEdit)
				list.Items[row].Text = label;
		}

		[Fact]
		public void ConfigurationIsStoredAndShowsOrHidesTheMenu()
		{
			using (Form1 f = Start())
			{
				Login("Admin", "");
				Assert.False(f.bNoMenu);
				f.SendCommand(tCommands.ID_CONFIG);
				Assert.IsType<ConfigScreen>(Screen());
				Find<TextBox>("SiteName").Text = "http://127.0.0.1/help";
				Find<CheckBox>("cbMenu").Checked = false;
				Find<CheckBox>("LiveUpdate").Checked = false;
				f.SendCommand(tCommands.ID_SAVE);
				Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);
				Assert.True(f.bNoMenu);
				ArrayList rows = new ArrayList();
				new ConfigDB().GetList(ref rows);
				ConfigDB.stConfig row = (ConfigDB.stConfig)Assert.Single(rows);
				Assert.Equal("http://127.0.0.1/help", row.SiteName);
				Assert.False(row.AutoUpdate());

				// Edits left with Back are not kept.
				f.SendCommand(tCommands.ID_CONFIG);
				Find<TextBox>("SiteName").Text = "http://127.0.0.1/other";
				f.SendCommand(tCommands.ID_GO_BACK);
				Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);

				f.SendCommand(tCommands.ID_CONFIG);
				Assert.Equal("http://127.0.0.1/help", Find<TextBox>("SiteName").Text);
				Find<CheckBox>("cbMenu").Checked = true;
				f.SendCommand(tCommands.ID_SAVE);
				Assert.False(f.bNoMenu);
				Assert.True(f.MainMenuStrip.Items[0].Visible);
			}
		}

		[Fact]
		public void LanguagesMenuChangesTheWindowsTextsAndBack()
		{
			using (Form1 f = Start())
			{
				Login("Admin", "");
				f.ShowMenu();
				f.SendCommand(tCommands.ID_USERS);
				string[] names = { "French", "Spain", "German", "English" };
				tLanguage[] langs = { tLanguage.LANG_FRENCH, tLanguage.LANG_SPAIN, tLanguage.LANG_GERMAN, tLanguage.LANG_ENGLISH };
				var seen = new HashSet<string>();
				for (int i = 0; i < names.Length; i++)
				{
					Click(Field<object>(f, names[i]));
					Assert.Equal(langs[i], CSH.MainConfig.ComSettings.Language);
					string client = StringRS.GetString(StringID.ID_STRING62, langs[i]);
					Assert.Equal(client, ToolBar(f)[0]);
					Assert.Equal(StringRS.GetString(StringID.ID_STRING48, langs[i]), Field<ToolStripMenuItem>(f, "ModeMenu").Text);
					// The page is built again in the new language.
					Assert.IsType<UserList>(Screen());
					Assert.Equal(StringRS.GetString(StringID.ID_PATIENT_NAME, langs[i]), Find<Control>("NameNm").Text);
					seen.Add(client);
				}
				Assert.Equal(4, seen.Count);
			}
		}

		[Fact]
		public void AboutShowsTheVersionAndTheDevicesCodeOrAddress()
		{
			new ConfigDB().CheckTable();
			ConfigDB.stConfig row = new ConfigDB.stConfig(0);
			row.SetBTPPG();
			row.HardwareMarker = "00:11:22:33:44:55";
			new ConfigDB().AddRecord(ref row);
			using (Form1 f = Start())
			{
				string header = null, text = null;
				Action about = () => Modal(() => Click(Field<object>(f, "About")), d => {
					header = d.Controls.Find("Header", true)[0].Text;
					text = d.Controls.Find("CopyRight", true)[0].Text;
					Click(d.Controls.Find("button1", true)[0]);
				});
				about();
				Assert.Contains(typeof(Form1).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, header);
				Assert.Contains("00:11:22:33:44:55", text);

				// A PC sensor shows its code; none shows neither.
				Form1.ST.Version = 0;
				Form1.ST.SetPCPPG();
				Form1.ST.Code = 4321;
				about();
				Assert.Contains("4321", text);
				Assert.DoesNotContain("00:11:22:33:44:55", text);
				Form1.ST.Version = 0;
				about();
				Assert.DoesNotContain("4321", text);
			}
		}

		[Fact]
		public void ReadUpdateStartsTheUpdaterWithTheEdition()
		{
			string bin = Path.Combine(Path.GetDirectoryName(new Uri(typeof(StartTests).Assembly.CodeBase).LocalPath), "..", "..", "bin");
			using (Form1 f = Start())
			{
				// Without the updater in the working folder nothing happens.
				Assert.Empty(Answer(DialogResult.OK, () => Click(Field<object>(f, "ReadUpdate"))));

				File.Copy(Path.Combine(bin, "aws.exe"), Path.Combine(dir, "aws.exe"));
				string log = Path.Combine(dir, "aws.log");
				Click(Field<object>(f, "ReadUpdate"));
				for (int i = 0; i < 100 && !File.Exists(log); i++)
					Thread.Sleep(100);
				bool home = CSH.bStressSweeperHomeEdition;
				CSH.bStressSweeperHomeEdition = true;
				try
				{
					Click(Field<object>(f, "ReadUpdate"));
				}
				finally
				{
					CSH.bStressSweeperHomeEdition = home;
				}
				for (int i = 0; i < 100 && File.ReadAllLines(log).Length < 2; i++)
					Thread.Sleep(100);
				string[] asked = File.ReadAllLines(log);
				Assert.Equal(2, asked.Length);
				Assert.EndsWith("product=stresssweeperpro mode=1", asked[0]);
				Assert.EndsWith("product=stresssweeperhome mode=1", asked[1]);
			}
		}

		[Fact]
		public void WebLinksOpenTheConfiguredAddresses()
		{
			// The engine hands an address to the desktop's opener (xdg-open): here one that notes
			// what it was given.
			string bin = Path.Combine(dir, "opener");
			string opened = Path.Combine(dir, "opened.txt");
			Directory.CreateDirectory(bin);
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
			Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
			try
			{
				new ConfigDB().CheckTable();
				ConfigDB.stConfig row = new ConfigDB.stConfig(0);
				row.SiteName = "http://127.0.0.1/site";
				row.UserManual = "http://127.0.0.1/manual";
				row.Disclaimer = "http://127.0.0.1/disclaimer";
				new ConfigDB().AddRecord(ref row);
				using (Form1 f = Start())
				{
					Click(Field<object>(f, "WebSite"));
					f.SendCommand(tCommands.ID_HELP);
					// The disclaimer link is the home edition's only.
					Click(Field<object>(f, "Disclaimer"));
					for (int i = 0; i < 50 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); i++)
						Thread.Sleep(100);
					Thread.Sleep(300);
					Assert.Equal(new[] { "http://127.0.0.1/site", "http://127.0.0.1/manual" }, File.ReadAllLines(opened));
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}

		[Fact]
		public void ExitRunsTheShutdownAndEndsTheProgram()
		{
			// The shutdown ends the process (Process.Kill), so here the window runs in a program of
			// its own, made as Main makes it; the language is switched, then Exit.
			string bin = Path.GetDirectoryName(new Uri(typeof(Form1).Assembly.CodeBase).LocalPath);
			string code = @"using lanvavik;
				static class Run {
					[System.STAThread]
					static void Main() {
						Form1 f = new Form1();
						f.Show();
						System.Console.WriteLine(""open "" + Form1.bStopProcess);
						CSH.MainConfig.ComSettings.Language = tLanguage.LANG_FRENCH;
						f.SendCommand(tCommands.ID_EXIT);
						System.Console.WriteLine(""still running"");
					}
				}";
			var options = new System.CodeDom.Compiler.CompilerParameters(
				new[] { Path.Combine(bin, "stresssweeper.exe"), "System.dll", "System.Windows.Forms.dll" }, Path.Combine(dir, "run.exe"));
			options.GenerateExecutable = true;
			var built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, code);
			Assert.Empty(built.Errors);
			var start = new ProcessStartInfo("mono", "run.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
			start.EnvironmentVariables["MONO_PATH"] = bin;
			using (Process p = Process.Start(start))
			{
				string output = p.StandardOutput.ReadToEnd();
				Assert.True(p.WaitForExit(60000));
				Assert.Contains("open True", output);
				Assert.DoesNotContain("still running", output);
				Assert.NotEqual(0, p.ExitCode);
			}
			// The settings were written on the way out.
			Assert.Equal(tLanguage.LANG_FRENCH, new Config(true).ComSettings.Language);
		}

		[Fact]
		public void ExitClosesTheWindowWithoutASecondShutdown()
		{
			Form1 f = Start();
			try
			{
				// The shutdown (disconnect, write ssp.cfg, end the process) runs once, on the first
				// close; it clears bStopProcess. With it cleared, exit only closes the window.
				Login("Admin", "");
				CSH.MainConfig.ComSettings.Language = tLanguage.LANG_FRENCH;
				f.SendCommand(tCommands.ID_EXIT);
				Assert.True(f.IsDisposed);
				Assert.Equal(0, new FileInfo(Path.Combine(dir, "ssp.cfg")).Length);
			}
			finally
			{
				f.Dispose();
			}
		}
	}
}
