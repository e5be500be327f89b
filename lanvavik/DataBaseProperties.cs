/*
 * Builds connection strings and reads and converts column values for the database classes.
 * DataBaseType.bSql chooses between a Data Source string for an .sdf file and a
 * Microsoft.Jet.OLEDB.4.0 string for an .mdb file, and the stored file name is rewritten to the
 * matching extension. Callers such as ConfigDB describe their columns as a list of DataBaseField
 * entries and call GetPole, which picks a typed getter by the entry's type. Every getter advances
 * the shared column index by one, even on NULL, so a sequence of calls walks a row left to right.
 * The byte-array helpers pack numeric arrays into and out of binary column contents.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using lanvavik;

namespace lanvavik
	{
	/// <summary>
	/// DataBase name and field properties.
	/// </summary>
	public class DataBaseProperties
		{
		/// <summary>
		/// Fld type.
		/// </summary>
		public enum DataBaseFieldType
			{
			/// <summary>
			/// Each value selects a getter in GetPole; DB_LONG and DB_INT both read a 32-bit
			/// integer.
			/// </summary>
			DB_STRING = 0,
			DB_INT,
			DB_LONG,
			DB_INT16,
			DB_DATE,
			DB_BIN_INT16,
			DB_BIN_INT,
			DB_BIN_FLOAT,
			DB_FLOAT
			}
		/// <summary>
		/// Describe Fld.
		/// </summary>
		public struct DataBaseField
			{
			public string Name;
			public DataBaseFieldType Type;
			public DbType ODType;
			/// <summary>
			/// Set only on the key column; ConfigDB marks ConfigID this way.
			/// </summary>
			public bool bPrimaryKey;
			/// <summary>
			/// Length of a string column; ConfigDB's CreateInfo sets it to 200 or 100.
			/// </summary>
			public int Lng;
			}		

		static public string GetPW()
		{		
			// Appended to the end of each Jet connection string built below.
			return ";Jet OLEDB:Database Password=<db-password>;";			
		}	
	
		/// <summary>
		/// Replaces every occurrence of .mdb, case-sensitively. data\sound.mdb becomes
		/// data\sound.sdf, while a name ending in .MDB comes back unchanged.
		/// </summary>
		static public string CheckSqlDB(string DName)
			{
			return DName.Replace(".mdb", ".sdf");
			}

		/// <summary>
		/// Inverse of CheckSqlDB, so both branches below accept a stored name with either
		/// extension.
		/// </summary>
		static public string CheckMADB(string DName)
		{
			return DName.Replace(".sdf", ".mdb");
		}

		static public string DataBaseName()
			{
			// Uses the DB_Name setting; DataBaseName2 is the same except that it uses
			// DB_Sound_Name.
			if (DataBaseType.bSql)
				{   return "Data Source='" + CheckSqlDB(CSH.MainConfig.stSettings.DB_Name) + "'; LCID=1033; Password=<db-password>; Encrypt = TRUE;";
				}
			return ("Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + CheckMADB(CSH.MainConfig.stSettings.DB_Name) + GetPW());
			}
		static public string DataBaseName2()
			{
			if (DataBaseType.bSql)
				{   return "Data Source='" + CheckSqlDB(CSH.MainConfig.stSettings.DB_Sound_Name) + "'; LCID=1033; Password=<db-password>; Encrypt = TRUE;";
				}
			return ("Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + CheckMADB(CSH.MainConfig.stSettings.DB_Sound_Name) + GetPW());
			}
		static public string DataBaseNameFromFileName(string file)
			{
			if (DataBaseType.bSql)
				{
                return "Data Source='" + CheckSqlDB(file) + "'; LCID=1033; Password=<db-password>; Encrypt = TRUE;";
				}
			return ("Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + CheckMADB(file) + GetPW());
			}

		static public string DataBaseNameLG(string Lang)
			{
			if (DataBaseType.bSql)
				{
				// The .sdf path is built from the current working directory, so Lang "FR" gives
				// <cwd>\langFR.sdf. UpgradeDatabase runs on every call before the string is
				// returned.
				string FilePath = Directory.GetCurrentDirectory();
				FilePath += @"\lang" + Lang + ".sdf";
				string Path = "Data Source='" + CheckSqlDB(FilePath) + "'; LCID=1033; Password=<db-password>; Encrypt = TRUE;";
				DataBaseType.UpgradeDatabase(Path);
				return (Path);
				}
			else
				{
				// The Jet branch uses only the relative name, for example langFR.mdb, with no
				// directory and no UpgradeDatabase call.
				return ("Provider=Microsoft.Jet.OLEDB.4.0;Data source= lang" + Lang + ".mdb" + GetPW());
				}
			}

		/// <summary>
		/// On NULL this returns an empty string but still advances Pole, so the next read lands on
		/// the next column.
		/// </summary>
		static public string GetString( ref DReader myDReader, ref int Pole )
			{
			string S = "";
			if( myDReader.IsDBNull(Pole) )
				{
				Pole++;
				return (S);
				}
			S = myDReader.GetString(Pole);
			Pole++;
			return S;
			}

		static public float GetFloat( ref DReader myDReader, ref int Pole )
			{
			float V = 0.0f;
			if( myDReader.IsDBNull(Pole) )
				{
				Pole++;
				return (V);
				}
			V = (float)myDReader.GetFloat(Pole);
			Pole++;
			return V;
			}

		static public int GetInt32( ref DReader myDReader, ref int Pole )
			{
			int V = 0;
			if( myDReader.IsDBNull(Pole) )
				{
				Pole++;
				return (V);
				}
			V = myDReader.GetInt32(Pole);
			Pole++;
			return V;
			}


		/// <summary>
		/// Reads a 16-bit column but returns int, so the boxed result from GetPole can be unboxed
		/// with (int), as ConfigDB does for Flags and Version. A boxed Int16 would not unbox to
		/// int.
		/// </summary>
		static public int GetInt16( ref DReader myDReader, ref int Pole )
			{
			int V = 0;
			if( myDReader.IsDBNull(Pole) )
				{
				Pole++;
				return (V);
				}
			V = myDReader.GetInt16(Pole);
			Pole++;
			return V;
			}

		static public DateTime GetDateTime( ref DReader myDReader, ref int Pole )
			{
			// NULL dates come back as DateTime.Today, so a NULL cannot be told apart from a stored
			// date of today.
			DateTime V = DateTime.Today;
			if( myDReader.IsDBNull(Pole) )
				{
				Pole++;
				return (V);
				}
			V = myDReader.GetDateTime(Pole);
			Pole++;
			return V;
			}

		//convert byte array to float array
		static public float[] getFloatArrayFromByteArray(byte[] ba) 
			{
			if(ba != null) 
				{
				// The element count is ba.Length / 4 and leftover bytes are ignored, so 10 bytes
				// give 2 floats. BinaryReader reads little-endian.
				float[] floatArray = new float[ba.Length/Marshal.SizeOf( Type.GetType("System.Single"))];
				MemoryStream ms = new MemoryStream(ba);
				BinaryReader br = new BinaryReader( ms);
				for(int i=0; i<floatArray.Length;i++) 
					{
					floatArray[i] = br.ReadSingle();
					}

				ms.Close();

				return floatArray;
				}
	  
			return null;
			}

		//convert byte array to int array
		static public int[] getIntArrayFromByteArray(byte[] ba) 
			{
			if(ba != null) 
				{
				// Same layout as the float version with 4-byte ints: 12 bytes give 3 values.
				int[] fa = new int[ba.Length/Marshal.SizeOf( Type.GetType("System.Int32"))];
				MemoryStream ms = new MemoryStream(ba);
				BinaryReader br = new BinaryReader( ms);
				for(int i=0; i<fa.Length;i++) 
					{
					fa[i] = br.ReadInt32();
					}

				ms.Close();

				return fa;
				}
			return null;
			}

        
		//convert byte array to Int16 array
		static public Int16[] getInt16ArrayFromByteArray(byte[] ba) 
			{
			if(ba != null) 
				{
				Int16[] fa = new Int16[ba.Length/Marshal.SizeOf( Type.GetType("System.Int16"))];
				MemoryStream ms = new MemoryStream(ba);
				BinaryReader br = new BinaryReader( ms);
				for(int i=0; i<fa.Length;i++) 
					{
					fa[i] = br.ReadInt16();
					}

				ms.Close();

				return fa;
				}
			return null;
			}

		//convert byte array to Int16 array
		static public Int16[] getShortArrayFromByteArray( byte[] ba ) 
			{
			if(ba != null) 
				{
				// Gives the same result as getInt16ArrayFromByteArray, with the element size
				// written as 2 directly.
				Int16[] fa = new Int16[ba.Length/2];
				MemoryStream ms = new MemoryStream(ba);
				BinaryReader br = new BinaryReader( ms);
				for(int i=0; i<fa.Length;i++) 
					{
					fa[i] = br.ReadInt16();
					}

				ms.Close();

				return fa;
				}
			return null;
			}

        public static float[] GetFloatArr(ref DReader myDReader, ref int Pole)
            {
            float [] Arr;
            if( myDReader.IsDBNull(Pole) )
                {
                Pole++;
                return (null);
                }
            // The first GetBytes call, with no buffer, gives the length used to size Buf; the
            // second call copies that many bytes.
            Int64 Count = myDReader.GetBytes( Pole, 0, null, 0, Int32.MaxValue );
            // An empty binary value is treated like NULL and returns null; in both cases Pole
            // still advances.
            if( Count == 0 )
                {
                Pole++;
                return (null);
                }
            byte [] Buf = new byte[Count];
            myDReader.GetBytes( Pole, 0, Buf, 0, (int)Count );
            Pole++;
            Arr = getFloatArrayFromByteArray(Buf);
            return Arr;
            }

        public static int[] GetIntArr(ref DReader myDReader, ref int Pole)
            {
            int [] Arr;
            if( myDReader.IsDBNull(Pole) )
                {
                Pole++;
                return (null);
                }
            Int64 Count = myDReader.GetBytes( Pole, 0, null, 0, Int32.MaxValue );
            if( Count == 0 )
                {
                Pole++;
                return (null);
                }
            byte [] Buf = new byte[Count];
            myDReader.GetBytes( Pole, 0, Buf, 0, (int)Count );
            Pole++;
            Arr = getIntArrayFromByteArray(Buf);
            return Arr;
            }

        public static Int16[] GetInt16Arr(ref DReader myDReader, ref int Pole)
            {
            Int16 [] Arr;
            if( myDReader.IsDBNull(Pole) )
                {
                Pole++;
                return (null);
                }
            Int64 Count = myDReader.GetBytes( Pole, 0, null, 0, Int32.MaxValue );
            if( Count == 0 )
                {
                Pole++;
                return (null);
                }
            byte [] Buf = new byte[Count];
            myDReader.GetBytes( Pole, 0, Buf, 0, (int)Count );
            Pole++;
            Arr = getInt16ArrayFromByteArray(Buf);
            return Arr;
            }

        public static Int16[] GetShortArr(ref DReader myDReader, ref int Pole)
            {
            Int16 [] Arr;
            if( myDReader.IsDBNull(Pole) )
                {
                Pole++;
                return (null);
                }
            Int64 Count = myDReader.GetBytes( Pole, 0, null, 0, 0 );
            if( Count == 0 )
                {
                Pole++;
                return (null);
                }
            byte [] Buf = new byte[Count];
            myDReader.GetBytes( Pole, 0, Buf, 0, (int)Count );
            Pole++;
            int Cnt0 = Buf[0] + Buf[1] * 256;
            Arr = getShortArrayFromByteArray(Buf);
            return Arr;
            }

		//convert float array to byte array
		static public byte[] getByteArrayFromFloatArray(float[] fa) 
			{
			if(fa != null) 
				{
				// The stream wraps a buffer sized exactly fa.Length * 4, so the writes fill
				// byteArray in place, and it is still returned after the stream is closed. Three
				// floats give 12 bytes, in the layout getFloatArrayFromByteArray reads back.
				byte[] byteArray = new byte[fa.Length*Marshal.SizeOf( Type.GetType("System.Single") )];
				MemoryStream ms = new MemoryStream(byteArray);
				BinaryWriter bw = new BinaryWriter( ms );

				for(int i=0; i<fa.Length;i++) 
					{
					bw.Write(fa[i]);
					}

				bw.Flush();
				ms.Close();

				return byteArray;
				}
			return null;
			}

		//convert int array to byte array
		static public byte[] getByteArrayFromIntArray(int[] fa) 
			{
			if(fa != null) 
				{
				// Same scheme with 4-byte ints; the output round-trips through
				// getIntArrayFromByteArray.
				byte[] byteArray = new byte[fa.Length*Marshal.SizeOf( Type.GetType("System.Int32") )];
				MemoryStream ms = new MemoryStream(byteArray);
				BinaryWriter bw = new BinaryWriter( ms );

				for(int i=0; i<fa.Length;i++) 
					{
					bw.Write(fa[i]);
					}

				bw.Flush();
				ms.Close();

				return byteArray;
				}
			return null;
			}

		//convert Int16 array to byte array
		static public byte[] getByteArrayFromInt16Array(Int16[] fa) 
			{
			if(fa != null) 
				{
				// Uses 2 bytes per element, so 5 values give 10 bytes.
				byte[] byteArray = new byte[fa.Length*Marshal.SizeOf( Type.GetType("System.Int16")) ];
				MemoryStream ms = new MemoryStream(byteArray);
				BinaryWriter bw = new BinaryWriter( ms );

				for(int i=0; i<fa.Length;i++) 
					{
					bw.Write(fa[i]);
					}

				bw.Flush();
				ms.Close();

				return byteArray;
				}
			return null;
			}

		/// <summary>
		/// Pos selects the field description in TableInfo, and Pole is the reader column, which the
		/// chosen getter advances. The result is boxed, so callers must cast to that getter's exact
		/// return type: string, int, float, DateTime or an array.
		/// </summary>
		public static object GetPole( ref DReader myDReader, ref ArrayList TableInfo, int Pos, ref int Pole )
			{
			switch( ((DataBaseField)TableInfo[Pos]).Type )
				{
				case( DataBaseFieldType.DB_STRING):
					return GetString( ref myDReader, ref Pole );
				case( DataBaseFieldType.DB_INT):
					return GetInt32( ref myDReader, ref Pole );
				case( DataBaseFieldType.DB_LONG):
					return GetInt32( ref myDReader, ref Pole );
				case( DataBaseFieldType.DB_INT16):
					return GetInt16( ref myDReader, ref Pole );
				case( DataBaseFieldType.DB_DATE):
					return GetDateTime( ref myDReader, ref Pole );
				case( DataBaseFieldType.DB_BIN_INT16):
					return GetInt16Arr( ref myDReader, ref Pole );
				case( DataBaseFieldType.DB_BIN_INT):
					return GetIntArr( ref myDReader, ref Pole );
				case( DataBaseFieldType.DB_BIN_FLOAT):
					return GetFloatArr( ref myDReader, ref Pole );
				case( DataBaseFieldType.DB_FLOAT):
					return GetFloat( ref myDReader, ref Pole );
				}
			// Reached only for a type not listed above; it returns boxed 0 without advancing Pole.
			return 0;
			}
		}
	}
