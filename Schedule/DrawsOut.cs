/*
 * Binds two functions of a native library; CheckDLL calls GTC once, then builds and disposes a
 * 12-point Arial font, and the bare catch ignores any exception, including a library that cannot
 * be loaded.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace Schedule
{
	public class DrawsOut
	{
		[DllImport("DRAWS.dll")]
		public static extern int GTC();

		[DllImport("DRAWS.dll")]
		public static extern void ScreenOut2( string str, int x, int y );

		public static void CheckDLL()
		{
			Font myMedFont;
			myMedFont = null;

			try
			{
				GTC();
				myMedFont = new Font( "Arial", 12f );
				if( myMedFont != null )
				{
					myMedFont.Dispose();
					myMedFont = null;
				}


			}
			catch
			{
			}


		}
	}
}
