/*
 * Builds connection strings and file names for the databases named by DB_Name and DB_Sound_Name,
 * for per-language files and for any caller-given file, and decodes reader columns into typed
 * values. DataBaseType.bSql picks between an .sdf form and a Jet OLE DB .mdb form. Each typed
 * getter takes the reader and a column index by ref and returns a default (empty string, zero,
 * today's date or null) for a DB null. It also advances the index by one, so a row's columns can
 * be read in order by calling getters back to back. Binary columns are read whole and split into
 * floats, ints or shorts with BinaryReader, and the getByteArrayFrom* methods do the reverse with
 * BinaryWriter.
 */
using System;
using System.Runtime.InteropServices;

namespace MISATIA
{
	public class DataBaseProperties
	{	
		/// <summary>
		/// The returned segment starts and ends with a semicolon, so the Jet-form strings below
		/// append it directly after the file path with no separator of their own.
		/// </summary>
		public static string GetPW()
		{
			return ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;";
		}

		/// <summary>
		/// Every ".mdb" in the name is replaced, not only a trailing extension: "data.mdb" becomes
		/// "data.sdf", and a name with neither extension passes unchanged. CheckMADB below is the
		/// mirror, so the configured name may carry either extension.
		/// </summary>
		private static string CheckSqlDB( string DName )
		{
			return( DName.Replace(".mdb", ".sdf"));	
		}

		private static string CheckMADB( string DName )
		{
			return( DName.Replace(".sdf", ".mdb"));	
		}

		/// <summary>
		/// With DB_Name "base.mdb" and bSql true, this gives "Data Source='base.sdf'; LCID=1033;
		/// ..."; with bSql false, it gives "Provider=Microsoft.Jet.OLEDB.4.0;Data source= base.mdb"
		/// followed by the GetPW segment.
		/// </summary>
		public static string DataBaseName()
		{
			if( DataBaseType.bSql )
				return "Data Source='"+CheckSqlDB(lanvavik.CSH.MainConfig.stSettings.DB_Name)+"'; LCID=1033; Password=DB_PASSWORD_PLACEHOLDER; Encrypt = TRUE;";
			
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data source= "+CheckMADB(lanvavik.CSH.MainConfig.stSettings.DB_Name)+GetPW();
		}
		
		/// <summary>
		/// Makes the same bSql choice as DataBaseName but returns only the converted file name.
		/// </summary>
		public static string GetDataBaseName()
		{ 
			if( DataBaseType.bSql )
				return CheckSqlDB(lanvavik.CSH.MainConfig.stSettings.DB_Name);
			
			return CheckMADB(lanvavik.CSH.MainConfig.stSettings.DB_Name);
		}

		/// <summary>
		/// Same construction as DataBaseName, applied to DB_Sound_Name.
		/// </summary>
		public static string DataBaseName2()
		{
			if( DataBaseType.bSql )
				return "Data Source='"+CheckSqlDB(lanvavik.CSH.MainConfig.stSettings.DB_Sound_Name)+"'; LCID=1033; Password=DB_PASSWORD_PLACEHOLDER; Encrypt = TRUE;";
			
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data source= "+CheckMADB(lanvavik.CSH.MainConfig.stSettings.DB_Sound_Name)+GetPW();
		}

		public static string GetDataBaseName2()
		{
			if( DataBaseType.bSql )
				return CheckSqlDB(lanvavik.CSH.MainConfig.stSettings.DB_Sound_Name);
			
			return CheckMADB(lanvavik.CSH.MainConfig.stSettings.DB_Sound_Name);
		}

		/// <summary>
		/// The file name is built from Lang with no extension conversion, so "en" gives
		/// "langen.sdf" or "langen.mdb".
		/// </summary>
		public static string DataBaseNameLG( string Lang )
		{
			if( DataBaseType.bSql )
				return "Data Source='"+"lang"+Lang+".sdf"+"'; LCID=1033; Password=DB_PASSWORD_PLACEHOLDER; Encrypt = TRUE;";

            return "Provider=Microsoft.Jet.OLEDB.4.0;Data source= " + "lang" + Lang + ".mdb" + GetPW();
		}

		public static string GetDataBaseNameLG( string Lang )
		{
			if( DataBaseType.bSql )
				return "lang"+Lang+".sdf";

			return "lang"+Lang+".mdb";
		}
 
