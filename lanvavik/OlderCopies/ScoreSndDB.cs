/*
 * Defines the TblScoreSnd table's columns and reads and writes its rows as stScoreSnd values,
 * using the connection from DataBaseProperties.DataBaseName2(). The constructor runs CreateInfo
 * and then CheckFields, and every other method depends on that order, since each builds its SQL
 * from TableInfo through the CommonDB builders. GetList and GetRecord pull columns through
 * DataBaseProperties.GetPole by ScoreField index. UpdateRecord and AddRecord bind one parameter
 * per non-key column.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;


namespace lanvavik
{
	public class ScoreSndDB : CommonDB
	{
		static StaticLog Log=new StaticLog("ScoreSndDB  1");
		static string TableName="TblScoreSnd";
		
		public ScoreSndDB()
		{
			CreateInfo();
			CheckFields();
		}
		
		//Struct:
		
		public struct stScoreSnd
		{
			public int	ScoreSndID;
			public string	Name;
			public string File1;
			public string File2;
			public string File3;
			public string File4;
			
			/// <summary>
			/// Starts the key at 0 and every string at empty, so fields never start out null.
			/// </summary>
			public	stScoreSnd(int	V)
			{
				ScoreSndID=0;
				Name="";
				File1="";
				File2="";
				File3="";
				File4="";
			}
		}
		//Field Number:
		public enum  ScoreField
		{
			/// <summary>
			/// Each value is its column's index in TableInfo as CreateInfo builds it; the write
			/// loops cast those indexes back to ScoreField, so both orders must stay the same.
			/// </summary>
			SF_ScoreSndID=0,
			SF_Name=1,
			SF_File1=2,
			SF_File2=3,
			SF_File3=4,
			SF_File4=5,
		}
		//Check Table
		public bool CheckTable()
		{
			return CheckTable(TableName,DataBaseProperties.DataBaseName2());
			
		}
		//Make a Struct of the Data Base 
		private void CreateInfo()
		{
			DataBaseProperties.DataBaseField Colum;
			
			Colum=	new DataBaseProperties.DataBaseField();
			// Clearing first keeps the list at exactly six entries in ScoreField order.
			TableInfo.Clear();
			//	SF_ScoreSndID=0,
			Colum.bPrimaryKey=true;
			Colum.Name="ScoreSndID";
			Colum.Type=DataBaseProperties.DataBaseFieldType.DB_LONG;
			Colum.ODType=OleDbType.UnsignedInt;
			TableInfo.Add(Colum);
			//	SF_Name=1,
			Colum.bPrimaryKey=false;
			Colum.Name="Name";
			Colum.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
			Colum.ODType=OleDbType.BSTR;
			Colum.Lng=200;
			TableInfo.Add(Colum);
			//	SF_File1=2,
			Colum.Name="File1";
			Colum.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
			Colum.ODType=OleDbType.BSTR;
			Colum.Lng=200;
			TableInfo.Add(Colum);
			//	SF_File2=3,
			Colum.Name="File2";
			Colum.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
			Colum.ODType=OleDbType.BSTR;
			Colum.Lng=200;
			TableInfo.Add(Colum);
			//	SF_File3=4,
			Colum.Name="File3";
			Colum.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
			Colum.ODType=OleDbType.BSTR;
			Colum.Lng=200;
			TableInfo.Add(Colum);
			//	SF_File4=5,
			Colum.Name="File4";
			Colum.Type=DataBaseProperties.DataBaseFieldType.DB_STRING;
			Colum.ODType=OleDbType.BSTR;
			Colum.Lng=200;
			TableInfo.Add(Colum);
		}
		
		//Get List Of Score Snd
		public void GetList(ref ArrayList Arr)
		{
			// Replaces Arr's contents with every row. Arr is cleared only after the reader opens,
			// so a connection or query error leaves its old items and shows a message box.
			OleDbConnection myConnection = new OleDbConnection();
			myConnection.ConnectionString=DataBaseProperties.DataBaseName2();
			try
			{
				string cmd;
				cmd="SELECT "+GetAllFields(false)+ " FROM "+TableName;
				
				OleDbCommand myCommand= new OleDbCommand(cmd, myConnection);
				myConnection.Open();
				OleDbDataReader myReader=myCommand.ExecuteReader();
				Arr.Clear();
				stScoreSnd Data;
				Data=new stScoreSnd(0);
				while (myReader.Read()) 
				{
					// Pos restarts at 0 for each row and is passed by ref through the GetPole
					// calls in column order.
					int Pos=0;
					Data.ScoreSndID=(int)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_ScoreSndID,ref Pos);
					Data.Name=(string)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_Name,ref Pos);
					Data.File1=(string)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_File1,ref Pos);
					Data.File2=(string)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_File2,ref Pos);
					Data.File3=(string)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_File3,ref Pos);
					Data.File4=(string)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_File4,ref Pos);
					// stScoreSnd is a struct, so Add boxes a copy, and reusing Data for the next
					// row leaves stored items unchanged.
					Arr.Add(Data);
				}	
				myReader.Close();	

			}
			catch (Exception e)
			{
				MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT)+e.ToString());
			}
			finally
			{
				myConnection.Close();
			}
		}
		
		//Get One Record
		public void GetRecord(int ID,ref stScoreSnd Data)
		{
			// Fills Data from the row whose key equals ID, with ID written into the WHERE text. If
			// no row matches, Data keeps the values it came in with.
			OleDbConnection myConnection = new OleDbConnection();
			myConnection.ConnectionString=DataBaseProperties.DataBaseName2();
			try
			{
				string cmd;
				cmd="SELECT "+GetAllFields(true)+ " FROM "+TableName+
					" WHERE "+TableName+".ScoreSndID = "+ID;
				
				OleDbCommand myCommand= new OleDbCommand(cmd, myConnection);
				myConnection.Open();
				OleDbDataReader myReader=myCommand.ExecuteReader();
				if (myReader.Read()) 
				{
					int Pos=0;
					Data. ScoreSndID=(int)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_ScoreSndID,ref Pos);
					Data.Name=(string)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_Name,ref Pos);
					Data.File1=(string)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_File1,ref Pos);
					Data.File2=(string)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_File2,ref Pos);
					Data.File3=(string)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_File3,ref Pos);
					Data.File4=(string)DataBaseProperties.GetPole(ref myReader,
						ref TableInfo,(int)ScoreField.SF_File4,ref Pos);
				}	
				myReader.Close();				
			}
			catch (Exception e)
			{
				MessageBox.Show(StringRS.GetString(StringID.ID_FAILED_TO_CONNECT)+e.ToString());
			}
			finally
			{
				myConnection.Close();
			}
		}
		//Update Recorde
		public void UpdateRecord(ref stScoreSnd Str)
		{
			// Writes every non-key column of Str to the row with Str.ScoreSndID; the key sits in
			// the WHERE text and is not changed.
			OleDbConnection myConnection = new OleDbConnection();
			myConnection.ConnectionString=DataBaseProperties.DataBaseName2();
			OleDbCommand Command=new OleDbCommand(
				@"Update "+TableName+
				@" Set "+GetAllUpdateFields()+
				@" WHERE "+TableName+".ScoreSndID = "+Str.ScoreSndID,
				myConnection);

			// Starting at 1 skips the key. Parameter "@Par"+i gets that field's ODType and is
			// added in the same order as GetAllUpdateFields' placeholders, since OLE DB binds by
			// position: Name is @Par1, File4 is @Par5.
			for (int i=1;i<TableInfo.Count;i++)
			{
				object obj=DBNull.Value;
				switch((ScoreField) i)
				{

					case ScoreField.SF_ScoreSndID:	
						obj=Str.ScoreSndID;
						break;
					case ScoreField.SF_Name:	
						obj=Str.Name;
						break;
					case ScoreField.SF_File1:	
						obj=Str.File1;
						break;
					case ScoreField.SF_File2:	
						obj=Str.File2;
						break;
					case ScoreField.SF_File3:	
						obj=Str.File3;
						break;
					case ScoreField.SF_File4:	
						obj=Str.File4;
						break;
					default :
						break;
				}
				DataBaseProperties.DataBaseField Field=
					(DataBaseProperties.DataBaseField)TableInfo[i];
				string str="@Par"+i;
				Command.Parameters.Add(str,Field.ODType);
				Command.Parameters[str].Value=obj;
				obj=null;		
			}

			// The connection opens outside the try, so an open failure reaches the caller; only an
			// OleDbException from the execute is shown.
			myConnection.Open();
			try
			{
				Command.ExecuteNonQuery();
			}
			catch (OleDbException err)
			{
				MessageBox.Show(err.ToString());
			}
			myConnection.Close();
		}

		/// <summary>
		/// Inserts Str without a key value; the database assigns ScoreSndID, and Str.ScoreSndID is
		/// neither used nor updated.
		/// </summary>
		public void AddRecord(ref stScoreSnd Str)
		{
			OleDbConnection myConnection = new OleDbConnection();
			myConnection.ConnectionString=DataBaseProperties.DataBaseName2();
			OleDbCommand Command=new OleDbCommand(
				"Insert INTO "+TableName+
				" ("+GetAllAddFields()+
				") values ("+GetAllAddParFields()+")",
				myConnection);

			for (int i=1;i<TableInfo.Count;i++)
			{
				object obj=DBNull.Value;
				switch((ScoreField)i)
				{

					case ScoreField.SF_ScoreSndID:	
						obj=Str.ScoreSndID;
						break;
					case ScoreField.SF_Name:	
						obj=Str.Name;
						break;
					case ScoreField.SF_File1:	
						obj=Str.File1;
						break;
					case ScoreField.SF_File2:	
						obj=Str.File2;
						break;
					case ScoreField.SF_File3:	
						obj=Str.File3;
						break;
					case ScoreField.SF_File4:	
						obj=Str.File4;
						break;
					default :
						break;
				}
				DataBaseProperties.DataBaseField Field=
					(DataBaseProperties.DataBaseField)TableInfo[i];
				string str="@Par"+i;
				Command.Parameters.Add(str,Field.ODType);
				Command.Parameters[str].Value=obj;
				obj=null;		
			}
			myConnection.Open();
			try
			{
				Command.ExecuteNonQuery();
			}
			catch (OleDbException err)
			{
				MessageBox.Show(err.ToString());
			}
			myConnection.Close();
		}

	}
}
