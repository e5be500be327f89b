/*
 * Reads and writes the reminder's settings as values under one HKEY_LOCAL_MACHINE key, chosen by
 * GetKey from Version. Integer getters open the key read-only; when a value cannot be read as an
 * int, they reopen it writable and store a default, and an outer catch turns any remaining
 * failure, such as a missing key, into the getter's own fallback. Setters open the key writable
 * and report success only when no exception occurred. Exist and Delete work on a data file
 * instead.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace Schedule
{
	/// <summary>
	/// RegistrData の概要の説明です。
	/// </summary>
	public class RegistrData
	{
		/// <summary>
		/// Every member is static; instances carry no state.
		/// </summary>
		public RegistrData()
		{
            
		}


		/// <summary>
		/// A relative name, so Exist and Delete look in the current working directory.
		/// </summary>
		public static string FileName = "aws.dat";
		/// <summary>
		/// Subkey paths under HKEY_LOCAL_MACHINE; GetKey picks AWSKeyHome for Version 0 and
		/// AWSKeyPro for every other value.
		/// </summary>
		public static string AWSKeyPro = "SOFTWARE\\AWS\\Stress Sweeper Pro";
		public static string AWSKeyHome = "SOFTWARE\\AWS\\Stress Sweeper Home";
		public static string EnableScheduleKey = "EnableSchedule";
		public static string RepeatKey = "RepeatStart";
		public static string FirstStartKey = "FirstStart";
		public static string WorkDir = "WorkDir";
        /// <summary>
        /// The last start is kept as two values: the time as seconds since midnight, the date as
        /// the packed DateStr integer.
        /// </summary>
        public static string LastStartTimeKey = "LastTestTime1";
		public static string LastStartDateKey = "LastTestTime2";
		
		public static string BkImageKey = "BkImage";
		public static string MessageFontColorKey = "MessageFontColor";
		public static string MessageFontKey = "MessageFont";
		public static string MessageKey = "Message";

		public static string MessageDurationKey = "MessageDuration";
		public static string MessagePositionKey = "MessagePosition";

		/// <summary>
		/// Integer flag that the form polls; a value of 1 makes it reload settings and show itself.
		/// </summary>
		public static string MessageUpdateKey = "Update";
		public static string MessageNameKey = "RemName";

		public static bool Exist()
		{
			return File.Exists( FileName );
		}
		/// <summary>
		/// Failures to delete are ignored.
		/// </summary>
		public static void Delete()
		{
			try
			{
				File.Delete( FileName );
			}
			catch
			{
			}
		}

		/// <summary>
		/// True only for a stored value above zero. A missing value unboxes null, which throws, so
		/// 0 is written and false returned; if the key itself is missing, OpenSubKey gives null,
		/// the Close in the catch throws too, and the outer catch still returns false without
		/// writing.
		/// </summary>
		public static bool GetEnableSchedule( int Version )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false);
				long Value = 0;
				try
				{
					Value = (int)rkey.GetValue( EnableScheduleKey );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( EnableScheduleKey, 0 );
				}
				rkey.Close();
				bResult = Value > 0;
			}
			catch
			{
			}
			return bResult;
		}
		/// <summary>
		/// Stores 1 or 0; returns false if the key could not be opened for writing or written.
		/// </summary>
		public static bool SetEnableSchedule( int Version, bool Enable )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( EnableScheduleKey, Enable ? 1 : 0 );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}

		/// <summary>
		/// Returns the stored integer unchanged; the form splits it as minutes into hours and
		/// minutes. A missing value gives 0 and writes 0.
		/// </summary>
		public static int GetRepeat( int Version )
		{
			int Second = 0;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false );
				long Value = 0;
				try
				{
					Value = (int)rkey.GetValue( RepeatKey );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( RepeatKey, 0 );
				}
				rkey.Close();
				Second = (int)Value;
			}
			catch
			{
			}
			return Second;
		}
		public static bool SetRepeat( int Version, long CT )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				// The long is narrowed to int before storing, so values beyond the int range wrap.
				rkey.SetValue( RepeatKey, (int)CT );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}
		/// <summary>
		/// The stored value is seconds since midnight, so 34215 becomes 9:30:15; a missing value
		/// leaves 0:00:00 and writes 0.
		/// </summary>
		public static TimeStr GetFirstStart( int Version )
		{
			TimeStr CurTime = new TimeStr( true );

			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false );
				long Value=0;
				try
				{
					Value = (int)rkey.GetValue( FirstStartKey );
					CurTime.FromSeconds( (int)Value );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( FirstStartKey, 0 );
				}
				rkey.Close();
			}
			catch
			{
			}
			return CurTime;
		}
		public static bool SetFirstStart( int Version, TimeStr Time )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( RegistrData.FirstStartKey, Time.ToSeconds() );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}
		/// <summary>
		/// Fills Time from the seconds stored under LastStartTimeKey; a missing value leaves the
		/// caller's time fields as they were and writes 0.
		/// </summary>
		public static bool GetLastStart( int Version, ref TimeStr Time )
		{
			Time.bSet = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false );
				long Value=0;
				try
				{
					Value = (int)rkey.GetValue( LastStartTimeKey );
					Time.FromSeconds( (int)Value );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( LastStartTimeKey, 0 );
				}
				rkey.Close();
			}
			catch
			{
			}
			return Time.bSet;
		}
		public static bool SetLastStart( int Version, TimeStr Time )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( LastStartTimeKey, Time.ToSeconds() );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}
		/// <summary>
		/// Same pattern for the date part: 240305 unpacks to year 24, month 3, day 5. A stored 0
		/// unpacks as month 0 and day 0, which the form clamps to 1.
		/// </summary>
		public static bool GetLastStart( int Version, ref DateStr Time )
		{
			Time.bSet = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false );
				long Value=0;
				try
				{
					Value = (int)rkey.GetValue( LastStartDateKey );
					Time.FromDays( (int)Value );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( LastStartDateKey, 0 );
				}
				rkey.Close();
			}
			catch
			{
			}
			return Time.bSet;
		}
		public static bool SetLastStart( int Version, DateStr Time )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( LastStartDateKey, Time.ToDays() );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}
		/// <summary>
		/// Unlike the others, opens the key outside the try, writes no default, and returns null
		/// when the value is absent but the key exists.
		/// </summary>
		public static string GetWorkDirectory( int Version )
		{
			RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false );
			string WorkDirectory="";
			try
			{
				WorkDirectory = (string)rkey.GetValue( WorkDir );
				rkey.Close();
			}
			catch
			{
			}
			return WorkDirectory;
		}
		private static string GetKey( int Version )
		{
			if( Version == 0 )
			{
				return AWSKeyHome;
			}
			else
			{
				return AWSKeyPro;
			}
		}

		/// <summary>
		/// Stores the file name as a string value; the form combines it with its images folder.
		/// </summary>
		public static void SetBkImageFile( int Version, ref string ScheduleBkImageFile )
		{
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( BkImageKey, ScheduleBkImageFile );
				rkey.Close();
			}
			catch
			{
			}
		}
		/// <summary>
		/// A missing value comes back as null, because casting null to string does not throw; the
		/// empty default is written only when the stored value is of another type.
		/// </summary>
		public static void GetBkImageFile( int Version, ref string ScheduleBkImageFile )
		{
			ScheduleBkImageFile = "";
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false);
				try
				{
					ScheduleBkImageFile = (string)rkey.GetValue( BkImageKey );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( BkImageKey, "" );
				}
				rkey.Close();
			}
			catch
			{
			}
		}

		public static bool SetMessageFontSize( int Version, int FS )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( MessageFontKey, FS );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}
		/// <summary>
		/// FS becomes 0 before the read, so a caller sees 0 when the value is missing even though
		/// 10 is written for next time.
		/// </summary>
		public static void GetMessageFontSize( int Version, ref int FS )
		{
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false);
				FS = 0;
				try
				{
					FS = (int)rkey.GetValue( MessageFontKey );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( MessageFontKey, 10 );
				}
				rkey.Close();
			}
			catch
			{
			}
		}
		public static void SetMessage( int Version, string Text )
		{
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( MessageKey, Text );
				rkey.Close();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same null behaviour as GetBkImageFile: an absent message comes back as null, not empty.
		/// </summary>
		public static void GetMessage( int Version, ref string Text )
		{
			Text = "";
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false);
				try
				{
					Text = (string)rkey.GetValue( MessageKey );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( MessageKey, "" );
				}
				rkey.Close();
			}
			catch
			{
			}
		}

		public static bool SetMessageFontColor( int Version, int Color )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( MessageFontColorKey, Color );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}
		/// <summary>
		/// A missing colour gives 0 and writes 0.
		/// </summary>
		public static void GetMessageFontColor( int Version, ref int Color )
		{
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false);
				Color = 0;
				try
				{
					Color = (int)rkey.GetValue( MessageFontColorKey );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( MessageFontColorKey, 0 );
				}
				rkey.Close();
			}
			catch
			{
			}
		}

		public static bool SetMessageDuration( int Version, int FS )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( MessageDurationKey, FS );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}
		/// <summary>
		/// Returns 1 for a missing value but writes 10, so the first run shows the message for 1
		/// second and later runs for 10.
		/// </summary>
		public static void GetMessageDuration( int Version, ref int FS )
		{
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false);
				FS = 1;
				try
				{
					FS = (int)rkey.GetValue( MessageDurationKey );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( MessageDurationKey, 10 );
				}
				rkey.Close();
			}
			catch
			{
			}
		}

		public static bool SetMessagePosition( int Version, int FS )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( MessagePositionKey, FS );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}
		/// <summary>
		/// Likewise returns 1 (left, top) for a missing value and writes 10 (top, centred) for
		/// later runs.
		/// </summary>
		public static void GetMessagePosition( int Version, ref int FS )
		{
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false);
				FS = 1;
				try
				{
					FS = (int)rkey.GetValue( MessagePositionKey );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( MessagePositionKey, 10 );
				}
				rkey.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// The form resets the flag to 0 through here after reloading.
		/// </summary>
		public static bool SetUpdate( int Version, int FS )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( MessageUpdateKey, FS );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}
		/// <summary>
		/// Returns 1 for a missing value and writes 0, so the form reloads its settings and forces
		/// its window up once.
		/// </summary>
		public static void GetUpdate( int Version, ref int FS )
		{
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false);
				FS = 1;
				try
				{
					FS = (int)rkey.GetValue( MessageUpdateKey );
				}
				catch
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( MessageUpdateKey, 0 );
				}
				rkey.Close();
			}
			catch
			{
			}
		}

		public static bool SetName( int Version, string FS )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
				rkey.SetValue( MessageNameKey, FS );
				rkey.Close();
				bResult = true;
			}
			catch
			{
			}
			return bResult;
		}

		/// <summary>
		/// Returns true only for a non-empty stored name; otherwise the default title is written,
		/// yet false is returned, so the caller keeps its own title on that call.
		/// </summary>
		public static bool GetName( int Version, ref string FS )
		{
			bool bResult = false;
			try
			{
				RegistryKey rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), false);
				FS = "";
				try
				{
					FS = (string)rkey.GetValue( MessageNameKey );
					if( FS != null && FS.Length > 0 )
					{
						bResult = true;
					}
				}
				catch
				{
				}
				if( !bResult )
				{
					rkey.Close();
					rkey = Registry.LocalMachine.OpenSubKey( GetKey( Version ), true);
					rkey.SetValue( MessageNameKey, "Resilience Builder Reminder" );
				}
				rkey.Close();
			}
			catch
			{
			}
			return bResult;
		}
	}
}
