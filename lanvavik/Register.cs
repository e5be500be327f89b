/*
 * Stores scheduling and reminder-message settings as values under HKEY_LOCAL_MACHINE, and checks
 * for or deletes a local data file by a fixed name. Every registry accessor picks its subkey from
 * its Version argument through GetKey, or through GetKeyUS for the work folder, so Version 0 and
 * nonzero values reach different keys, and the Version 0 path also depends on the CSH.bDratemex
 * flag. Setters open the subkey for writing and store one value; some return a success flag and
 * others swallow any failure. Most getters open the key read-only, and when a read fails they
 * reopen it for writing and store a default, so the value exists on the next call. TimeStr carries
 * the first start time, which is stored as one count of seconds.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace lanvavik
{
	/// <summary>
	/// Holds a time of day as separate hour, minute and second fields; ToSeconds and FromSeconds
	/// convert to and from the single integer kept in the registry.
	/// </summary>
	public struct TimeStr
	{
		public int Hour;
		public int Min;
		public int Sec;
		public bool bSet;
		/// <summary>
		/// bInit is not read; the constructor sets every number to zero and bSet to false, and no
		/// method here changes bSet.
		/// </summary>
		public TimeStr(bool bInit)
		{
			Hour=0;
			Min=0;
			Sec=0;
			bSet=false;
		}
		public int ToSeconds()
		{
			return Hour*3600+Min*60+Sec;
		}
		/// <summary>
		/// Splits a count of seconds into parts: 3725 gives Hour 1, Min 2 and Sec 5, and ToSeconds
		/// on that result returns 3725 again. Hours do not wrap at 24, so 90000 gives Hour 25.
		/// </summary>
		public void FromSeconds(int Second)
		{
			Hour=Second/3600;
			Min=(Second%3600)/60;
			Sec=(Second%3600)%60;
		}
	}
	public class RegistrData
	{
		public RegistrData()
		{
		}
		/// <summary>
		/// FileName is a relative path, so Exist and Delete resolve it against the process's
		/// current directory.
		/// </summary>
		public static bool Exist()
		{
			return File.Exists(FileName);
		}

		public static void Delete()
		{
			// File.Delete does not throw when the file is missing, and any other failure, such as
			// a locked file or missing rights, is swallowed here.
			try
			{
				File.Delete(FileName);
			}
			catch	{}
		}

		public static string FileName="aws.dat";

		/// <summary>
		/// Subkey paths under HKEY_LOCAL_MACHINE; GetKey chooses among the first three paths and
		/// GetKeyUS among the last three.
		/// </summary>
		public static string AWSKeyHome="SOFTWARE\\AWS\\Stress Sweeper Home";
		public static string AWSKeyPro="SOFTWARE\\Fennelin Technologies\\Heart Tracker 3 Pro";
		public static string AWSKeyHTHome="SOFTWARE\\Fennelin Technologies\\Heart Tracker HE";
		public static string AWSKeyHomeUS="SOFTWARE\\AWS\\updatesettings\\stresssweeper";
		public static string AWSKeyProUS="SOFTWARE\\AWS\\updatesettings\\stresssweeperpro";
		public static string AWSKeyHTHomeUS="SOFTWARE\\AWS\\updatesettings\\awshearttrackerhe";

		public static string EnableScheduleKey="EnableSchedule";
		public static bool GetEnableSchedule(int Version)
		{
			bool flag=false;
			try 
			{
				// If the subkey is missing, OpenSubKey returns null and GetValue throws. The Close
				// in the inner catch then throws as well, and the outer catch returns false
				// without creating anything.
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				long Val=0;
				try
				{
					// Unboxing to int throws when the value is absent (null) or has another
					// registry type. Either case reaches the catch, which writes 0 through a
					// writable handle so that later reads succeed.
					Val=(int)regKey.GetValue(EnableScheduleKey);
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(EnableScheduleKey,0);
				}
				regKey.Close();
				// Only a positive stored number counts as enabled; SetEnableSchedule stores 1 or
				// 0.
				flag=(Val>0);
			} 
			catch{}
			return flag;
		}
		/// <summary>
		/// Returns false when the subkey cannot be opened for writing or the write fails. A missing
		/// subkey also gives false, because OpenSubKey returns null and SetValue then throws.
		/// </summary>
		public static bool SetEnableSchedule(int Version, bool Enable)
		{
			bool flag=false;
			try
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				regKey.SetValue(EnableScheduleKey,Enable==true?1:0);
				regKey.Close();
				flag=true;
			}
			catch{}
			return flag;
		}

		public static string RepeatKey="RepeatStart";
		/// <summary>
		/// Returns the stored RepeatStart number. It returns 0 when the value is missing or is not
		/// an integer, in which case it also creates the value as 0, and when the subkey cannot be
		/// opened.
		/// </summary>
		public static int GetRepeat(int Version)
		{
			int Res=0;
			try 
			{
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				long Val=0;
				try
				{
					Val=(int)regKey.GetValue(RepeatKey);
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(RepeatKey,0);
				}
				regKey.Close();
				Res=(int)Val;
			} 
			catch{}
			return Res;
		}
		public static bool SetRepeat(int Version, long CT)
		{
			bool flag=false;
			try
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				// CT is narrowed to int before it is stored, so it must lie within int range to
				// read back unchanged through GetRepeat.
				regKey.SetValue(RepeatKey,(int)CT);
				regKey.Close();
				flag=true;
			}
			catch{}
			return flag;
		}

		public static string FirstStartKey="FirstStart";
		public static TimeStr GetFirstStart(int Version)
		{
			// Starts as 00:00:00, which is the result whenever the read fails.
			TimeStr Res=new TimeStr(true);
			try 
			{
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				long Val=0;
				try
				{
					Val=(int)regKey.GetValue(FirstStartKey);
					// The stored number is the count of seconds written by SetFirstStart; for
					// example, 30600 becomes 8:30:00.
					Res.FromSeconds((int)Val);
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(FirstStartKey,0);
				}
				regKey.Close();
			} 
			catch{}
			return Res;
		}
		public static bool SetFirstStart(int Version, TimeStr Time)
		{
			bool flag=false;
			try
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				regKey.SetValue(FirstStartKey,Time.ToSeconds());
				regKey.Close();
				flag=true;
			}
			catch{}
			return flag;
		}
		public static string WorkDir="workfolder";
		public static string GetWorkDirectory(int Version)
		{
			// Reads from the update-settings path chosen by GetKeyUS rather than the key the other
			// accessors use, and never writes a default.
			string KeyName=GetKeyUS(Version);
			// A missing subkey gives null here, and the null reference then fails inside the try,
			// so the result stays empty. If the key exists but has no workfolder value, the cast
			// yields null rather than an empty string.
			RegistryKey regKey=Registry.LocalMachine.OpenSubKey(KeyName,false);
			string Res="";
			try
			{
				Res=(string)regKey.GetValue(WorkDir);
				regKey.Close();
			}
			catch{}
			return Res;
		}
		/// <summary>
		/// Version 0 selects a home key, which varies with CSH.bDratemex; any other value selects
		/// the pro key.
		/// </summary>
		static string GetKey(int Version)
		{
			if(Version==0)
			{	// home
				if(CSH.bDratemex)
					return AWSKeyHTHome;
				return AWSKeyHome;
			}
			else
			{	// pro
				return AWSKeyPro;
			}
		}
		/// <summary>
		/// Uses the same Version and CSH.bDratemex selection as GetKey, applied to the
		/// update-settings paths.
		/// </summary>
		static string GetKeyUS(int Version)
		{
			if(Version==0)
			{	// home
				if(CSH.bDratemex)
					return AWSKeyHTHomeUS;
				return AWSKeyHomeUS;
			}
			else
			{	// pro
				return AWSKeyProUS;
			}
		}
		static public string BkImageKey="BkImage";
		/// <summary>
		/// The string is only read, even though it is passed by ref; failures to open or write are
		/// swallowed.
		/// </summary>
		static public void SetBkImageFile(int Version, ref string ScheduleBkImageFile)
		{
			try 
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				regKey.SetValue(BkImageKey,ScheduleBkImageFile);
				regKey.Close();
			} 
			catch{}
		}

		static public void GetBkImageFile(int Version, ref string ScheduleBkImageFile)
		{
			// Cleared first, so a failed open leaves an empty string. An absent value returns null
			// instead, because casting null to string does not throw, so no default is written in
			// that case.
			ScheduleBkImageFile="";
			try 
			{
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				try
				{
					ScheduleBkImageFile=(string)regKey.GetValue(BkImageKey);
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(BkImageKey,"");
				}
				regKey.Close();
			} 
			catch{}
		}

		public static string MessageFontColorKey="MessageFontColor";
		/// <summary>
		/// Stores FS under MessageFontKey ("MessageFont"), not under MessageFontColorKey, which is
		/// declared just above.
		/// </summary>
		public static bool SetMessageFontSize(int Version, int FS)
		{
			bool flag=false;
			try
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				regKey.SetValue(MessageFontKey,FS);
				regKey.Close();
				flag=true;
			}
			catch{}
			return flag;
		}
		public static string MessageFontKey="MessageFont";
		/// <summary>
		/// FS becomes 0 before the read, so a missing or non-integer value gives 0 on this call,
		/// while the default written for later calls is 10. If OpenSubKey itself throws, FS keeps
		/// the caller's value.
		/// </summary>
		public static void GetMessageFontSize(int Version, ref int FS)
		{
			try 
			{
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				FS=0;
				try
				{
					FS=(int)regKey.GetValue(MessageFontKey);
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(MessageFontKey,10);
				}
				regKey.Close();
			} 
			catch{}
		}
		public static string MessageKey="Message";
		static public void SetMessage(int Version, string Text)
		{
			try 
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				regKey.SetValue(MessageKey,Text);
				regKey.Close();
			} 
			catch{}
		}
		/// <summary>
		/// Behaves like GetBkImageFile: an absent value returns null, and the empty-string default
		/// is written only when the value exists with a non-string type.
		/// </summary>
		static public void GetMessage(int Version, ref string Text)
		{
			Text="";
			try 
			{
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				try
				{
					Text=(string)regKey.GetValue(MessageKey);
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(MessageKey,"");
				}
				regKey.Close();
			} 
			catch{}
		}

		static public bool SetMessageFontColor(int Version, int Color)
		{
			bool flag=false;
			try
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				regKey.SetValue(MessageFontColorKey,Color);
				regKey.Close();
				flag=true;
			}
			catch{}
			return flag;
		}
		/// <summary>
		/// 0 is both the result of a failed read and the default written back, so later reads also
		/// return 0.
		/// </summary>
		static public void GetMessageFontColor(int Version, ref int Color)
		{
			try 
			{
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				Color=0;
				try
				{
					Color=(int)regKey.GetValue(MessageFontColorKey);
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(MessageFontColorKey,0);
				}
				regKey.Close();
			} 
			catch{}
		}

		public static string MessageDurationKey="MessageDuration";
		static public bool SetMessageDuration(int Version, int FS)
		{
			bool flag=false;
			try
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				regKey.SetValue(MessageDurationKey,FS);
				regKey.Close();
				flag=true;
			}
			catch{}
			return flag;
		}
		/// <summary>
		/// A failed read returns 1 on this call but stores 10, so the next call returns 10.
		/// </summary>
		static public void GetMessageDuration(int Version, ref int FS)
		{
			try 
			{
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				FS=1;
				try
				{
					FS=(int)regKey.GetValue(MessageDurationKey);
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(MessageDurationKey,10);
				}
				regKey.Close();
			} 
			catch{}
		}

		public static string MessagePositionKey="MessagePosition";
		static public bool SetMessagePosition(int Version, int FS)
		{
			bool flag=false;
			try
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				regKey.SetValue(MessagePositionKey,FS);
				regKey.Close();
				flag=true;
			}
			catch{}
			return flag;
		}
		/// <summary>
		/// Same handling as GetMessageDuration: a failed read returns 1 now and stores 10 for later
		/// calls.
		/// </summary>
		static public void GetMessagePosition(int Version, ref int FS)
		{
			try 
			{
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				FS=1;
				try
				{
					FS=(int)regKey.GetValue(MessagePositionKey);
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(MessagePositionKey,10);
				}
				regKey.Close();
			} 
			catch{}
		}
		public static string MessageUpdateKey="Update";
		static public bool SetUpdate(int Version, int FS)
		{
			bool flag=false;
			try
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				regKey.SetValue(MessageUpdateKey,FS);
				regKey.Close();
				flag=true;
			}
			catch{}
			return flag;
		}
		/// <summary>
		/// Same handling as GetMessageDuration: a failed read returns 1 now and stores 10 for later
		/// calls.
		/// </summary>
		static public void GetUpdate(int Version, ref int FS)
		{
			try 
			{
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				FS=1;
				try
				{
					FS=(int)regKey.GetValue(MessageUpdateKey);
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(MessageUpdateKey,10);
				}
				regKey.Close();
			} 
			catch{}
		}

		public static string MessageNameKey="AppName";
		static public bool SetName(int Version, string FS)
		{
			bool flag=false;
			try
			{
				RegistryKey regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
				regKey.SetValue(MessageNameKey,FS);
				regKey.Close();
				flag=true;
			}
			catch{}
			return flag;
		}
		/// <summary>
		/// Returns true whenever the cast to string succeeds, including a null from an absent
		/// value. When the value has another type, it writes a fixed default name and returns false
		/// with FS empty.
		/// </summary>
		static public bool GetName(int Version, ref string FS)
		{
			try 
			{
				RegistryKey regKey=Registry.LocalMachine.OpenSubKey(GetKey(Version),false);
				FS="";
				try
				{
					FS=(string)regKey.GetValue(MessageNameKey);
					regKey.Close();
					return true;
				}
				catch
				{
					regKey.Close();
					regKey=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetKey(Version),true);
					regKey.SetValue(MessageNameKey,"Resilience Builder Reminder");
				}
				regKey.Close();
			} 
			catch{}
			return false;
		}
		public static string EnableFCFGKey="EFCFG";
        /// <summary>
        /// Returns the EFCFG string, or an empty string when the value is absent or the subkey is
        /// missing. Unlike most getters here, it never writes a default.
        /// </summary>
        public static string GetFCFGEnable(int Version)
        {
            string Val = "";
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(GetKey(Version), false);
                try
                {
                    string Tmp;
                    Tmp = ((string)regKey.GetValue(EnableFCFGKey));
                    if (Tmp != null)
                        Val = Tmp;
                    regKey.Close();
                }
                catch
                {
                }
            }
            catch { }
            return Val;
        }
    }
}
