using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using lanvavik;
using Xunit;

namespace Tests
{
	// UI strings: the language switch as Form1 does it, the names the forms use for table texts,
	// and the XML tags Export writes for ImportData to read back.
	public class StringsTests
	{
		public StringsTests()
		{
			TestEnv.Init();
		}

		// The text of ID in one of StringRS's tables.
		static string InTable(object[] table, StringID ID)
		{
			for (int i = 0; i < table.Length; i += 2)
				if ((StringID)table[i] == ID)
					return (string)table[i + 1];
			return null;
		}

		[Fact]
		public void MenuTextFollowsTheConfiguredLanguage()
		{
			// Form1's language handlers store the language, then UpdateMenu reads ID_STRING301.
			tLanguage saved = CSH.MainConfig.ComSettings.Language;
			try
			{
				var cases = new List<Tuple<tLanguage, object[]>> {
					Tuple.Create(tLanguage.LANG_ENGLISH, StringRS.StringArr),
					Tuple.Create(tLanguage.LANG_FRENCH, StringRS.StringArrFrench),
					Tuple.Create(tLanguage.LANG_SPAIN, StringRS.StringArrSpain),
					Tuple.Create(tLanguage.LANG_GERMAN, StringRS.StringArrGerman) };
				var seen = new HashSet<string>();
				foreach (var c in cases)
				{
					CSH.MainConfig.ComSettings.Language = c.Item1;
					string text = StringRS.GetString(StringID.ID_STRING301);
					Assert.Equal(InTable(c.Item2, StringID.ID_LANGUAGES), text);
					seen.Add(text);
				}
				Assert.Equal(4, seen.Count);
			}
			finally
			{
				CSH.MainConfig.ComSettings.Language = saved;
			}
		}

		[Fact]
		public void AnAliasGivesTheTextOfItsOriginal()
		{
			string text = StringRS.GetString(StringID.DLG_TRAINING_SETTINGS_TRAINING_LENGTH_5M, tLanguage.GERMAN);
			Assert.Equal(StringRS.GetString(StringID.ID_5_MINUTES, tLanguage.GERMAN), text);
			Assert.NotEqual("", text);
		}

		[Fact]
		public void ExportTagsAreTheNamesImportReads()
		{
			string file = Path.Combine(TestEnv.NewDir("strings"), "export.xml");
			// As ExportData.XMLExportFile writes one client and one session, in English.
			using (var writer = new XmlTextWriter(file, System.Text.Encoding.Unicode))
			{
				writer.WriteStartElement("ssp_xml_" + StringRS.GetString(StringID.IDS_STRESSSWEEPER, tLanguage.lEnglish));
				ExportData.WriteClient(writer, tLanguage.lEnglish);
				ExportData.WriteSession(writer, tLanguage.lEnglish);
				writer.WriteEndElement();
			}

			var names = new HashSet<string>();
			string gender = null;
			using (var reader = new XmlTextReader(file))
			{
				reader.MoveToContent();
				while (reader.Read())
					if (reader.NodeType == XmlNodeType.Element)
					{
						names.Add(reader.Name);
						if (reader.Name == "Gender")
							gender = reader.ReadString();
					}
			}
			// The element names ImportData.XMLRead compares against.
			foreach (string name in new[] { "First_Name", "Last_Name", "Date_of_Birth", "Gender", "Nickname",
				"Street_Address", "Phone", "E_mail", "Session", "Date_Time", "Difficulty", "Duration",
				"Spectr_Window", "Comments", "Pacer_Rate", "PR", "TM", "ESD", "Heartbeat_Intervals", "RR", "RRT" })
				Assert.True(names.Contains(name), name + " is not written");
			// A new client is male (Sex 0), which ImportData recognises by this text.
			Assert.Equal(StringRS.GetString(StringID.IDS_STRING195, tLanguage.Eng), gender);
		}
	}
}
