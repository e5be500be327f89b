/*
 * Stores user records in the TblUser table and converts between table rows and the nested stUser
 * struct. The constructor builds TableInfo, a positional list of column descriptions whose order
 * matches the UserField enum, and every read and write depends on that index: readers pass the
 * enum value to DataBaseProperties.GetPole, and writers bind parameter @ParN to TableInfo[N]. Each
 * public method opens its own connection to DataBaseName2, runs one statement and closes the
 * connection. Errors raised inside each method's try block are logged with a UDB code and shown in
 * a message box rather than rethrown. FirstFill seeds an Administrator user when the list comes
 * back empty.
 */
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;

namespace lanvavik
{
	public class UserDB : CommonDB
	{
		/// <summary>
		/// Indexes into TableInfo, so member order must stay identical to the order of the Add
		/// calls in CreateInfo, because reads and parameter bindings use the numeric value and not
		/// the name. Some names differ from their columns: CF_PW is the Message column,
		/// CF_HomePhone is csHomePhone and CF_SEmail is SendEmail.
		/// </summary>
		public enum UserField
		{
			CF_ClientID= 0,
			CF_Alias,
			CF_FirstName,
			CF_LastName,
			CF_Birthday,
			CF_Sex,
			CF_Street,
			CF_City,
			CF_State,
			CF_Zip,
			CF_Email,
			CF_AddInfo,
			CF_DateCreated,
			CF_DateUpdated,
			CF_HomePhone,
			CF_UserID,
			CF_PW,
			CF_Tag,
			CF_AWS,
			CF_SEmail,
			CF_Flags,
			CF_Question,
			CF_Response,
		}

		static string TableName="TblUser";
		/// <summary>
		/// Rebuilds TableInfo from scratch with 23 column descriptions, one per UserField member
		/// and in the same order. A single DataBaseField variable is refilled and added for each
		/// column, and Lng is assigned only for the string columns.
		/// </summary>
		private void CreateInfo()
		{
			DataBaseProperties.DataBaseField df= new DataBaseProperties.DataBaseField();

			TableInfo.Clear();
			// ID
			df.Name	= "ClientID";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_LONG;
			df.ODType=  DbType.UnsignedInt;
			df.bPrimaryKey=true;
			TableInfo.Add(df);

			// Cleared right after the key column so that none of the remaining columns is marked
			// as part of the primary key.
			df.bPrimaryKey=false;

			df.Name	= "Alias";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "FirstName";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "LastName";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "Birthday";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_DATE;
			df.ODType=  DbType.Date;
		
			TableInfo.Add(df);

			df.Name	= "Sex";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_INT16;
			df.ODType=  DbType.SmallInt;
		
			TableInfo.Add(df);

			df.Name	= "Street";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "City";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "State";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "Zip";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_LONG;
			df.ODType=  DbType.UnsignedInt;
			TableInfo.Add(df);

			df.Name	= "Email";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "AddInfo";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "Date Created";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_DATE;
			df.ODType=  DbType.Date;			
			TableInfo.Add(df);

			df.Name	= "Date Updated";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_DATE;
			df.ODType=  DbType.Date;
			TableInfo.Add(df);

			df.Name	= "csHomePhone";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "UserID";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			// The Message column holds the CF_PW value, at index 16.
			df.Name	= "Message";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "Tag";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "AWS";
			df.Type	=  DataBaseProperties.DataBaseFieldType.DB_INT;
			df.ODType=  DbType.Integer;			
			TableInfo.Add(df);

			df.Name	= "SendEmail";
			df.Type	= DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "Flags";
			df.Type	=  DataBaseProperties.DataBaseFieldType.DB_INT;
			df.ODType=  DbType.Integer;			
			TableInfo.Add(df);

			df.Name	= "Question";
			df.Type	=  DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);

			df.Name	= "Response";
			df.Type	=  DataBaseProperties.DataBaseFieldType.DB_STRING;
			df.ODType=  DbType.BSTR;			
			df.Lng	= 200;
			TableInfo.Add(df);
		}

