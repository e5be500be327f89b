/*
 * Drives the program's export, import, backup, mail and cloud paths end to end against a local
 * HTTP server process. StandInServer starts bin/Server.exe under mono, waits until it reports that
 * it is listening, and points the static XMLWebSrvs and SendEmail settings at it. ExchangeTests
 * gives each test a fresh working directory, Config, client and session. Each test then shows a
 * Form1, logs in, seeds clients and sessions straight through ClientDB and DataDB, and issues the
 * same SendCommand calls the menus do. It checks the files, database rows, store.xml contents and
 * mail folders that result. Within a test the order matters: LogIn comes first, because every page
 * is reached from the start menu it leaves the window on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using lanvavik;
using Xunit;
using static Tests.TestEnv;

namespace Tests
{
	// The local stand-in server (bin/Server.exe) on a free port, with its store and mail folder in a
	// fresh directory. The program reads the addresses from its App.config once per process, so the
	// static fields those settings fill are pointed at this server here.
	public sealed class StandInServer : IDisposable
	{
		/// <summary>
		/// The server's working folder. Its store.xml and its mail subfolder live here, and the
		/// cloud test edits store.xml in place.
		/// </summary>
		public readonly string Dir;
		/// <summary>
		/// Base of every address handed to the program. The XML lookup and the mail host are both
		/// built on it.
		/// </summary>
		public readonly string Url;
		readonly Process server;

		/// <summary>
		/// A port of 0 means any free loopback port. The online activation test passes a fixed one
		/// so the address in its App.config is reached.
		/// </summary>
		public StandInServer(int port = 0)
		{
			TestEnv.RestoreConfig();
			Dir = TestEnv.NewDir("server");
			if (port == 0)
			{
				// Binding to port 0 lets the OS choose a free port. The listener is stopped again
				// at once so the server process can bind that port itself.
				TcpListener free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				port = ((IPEndPoint)free.LocalEndpoint).Port;
				free.Stop();
			}
			// Walks up from the test assembly's folder, one parent at a time, until a folder
			// holding bin/Server.exe turns up. The loop ends at the first hit, so the nearest one
			// wins, or at the root, where GetDirectoryName returns null.
			string exe = null;
			for (string d = Path.GetDirectoryName(new Uri(typeof(StandInServer).Assembly.CodeBase).LocalPath); d != null && exe == null; d = Path.GetDirectoryName(d))
				if (File.Exists(Path.Combine(d, "bin", "Server.exe")))
					exe = Path.Combine(d, "bin", "Server.exe");
			// Fails here with a clear assertion, rather than inside Process.Start, when no server
			// executable was found.
			Assert.NotNull(exe);
			// Arguments are the quoted exe path, the port and the quoted Dir, so paths with spaces
			// stay whole. Standard output must be redirected for the ReadLine below, and
			// redirection requires UseShellExecute false.
			server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + Dir + "\"")
				{ UseShellExecute = false, RedirectStandardOutput = true });
			// Blocks until the first output line arrives. Because that line must start with
			// "listening", the port is bound before any test talks to the server.
			Assert.StartsWith("listening", server.StandardOutput.ReadLine());
			// Keeps draining the rest of standard output so a full pipe can never stall the
			// server. The thread is a background thread so it cannot keep the test process alive.
			new Thread(() => server.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
			Url = "http://127.0.0.1:" + port;

			XMLWebSrvs.XMLUrl = Url + "/Service/Products/SSP1/rmd_ssp.xml";
			// bDataOk is cleared both here and in Dispose, so the flag never carries over from one
			// server to the next.
			XMLWebSrvs.bDataOk = false;
			// The key must be non-empty for mail to go out: with an empty key the coaching test
			// sees "Null SendGridKey" and no mail arrives. The host is this server, so every mail
			// request lands in Dir.
			lanvavik.SendEmail.SendGridKey = "stand-in-key";
			lanvavik.SendEmail.SendGridHost = Url;
		}

		// The mails the server accepted, oldest first: each one's folder (message.json, attachments).
		public string[] Mails()
		{
			// Returns an empty array when no mail has arrived yet, because the mail folder may not
			// exist at that point. The folders are sorted by their path.
			string mail = Path.Combine(Dir, "mail");
			return Directory.Exists(mail) ? Directory.GetDirectories(mail).OrderBy(x => x).ToArray() : new string[0];
		}

		public void Dispose()
		{
			// WaitForExit after Kill makes sure the process has ended, so its port and the files
			// under Dir are let go before the next test starts.
			server.Kill();
			server.WaitForExit();
			XMLWebSrvs.bDataOk = false;
			TestEnv.RestoreConfig();
		}
	}

	// Export, import, backup/restore, e-mail and the cloud mode, through a logged-in Form1 on a
	// temporary working directory, against the stand-in server.
	public class ExchangeTests : IDisposable
	{
		/// <summary>
		/// Captured before the constructor changes the directory, so Dispose can go back to it.
		/// </summary>
		readonly string cwd = Directory.GetCurrentDirectory();
		/// <summary>
		/// The shared configuration as it was before the constructor swaps in a new one. Dispose
		/// puts it back.
		/// </summary>
		readonly Config config = CSH.MainConfig;
		readonly string dir;
		/// <summary>
		/// Field initializers run before the constructor body, so the server is up, and its config
		/// restore done, before TestEnv.Init and the new Config.
		/// </summary>
		readonly StandInServer srv = new StandInServer();

		public ExchangeTests()
		{
			TestEnv.Init();
			dir = TestEnv.NewDir("exchange");
			// The tests' relative output, such as ExcelExport.csv and the mail history, lands in
			// this per-test folder.
			Directory.SetCurrentDirectory(dir);
			CSH.MainConfig = new Config(true);
			// As at the program's start: no client or session of an earlier test's database is held.
			Form1.Current_Client = new CurrentClient();
			Form1.Current_Session = new CurrentSession();
		}

		public void Dispose()
		{
			// The server goes first. Its Dispose restores the config, and only then is MainConfig
			// set back to the object captured at construction.
			srv.Dispose();
			CSH.MainConfig = config;
			Directory.SetCurrentDirectory(cwd);
		}

		/// <summary>
		/// The page Form1 currently shows, read from the private static ArrScreen. Tests check its
		/// type to know which page a command opened. Because the field is static, it reflects the
		/// last Form1 that set it.
		/// </summary>
		static object Screen()
		{
			return typeof(Form1).GetField("ArrScreen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		/// <summary>
		/// Searches the current page's controls recursively and takes the first match. A missing
		/// name throws from the [0] index, and a control of another type throws on the cast.
		/// </summary>
		static T Find<T>(string name) where T : Control
		{
			return (T)((Form)Screen()).Controls.Find(name, true)[0];
		}

		// Shows the window as Main does (its lists keep a selection only then) and signs in as the
		// administrator the new database holds (Admin, no password), on the login page it opens with.
		static void LogIn(Form1 f)
		{
			// After Show, the window must open on the SwitchClient login page, or the lookups of
			// UserID and Password fail.
			f.Show();
			Assert.IsType<SwitchClient>(Screen());
			Find<TextBox>("UserID").Text = "Admin";
			Find<TextBox>("Password").Text = "";
			// Calls the login button's private handler directly, with a null sender. The start
			// menu page check that follows confirms the login was accepted.
			typeof(SwitchClient).GetMethod("Enter_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Screen(), new object[] { null, EventArgs.Empty });
			Assert.Equal((int)tScreen.STARTMENU_PAGE, f.CurrentPage);
		}

		static long AddClient(string first, string last)
		{
			// UserID and Email are both derived from the lowercased first name. The Excel test
			// looks for exactly this e-mail in the spreadsheet rows.
			ClientDB.stClient c = new ClientDB.stClient(0);
			c.FirstName = first;
			c.LastName = last;
			c.UserID = first.ToLower();
			c.Birthday = new DateTime(1971, 3, 4);
			c.Email = first.ToLower() + "@client.example";
			return new ClientDB().AddRecord(ref c);
		}

		// A stored session of beats of rr ms; raw samples of the pulse wave only when raw is given.
		static long AddSession(long client, DateTime date, short[] rr, int raw)
		{
			DataDB.stData d = new DataDB.stData(0);
			// Builds one stored session whose QRS, Time, ECG and Raw are all derived from rr. Its
			// id is returned through DataDB.AddRecord's ref argument.
			d.ClientID = client;
			d.DateCreate = date;
			d.Note = "note " + date.Day;
			d.Window = 64;
			d.SampleRate = 120;
			d.RR = rr;
			d.QRS = new int[rr.Length];
			// QRS holds beat start times, a running sum of rr starting at 0. For Beats(60, 1000)
			// it begins 0, 1000, 2010, which the XML and cloud tests read back as RRT and QRS[1].
			for (int i = 1; i < rr.Length; i++)
				d.QRS[i] = d.QRS[i - 1] + rr[i - 1];
			// Time is the last beat's start in whole seconds, truncated by integer division. For
			// 30 beats of Beats(30, 900) the sum of the first 29 is 26660 ms, so Time is 26.
			d.Time = d.QRS[rr.Length - 1] / 1000;
			// ECG gets two values per second of Time, cycling 6, 7, 8.
			d.ECG = Enumerable.Range(0, d.Time * 2).Select(i => 6f + i % 3).ToArray();
			// With raw at 0 the session keeps a one-element Raw. The Ssp export counts such a
			// session as having no pulse wave and leaves it out.
			d.Raw = raw > 0 ? Enumerable.Range(0, raw).Select(i => (float)Math.Sin(i / 10.0)).ToArray() : new float[1];
			long id = 0;
			Assert.True(new DataDB().AddRecord(ref d, ref id));
			return id;
		}

		static short[] Beats(int n, short first)
		{
			// Repeats a cycle of five values, first plus 0, 10, 20, 30 and 40. Beats(7, 800) is
			// 800, 810, 820, 830, 840, 800, 810. The Ascii test relies on this cycle to count beat
			// lines.
			return Enumerable.Range(0, n).Select(i => (short)(first + (i % 5) * 10)).ToArray();
		}

		// The client's session list (SelectSession), every row selected.
		static void OpenSessions(Form1 f, long client)
		{
			// The client id is narrowed to int for SetCurrentClient. The ID_SESSION command then
			// opens SelectSession for that client.
			Form1.Current_Client.SetCurrentClient((int)client);
			f.SendCommand(tCommands.ID_SESSION);
			Assert.IsType<SelectSession>(Screen());
			ListView list = Find<ListView>("ClientList");
			foreach (ListViewItem item in list.Items)
				item.Selected = true;
		}

		// The export page for the client's selected sessions, the given format chosen.
		static void OpenExport(Form1 f, long client, string format)
		{
			// format is the name of the export page's radio button as it stands: Ascii, XML,
			// Excell, rbRTI or Compressed.
			OpenSessions(f, client);
			// ID_EXPORT_SESSION from the session list opens the export page. Sent again on that
			// page, the same command runs the export.
			f.SendCommand(tCommands.ID_EXPORT_SESSION);
			Assert.IsType<Export>(Screen());
			Find<RadioButton>(format).Checked = true;
		}

		[Fact]
		public void AsciiExportWritesTheClientAndTheBeatsOfEachSelectedSession()
		{
			using (Form1 f = new Form1())
			{
				LogIn(f);
				long client = AddClient("Ada", "Ascii");
				AddSession(client, new DateTime(2024, 5, 1, 10, 0, 0), Beats(90, 800), 0);
				AddSession(client, new DateTime(2024, 5, 2, 10, 0, 0), Beats(80, 900), 0);
				OpenExport(f, client, "Ascii");

				// No target file: the page says so and stays.
				List<string> shown = Drive(() => f.SendCommand(tCommands.ID_EXPORT_SESSION));
				// With FileName still empty the export runs no further. Exactly one message is
				// shown, the file dialog error, and the window stays on the export page.
				Assert.Equal(new[] { StringRS.GetString(StringID.DTI_FILE_DLG_ERR) }, shown);
				Assert.Equal((int)tScreen.EXPORT_PAGE, f.CurrentPage);

				string file = Path.Combine(dir, "sessions.asc");
				Find<TextBox>("FileName").Text = file;
				Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_EXPORT_SESSION)));

				string[] lines = File.ReadAllLines(file);
				// Every field line ends in a comma, so these exact-match checks also pin the
				// separator.
				Assert.Contains(StringRS.GetString(StringID.TI_FIRST_NAME) + " : Ada,", lines);
				Assert.Contains(StringRS.GetString(StringID.TI_LAST_NAME) + " : Ascii,", lines);
				// One session header line for each of the two selected sessions.
				Assert.Equal(2, lines.Count(l => l == StringRS.GetString(StringID.DTI_SESIION_INFO) + ","));
				// One line per beat: 90 beats from the first session plus 80 from the second, each
				// taking a value from its Beats cycle.
				Assert.Equal(90 + 80, lines.Count(l => l == "800," || l == "810," || l == "820," || l == "830," || l == "840,"
					|| l == "900," || l == "910," || l == "920," || l == "930," || l == "940,"));
				// A successful export leaves the export page and returns to the session list.
				Assert.Equal((int)tScreen.SELECTSESSION_PAGE, f.CurrentPage);

				// A file that can't be made: the page says the export failed.
				OpenExport(f, client, "Ascii");
				// The "missing" subfolder is never created, so the file cannot be opened, and the
				// failure message is the only text shown.
				Find<TextBox>("FileName").Text = Path.Combine(dir, "missing", "sessions.asc");
				shown = Drive(() => f.SendCommand(tCommands.ID_EXPORT_SESSION));
				Assert.Equal(new[] { StringRS.GetString(StringID.DTI_EXPORT_FAILURE) }, shown);
			}
		}

		[Fact]
		public void XmlExportWritesTheClientAndTheSessionsBeats()
		{
			using (Form1 f = new Form1())
			{
				LogIn(f);
				long client = AddClient("Xena", "Xml");
				AddSession(client, new DateTime(2024, 6, 1, 9, 30, 0), Beats(60, 1000), 0);
				OpenExport(f, client, "XML");
				string file = Path.Combine(dir, "sessions.xml");
				Find<TextBox>("FileName").Text = file;
				Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_EXPORT_SESSION)));

				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.Load(file);
				Assert.Equal("Xena", doc.GetElementsByTagName("First_Name")[0].InnerText);
				Assert.Equal(1, doc.GetElementsByTagName("Session").Count);
				// One RR element per beat, 60 in all. RRT carries the QRS start times, so its
				// first two values are 0 and 1000.
				Assert.Equal(60, doc.GetElementsByTagName("RR").Count);
				Assert.Equal("1000", doc.GetElementsByTagName("RR")[0].InnerText);
				Assert.Equal("0", doc.GetElementsByTagName("RRT")[0].InnerText);
				Assert.Equal("1000", doc.GetElementsByTagName("RRT")[1].InnerText);
			}
		}

		[Fact]
		public void AsciiAndXmlExportLeaveOutTheUntickedBlocks()
		{
			using (Form1 f = new Form1())
			{
				LogIn(f);
				long client = AddClient("Otto", "Options");
				AddSession(client, new DateTime(2024, 7, 1, 9, 0, 0), Beats(50, 700), 0);
				foreach (string format in new[] { "Ascii", "XML" })
				{
					OpenExport(f, client, format);
					// Both formats share these two check boxes, so the same two unticks apply to
					// each pass of the loop.
					Find<CheckBox>("ClientInfo").Checked = false;
					Find<CheckBox>("Comments").Checked = false;
					// The format name doubles as the extension, so the two passes write to
					// separate files.
					string file = Path.Combine(dir, "options." + format);
					Find<TextBox>("FileName").Text = file;
					Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_EXPORT_SESSION)));
					// No client, no comment; the session's results and its beats.
					string text = File.ReadAllText(file);
					Assert.DoesNotContain("Otto", text);
					Assert.DoesNotContain("note 1", text);
					// The session's date, in the current culture's default DateTime format, still
					// appears, so the session block is written even without the client and comment
					// blocks.
					Assert.Contains(new DateTime(2024, 7, 1, 9, 0, 0).ToString(), text);
					// 710 is the second value of Beats(50, 700), which shows the beats are still
					// written.
					Assert.Contains("710", text);
				}
			}
		}

		[Fact]
		public void ExcelExportHandsTheClientAndEachSessionToTheSpreadsheet()
		{
			using (Form1 f = new Form1())
			{
				LogIn(f);
				long client = AddClient("Eve", "Excel");
				AddSession(client, new DateTime(2024, 6, 10, 9, 0, 0), Beats(200, 800), 0);
				AddSession(client, new DateTime(2024, 6, 11, 9, 0, 0), Beats(100, 900), 0);
				// After this export runs, the checks look at ExcelExport.csv in the working folder
				// rather than at the file named in FileName.
				OpenExport(f, client, "Excell");
				Find<TextBox>("FileName").Text = Path.Combine(dir, "sessions.xlc");
				Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_EXPORT_SESSION)));

				// The engine's spreadsheet stand-in keeps what it was given in the working folder.
				string[] lines = File.ReadAllLines(Path.Combine(dir, "ExcelExport.csv"));
				Assert.Contains("First name;Eve", lines);
				Assert.Contains("Last name;Excel", lines);
				Assert.Contains("E-mail;eve@client.example", lines);
				// One row a session, numbered in the order of the list, each with its date and time.
				Assert.Single(lines, l => l.StartsWith("1;" + new DateTime(2024, 6, 11).ToShortDateString() + ";"));
				Assert.Single(lines, l => l.StartsWith("2;" + new DateTime(2024, 6, 10).ToShortDateString() + ";"));
			}
		}

		[Fact]
		public void RtiExportWritesOneBeatFilePerSessionIntoTheChosenFolder()
		{
			// bRTI is static and shared with other tests, so it is saved here and put back in the
			// finally block.
			bool rti = CSH.bRTI;
			CSH.bRTI = true;
			try
			{
				using (Form1 f = new Form1())
				{
					LogIn(f);
					long client = AddClient("Rita", "Rti");
					AddSession(client, new DateTime(2024, 7, 1, 8, 0, 0), Beats(50, 700), 0);
					AddSession(client, new DateTime(2024, 7, 2, 8, 0, 0), Beats(40, 750), 0);
					string folder = Path.Combine(dir, "rti");
					Directory.CreateDirectory(folder);

					// A folder that is not there: no file is written, and the count says so.
					OpenExport(f, client, "rbRTI");
					// The typed path sits under a subfolder that does not exist. The message
					// reports 0 of 2 files written, through the DTI_RTI format with the written
					// and total counts.
					Find<TextBox>("FileName").Text = dir + "\\missing\\x.asc";
					List<string> shown = Drive(() => f.SendCommand(tCommands.ID_EXPORT_SESSION));
					Assert.Equal(new[] { string.Format(StringRS.GetString(StringID.DTI_RTI), 0, 2) }, shown);

					OpenExport(f, client, "rbRTI");
					// Only the folder part of the typed path is used. The files written carry
					// their own ht_Rti_Rita_ names, not x.asc.
					Find<TextBox>("FileName").Text = folder + "\\x.asc";
					shown = Drive(() => f.SendCommand(tCommands.ID_EXPORT_SESSION));
					Assert.Equal(new[] { string.Format(StringRS.GetString(StringID.DTI_RTI), 2, 2) }, shown);
					string[] files = Directory.GetFiles(folder, "ht_Rti_Rita_*.asc").OrderBy(x => x).ToArray();
					Assert.Equal(2, files.Length);
					string[] first = File.ReadAllLines(files[0]);
					// The first file has one line per beat, 50 lines for Beats(50, 700).
					Assert.Equal(50, first.Length);
					Assert.StartsWith("Rti,Rita,20240701080000000", first[0]);
					Assert.EndsWith(",2024,7,1,8,0,0,700,710", first[1]);
				}
			}
			finally
			{
				CSH.bRTI = rti;
			}
		}

		[Fact]
		public void SspExportWritesTheSessionsWithPulseWaveAndCountsTheOthers()
		{
			using (Form1 f = new Form1())
			{
				LogIn(f);
				long client = AddClient("Sam", "Ssp");
				AddSession(client, new DateTime(2024, 8, 1, 7, 0, 0), Beats(30, 900), 300);
				AddSession(client, new DateTime(2024, 8, 2, 7, 0, 0), Beats(30, 900), 0);
				OpenExport(f, client, "Compressed");
				Find<TextBox>("FileName").Text = Path.Combine(dir, "sessions.txt");
				// FileName ends in .txt, but the export writes sessions.ssp next to it, which is
				// the file read below.
				List<string> shown = Drive(() => f.SendCommand(tCommands.ID_EXPORT_SESSION));

				// The session without a pulse wave is left out and the message says why.
				Assert.Single(shown);
				Assert.StartsWith("1 sessions out of 2 were successfully exported.\nThe remaining sessions", shown[0]);
				// The file is a sequence of records, each a UInt16 tag followed by its data,
				// mostly an Int32 length and that many bytes. Tags run 1 to 11 in order, and only
				// the ones a check needs are decoded.
				using (BinaryReader r = new BinaryReader(File.OpenRead(Path.Combine(dir, "sessions.ssp"))))
				{
					Assert.Equal(1, r.ReadUInt16());            // CLIENT_FIRSTNAME
					Assert.Equal("Sam", new string(r.ReadChars(r.ReadInt32())));
					Assert.Equal(2, r.ReadUInt16());
					Assert.Equal("Ssp", new string(r.ReadChars(r.ReadInt32())));
					Assert.Equal(3, r.ReadUInt16());
					r.ReadBytes(r.ReadInt32());
					Assert.Equal(4, r.ReadUInt16());
					r.ReadBytes(r.ReadInt32());
					Assert.Equal(5, r.ReadUInt16());            // SESSION_NUMBER
					Assert.Equal(2, r.ReadInt32());
					Assert.Equal(1, r.ReadInt16());
					Assert.Equal(6, r.ReadUInt16());            // SESSION_TIME
					Assert.Equal(12, r.ReadInt32());
					Assert.Equal(2024, r.ReadUInt16());
					Assert.Equal(8, r.ReadUInt16());
					Assert.Equal(1, r.ReadUInt16());
					r.ReadBytes(6);
					foreach (int rec in new[] { 7, 8, 9, 10 })
					{
						Assert.Equal(rec, r.ReadUInt16());
						r.ReadBytes(r.ReadInt32());
					}
					Assert.Equal(11, r.ReadUInt16());           // RAW_DATA
					// 1200 bytes, which is the 300 Raw floats of the first session at 4 bytes
					// each. The second session, which has no pulse wave, is not in the file.
					Assert.Equal(300 * 4, r.ReadInt32());
				}
			}
		}

		[Fact]
		public void ImportReadsAnExportedZipBackIntoAnotherDatabase()
		{
			using (Form1 f = new Form1())
			{
				LogIn(f);
				long client = AddClient("Ida", "Import");
				AddSession(client, new DateTime(2024, 9, 1, 12, 0, 0), Beats(45, 850), 0);
				AddSession(client, new DateTime(2024, 9, 3, 12, 0, 0), Beats(35, 950), 0);
				OpenExport(f, client, "XML");
				string xml = Path.Combine(dir, "export.xml");
				Find<TextBox>("FileName").Text = xml;
				Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_EXPORT_SESSION)));
				string zip = Path.Combine(dir, "export.zip");
				int size = 0;
				// Packs the exported XML into a zip. A positive size out is the only success
				// signal checked.
				Draws.ZipFile(xml, zip, ref size);
				Assert.True(size > 0);
				// With the XML deleted, the import below can only succeed by reading the zip.
				File.Delete(xml);

				// Another database, where the client is not yet.
				CSH.MainConfig.stSettings.DB_Name = dir + "\\other.sdf";
				f.CheckAllTables();

				// A file that is not a zip is refused and nothing is added.
				string notZip = Path.Combine(dir, "notes.zip");
				File.WriteAllText(notZip, "these are not sessions");
				// Import is called directly. The file offered to its dialog is the text file, and
				// the only message shown is IDS_DATA_156.
				List<string> shown = Drive(() => ImportData.Import(), DialogResult.Yes, new[] { notZip });
				Assert.Equal(new[] { StringRS.GetString(StringID.IDS_DATA_156) }, shown);
				ArrayList clients = new ArrayList();
				new ClientDB().GetList(ref clients);
				Assert.DoesNotContain(clients.Cast<ClientDB.stClient>(), c => c.LastName == "Import");

				// From the client's home page, as the user imports.
				f.SetPage(tScreen.STARTMENU_PAGE);
				// Started from the start menu page with the real zip. Exactly one question is
				// shown, and it is answered Yes.
				shown = Drive(() => f.SendCommand(tCommands.ID_IMPORT_SESSION), DialogResult.Yes, new[] { zip });
				Assert.Single(shown);        // "add the client?", answered yes
				new ClientDB().GetList(ref clients);
				ClientDB.stClient added = clients.Cast<ClientDB.stClient>().Single(c => c.LastName == "Import");
				Assert.Equal("Ida", added.FirstName);
				ArrayList sessions = new ArrayList();
				new DataDB().GetList((int)added.ClientID, ref sessions, false);
				Assert.Equal(2, sessions.Count);
				DataDB.stData s = new DataDB.stData(0);
				// Picks the session whose day is the 3rd, the one added second. Its RR must equal
				// Beats(35, 950), which shows the beats survived the round trip.
				Assert.True(new DataDB().GetRecord((int)sessions.Cast<DataDB.stData>().Single(x => x.DateCreate.Day == 3).DataID, ref s));
				Assert.Equal(Beats(35, 950), s.RR);
			}
		}

		[Fact]
		public void BackupZipsTheDatabaseAndRestoreBringsItBack()
		{
			using (Form1 f = new Form1())
			{
				LogIn(f);
				AddClient("Bea", "Before");
				f.SendCommand(tCommands.ID_DATABASE);
				Assert.IsType<DataBaseList>(Screen());
				ListView list = Find<ListView>("ClientList");
				// The list row is the database whose text is the file name of DB_Name without its
				// extension.
				ListViewItem db = list.Items.Cast<ListViewItem>().Single(i => i.Text == Path.GetFileNameWithoutExtension(CSH.MainConfig.stSettings.DB_Name));
				db.Selected = true;

				string zip = Path.Combine(dir, "backup.zip");
				// OK and the zip path answer the backup's dialog. The completion message is the
				// only text shown.
				List<string> shown = Drive(() => f.SendCommand(tCommands.ID_BACKUP), DialogResult.OK, new[] { zip });
				Assert.Equal(new[] { StringRS.GetString(StringID.IDCS_BACKUPCOMPLITE) }, shown);
				Assert.True(new FileInfo(zip).Length > 0);

				// A client added after the backup, so the restore can be seen to drop it.
				AddClient("Abe", "After");

				// The dialog cancelled: nothing is restored.
				shown = Drive(() => f.SendCommand(tCommands.ID_RESTORE), DialogResult.OK, new string[] { null });
				// A null file name ends the restore with no message shown and the database
				// unchanged.
				Assert.Empty(shown);
				ArrayList clients = new ArrayList();
				new ClientDB().GetList(ref clients);
				Assert.Contains(clients.Cast<ClientDB.stClient>(), c => c.LastName == "After");

				// The database row is found again by its text on the list as it now stands, then
				// selected.
				Find<ListView>("ClientList").Items.Cast<ListViewItem>().Single(i => i.Text == db.Text).Selected = true;
				shown = Drive(() => f.SendCommand(tCommands.ID_RESTORE), DialogResult.OK, new[] { zip });
				Assert.Equal(new[] { StringRS.GetString(StringID.IDCS_RESTORECOMPLITE) }, shown);
				new ClientDB().GetList(ref clients);
				Assert.Contains(clients.Cast<ClientDB.stClient>(), c => c.LastName == "Before");
				Assert.DoesNotContain(clients.Cast<ClientDB.stClient>(), c => c.LastName == "After");
			}
		}

		[Fact]
		public void SelectedSessionsGoByMailAsAZipToTheAdministratorsAddress()
		{
			using (Form1 f = new Form1())
			{
				LogIn(f);
				long client = AddClient("Mia", "Mail");
				AddSession(client, new DateTime(2024, 10, 1, 18, 0, 0), Beats(40, 820), 0);

				// The administrator has no address yet: the service refuses, nothing is sent.
				OpenSessions(f, client);
				// The administrator has no address yet at this point.
				Assert.Equal("", Form1.SendEmail);
				Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_SENDASEMAIL)));
				Assert.Empty(srv.Mails());

				// The administrator's record gets an address, as his page saves it.
				UserDB users = new UserDB();
				UserDB.stUser admin = new UserDB.stUser(0);
				Assert.True(users.GetRecord(Form1.Current_User.tClient.ClientID, ref admin));
				admin.SEmail = "admin@clinic.example";
				users.UpdateRecord(ref admin);
				// The current user is reloaded after the database update, so the next send uses
				// the new address.
				Form1.Current_User.UpdateCurrentClient();
				f.UpdateTitle();
				OpenSessions(f, client);
				Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_SENDASEMAIL)));
				// Exactly one mail arrived. Assert.Single returns its folder.
				string mail = Assert.Single(srv.Mails());
				string json = File.ReadAllText(Path.Combine(mail, "message.json"));
				Assert.Contains("\"admin@clinic.example\"", json);
				Assert.Contains("StressSweeper Export Data", json);
				int code = 0;
				// The zip attached to the mail is unpacked. A positive code means success, and the
				// returned path is the XML read below.
				string unzipped = Draws.UnZipFile(Path.Combine(mail, "export.zip"), ref code, 1);
				Assert.True(code > 0);
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.Load(unzipped);
				Assert.Equal("Mail", doc.GetElementsByTagName("Last_Name")[0].InnerText);
				Assert.Equal(40, doc.GetElementsByTagName("RR").Count);
			}
		}

		[Fact]
		public void SessionReportGoesByMailToTheAddressGivenInTheMailDialog()
		{
			using (Form1 f = new Form1())
			{
				LogIn(f);
				long client = AddClient("Rob", "Report");
				long session = AddSession(client, new DateTime(2024, 11, 1, 16, 0, 0), Beats(120, 860), 0);
				Form1.Current_Client.SetCurrentClient((int)client);
				f.SetPage(tScreen.REVIEW_PAGE, (int)session);
				Assert.IsType<SessionSummary>(Screen());

				string to = "";
				// Passed as the other handler to Drive. It fills the dialog's To and body fields
				// and invokes the private send handler. The lambda captures to, so changing to
				// before the second run changes the address sent.
				Action<Form> mailDlg = dlg => {
					((Form)dlg).Controls.Find("ToAddressText", true)[0].Text = to;
					((Form)dlg).Controls.Find("BodyText", true)[0].Text = "Your session";
					typeof(MailDlg).GetMethod("SendButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { null, EventArgs.Empty });
				};

				// No address given: the service refuses the mail.
				Drive(() => f.SendCommand(tCommands.ID_SENDASEMAIL), other: mailDlg);
				Assert.Empty(srv.Mails());

				to = "rob@client.example";
				Drive(() => f.SendCommand(tCommands.ID_SENDASEMAIL), other: mailDlg);
				string mail = Assert.Single(srv.Mails());
				string json = File.ReadAllText(Path.Combine(mail, "message.json"));
				Assert.Contains("\"rob@client.example\"", json);
				Assert.Contains("Your session", json);
				string gif = Assert.Single(Directory.GetFiles(mail, "HTHE_Rob_Report_*.gif"));
				// GIF8 is the start of every GIF file header, so the attachment is a GIF image.
				Assert.Equal("GIF8", Encoding.ASCII.GetString(File.ReadAllBytes(gif), 0, 4));
			}
		}

		[Fact]
		public void HelpCoachingSendsTheLogToSupport()
		{
			// As the program starts: log4net is configured from its App.config, file appender first.
			string config = new Uri(typeof(Form1).Assembly.CodeBase).LocalPath + ".config";
			log4net.Config.XmlConfigurator.Configure(new FileInfo(config));
			log4net.Appender.FileAppender appender = (log4net.Appender.FileAppender)log4net.LogManager.GetRepository().GetAppenders()[0];
			string logs = Path.Combine(dir, "logs");
			// The file appender is pointed into this test's folder. ActivateOptions is needed for
			// log4net to open the new file.
			appender.File = Path.Combine(logs, "HeartTracker.log");
			appender.ActivateOptions();
			// The key is saved so the finally block can put it back after the empty-key run.
			string key = lanvavik.SendEmail.SendGridKey;
			try
			{
				using (Form1 f = new Form1())
				{
					LogIn(f);
					HeartTracker.Logger.LogInfo("a line for support");
					ToolStripMenuItem coaching = (ToolStripMenuItem)typeof(Form1).GetField("Coaching", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);

					// Without the service's key nothing is sent, and the reason is shown.
					lanvavik.SendEmail.SendGridKey = "";
					List<string> shown = Drive(() => coaching.PerformClick());
					Assert.Equal(new[] { "Null SendGridKey" }, shown);
					Assert.Empty(srv.Mails());

					lanvavik.SendEmail.SendGridKey = key;
					shown = Drive(() => coaching.PerformClick());
					Assert.Equal(new[] { "Heart Tracker log files sent successfully!" }, shown);
					string mail = Assert.Single(srv.Mails());
					// The mail goes to the support address, which this check matches as a quoted
					// JSON string.
					Assert.Contains("\"servadmin@support.example\"", File.ReadAllText(Path.Combine(mail, "message.json")));
					string zip = Assert.Single(Directory.GetFiles(mail, "*.zip"));
					using (ICSharpCode.SharpZipLib.Zip.ZipFile a = new ICSharpCode.SharpZipLib.Zip.ZipFile(zip))
					{
						// The log is found inside the zip by its name prefix. It must contain the
						// line logged just before.
						ICSharpCode.SharpZipLib.Zip.ZipEntry log = a.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().First(e => e.Name.StartsWith("HeartTracker"));
						using (StreamReader r = new StreamReader(a.GetInputStream(log)))
							Assert.Contains("a line for support", r.ReadToEnd());
					}
				}
			}
			finally
			{
				lanvavik.SendEmail.SendGridKey = key;
				// Clears the log4net setup, so later tests no longer log into this test's folder.
				log4net.LogManager.ResetConfiguration();
			}
		}

		[Fact]
		public void CloudModeListsTheClientsAndSessionsOfTheAdministratorsKey()
		{
			using (Form1 f = new Form1())
			{
				LogIn(f);
				// The administrator gets an access key from the service (UserList).
				f.SendCommand(tCommands.ID_USERS);
				Assert.IsType<UserList>(Screen());
				f.SendCommand(tCommands.ID_SELECT_FIRST);
				Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_GET_ACCESS_KEY)));
				Assert.Equal((int)tScreen.GETKEY_PAGE, f.CurrentPage);
				string tag = Form1.Current_User.tClient.Tag;
				// The key is three groups of four uppercase hex digits, and the Key control shows
				// the same text.
				Assert.Matches("^[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}$", tag);
				Assert.Equal(tag, Find<Control>("Key").Text);

				// A client who gave that key in his own app, with two sessions; another key's client.
				File.WriteAllText(Path.Combine(srv.Dir, "store.xml"), File.ReadAllText(Path.Combine(srv.Dir, "store.xml")).Replace("</Store>",
					"<User><UserID>41</UserID><Tag>" + tag + "</Tag><PublicNickname>cc</PublicNickname><FirstName>Cleo</FirstName><LastName>Cloud</LastName>" +
					"<DOB>1990-01-02T00:00:00</DOB><Gender>false</Gender><DateCreated>2024-01-01T00:00:00</DateCreated><DateUpdated>2024-01-01T00:00:00</DateUpdated><UserPassword>pw</UserPassword><AppModuleID>1</AppModuleID></User>" +
					"<User><UserID>42</UserID><Tag>0000-0000-0000</Tag><FirstName>Other</FirstName><LastName>Key</LastName><DOB>1990-01-02T00:00:00</DOB><Gender>true</Gender>" +
					"<DateCreated>2024-01-01T00:00:00</DateCreated><DateUpdated>2024-01-01T00:00:00</DateUpdated></User>" +
					Session(501, 41, new DateTime(2024, 12, 1, 9, 0, 0), Beats(60, 900)) +
					Session(502, 41, new DateTime(2024, 12, 2, 9, 0, 0), Beats(70, 1000)) +
					"</Store>"));

				// The remote database page lists the key's clients (GetRemoteDB).
				f.SendCommand(tCommands.ID_USERS);
				f.SendCommand(tCommands.ID_SELECT_FIRST);
				Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_GET_REMOTE_DB)));
				Assert.IsType<GetRemoteDB>(Screen());
				// Only user 41 carries the issued tag, so the list holds that one name. User 42,
				// with another key, is not listed.
				Assert.Equal(new object[] { "Cleo Cloud" }, Find<ListBox>("ClientList").Items.Cast<object>().ToArray());

				// A key the service never issued lists no one.
				ArrayList none = new ArrayList();
				// A key the server never issued returns false and leaves the list empty.
				Assert.False(Form1.MainDataService.GetUsers("FFFF-FFFF-FFFF", ref none));
				Assert.Empty(none);

				// Opened from the database page, the cloud gives the clients and their sessions.
				f.SendCommand(tCommands.ID_DATABASE);
				ListViewItem aws = Find<ListView>("ClientList").Items.Cast<ListViewItem>().Single(i => i.Text == "AWS");
				aws.Selected = true;
				// Opening the AWS row switches the configuration into cloud mode, which the next
				// line checks.
				Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_OPEN)));
				try
				{
					Assert.True(CSH.MainConfig.stSettings.bAWS);
					ClientDB.stClient c = Assert.Single(Form1.Current_Client.Arr.Cast<ClientDB.stClient>());
					Assert.Equal(41, c.ClientID);
					// User 41's Gender of false in store.xml arrives in the program as Sex 1.
					Assert.Equal(1, c.Sex);
					Form1.Current_Client.SetCurrentClient(41);
					Assert.Equal("Cloud", Form1.Current_Client.tClient.LastName);
					// Session opens the list from the service, with no error and the cloud mode kept.
					Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_SESSION)));
					Assert.IsType<SelectSession>(Screen());
					Assert.True(CSH.MainConfig.stSettings.bAWS);
					ListView rows = Find<ListView>("ClientList");
					Assert.Equal(2, rows.Items.Count);
					// Sub-item 4 of each row holds the session's DataID, and row 1 is session 502.
					Assert.Equal("502", rows.Items[1].SubItems[4].Text);

					Assert.True(Form1.Current_Session.SetCurrentSession(502, true));
					Assert.Equal(Beats(70, 1000), Form1.Current_Session.tData.RR);
					// The RR bytes are decoded back into shorts. QRS[1] is 1000, the first beat of
					// Beats(70, 1000).
					Assert.Equal(1000, Form1.Current_Session.tData.QRS[1]);

					// Reviewed from the service, the edited note is saved there and Delete removes the
					// session there; so does Delete on the session list.
					string store = Path.Combine(srv.Dir, "store.xml");
					f.SetPage(tScreen.REVIEW_PAGE, 502);
					Find<TextBox>("Note").Text = "cloud, edited";
					Assert.Empty(Drive(() => f.SendCommand(tCommands.ID_SAVE)));
					Assert.Contains("<Note>cloud, edited</Note>", File.ReadAllText(store));
					// Deleting asks one question, answered Yes. Session 502 then disappears from
					// store.xml.
					Assert.Single(Drive(() => f.SendCommand(tCommands.ID_DELETE_SESSION), DialogResult.Yes));
					Assert.DoesNotContain("<DataID>502</DataID>", File.ReadAllText(store));
					Assert.Single(Find<ListView>("ClientList").Items);
					// Selects the remaining session, so the next delete removes the last row.
					f.SendCommand(tCommands.ID_SELECT_ALL);
					Assert.Single(Drive(() => f.SendCommand(tCommands.ID_DELETE_SESSION), DialogResult.Yes));
					Assert.DoesNotContain("<DataID>501</DataID>", File.ReadAllText(store));
					Assert.Empty(Find<ListView>("ClientList").Items);
				}
				finally
				{
					// bAWS is shared configuration state, so it is cleared even when a check above
					// fails.
					CSH.MainConfig.stSettings.bAWS = false;
				}
			}
		}

		/// <summary>
		/// Builds one Session element for store.xml in the form the server reads. The RR shorts are
		/// copied raw to bytes and Base64-encoded.
		/// </summary>
		static string Session(int id, int user, DateTime date, short[] rr)
		{
			// Two bytes per short: 60 beats give 120 bytes. Buffer.BlockCopy keeps the machine's
			// byte order.
			byte[] b = new byte[rr.Length * 2];
			Buffer.BlockCopy(rr, 0, b, 0, b.Length);
			// Six floats of 4 bytes each, 24 bytes in all, with only the last one set to 1.
			byte[] par = new byte[6 * 4];
			Buffer.BlockCopy(new float[] { 0, 0, 0, 0, 0, 1 }, 0, par, 0, par.Length);
			return "<Session><DataID>" + id + "</DataID><UserID>" + user + "</UserID><DateCreated>" + date.ToString("s") + "</DateCreated>" +
				"<Note>cloud " + id + "</Note><QualityIndex>0.9</QualityIndex><Parameters>" + Convert.ToBase64String(par) + "</Parameters>" +
				"<RR>" + Convert.ToBase64String(b) + "</RR><Ticks></Ticks></Session>";
		}
	}
}