		/// <summary>
		/// Takes the file name from the caller instead of the configuration, converting its
		/// extension the same way.
		/// </summary>
		public static string DataBaseNameTest( string DBName )
		{
			if( DataBaseType.bSql )
				return "Data Source='"+CheckSqlDB(DBName)+"'; LCID=1033; Password=DB_PASSWORD_PLACEHOLDER; Encrypt = TRUE;";
			
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data source= "+CheckMADB(DBName)+GetPW();
		}


		/// <summary>
		/// The index moves past the column on both paths, so a null column never stalls a
		/// sequential read.
		/// </summary>
		public static string GetString( ref DReader myDReader, ref int Pole )
		{
			string Value = "";
			if( myDReader.IsDBNull( Pole ) )
			{
				Pole++;
				return Value;
			}
			
			Value = myDReader.GetString( Pole );
			Pole++;
			return Value;
		}
 
		public static float GetFloat( ref DReader myDReader, ref int Pole )
		{
			float Value = 0;
			if( myDReader.IsDBNull( Pole ) )
			{
				Pole++;
				return Value;
			}
			
			Value = myDReader.GetFloat( Pole );
			Pole++;
			return Value;
		}
 
		public static int GetInt32( ref DReader myDReader, ref int Pole )
		{
			int Value = 0;
			if( myDReader.IsDBNull( Pole ) )
			{
				Pole++;
				return Value;
			}
			
			Value = myDReader.GetInt32( Pole );
			Pole++;
			return Value;
		}
		
		/// <summary>
		/// The 16-bit value is widened into an int, so GetPole returns a boxed int for DB_INT16
		/// columns.
		/// </summary>
		public static int GetInt16( ref DReader myDReader, ref int Pole )
		{
			int Value = 0;
			if( myDReader.IsDBNull( Pole ) )
			{
				Pole++;
				return Value;
			}
			
			Value = myDReader.GetInt16( Pole );
			Pole++;
			return Value;
		}

		public static DateTime GetDateTime( ref DReader myDReader, ref int Pole )
		{
			// A null date yields today's date rather than a sentinel, so callers cannot tell a
			// null apart from a stored value of today.
			System.DateTime Value = DateTime.Today;
			if( myDReader.IsDBNull( Pole ) )
			{
				Pole++;
				return Value;
			}
			
			Value = myDReader.GetDateTime( Pole );
			Pole++;
			return Value;
		}

		public static float[] getFloatArrayFromByteArray(byte[] ba)
		{
			if (ba != null)
			{
				// Marshal.SizeOf for Single is 4, and the division rounds down: 10 bytes give 2
				// floats, and the last 2 bytes are never read. BinaryReader reads little-endian.
				float[] f = new float[ba.Length / Marshal.SizeOf(System.Type.GetType("System.Single"))];
				System.IO.MemoryStream _stream = new System.IO.MemoryStream(ba);
				System.IO.BinaryReader br = new System.IO.BinaryReader(_stream);
				for (int i = 0; i < f.Length; i++)
				{
					f[i] = br.ReadSingle();
				}
				_stream.Close();
				return f;
			}
			return null;
		}

		public static int[] getIntArrayFromByteArray(byte[] ba)
		{
			if (ba != null)
			{
				int[] f = new int[ba.Length / Marshal.SizeOf(System.Type.GetType("System.Int32"))];
				System.IO.MemoryStream _stream = new System.IO.MemoryStream(ba);
				System.IO.BinaryReader br = new System.IO.BinaryReader(_stream);
				for (int i = 0; i < f.Length; i++)
				{
					f[i] = br.ReadInt32( );
				}
				_stream.Close();
				return f;
			}
			return null;
		}

		public static short[] getInt16ArrayFromByteArray(byte[] ba)
		{
			if (ba != null)
			{
				short[] f = new short[ba.Length / Marshal.SizeOf(System.Type.GetType("System.Int16"))];
				System.IO.MemoryStream _stream = new System.IO.MemoryStream(ba);
				System.IO.BinaryReader br = new System.IO.BinaryReader(_stream);
				for (int i = 0; i < f.Length; i++)
				{
					f[i] = br.ReadInt16( );
				}
				_stream.Close();
				return f;
			}
			return null;
		}

		public static short[] getShortArrayFromByteArray(byte[] ba)
		{
			if (ba != null)
			{
				// The literal 2 equals the Int16 size used in getInt16ArrayFromByteArray, so both
				// decode the same way.
				short[] f = new short[ba.Length / 2];
				System.IO.MemoryStream _stream = new System.IO.MemoryStream(ba);
				System.IO.BinaryReader br = new System.IO.BinaryReader(_stream);
				for (int i = 0; i < f.Length; i++)
				{
					f[i] = br.ReadInt16();
				}
				_stream.Close();
				return f;
			}
			return null;
		}