		/// <summary>
		/// Fills Arr with every row, ordered by FirstName. Arr is cleared only after the query has
		/// run, so if opening or executing fails the caller's previous contents remain. If a later
		/// row fails, Arr keeps the rows converted before it. Failures are logged as UDB10 and
		/// shown, not rethrown.
		/// </summary>
		public void GetList(ref ArrayList Arr)
		{
			DConnection conn= new DConnection();

			conn.ConnectionString(DataBaseProperties.DataBaseName2());

			try
			{	

				DCommand	adapter = new DCommand("SELECT "+GetAllFields()+" FROM "+TableName + " ORDER BY FirstName ",conn);

				conn.Open();

				DReader rd=adapter.ExecuteReader();
			
			// One struct is reused for all rows. Because stUser is a value type, Arr.Add boxes a
			// copy, so filling the next row does not overwrite entries already in the list.
			stUser c = new stUser(1);

			Arr.Clear();
			while (rd.Read())
			{
				// Reset for each row and passed by reference to every GetPole call, together with
				// the UserField index of the column being read.
				int iPole=0;
				c.ClientID=(int)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_ClientID, ref iPole);
				c.Alias=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Alias, ref iPole);
				c.FirstName=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_FirstName, ref iPole);
				c.LastName=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_LastName, ref iPole);
				c.Birthday=(DateTime)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Birthday, ref iPole);
				c.Sex=(int)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Sex, ref iPole);
				c.Street=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Street, ref iPole);
				c.City=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_City, ref iPole);
				c.State=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_State, ref iPole);
				c.Zip=(int)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Zip, ref iPole);
				c.Email=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Email, ref iPole);
				c.AddInfo=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_AddInfo, ref iPole);
				c.DateCreated=(DateTime)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_DateCreated, ref iPole);
				c.DateUpdated=(DateTime)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_DateUpdated, ref iPole);
				c.HomePhone=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_HomePhone, ref iPole);
				c.UserID=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_UserID, ref iPole);
				c.PW=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_PW, ref iPole);
				c.Tag=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Tag, ref iPole);
				c.AWS=(int)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_AWS, ref iPole);
				c.SEmail=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_SEmail, ref iPole);
				c.Flags=(int)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Flags, ref iPole);
				c.Question=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Question, ref iPole);
				c.Response=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Response, ref iPole);
				c.PW=c.PW.Trim();

				// Unless CSH.bStressSweeperHomeEdition is set, the stored Flags are discarded and
				// only bit 0x1 is set. For example, a row stored with Flags = 6 comes back with
				// Flags = 1 and GetAccessToUserData true.
				if (!CSH.bStressSweeperHomeEdition)
				{
					c.ClearFlags();
					c.SetAccessToUserData();
				}
				Arr.Add(c);
			}
			// The reader is closed only when the loop finishes normally; the finally block closes
			// the connection in every case.
			rd.Close();

			}
			catch (Exception e) 
			{
				LogFile.Append("UDB10:" + e.Message +" Code: GL");
				MessageBox.Show(StringRS.GetString(StringID.SI_ERROR) +e.ToString() );
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Writes every column except ClientID to the row whose ClientID equals Client.ClientID,
		/// which is placed directly into the WHERE text. The caller gets no indication of whether a
		/// row matched or the statement failed.
		/// </summary>
		public void UpdateRecord(ref stUser Client)
		{
			DConnection conn= new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());
			
			DCommand command= new DCommand("Update "+TableName+
				" Set "+
				GetAllUpdateFields()+
				" WHERE "+TableName+".ClientID = "+Client.ClientID.ToString(),conn);

			// Parameters are named @Par1 to @Par22 after their TableInfo position, starting at 1
			// so the key column is not bound. The SET list from GetAllUpdateFields has to refer to
			// these same names.
			for (int i=1;i<TableInfo.Count;i++)
			{
				object obj=null;
				switch ((UserField)i)
				{
				case UserField.CF_ClientID:
					obj=Client.ClientID;
					break;
				case UserField.CF_Alias:
					obj=Client.Alias;
					break;
				case UserField.CF_FirstName:
					obj=Client.FirstName;
					break;
				case UserField.CF_LastName:
					obj=Client.LastName;
					break;
				case UserField.CF_Birthday:
					obj=Client.Birthday;
					break;
				case UserField.CF_Sex:
					obj=Client.Sex;
					break;
				case UserField.CF_Street:
					obj=Client.Street;
					break;
				case UserField.CF_City:
					obj=Client.City;
					break;
				case UserField.CF_State:
					obj=Client.State; 
					break;
				case UserField.CF_Zip:
					obj=Client.Zip;
					break;
				case UserField.CF_Email:
					obj=Client.Email;
					break;
				case UserField.CF_AddInfo:
					obj=Client.AddInfo;
					break;
				case UserField.CF_DateCreated:
					obj=Client.DateCreated;
					break;
				case UserField.CF_DateUpdated:
					obj=Client.DateUpdated;
					break;
				case UserField.CF_HomePhone:
					obj=Client.HomePhone;
					break;
				case UserField.CF_UserID:
					obj=Client.UserID;
					break;
				case UserField.CF_PW:
					obj=Client.PW;
					break;
				case UserField.CF_Tag:
					obj=Client.Tag;
					break;
				case UserField.CF_AWS:
					obj=Client.AWS;
					break;
				case UserField.CF_SEmail:
					obj=Client.SEmail;
					break;
				case UserField.CF_Flags:
					obj=Client.Flags;
					break;
				case UserField.CF_Question:
					obj=Client.Question;
					break;
				case UserField.CF_Response:
					obj=Client.Response;
					break;
				}
				DataBaseProperties.DataBaseField df= (DataBaseProperties.DataBaseField)TableInfo[i];
				string s = "@Par"+i.ToString();
				// The field's ODType is passed as the initial value and is replaced on the next
				// line by the struct member chosen in the switch.
				command.Command.Parameters.AddWithValue(s,df.ODType);
				command.Command.Parameters[s].Value = obj; 
				obj=null;
			}
			
			// Open sits outside the try, so a failure to open reaches the caller; only errors from
			// executing the statement are logged as UDB11 and shown.
			conn.Open();
			try
			{
				command.ExecuteNonQuery();
			}
			catch (Exception e) 
			{
				LogFile.Append("UDB11:" + e.Message +" Code: UR");
				MessageBox.Show(e.ToString() );
			}
			conn.Close();

		}
		/// <summary>
		/// Inserts Client as a new row, binding columns 1 to 22 exactly as UpdateRecord does, so
		/// ClientID is not supplied by this method. Returns true when ExecuteNonQuery completes
		/// without an exception and false after a logged UDB12 error; a failure in Open propagates
		/// instead.
		/// </summary>
		public bool AddRecord(ref stUser Client)
		{
			bool	bAdd=false;
			DConnection conn= new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());

			// The column list and the parameter list both come from base helpers and must name the
			// same columns in the same order as the @ParN bindings below.
			DCommand cmd= new DCommand("Insert INTO "+TableName+
				" ("+GetAllAddFields()+") values ("+GetAllAddParFields()+")",conn);
		
			for (int i=1;i<TableInfo.Count;i++)
			{
				object obj=null;
				switch ((UserField)i)
				{
				case UserField.CF_ClientID:
					obj=Client.ClientID;
					break;
				case UserField.CF_Alias:
					obj=Client.Alias;
					break;
				case UserField.CF_FirstName:
					obj=Client.FirstName;
					break;
				case UserField.CF_LastName:
					obj=Client.LastName;
					break;
				case UserField.CF_Birthday:
					obj=Client.Birthday;
					break;
				case UserField.CF_Sex:
					obj=Client.Sex;
					break;
				case UserField.CF_Street:
					obj=Client.Street;
					break;
				case UserField.CF_City:
					obj=Client.City;
					break;
				case UserField.CF_State:
					obj=Client.State; 
					break;
				case UserField.CF_Zip:
					obj=Client.Zip;
					break;
				case UserField.CF_Email:
					obj=Client.Email;
					break;
				case UserField.CF_AddInfo:
					obj=Client.AddInfo;
					break;
				case UserField.CF_DateCreated:
					obj=Client.DateCreated;
					break;
				case UserField.CF_DateUpdated:
					obj=Client.DateUpdated;
					break;
				case UserField.CF_HomePhone:
					obj=Client.HomePhone;
					break;
				case UserField.CF_UserID:
					obj=Client.UserID;
					break;
				case UserField.CF_PW:
					obj=Client.PW;
					break;
				case UserField.CF_Tag:
					obj=Client.Tag;
					break;
				case UserField.CF_AWS:
					obj=Client.AWS;
					break;
				case UserField.CF_SEmail:
					obj=Client.SEmail;
					break;
				case UserField.CF_Flags:
					obj=Client.Flags;
					break;
				case UserField.CF_Question:
					obj=Client.Question;
					break;
				case UserField.CF_Response:
					obj=Client.Response;
					break;
				}
				DataBaseProperties.DataBaseField df= (DataBaseProperties.DataBaseField)TableInfo[i];
				string s = "@Par"+i.ToString();
				cmd.Command.Parameters.AddWithValue(s,df.ODType);
				cmd.Command.Parameters[s].Value = obj; 
				obj=null;
			}
			conn.Open();
			try
			{
				cmd.ExecuteNonQuery();
				bAdd=true;
			}
			catch (Exception e) 
			{
				LogFile.Append("UDB12:" + e.Message +" Code: AR");
				MessageBox.Show(e.ToString() );
				bAdd=false;
			}
			conn.Close();
			return bAdd;
		}
		/// <summary>
		/// Loads the row whose ClientID equals ID into Client and returns true. When no row
		/// matches, it returns false and leaves Client untouched. Because Client is passed by
		/// reference, an exception partway through conversion leaves it partly overwritten, while
		/// the method still returns false after logging UDB14.
		/// </summary>
		public bool GetRecord(long ID, ref stUser Client)
		{
			bool bRead=false;

			DConnection conn= new DConnection();

			conn.ConnectionString(DataBaseProperties.DataBaseName2());

			try
			{	
				DCommand	command = new DCommand("SELECT "+GetAllFields()+" FROM "+TableName + " WHERE ClientID = "+ID.ToString() ,conn);
				conn.Open();

				DReader rd=command.ExecuteReader();	

				if (rd.Read())
				{
					int iPole=0;
					Client.ClientID=(int)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_ClientID, ref iPole);
					Client.Alias=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Alias, ref iPole);
					Client.FirstName=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_FirstName, ref iPole);
					Client.LastName=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_LastName, ref iPole);
					Client.Birthday=(DateTime)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Birthday, ref iPole);
					Client.Sex=(int)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Sex, ref iPole);
					Client.Street=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Street, ref iPole);
					Client.City=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_City, ref iPole);
					Client.State=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_State, ref iPole);
					Client.Zip=(int)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Zip, ref iPole);
					Client.Email=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Email, ref iPole);
					Client.AddInfo=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_AddInfo, ref iPole);
					Client.DateCreated=(DateTime)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_DateCreated, ref iPole);
					Client.DateUpdated=(DateTime)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_DateUpdated, ref iPole);
					Client.HomePhone=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_HomePhone, ref iPole);
					Client.UserID=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_UserID, ref iPole);
					Client.PW=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_PW, ref iPole);
					Client.Tag=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Tag, ref iPole);
					Client.AWS=(int)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_AWS, ref iPole);
					Client.SEmail=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_SEmail, ref iPole);
					Client.Flags=(int)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Flags, ref iPole);
					Client.Question=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Question, ref iPole);
				Client.Response=(string)DataBaseProperties.GetPole(ref rd, ref TableInfo,(int)UserField.CF_Response, ref iPole);

					Client.PW=Client.PW.Trim();

					// Same rule as in GetList: unless CSH.bStressSweeperHomeEdition is set, Flags
					// ends up as exactly 1.
					if (!CSH.bStressSweeperHomeEdition)
					{
						Client.ClearFlags();
						Client.SetAccessToUserData();
					}
					bRead=true;
				}
				rd.Close();
			}
			catch (Exception e) 
			{
				LogFile.Append("UDB14:" + e.Message +" Code: GR");
				MessageBox.Show(StringRS.GetString(StringID.SI_ERROR) +e.ToString() );
			}
			finally
			{
				conn.Close();
			}
			return bRead;
		}
		// Delete record by ID
		public bool DeleteRecord(long ID)
		{
			// Holds the rows-affected count. It stays 0 when the statement throws, so the method
			// returns false both when no row has this ID and when the delete fails.
			int iDA=0;

			DConnection conn= new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());
			try
			{
				
				conn.Open();
				DCommand command = new DCommand("DELETE FROM "+TableName +" WHERE ClientID = "+ID.ToString(),conn);
				iDA=command.ExecuteNonQuery();
			}
			catch (Exception e) 
			{
				LogFile.Append("UDB16:" + e.Message +" Code: GR");
				MessageBox.Show(StringRS.GetString(StringID.SI_ERROR) +e.ToString() );
			}
			finally
			{
				conn.Close();
			}
			return iDA>0;
		}

		// Delete Allrecord 
		public bool DeleteAllRecord()
		{
			// True only if at least one row was removed, so an already empty table also yields
			// false.
			int iDA=0;

			DConnection conn= new DConnection();
			conn.ConnectionString(DataBaseProperties.DataBaseName2());
			try
			{
				
				conn.Open();
				DCommand command = new DCommand("DELETE FROM "+TableName ,conn);
				iDA=command.ExecuteNonQuery();
			}
			catch (Exception e) 
			{
				LogFile.Append("UDB16:" + e.Message +" Code: GR");
				MessageBox.Show(StringRS.GetString(StringID.SI_ERROR) +e.ToString() );
			}
			finally
			{
				conn.Close();
			}
			return iDA>0;
		}
		/////////////////////////////////////
		public UserDB()
		{
			// CreateInfo has to run first so that TableInfo is populated when the inherited
			// CheckFields is called.
			CreateInfo();
			CheckFields();
		}

		public bool CheckTable()
		{
			// Delegates to the inherited overload with this table's name and the DataBaseName2
			// database.
			return (CheckTable(TableName,DataBaseProperties.DataBaseName2()));
		}

		/// <summary>
		/// Row image of one user; the attribute lets it be written by a binary formatter. sName has
		/// no column in TableInfo, and ClientID and Zip are long while the reads cast to int, which
		/// widens implicitly.
		/// </summary>
		[Serializable]
		public struct stUser
		{
			public long		ClientID;
			public string	Alias;
			public string	FirstName;
			public string	LastName;
			public DateTime Birthday;
			public int		Sex;
			public string	Street;
			public string	City;
			public string	State;
			public long		Zip;
			public string	Email;
			public string	AddInfo;
			public DateTime DateCreated;
			public DateTime DateUpdated;
			public string	HomePhone;
			public string	UserID;
			public string	PW;
			public string	sName;
			public string	Tag;
			public int		AWS;
			public string	SEmail;
			public int		Flags;
			public string	Question;
			public string	Response;
			/// <summary>
			/// Sets every field to a default: empty strings, zero numbers, all three dates to the
			/// current time and Zip to 1.
			/// </summary>
			public stUser(int V)
			{
				ClientID	= 0;
				AWS			= 0;
				Alias		= "";
				FirstName	= "";
				LastName	= "";
				Birthday	= DateTime.Now; 
				Sex			= 0; 
				Street		= ""; 
				City		= ""; 
				State		= ""; 
				Zip			= 1;
				Email		= "";
				SEmail		= "";
				AddInfo		= "";
				DateCreated	= DateTime.Now;
				DateUpdated	= DateTime.Now;
				HomePhone	= "";
				sName		= "";
				UserID		= "";
				PW			= "";
				Tag			= "";
				Flags		= 0;
				Question	= "";
				Response	= "";
			}
			/// <summary>
			/// Whole years since Birthday, using 365.25 days per year and truncating. For example,
			/// 7,300 days gives 19.986, which is returned as 19. A birthday less than a year in the
			/// future also yields 0.
			/// </summary>
			public int	Age()
			{
				double a= (DateTime.Now-Birthday).TotalDays/365.25;
				return (int)a;
			}
			/// <summary>
			/// Sex 0 maps to the male string; any other value, not just 1, maps to the female
			/// string.
			/// </summary>
			public string Gender()
			{
				if (Sex==0) return StringRS.GetString(StringID.SI_MALE);
				return StringRS.GetString(StringID.SI_FEMALE);
			}
			/// <summary>
			/// Joins the names with a single space even when one part is empty, so two empty names
			/// give a string of one space.
			/// </summary>
			public string GetName()
			{
				return FirstName+ " "+ LastName;
			}
			/// <summary>
			/// Only bit 0x1 is tested; other bits in Flags are ignored.
			/// </summary>
			public bool GetAccessToUserData()
			{
				return (Flags&0x1)>0;
			}
			public void ClearFlags()
			{
				Flags=0;
			}
			public void SetAccessToUserData()
			{
				Flags |= 0x1;
			}
		}

		/// <summary>
		/// Adds an Administrator user with UserID Admin and an empty PW when the table has no rows,
		/// and does nothing when DataBaseType.bSql is false. Because GetList catches read errors
		/// and the new list stays empty, a failed read also leads to this insert.
		/// </summary>
		public void FirstFill()
		{
			if (DataBaseType.bSql)
			{
				ArrayList arr= new ArrayList();

				GetList(ref arr);
				if (arr.Count==0)
				{
					stUser New= new stUser(0);

					New.FirstName	= "Administrator";
					New.Birthday	= DateTime.Now.AddYears(-20);
					New.DateCreated	= DateTime.Now;
					New.DateUpdated	= DateTime.Now;
					New.UserID		= "Admin";
					New.PW			= "";
					New.Question	= "";
					New.Response	= "";

					AddRecord(ref New);
				}
			}
		}
	}
}
