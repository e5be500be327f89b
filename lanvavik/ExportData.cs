/*
 * Builds an XML export of the current client and the selected sessions, and hands files to the
 * mail sender. EmailExport writes the XML with English tag names into the working directory, zips
 * it through Draws.ZipFile, and mails the zip only when the reported size is positive. EmailFile
 * and EmailFile2 mail an existing file, under a fixed title string or one the caller gives.
 * XMLExportFile opens the root, calls WriteClient, then for each selected session moves the shared
 * Form1.Current_Session selection before WriteSession reads from it. Element names come from
 * StringRS, so they change with the language passed in.
 */
using System.IO;
using System.Data.SqlServerCe;
using System.Xml;

namespace lanvavik
{
	public class ExportData
	{
		public ExportData()
		{
		}
		
		/// <summary>
		/// The wait cursor covers the whole export and is reset after both the send path and the
		/// error path. Only the XML file is deleted afterwards.
		/// </summary>
		public static void EmailExport()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			string	File = System.IO.Directory.GetCurrentDirectory()+"\\export.xml";
			string FileZip = System.IO.Directory.GetCurrentDirectory()+"\\export.zip";

			ExportData.XMLExportFile(File, tLanguage.lEnglish);

			int ZipSize = 0;
			// ZipSize is filled in by reference, and a value of 0 counts as a failed zip, so an
			// error box is shown instead of sending.
			Draws.ZipFile(File, FileZip, ref ZipSize);

			if (ZipSize > 0)
				SendEmail.SendMAPI3(Form1.SendEmail, "export.zip", "StressSweeper_Export_Data", false);
			else
				System.Windows.Forms.MessageBox.Show("Zip file Error");

