/*
 * Loads and saves language string tables and reads language entries from XML. CheckLanguage and
 * SaveLanguage map a language enum to a name, open that language's database and move records as a
 * flat array of alternating tag and content values. XMLRead turns each element's name and value
 * attributes into an entry, using GetTag to find the matching StringID by enum name.
 */
namespace MISATIA
{
	using System;
	using System.Windows.Forms;
	using System.Xml;

	public class Util
	{
		public Util()
		{
		}
		// checks for presence of language file
		// if found returns content of file else empty array
		static private object []CheckLanguage(lanvavik.tLanguage Language)
		{
			String Lng = "";
			switch (Language)
			{
				case lanvavik.tLanguage.EN: Lng = "English"; break;
				case lanvavik.tLanguage.ES: Lng = "Spanish"; break;
				case lanvavik.tLanguage.FR: Lng = "French"; break;
				case lanvavik.tLanguage.DE: Lng = "German"; break;
			}
			LanguageDB DB = new LanguageDB (Lng);
			if (DB.CheckTable())
			{
				System.Collections.ArrayList  Arr = new System.Collections.ArrayList();
				DB.GetList (ref Arr);
				// Pairs are flattened, so three records give six slots: tag0, content0, tag1,
				// content1, tag2, content2.
				object []o1 = new object [Arr.Count*2]; 
				for (int i=0; i<Arr.Count; i++)
				{
					LanguageDB.stLanguage S = (LanguageDB.stLanguage)Arr[i];
					o1[2*i] = S.Tag;
					o1[2*i+1] = S.Content;
				}
				DB = null;
				return o1;
			}
			return new object [0];
		}

		// write file
		static private void SaveLanguage(lanvavik.tLanguage Language, object []LangArr)
		{
			String Name = "";
			switch (Language)
			{
				case lanvavik.tLanguage.EN: Name = "English"; break;
				case lanvavik.tLanguage.ES: Name = "Spanish"; break;
				case lanvavik.tLanguage.FR: Name = "French"; break;
				case lanvavik.tLanguage.DE: Name = "German"; break;
			}
			// A relative name, so it resolves against the process's current directory; the file is
			// deleted before rewriting, and File.Delete does not throw when it is already absent.
			String Str = "lang" + Name + ".mdb";
						System.IO.File.Delete (Str);
			LanguageDB DB = new LanguageDB (Name);
			if (DB.CheckTable())
			{
				LanguageDB.stLanguage S = new LanguageDB.stLanguage(0);
				// Expects an even-length array with an int tag at every even index and a string at
				// the following odd index.
				for (int i=0; i<LangArr.Length; i+=2)
				{
					S.Tag = (int)LangArr[i]; S.Content = (string)LangArr[i+1]; 
					DB.AddRecord (ref S);
				}
			}
			DB = null;
		}

		static public void CreateLanguageDB()
		{
		}

		static public void ReadLanguageDB()
		{
		
		}

		// find string Tag with "StringID."
		// returns found tag or StringID.Last
		static private lanvavik.StringID  GetTag (string Tag)
		{
			string Str = "StringID.";
			for (int i=0; i<(int)lanvavik.StringID.Last; i++)
			{
				lanvavik.StringID ID = (lanvavik.StringID)i;
				string Curr = ID.ToString();
				int j = Curr.IndexOf (Str);
				if (j >=0)
				{
					// continue reading tag
					Curr = Curr.Substring (j+Str.Length);
					
				}
				if (Tag.CompareTo (Curr) == 0)
				{
					// found
					return ID;
				}
			}
			// Last doubles as the not-found marker, so callers must treat it as no match.
			return lanvavik.StringID.Last;
		}

		// read language xml file into array of XMLStr
		static public System.Collections.ArrayList XMLRead(string File)
		{
			System.Collections.ArrayList Arr = new System.Collections.ArrayList();			
			Arr.Clear();	
			try
			{
				XmlTextReader xml = new XmlTextReader(File);
				// With no resolver, external DTDs and entities are not fetched.
				xml.XmlResolver = null;
				lanvavik.XMLStr Str = new lanvavik.XMLStr();
				// After this the reader sits on the root element, and the first Read moves past
				// it, so the root itself is never added.
				xml.MoveToContent();		// Skip any DTD, Comments and PIs
				while (xml.Read())
				{
					switch (xml.NodeType)
					{
						case XmlNodeType.Element:
							Str.Tag = xml.GetAttribute("name");
							Str.iTag = GetTag (Str.Tag);
							Str.Content = xml.GetAttribute("value");
							Str.Translation = "";
							Arr.Add (Str);
							
							break;
						case XmlNodeType.Attribute:
						case XmlNodeType.Text:
							break;
						case XmlNodeType.EndElement:
							break;
					}

				}
				xml.Close();
				xml = null;
			}
			catch{}
			return Arr;

		}

		static public void ReadXMLFile (lanvavik.tLanguage Language)
		{
		}
	}
}