		public static float[] GetFloatArr( ref DReader myDReader, ref int Pole )
		{
			if( myDReader.IsDBNull( Pole ) )
			{
				Pole++;
				return null;
			}
			
			// The call with a null buffer only serves to obtain the field's byte length. A zero
			// length is treated like a DB null, and the length is cast to int for the real read.
			long bufSize = myDReader.GetBytes( Pole, 0, null, 0, int.MaxValue );
			if( bufSize == 0 )
			{
				Pole++;
				return null;
			}

			byte[] mass1 = new byte[bufSize];
			myDReader.GetBytes( Pole, 0, mass1, 0,( int)bufSize );
			Pole++;
			return( getFloatArrayFromByteArray( mass1 ) );
		}
 
		public static int[] GetIntArr( ref DReader myDReader, ref int Pole )
		{
			if( myDReader.IsDBNull( Pole ) )
			{
				Pole++;
				return null;
			}
			
			long bufSize = myDReader.GetBytes( Pole, 0, null, 0, int.MaxValue );
			if( bufSize == 0 )
			{
				Pole++;
				return null;
			}

			byte[] mass1 = new byte[bufSize];
			myDReader.GetBytes( Pole, 0, mass1, 0,( int)bufSize );
			Pole++;
			return( getIntArrayFromByteArray( mass1 ) );
		}
		 
		public static short[] GetInt16Arr( ref DReader myDReader, ref int Pole )
		{
			if( myDReader.IsDBNull( Pole ) )
			{
				Pole++;
				return null;
			}
			
			long bufSize = myDReader.GetBytes( Pole, 0, null, 0, int.MaxValue );
			if( bufSize == 0 )
			{
				Pole++;
				return null;
			}

			byte[] mass1 = new byte[bufSize];
			myDReader.GetBytes( Pole, 0, mass1, 0,( int)bufSize );
			Pole++;
			return( getInt16ArrayFromByteArray( mass1 ) );
		}
 
		public static short[] GetShortArr( ref DReader myDReader, ref int Pole )
		{
			if( myDReader.IsDBNull( Pole ) )
			{
				Pole++;
				return null;
			}
			
			// Follows the same size-then-read flow as the other array getters, but passes 0 as the
			// length in the sizing call.
			long bufSize = myDReader.GetBytes( Pole, 0, null, 0, 0 );
			if( bufSize == 0 )
			{
				Pole++;
				return null;
			}

			byte[] mass1 = new byte[bufSize];
			myDReader.GetBytes( Pole, 0, mass1, 0,( int)bufSize );
			Pole++;
			int L1 = mass1[0];
			int L2 = mass1[1];
			return( getShortArrayFromByteArray( mass1 ) );
		}
  
		/// <summary>
		/// The writer wraps a fixed-size MemoryStream over ba, so each write lands directly in ba,
		/// filling exactly Length*4 bytes. Closing the stream leaves ba intact, and
		/// getFloatArrayFromByteArray reverses this.
		/// </summary>
		public static byte[] getByteArrayFromFloatArray(float[ ] fa)
		{
			if (fa != null)
			{
				byte[ ] ba = new byte[fa.Length * Marshal.SizeOf(System.Type.GetType("System.Single"))];
				System.IO.MemoryStream _stream = new System.IO.MemoryStream(ba);
				System.IO.BinaryWriter bw = new System.IO.BinaryWriter(_stream);
				for(int i=0; i < fa.Length; i++)
				{
					bw.Write( fa[ i ] );
				}
				bw.Flush();
				_stream.Close();
				return ba;
			}
			return null;
		}

		public static byte[] getByteArrayFromIntArray(int[ ] fa)
		{
			if (fa != null)
			{
				byte[ ] ba = new byte[fa.Length * Marshal.SizeOf(System.Type.GetType("System.Int32"))];
				System.IO.MemoryStream _stream = new System.IO.MemoryStream(ba);
				System.IO.BinaryWriter bw = new System.IO.BinaryWriter(_stream);
				for(int i=0; i < fa.Length; i++)
				{
					bw.Write( fa[ i ] );
				}
				bw.Flush();
				_stream.Close();
				return ba;
			}
			return null;
		}

