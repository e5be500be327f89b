/*
 * Imports one client and that client's sessions from a ZIP archive. Import lets the user pick the
 * archive through GetFile and has Draws.UnZipFile extract it; it passes the extracted file to
 * XMLRead and then deletes that file. XMLRead reads the XML as a stream into one client record and
 * a list of session records, with help from GetRespArr. It then asks the user before it adds or
 * updates the client and each session in the database. Within XMLRead, four lists gather one
 * session's samples; they are flushed into the session list when the next Session start tag
 * arrives after data, and once more when the document ends.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.IO.Compression;
namespace lanvavik
{
	/// <summary>
	/// Summary description for ImportData.
	/// </summary>
	public class ImportData
	{
		public ImportData()
		{
		}
		/// <summary>
		/// Returns true and sets Name only when the user confirms the dialog; on cancel, Name keeps
		/// the value the caller passed in.
		/// </summary>
		static private bool GetFile(ref string Name)
		{
			bool ret = false;
			//---get App directory--//
			string DataDir = Directory.GetCurrentDirectory();

			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
			openFileDialog1.Filter = "ZIP files (*.zip)|*.zip";
			openFileDialog1.FilterIndex = 2;
			openFileDialog1.RestoreDirectory = true;

			if(openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				String FName = openFileDialog1.FileName; //--read file name--//
				Name = FName;
				ret = true;
			}
			openFileDialog1.Dispose();
			openFileDialog1 = null;
			return ret;
		}
		/// <summary>
		/// Time values are cumulative end times, and curT carries across pairs, so each half-second
		/// step gets exactly one rate. Example: Pacer [6,8] and Time [1,2] give 6 at 0, 0.5 and 1,
		/// then 8 at 1.5 and 2, which is [6,6,6,8,8]. A pair whose time is below the current curT
		/// adds nothing. The shorter list sets how many pairs are used. Both lists must hold boxed
		/// floats, or the casts throw.
		/// </summary>
		static private float[] GetRespArr(ArrayList Pacer,ArrayList Time)
		{
			ArrayList arr = new ArrayList();
			arr.Clear();
			float curT = 0;
			for(int i=0;i<Pacer.Count&&i<Time.Count;i++)
			{
				float lenT = (float)(Time[i]);
				for(;curT<=lenT;curT+=0.5f)
				{
					arr.Add((float)Pacer[i]);
				}
			}
			return (float[])arr.ToArray(typeof(float));
		}
		static public void XMLRead(string File)
		{
			ClientDB.stClient rec = new ClientDB.stClient(0);
			DataDB.stData recD = new DataDB.stData(0);
			// RRa collects RR shorts and QRSa collects RRT ints; al2 holds PR pacer rates and al1
			// holds their TM times, in matching order for GetRespArr.
			ArrayList RRa = new ArrayList();
			ArrayList QRSa = new ArrayList();
			ArrayList sess = new ArrayList();
			ArrayList  al1 = new ArrayList();
			ArrayList  al2 = new ArrayList();
			RRa.Clear();
			al1.Clear();
			sess.Clear();
			al2.Clear();
			//---check data--//
			bool dataExist = false;
			XmlTextReader reader = null;
			try
			{
				reader = new XmlTextReader(File);
				// With no resolver, external resources named in the document are not fetched.
				reader.XmlResolver = null;
				reader.MoveToContent();
                // Each pass tests the current node name; ReadString moves the reader past the
                // element text, so one pass handles at most a few related checks.
                while (reader.Read())
                {
                    if (reader.Name == "First_Name")
                    {
                        rec.FirstName = reader.ReadString();
                    }
                    if (reader.Name == "Last_Name")
                    {
                        rec.LastName = reader.ReadString();
                    }
                    if (reader.Name == "Date_of_Birth")
                    {
                        // A date that fails to parse throws to the outer catch and aborts the
                        // whole import, unlike PR, RR and similar samples, which are skipped on
                        // failure.
                        rec.Birthday = Convert.ToDateTime(reader.ReadString());
                    }
                    if (reader.Name == "Gender")
                    {
                        // Only an exact match with the English string gives 0; any other value,
                        // empty included, gives 1.
                        if (reader.ReadString().CompareTo(StringRS.GetString(StringID.IDS_STRING195, tLanguage.Eng)) == 0)	//--M--//
                        {
                            rec.Sex = 0;
                        }
                        else
                        {
                            rec.Sex = 1;
                        }
                    }
                    if (reader.Name == "Nickname")
                    {
                        rec.Alias = reader.ReadString();
                    }
                    if (reader.Name == "Street_Address")
                    {
                        rec.Street = reader.ReadString();
                    }
                    if (reader.Name == "Phone")
                    {
                        rec.HomePhone = reader.ReadString();
                    }
                    if (reader.Name == "E_mail")
                    {
                        rec.Email = reader.ReadString();
                    }
                    //-------------------------------//
                    bool bsess = false;
                    bool bpacrate = false;
                    //---new session---//
                    if (reader.Name == "Session" && reader.IsStartElement())
                    {
                        if (dataExist)
                        {
                            recD.RR = (short[])RRa.ToArray(typeof(short));
                            recD.QRS = (int[])QRSa.ToArray(typeof(int));
                            recD.ECG = GetRespArr(al2, al1);
                            sess.Add(recD);
                            RRa.Clear();
                            QRSa.Clear();
                            al2.Clear();
                            al1.Clear();
                            dataExist = false;
                        }
                        // The loop ends once bsess is set. Because Read runs before the flag is
                        // tested, one more node after the ESD marker is consumed here.
                        while (reader.Read() && !bsess)
                        {
                            if (reader.Name == "Date_Time")
                            {
                                recD.DateCreate = System.Convert.ToDateTime(reader.ReadString());
                            }
                            if (reader.Name == "Difficulty")
                            {
                                recD.PartType = Score.Level(reader.ReadString(), tLanguage.Eng);
                            }
                            if (reader.Name == "Duration")
                            {
                                recD.Time = System.Convert.ToInt16(reader.ReadString());
                            }
                            if (reader.Name == "Spectr_Window")
                            {
                                recD.Window = System.Convert.ToInt16(reader.ReadString());
                            }
                            if (reader.Name == "Comments")
                            {
                                recD.Note = reader.ReadString();
                            }
                            // Reads PR/TM pairs until an ESD element. Values that do not parse as
                            // float are dropped silently, which can shift the pairing between
                            // rates and times.
                            if (reader.Name == "Pacer_Rate" && reader.IsStartElement())
                            {
                                while (reader.Read() && !bpacrate)
                                {
                                    if (reader.Name == "PR")
                                    {
                                        string str = reader.ReadString();
                                        try
                                        {
                                            float val = (float)(System.Convert.ToSingle(str));
                                            al2.Add(val);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    if (reader.Name == "TM")
                                    {
                                        string str = reader.ReadString();
                                        try
                                        {
                                            float val = (float)(System.Convert.ToSingle(str));
                                            al1.Add(val);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    if (reader.Name == "ESD")
                                    {
                                        reader.ReadString();
                                        bpacrate = true;
                                        break;
                                    }
                                }
                            }
                            // Clearing here means only the last Heartbeat_Intervals block of a
                            // session is kept.
                            if (reader.Name == "Heartbeat_Intervals" && reader.IsStartElement())
                            {
                                RRa.Clear();
                                QRSa.Clear();
                                while (reader.Read())
                                {
                                    if (reader.Name == "RR")
                                    {
                                        string str = reader.ReadString();
                                        try
                                        {
                                            short val = (short)System.Convert.ToInt16(str);
                                            RRa.Add(val);
                                            dataExist = true;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    if (reader.Name == "RRT")
                                    {

                                        string str = reader.ReadString();
                                        try
                                        {
                                            int val = (int)System.Convert.ToInt32(str);
                                            QRSa.Add(val);
                                            dataExist = true;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // ESD ends both the interval loop and, through bsess, the
                                    // session loop, and control returns to the top-level loop.
                                    if (reader.Name == "ESD")
                                    {
                                        bsess = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
				// The last session has no following Session tag to trigger its flush, so it is
				// stored here.
				reader.Close();
				reader = null;
				//--add session--//
				if(dataExist)
				{
					recD.RR = (short[])RRa.ToArray(typeof(short));
					recD.QRS = (int[])QRSa.ToArray(typeof(int));
					recD.ECG = GetRespArr(al2,al1);
					sess.Add(recD);
				}
			
				//--add client--//
				string msg="";
				bool add = false;
				// A true result sends the client down the update path instead of the add path, and
				// the prompt wording changes to match.
				if(Form1.Current_Client.TestImportClient(ref rec))
				{
					add = false;
					msg = StringRS.GetString(StringID.IDS_DATA_161) + rec.FirstName + " " + rec.LastName + 
						StringRS.GetString(StringID.IDS_DATA_159);
				}
				else
				{
					add = true;
					msg = StringRS.GetString(StringID.IDS_DATA_161) + rec.FirstName + " " + rec.LastName + 
						StringRS.GetString(StringID.IDS_DATA_158);
				}
				// If the user answers No, neither the client nor any session is written.
				if(MessageBox.Show(msg,"Message",MessageBoxButtons.YesNo,MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1)==DialogResult.Yes)
				{
					ClientDB db = new ClientDB();
					if(add==true)
					{
						// The new ID is copied into rec so the sessions below can be linked to it.
						// On the update path, sessions are saved only if rec.ClientID is already
						// positive.
						long NewID = db.AddRecord(ref rec);
						rec.ClientID= NewID;
					}
					else
						db.UpdateRecord(ref rec);
					db = null;
					DataDB ddb = new DataDB();
					if(rec.ClientID>0)
						for(int i=0;i<sess.Count;i++)
						{
							recD = (DataDB.stData)(sess[i]);
							recD.ClientID = rec.ClientID;
							// When matching data already exists, each session is overwritten only
							// after its own Yes; a No skips just that session.
							if(Form1.Current_Session.TestImportData((int)rec.ClientID,ref recD))
							{
								//--there is data in DB--//
								if(MessageBox.Show(StringRS.GetString(StringID.IDS_DATA_161) + rec.FirstName + " " + rec.LastName + 
									StringRS.GetString(StringID.IDS_DATA_157),"Message",MessageBoxButtons.YesNo,MessageBoxIcon.Question,
									MessageBoxDefaultButton.Button1)==DialogResult.Yes)
								{
									ddb.UpdateRecord(ref recD);
								}
							}
							else
							{
                                long Data = 0;
								ddb.AddRecord(ref recD, ref Data);
							}
						}
					ddb = null;
				}
			}			
			catch (System.Exception e)
			{
				// Shows any failure, parse or database, as a message; records already written
				// before the failure are not undone here.
				if(reader!=null)
				{
					reader.Close();
					reader = null;
				}
				MessageBox.Show(e.Message);
			}
		}
		/// <summary>
		/// A Code above zero means extraction succeeded. A Code of -1 and any other non-positive
		/// value each get their own message. XMLRead catches its own exceptions, so the extracted
		/// file is deleted after it returns.
		/// </summary>
		static public void Import()
		{
			string File = "";
			if(GetFile(ref File))
			{
				int Code = 0;
				string DataFile = Draws.UnZipFile(File,ref Code,1);
				if(Code>0)
				{
					XMLRead(DataFile);
					System.IO.File.Delete(DataFile);
				}
				else
				{
					if(Code==-1)
						MessageBox.Show(StringRS.GetString(StringID.IDS_DATA_156));
					else
						MessageBox.Show(StringRS.GetString(StringID.IDS_DATA_160));
				}
			}
		}
	}
}
