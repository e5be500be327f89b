/*
 * Holds shared enums and static helpers for language string tables, an XML string-list reader and
 * data folder paths. Language loading goes through LanguageDB: CheckLanguage flattens a language
 * table into alternating tag and content entries, and ReadLanguageDB swaps those arrays into
 * StringRS. SaveLanguage does the reverse from the same flat layout after deleting the language
 * file. XMLRead turns string elements into XMLStr entries and resolves each name to a StringID
 * with GetTag.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Xml;

namespace lanvavik
{
	/// <summary>
	/// Values are set explicitly and are not in declaration order; the last four start at 100000,
	/// apart from the rest.
	/// </summary>
	public enum DbType
	{	
		BigInt = 0,
		Binary = 1,
		Bit = 2,
		Char = 3,
		Date = 31,
		DateTime = 4,
		DBTime2 = 33,
		DateTimeOffset = 34,
		Decimal = 5,
		Float = 6,
		Image = 7,
		Int = 8,
		Money = 9,
		NChar = 10,
		NText = 11,
		NVarChar = 12,
		Real = 13,
		SmallDateTime = 15,
		SmallInt = 16,
		SmallMoney = 17,
		Structured = 30,
		Text = 18,
		Time = 32,
		TimeStamp = 19,
		TinyInt = 20,
		Udt = 29,
		UniqueIdentifier = 14,
		VarBinary = 21,
		VarChar = 22,
		Xml = 25,
		UnsignedInt = 100000,
		Integer = 100001,
		BSTR = 100002,
		Single = 100003,

	};

	public enum EventType
	{
		PeriodStart=0,
		Note=1
	}

	public class Util
	{
		public Util()
		{
		}

		// DB language
		public static string GetLanguageDBShortName(tLanguage Language)
		{
			// sLan stays empty for a language outside the four cases, so GetLanguageDBFullName
			// then yields lang.mdb.
			string  sLan="";
			switch (Language)
			{
				case tLanguage.tLanEng:
					sLan="English";
					break;
				case tLanguage.tLanFrec:
					sLan="French";
					break;
				case tLanguage.tLanGer:
					sLan="German";
					break;
				case tLanguage.tLanSpain:
					sLan="Spanish";
					break;
			}
			return sLan;
		}
		public static string GetLanguageDBFullName(tLanguage Language)
		{
			string  s="lang"+GetLanguageDBShortName(Language)+".mdb";
			
			return s;
		}

		/// <summary>
		/// Check current DB 
		/// </summary>
		private static object[]  CheckLanguage(tLanguage Language)
		{
			string  sLan="";
			switch (Language)
			{
				case tLanguage.tLanEng:
					sLan="English";
					break;
				case tLanguage.tLanFrec:
					sLan="French";
					break;
				case tLanguage.tLanGer:
					sLan="German";
					break;
				case tLanguage.tLanSpain:
					sLan="Spanish";
					break;
			}

			LanguageDB sLanDB= new LanguageDB(sLan);
			if (sLanDB.CheckTable())
			{
				ArrayList arr= new ArrayList();

				sLanDB.GetList(ref arr);
				// Two entries per row, tag then content, so three rows give six elements. When
				// CheckTable fails, the method returns an empty array instead.
				object[] tt= new object[arr.Count*2];
				for (int i=0;i<arr.Count;i++)
				{
					LanguageDB.stLanguage sTMP=(LanguageDB.stLanguage)arr[i];
					tt[2*i]=sTMP.Tag;
					tt[2*i+1]=sTMP.Content;
				}
				sLanDB=null;
				return tt;
			}

			return new object[0];
		}


		/// <summary>
		/// Save Language strings in DB (the language file is recreated)
		/// </summary>
		/// <param name="Language"></param>
		/// <param name="LangArr"></param>
		private static void SaveLanguage(tLanguage Language, object[] LangArr)
		{
			string  sLan="";
			switch (Language)
			{
				case tLanguage.tLanEng:
					sLan="English";
					break;
				case tLanguage.tLanFrec:
					sLan="French";
					break;
				case tLanguage.tLanGer:
					sLan="German";
					break;
				case tLanguage.tLanSpain:
					sLan="Spanish";
					break;
			}

			// clear DB
			File.Delete("lang"+sLan+".mdb"); 
			LanguageDB sLanDB= new LanguageDB(sLan);
			if (sLanDB.CheckTable())
			{
				LanguageDB.stLanguage st= new LanguageDB.stLanguage(0);

				// LangArr must alternate a boxed int tag and a string content, and an odd length
				// makes the final LangArr[i+1] read throw. The same stLanguage value is refilled
				// and passed to AddRecord for each pair.
				for (int i=0;i<LangArr.Length;i+=2)
				{
					st.Tag=(int)LangArr[i];
					st.Content=(string )LangArr[i+1];

					sLanDB.AddRecord(ref st);
				}
			}
			sLanDB=null;
		}
		public static void CreateLanguageDB()
		{
		}
		/// <summary>
		/// Each built-in array is replaced only when the database supplies at least as many
		/// entries. A missing table, which gives an empty array, or a shorter table therefore keeps
		/// the compiled strings.
		/// </summary>
		public static void ReadLanguageDB()
		{
			// Frech
			object[] Tablr=CheckLanguage(tLanguage.tLanFrec);
			if (Tablr.Length>=StringRS.StringArrFrench.Length) StringRS.StringArrFrench=Tablr;

			// Ger
			Tablr=CheckLanguage(tLanguage.tLanGer);
			if (Tablr.Length>=StringRS.StringArrGerman.Length) StringRS.StringArrGerman=Tablr;

			// Span
			Tablr=CheckLanguage(tLanguage.tLanSpain);
			if (Tablr.Length>=StringRS.StringArrSpain.Length) StringRS.StringArrSpain=Tablr;

			Tablr=CheckLanguage(tLanguage.tLanEng);
			if (Tablr.Length>=StringRS.StringArr.Length) StringRS.StringArr=Tablr;

		}

		// XML support

		private static StringID GetTag(string Tag)
		{
			string Prefix="StringID.";
			int iMax=(int)StringID.SI_LastId;

			// Linear search over StringID values 0 to SI_LastId - 1, comparing each name, with any
			// StringID. prefix removed, to Tag. An unknown name returns SI_LastId, and a null Tag
			// makes CompareTo throw.
			for (int i=0;i<iMax;i++)
			{
				StringID sID=(StringID)i;
				string st=sID.ToString();
				int cut=st.IndexOf(Prefix);
				if (cut>=0)
				{
					st=st.Substring(cut+Prefix.Length);
				}
				if (Tag.CompareTo(st)==0)
				{
					return sID;
				}
			}
			return StringID.SI_LastId;
		}

		/// <summary>
		/// MoveToContent stops on the root element and the first Read moves past it, so only nested
		/// elements are added, each taking its name and value attributes. Any exception, including
		/// one from a missing name attribute or an unreadable file, ends reading silently and
		/// returns the entries collected so far.
		/// </summary>
		public static ArrayList XMLRead(string File)
		{
			ArrayList arr= new ArrayList();
			// clear
			arr.Clear();
			try
			{
				var XmlReader = new XmlTextReader(File);    // Open and parse xml file
				// With no resolver, external references in the document are not fetched.
				XmlReader.XmlResolver = null;
				XMLStr Str;
				Str=new XMLStr();
				XmlReader.MoveToContent();
				while (XmlReader.Read())
				{
					switch (XmlReader.NodeType) 
					{ 
						case XmlNodeType.Element: 
							// <string name = "Connect" value = "Connect" />

							Str.Tag=XmlReader.GetAttribute("name");
							Str.iTag=GetTag(Str.Tag);
							Str.Content=XmlReader.GetAttribute("value"); 
							Str.Translation=""; 
							arr.Add(Str);
							break; 
						case XmlNodeType.Text: 
							break; 
						case XmlNodeType.EndElement: 
							break; 
					} 
				}
				XmlReader.Close();
				XmlReader=null;
			}
			catch {}
			return arr;
		}
		public static void ReadXMLFile(tLanguage Language)
		{
		}

		/// <summary>
		/// Returns the DB folder under the common application data folder with a trailing
		/// backslash, creating the folder if needed; any failure returns an empty string.
		/// </summary>
		internal static string GetLDBPath()
		{
			try
			{
				string  sDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				sDir=Path.Combine(sDir,"AWS\\HeartTrackerHE\\DB");
				if (!Directory.Exists(sDir))
				{
					Directory.CreateDirectory(sDir);
				}
				if (Directory.Exists(sDir))
				{
					return sDir+"\\";
				}
			}
			catch (Exception ex)
			{

			}
			return "";
		}
		/// <summary>
		/// Unlike GetLDBPath, returns the folder without a trailing separator and lets exceptions
		/// from folder creation reach the caller.
		/// </summary>
		internal static string GetWorkDirectory()
		{
			string  sDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			sDir=Path.Combine(sDir,"AWS\\HeartTrackerHE");
			if (!Directory.Exists(sDir))
			{
				Directory.CreateDirectory(sDir);
			}
			return sDir;
		}
	}
}
