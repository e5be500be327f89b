/*
 * Static helpers write text to one log file whose path Open can change; each Write call replaces
 * the file's contents and ignores I/O errors.
 */
using System;
using System.IO;

namespace lanvavik
{		
	public class LogFile
	{
		static bool bFirst = true;
		static string FileName = "sswlog.txt";

		public static void Open(String Name)
		{
			FileName = Name;
		}

		public static void Write(String Str)
		{
			try
			{
			using (StreamWriter sw = new StreamWriter(FileName))
			   {
			   sw.WriteLine(Str);
			   sw.Flush();
			   }
			}
			catch
			{
			}

		}

		public static void Append(String Str)
		{
			// bFirst is shared static state, so only the first Append call in the process writes
			// the timestamp.
			if (bFirst)
			{
				Write(System.DateTime.Now.ToString());
				bFirst = false;				
			}
		}
	}
}