		public static byte[] getByteArrayFromInt16Array(short[ ] fa)
		{
			if (fa != null)
			{
				byte[ ] ba = new byte[fa.Length * Marshal.SizeOf(System.Type.GetType("System.Int16"))];
				System.IO.MemoryStream _stream = new System.IO.MemoryStream(ba);
				System.IO.BinaryWriter bw = new System.IO.BinaryWriter(_stream);
				for(int i=0; i < fa.Length; i++)
				{
					bw.Write( fa[ i ] );
				}
				bw.Flush();
				_stream.Close();
				return ba;
			}
			return null;
		}

		/// <summary>
		/// Pos selects a descriptor in TableInfo, while Pole is the reader column and is advanced
		/// by the chosen getter; the two indices are separate. The cast unboxes the stored struct
		/// and throws if the element is not a DataBaseField.
		/// </summary>
		public static object GetPole( ref DReader myDReader, ref System.Collections.ArrayList TableInfo, int Pos, ref int Pole )
		{
			DataBaseField df = (DataBaseField)TableInfo[Pos];

			switch (df.Type)
			{
				case DataBaseFieldType.DB_STRING:
					return( GetString( ref myDReader, ref Pole));
				case DataBaseFieldType.DB_INT:
					return( GetInt32( ref myDReader, ref Pole));
				// DB_LONG is read as a 32-bit value, the same as DB_INT.
				case DataBaseFieldType.DB_LONG:
					return( GetInt32( ref myDReader, ref Pole));
				case DataBaseFieldType.DB_INT16:
					return( GetInt16( ref myDReader, ref Pole));
				case DataBaseFieldType.DB_DATE:
					return( GetDateTime( ref myDReader, ref Pole));
				case DataBaseFieldType.DB_BIN_INT16:
					return( GetInt16Arr( ref myDReader, ref Pole));
				case DataBaseFieldType.DB_BIN_INT:
					return( GetIntArr( ref myDReader, ref Pole));
				case DataBaseFieldType.DB_BIN_FLOAT:
					return( GetFloatArr( ref myDReader, ref Pole));
				case DataBaseFieldType.DB_FLOAT:
					return( GetFloat( ref myDReader, ref Pole));
			// An unlisted type returns a boxed int 0 and leaves Pole unchanged.
			default:
				return 0;
			
			}
		}
		
		/// <summary>
		/// GetPole switches on these codes; the DB_BIN_* members are binary columns decoded into
		/// arrays.
		/// </summary>
		public enum DataBaseFieldType
		{
			DB_STRING,
			DB_INT,
			DB_LONG,
			DB_INT16,
			DB_DATE,
			DB_BIN_INT16,		// 16-bit
			DB_BIN_INT,
			DB_BIN_FLOAT,
			DB_FLOAT
		}

		/// <summary>
		/// Descriptor stored boxed in the TableInfo ArrayList; GetPole reads only Type.
		/// </summary>
		public struct DataBaseField
		{
			public string				Name;
			public DataBaseFieldType	Type;
			public DbType				ODType;
			public bool					bPrimaryKey;
			public int					Lng;
		}

	}

	/// <summary>
	/// Members carry explicit numeric codes; Int, NVarChar, DateTime, Float and Real sit at 10000
	/// and above, apart from the rest.
	/// </summary>
	public enum DbType
	{
		BigInt = 20,
		Binary = 128,
		Boolean = 11,
		BSTR = 8,
		Char = 129,
		Currency = 6,
		Date = 7,
		DBDate = 133,
		DBTime = 134,
		DBTimeStamp = 135,
		Decimal = 14,
		Double = 5,
		Empty = 0,
		Error = 10,
		Filetime = 64,
		Guid = 72,
		Integer = 3,
		LongVarBinary = 205,
		LongVarChar = 201,
		LongVarWChar = 203,
		Numeric = 131,
		Single = 4,
		SmallInt = 2,
		TinyInt = 16,
		UnsignedBigInt = 21,
		UnsignedInt = 19,
		UnsignedSmallInt = 18,
		UnsignedTinyInt = 17,
		VarBinary = 204,
		VarChar = 200,
		Variant = 12,
		VarNumeric = 139,
		VarWChar = 202,
		WChar = 130,
		Int = 10000,
		NVarChar = 10001,
		DateTime = 10002,
		Float = 10003,
		Real = 10004,
	}
	public interface ICommon
	{
		bool DBExist();
	}

}
