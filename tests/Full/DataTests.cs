/*
 * Each test runs in a fresh directory made current, with both database paths in CSH.MainConfig
 * pointed there, so each test starts with no database files. Dispose puts back the directory and
 * both paths. Data layer steps run inside Quiet, which fails the test if any modal form appears.
 * Structure checks each table's columns as the engine reports them against its TableInfo, and
 * returns a name list that is compared before and after a second table check. The remaining tests
 * round trip records of several tables and upgrade a table created without a column.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using lanvavik;
using Xunit;

namespace Tests
{
	// The data layer over the SQL Server Compact stand-in, as Form1 and its screens use it,
	// on databases in a fresh working directory.
	public class DataTests : IDisposable
	{
		/// <summary>
		/// These originals are restored by Dispose.
		/// </summary>
		readonly string cwd = Directory.GetCurrentDirectory();
		readonly string dbName = CSH.MainConfig.stSettings.DB_Name;
		readonly string sndName = CSH.MainConfig.stSettings.DB_Sound_Name;

		public DataTests()
		{
			TestEnv.Init();
			string dir = TestEnv.NewDir("data");
			// The current directory is set so that the relative file names checked later resolve
			// inside the new directory.
			Directory.SetCurrentDirectory(dir);
			// As Config builds them at start.
			CSH.MainConfig.stSettings.DB_Name = dir + "\\ssp.sdf";
			CSH.MainConfig.stSettings.DB_Sound_Name = dir + "\\sspsnd.sdf";
		}

		public void Dispose()
		{
			CSH.MainConfig.stSettings.DB_Name = dbName;
			CSH.MainConfig.stSettings.DB_Sound_Name = sndName;
			Directory.SetCurrentDirectory(cwd);
		}

		// Runs a step; a message box from the data layer's error paths is closed and fails the test.
		static void Quiet(Action step)
		{
			string shown = null;
			// A Windows Forms timer ticks only while messages are pumped on this thread. That
			// happens inside a message box's modal loop during step.
			using (var timer = new Timer { Interval = 200 })
			{
				timer.Tick += (s, e) => {
					foreach (Form f in new ArrayList(Application.OpenForms)) {
						if (f.Modal) {
							// Only the title of the last box is kept; any box at all fails the
							// assert below.
							shown = f.Text;
							// Cancel closes the box so that step can return.
							f.DialogResult = DialogResult.Cancel;
						}
					}
				};
				timer.Start();
				step();
			}
			Assert.Null(shown);
		}

		// Each table's columns as the engine reports them, checked against the class's TableInfo.
		static string Structure()
		{
			// The third value chooses the database: true reads DataBaseName2 and false reads
			// DataBaseName.
			object[][] tables = {
				new object[] { new UserDB(), "TblUser", true }, new object[] { new ScoreSndDB(), "TblScoreSnd", true },
				new object[] { new ConfigDB(), "TblConfig", true }, new object[] { new PacerSndDB(), "TblPacerSnd", true },
				new object[] { new ClientDB(), "TblClient", false }, new object[] { new DataDB(), "TblData", false },
				new object[] { new SettingsDB(), "TblSettings", false }, new object[] { new EventDB(), "TblEvent", false },
				new object[] { new PeriodDB(), "TblPeriod", true } };
			string all = "";
			foreach (object[] t in tables) {
				CommonDB db = (CommonDB)t[0];
				DataSet ds = null;
				Assert.True(db.GetDBStructure((string)t[1], ref ds, (bool)t[2] ? DataBaseProperties.DataBaseName2() : DataBaseProperties.DataBaseName()));
				DataColumnCollection cols = ds.Tables[0].Columns;
				// Equal counts, together with the per-field type check, mean no column is missing
				// or extra.
				Assert.Equal(db.TableInfo.Count, cols.Count);
				foreach (DataBaseProperties.DataBaseField f in db.TableInfo)
					Assert.Equal(db.PoleType(f.ODType), cols[f.Name].DataType);
				foreach (DataColumn c in cols)
					all += t[1] + "." + c.ColumnName + " ";
			}
			return all;
		}

		[Fact]
		public void TableChecksCreateEveryTableOnceAndKeepThem()
		{
			Quiet(() => Form1.SCheckAllTables());
			Assert.True(File.Exists("ssp.sdf"));
			Assert.True(File.Exists("sspsnd.sdf"));
			string first = Structure();

			// A second check of existing tables must change no column and add no second user.
			Quiet(() => Form1.SCheckAllTables());
			Assert.Equal(first, Structure());
			ArrayList users = new ArrayList();
			new UserDB().GetList(ref users);
			Assert.Single(users);
		}

		[Fact]
		public void FirstFillAddsTheAdministratorOnce()
		{
			UserDB db = new UserDB();
			ArrayList users = new ArrayList();
			Quiet(() => {
				db.CheckTable();
				db.FirstFill();
				// A repeated FirstFill must not add the administrator again.
				db.FirstFill();
				db.GetList(ref users);
			});
			UserDB.stUser admin = (UserDB.stUser)Assert.Single(users);
			Assert.Equal("Administrator", admin.FirstName);
			Assert.Equal("Admin", admin.UserID);
			Assert.Equal(1, admin.ClientID);
		}

		[Fact]
		public void ClientIsAddedReadUpdatedAndDeleted()
		{
			ClientDB db = new ClientDB();
			ClientDB.stClient c = new ClientDB.stClient(0);
			c.FirstName = "Ann";
			c.LastName = "Berg";
			c.Birthday = new DateTime(1980, 5, 6);
			c.Zip = 7030;
			ClientDB.stClient read = new ClientDB.stClient(0);
			long id = 0;
			Quiet(() => {
				db.CheckTable();
				id = db.AddRecord(ref c);
				// The read runs inside Quiet because GetRecord goes through the data layer too.
				Assert.True(db.GetRecord(id, ref read));
			});
			Assert.True(id > 0);
			Assert.Equal("Ann", read.FirstName);
			Assert.Equal(new DateTime(1980, 5, 6), read.Birthday);
			Assert.Equal(7030, read.Zip);

			read.City = "Trondheim";
			ClientDB.stClient again = new ClientDB.stClient(0);
			ArrayList list = new ArrayList();
			Quiet(() => {
				db.UpdateRecord(ref read);
				db.GetRecord(id, ref again);
				// After the delete, the client list must be empty.
				Assert.True(db.DeleteRecord(id));
				db.GetList(ref list);
			});
			Assert.Equal("Trondheim", again.City);
			Assert.Empty(list);
		}

		[Fact]
		public void SessionWithItsBeatsRoundTrips()
		{
			DataDB db = new DataDB();
			DataDB.stData s = new DataDB.stData(0);
			s.ClientID = 3;
			s.Time = 300;
			s.Note = "evening";
			// Array equality below compares element by element, so every beat and sample must come
			// back exactly.
			s.RR = new short[] { 812, 798, 1040, 955 };
			s.ECG = new float[] { 0.25f, -1.5f };
			DataDB.stData read = new DataDB.stData(0);
			ArrayList list = new ArrayList();
			// The id starts at -1 so that the assert shows AddRecord set it.
			long id = -1;
			Quiet(() => {
				db.CheckTable();
				Assert.True(db.AddRecord(ref s, ref id));
				Assert.True(db.GetRecord((int)id, ref read));
				// The list is for client 3 and must hold exactly the one session added.
				db.GetList(3, ref list, true);
			});
			Assert.Equal(s.RR, read.RR);
			Assert.Equal(s.ECG, read.ECG);
			Assert.Equal(300, read.Time);
			Assert.Equal("evening", read.Note);
			Assert.Equal(id, ((DataDB.stData)Assert.Single(list)).DataID);
		}

		[Fact]
		public void SettingsRoundTrip()
		{
			SettingsDB db = new SettingsDB();
			SettingsDB.stSettings s = new SettingsDB.stSettings(0);
			s.ClientID = 4;
			s.InhaleTime = 5;
			s.NeedBR = 5.5f;
			s.PC_MovingText = "Relax";
			s.PC_TextInBall_Set(true);
			SettingsDB.stSettings read = new SettingsDB.stSettings(0);
			Quiet(() => {
				db.CheckTable();
				Assert.True(db.AddRecord(ref s));
				// GetList for client 4 fills a single settings struct rather than a list.
				Assert.True(db.GetList(4, ref read));
			});
			Assert.Equal(5, read.InhaleTime);
			Assert.Equal(5.5f, read.NeedBR);
			Assert.Equal("Relax", read.PC_MovingText);
			Assert.True(read.PC_TextInBall());

			read.ExhaleTime = 7;
			SettingsDB.stSettings again = new SettingsDB.stSettings(0);
			Quiet(() => {
				db.UpdateRecord(ref read);
				db.GetList(4, ref again);
			});
			Assert.Equal(7, again.ExhaleTime);
			// The update keeps the same SettingsID, so no second row is written.
			Assert.Equal(read.SettingsID, again.SettingsID);
		}

		[Fact]
		public void TableCheckAddsAMissingColumnAndKeepsTheRows()
		{
			// An event table from before notes were kept.
			DConnection conn = new DConnection(DataBaseProperties.DataBaseName());
			DataBaseType.CreateDatabase(DataBaseProperties.DataBaseName());
			conn.Open();
			// This older shape of TblEvent has no Note column.
			new DCommand("CREATE TABLE TblEvent ([EventID] INT IDENTITY(1,1) PRIMARY KEY, [DataID] INT, [EventType] SMALLINT, [Time] REAL, [DateCreate] DATETIME)", conn).ExecuteNonQuery();
			DCommand insert = new DCommand("INSERT INTO TblEvent ([DataID], [EventType], [Time]) VALUES (?, ?, ?)", conn);
			// The ? placeholders take these parameters in the order they are added.
			insert.Command.Parameters.AddWithValue("@Par1", 9);
			insert.Command.Parameters.AddWithValue("@Par2", 1);
			insert.Command.Parameters.AddWithValue("@Par3", 12.5f);
			insert.ExecuteNonQuery();
			// The connection is closed before the data layer opens its own.
			conn.Close();

			EventDB db = new EventDB();
			System.Collections.Generic.List<EventDB.stEvent> events = new System.Collections.Generic.List<EventDB.stEvent>();
			Quiet(() => {
				// The table check adds the missing column and keeps the existing row.
				db.CheckTable();
				db.GetList(9, ref events, false);
			});
			EventDB.stEvent e = Assert.Single(events);
			Assert.Equal(12.5f, e.Time);
			// The old row reads back with an empty note.
			Assert.Equal("", e.Note);

			e.Note = "deep breath";
			Quiet(() => {
				// The update writes into the column the check added.
				db.UpdateRecord(ref e);
				db.GetList(9, ref events, false);
			});
			Assert.Equal("deep breath", events[0].Note);
		}
	}
}