			System.IO.File.Delete(File);

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		
		public static void EmailFile(string File) {

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Send Email ...
			SendEmail.SendMAPI3(Form1.SendEmail, File, "StressSweeper_History", true);

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		public static void EmailFile2(string File, string Tema)
		{

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Send Email ...
			SendEmail.SendMAPI3(Form1.SendEmail, File, Tema, true);

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Root element holds one client block followed by one session block per selected session,
		/// written in selection order. Each block the Export page's options leave out is not written.
		/// </summary>
		public static void XMLExportFile(string File, tLanguage Language, bool bClient = true, bool bResults = true, bool bIntervals = true, bool bNotes = true) {

			// The Unicode encoding writes UTF-16, and the file is only flushed by Close, so
			// nothing should read it before this method returns.
			XmlTextWriter writer = new XmlTextWriter(File, System.Text.Encoding.Unicode);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartElement("ssp_xml_" + StringRS.GetString(StringID.IDS_STRESSSWEEPER, Language));
			if (bClient)
				ExportData.WriteClient(writer, Language);

			// SetSelection(i) must run before WriteSession, because WriteSession reads tData and
			// the scores from Form1.Current_Session rather than taking the session as an argument.
			for(int i=0; i<Form1.Current_Session.Selected(); i++)
			{
				Form1.Current_Session.SetSelection(i);
				ExportData.WriteSession(writer, Language, bResults, bIntervals, bNotes);
			}


			writer.WriteEndElement();
			writer.Close();
		}

		public static void WriteClient(XmlWriter writer, tLanguage Language) {

			writer.WriteStartElement(StringRS.GetString(StringID.IDS_CLIENTDATA, Language));
			writer.WriteElementString(StringRS.GetString(StringID.IDS_FIRSTNAME, Language), Form1.Current_Client.tClient.FirstName);
			writer.WriteElementString(StringRS.GetString(StringID.IDS_LASTNAME, Language), Form1.Current_Client.tClient.LastName);
			writer.WriteElementString(StringRS.GetString(StringID.IDS_BIRTHDAY, Language), Form1.Current_Client.tClient.Birthday.ToString());
			// The gender text is always taken in English, whatever language the tag names use.
			writer.WriteElementString(StringRS.GetString(StringID.IDS_GENDER, Language), Form1.Current_Client.tClient.Gender(tLanguage.lEnglish));
			writer.WriteElementString(StringRS.GetString(StringID.IDS_ALIAS, Language), Form1.Current_Client.tClient.Alias);
			writer.WriteElementString(StringRS.GetString(StringID.IDS_MAILADDRESS, Language), Form1.Current_Client.tClient.Street + Form1.Current_Client.tClient.City + Form1.Current_Client.tClient.Zip);
			writer.WriteElementString(StringRS.GetString(StringID.IDS_PHONENUMBER, Language), Form1.Current_Client.tClient.HomePhone);
			writer.WriteElementString(StringRS.GetString(StringID.IDS_EMAIL, Language), Form1.Current_Client.tClient.Email);
			writer.WriteEndElement();
		}

		public static void WriteSession(XmlWriter writer, tLanguage Language, bool bResults = true, bool bIntervals = true, bool bNotes = true) {

			writer.WriteStartElement(StringRS.GetString(StringID.IDS_SESSIONDATA, Language));
			if (bResults) {
				// Each value is written with ToString, so number and date formats follow the
				// current culture.
				writer.WriteElementString(StringRS.GetString(StringID.IDS_SESSIONDATE, Language), Form1.Current_Session.tData.DateCreate.ToString());
				writer.WriteElementString(StringRS.GetString(StringID.IDS_LEVELDETAILS, Language), Score.LevelName(Form1.Current_Session.tData.PartType,Language));
				writer.WriteElementString(StringRS.GetString(StringID.IDS_PLAYTIME_SECS, Language), Form1.Current_Session.tData.Time.ToString());
				writer.WriteElementString(StringRS.GetString(StringID.IDS_PERIOD_SECS, Language), Form1.Current_Session.tData.Window.ToString());
				writer.WriteElementString(StringRS.GetString(StringID.IDS_COHERENCESCORE, Language), Form1.Current_Session.GetMHRT().ToString());
				writer.WriteElementString(StringRS.GetString(StringID.IDS_ACHIEVEMENTSCORE, Language), Form1.Current_Session.GetAchScore().ToString());
				writer.WriteElementString(StringRS.GetString(StringID.IDS_CONSISTENCYSCORE, Language), Form1.Current_Session.GetConsistency().ToString());
				writer.WriteElementString(StringRS.GetString(StringID.IDS_REGULARITYSCORE, Language), Form1.Current_Session.GetRegPower().ToString());
				writer.WriteElementString(StringRS.GetString(StringID.IDS_PACERRATE, Language), Form1.Current_Session.GetPacerRate().ToString());
			}
			if (bNotes)
				writer.WriteElementString(StringRS.GetString(StringID.IDS_NOTES, Language), Form1.Current_Session.tData.Note);

			// Raw ECG is run-length compressed. A TM/PR pair is written only when a sample differs
			// from the previous one, TM advances 0.5 per sample, and a closing pair always records
			// the end time and the last value.
			writer.WriteStartElement(StringRS.GetString(StringID.IDS_RAWECG, Language));

			float	TM, PR = 0.0F;
			// Starting at -1 makes the first sample write a pair, unless that sample is itself -1.
			float	OldPR = -1;

			TM = 0.0F;
			for (int i=0; i < Form1.Current_Session.tData.ECG.GetLongLength(0); i++)
			{
				PR = Form1.Current_Session.tData.ECG[i];
				if (PR != OldPR) {
					writer.WriteElementString("TM", TM.ToString());
					writer.WriteElementString("PR", PR.ToString());
				}
				TM += 0.5F;
				OldPR = PR;
							
			}
			// Example: ECG [3,3,5] gives TM 0 PR 3 and TM 1 PR 5, then the closing TM 1.5 PR 5. An
			// empty ECG gives only TM 0 PR 0.
			writer.WriteElementString("TM", TM.ToString());
			writer.WriteElementString("PR", PR.ToString());
			writer.WriteElementString("ESD", "");
			writer.WriteEndElement();

			if (bIntervals) {
				writer.WriteStartElement(StringRS.GetString(StringID.IDS_RRINTERVALS, Language));

				int RRT;
				// The loop stops at the shorter of RR and QRS.
				for (int i=0; i < Form1.Current_Session.tData.RR.GetLongLength(0) && i < Form1.Current_Session.tData.QRS.GetLongLength(0); i++)
				{
					// RRT is each QRS position minus the first one, so the first entry's RRT is
					// always 0.
					RRT = Form1.Current_Session.tData.QRS[i]-Form1.Current_Session.tData.QRS[0];
					writer.WriteElementString("RR", Form1.Current_Session.tData.RR[i].ToString());
					writer.WriteElementString("RRT", RRT.ToString());
				}
				writer.WriteElementString("ESD", "");
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}
	}
}
