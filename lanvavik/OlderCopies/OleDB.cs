/*
 * Reads client and recorded-data rows from the database named by DataBaseProperties.DataBaseName
 * and shows them in message boxes. The chain starts at AAMI_Load: DataList lists TblClient and
 * passes the first non-zero ClientID to RecordList. RecordList reads the first TblData row for
 * that client and passes its DataID to GetRecord, which shows the record's fields and the start of
 * its RR and QRS arrays. Each step opens and closes its own connection, and the inner steps'
 * message boxes appear before the outer step's.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

// ACCESS the database
//
namespace lanvavik
{
	public class OleDB
	{
		public OleDB()
		{
		}


		public class AAMI
		{
			public string DBN = "";

			public struct ListObject
			{
				public string Text;
				public int Id;
			}

			public AAMI()
			{
			}

			private void AAMIRecord_Click(object sender, System.EventArgs e)
			{
			}


			private void axFDAAX1_Enter(object sender, System.EventArgs e)
			{
			}

			private void axFDAAX1_Click(object sender, System.EventArgs e)
			{
			}

			private void Clients_SelectedIndexChanged(object sender, System.EventArgs e)
			{
			}

			private void AAMI_Load(object sender, System.EventArgs e)
			{
                DataList();
			}

			/// <summary>
			/// Builds one line per client by joining FirstName and LastName with no separator, so
			/// first 'A' and last 'B' give 'AB'. StrID keeps the first non-zero ClientID read while
			/// ID ends as the last one; RecordList runs only when that last ID is positive.
			/// </summary>
			public void DataList()
			{
				OleDbConnection conn = new OleDbConnection();
				conn.ConnectionString = DataBaseProperties.DataBaseName(); 
				string cd;
				try
				{
					cd = "SELECT ClientID,FirstName,LastName FROM TblClient";
					OleDbCommand cmd = new OleDbCommand(cd, conn);
					conn.Open();
					OleDbDataReader sr;
					sr = cmd.ExecuteReader();
					string Str = "";
					int ID = 0;
					int StrID=0;
					while(sr.Read())
					{
						int Ind=0;
						int id = DataBaseProperties.GetInt32(ref sr,ref Ind);
						if(StrID==0) StrID = id;
						string st = DataBaseProperties.GetString(ref sr,ref Ind);
						st += DataBaseProperties.GetString(ref sr,ref Ind);
						Str = Str + st+"\n";
						ID = id;
					}
					if(ID>0) RecordList(StrID);
					MessageBox.Show(Str);
					sr.Close();
				}
				catch
				{
					// Any exception here ends in this fixed message; RecordList and GetRecord
					// catch their own errors, so theirs never reach this handler.
					MessageBox.Show("Failed to connect to data source");
				}
				finally
				{
					conn.Close();
				}
			}

			/// <summary>
			/// Returns the text after the last ':' or '\\', scanning from the end: 'C:\\dir\\a.txt'
			/// gives 'a.txt', 'C:a.txt' gives 'a.txt', a name with neither comes back unchanged, a
			/// trailing '\\' gives an empty string, and null throws on File.Length.
			/// </summary>
			public string GetFileName(string File)
			{
				int Length = File.Length;
				int i = Length-1;
				while(i>=0)
				{
					if(File[i]==':' || File[i]=='\\') return File.Substring(i+1);
					i--;
				}
				return File;
			}
			/// <summary>
			/// Shows only the first TblData row for the client; Note is selected but only DataID
			/// and DateCreate are read. With no row it says so, DataID stays 0 so GetRecord is
			/// skipped, and an empty message box still follows.
			/// </summary>
			public void RecordList(int ID)
			{
				OleDbConnection conn = new OleDbConnection();
				conn.ConnectionString = DataBaseProperties.DataBaseName(); 
				string cd;
				try
				{
					cd = "SELECT DataID,DateCreate,Note FROM TblData WHERE ClientID = " + ID.ToString() ;
					OleDbCommand cmd = new OleDbCommand(cd, conn);
					conn.Open();
					OleDbDataReader sr;
					sr = cmd.ExecuteReader();
					string Str = "";
					int DataID=0;
					if(sr.Read())
					{
						int Ind=0;
						DataID = DataBaseProperties.GetInt32(ref sr,ref Ind);
						DateTime bt = DataBaseProperties.GetDateTime(ref sr,ref Ind);
						Str = Str+"DID "+DataID.ToString()+" Data "+bt.ToString()+"\n";
					}
					else MessageBox.Show("No record with ClientID "+ID.ToString());

					if(DataID>0) GetRecord(0,0,DataID);
					MessageBox.Show(Str);
					sr.Close();
				}
				catch(Exception e)
				{
					MessageBox.Show("Failed to connect to data source "+e.Message);
				}
				finally
				{
					conn.Close();
				}
			}

			private void DataBases_SelectedIndexChanged(object sender, System.EventArgs e)
			{
			}

			/// <summary>
			/// Reads the columns in SELECT order, DataID, DateCreate, Note, SampleRate, RR, QRS,
			/// with Ind passed along by reference, so the SELECT list and the read order must
			/// change together.
			/// </summary>
			public void GetRecord(int AHA,int Type,int ID)
			{
				OleDbConnection conn = new OleDbConnection();
				conn.ConnectionString = DataBaseProperties.DataBaseName(); 
				string cd;
				try
				{
					cd = "SELECT DataID,DateCreate,Note,SampleRate,RR,QRS FROM TblData WHERE DataID = " + ID.ToString() ;
					OleDbCommand cmd = new OleDbCommand(cd, conn);
					conn.Open();
					OleDbDataReader sr;
					sr = cmd.ExecuteReader();
					Int16[] INTArr = null;
					int [] DBLArr = null;
					if(sr.Read())
					{
						int Ind=0;
						int DataID = DataBaseProperties.GetInt32(ref sr,ref Ind);
						DateTime bt = DataBaseProperties.GetDateTime(ref sr,ref Ind);
						string Note = DataBaseProperties.GetString(ref sr,ref Ind);
						int SampleRate = DataBaseProperties.GetInt16(ref sr,ref Ind);

						INTArr = DataBaseProperties.GetInt16Arr(ref sr,ref Ind);
						DBLArr = DataBaseProperties.GetIntArr(ref sr,ref Ind);

						string Str = "DataID "+DataID.ToString()+" Date "+bt.ToString()+" "+Note+" SR "+SampleRate.ToString()+
							" RRAr "+INTArr.GetLength(0).ToString()+" QRSAr "+DBLArr.GetLength(0).ToString()+"\n";
						// Lists at most ten pairs and stops at the shorter array: 25 RR values and
						// 7 QRS values give 7 lines.
						for(int i=0; i<INTArr.GetLength(0) && i<10 && i<DBLArr.GetLength(0); i++)
						{
							Str = Str+INTArr[i].ToString()+" "+DBLArr[i].ToString()+"\n";
						}
						MessageBox.Show(Str);
					}
					else MessageBox.Show("No record with ID = "+ID.ToString());
					sr.Close();
				}
				catch(Exception e)
				{
					MessageBox.Show("Failed to connect to data source "+e.Message);
				}
				finally
				{
					conn.Close();
				}
			}
			private void Record_SelectedIndexChanged(object sender, System.EventArgs e)
			{
			}

			private void CalcAll_Click(object sender, System.EventArgs e)
			{
				// Button1, Yes, is the default, so pressing Enter answers yes.
				bool bRslt = MessageBox.Show("Process AHA Record?","Message",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes;
				Cursor.Current = Cursors.WaitCursor;
				Cursor.Current = Cursors.Default;
			}

			private void CalcRecord_Click(object sender, System.EventArgs e)
			{
			}

			private void groupBox2_Enter(object sender, System.EventArgs e)
			{
			}
		}		
	}
}
