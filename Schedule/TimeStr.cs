/*
 * Holds a time of day as Hour, Min and Sec and converts it to and from seconds since midnight.
 */
namespace Schedule
{
	/// <summary>
	/// Summary description for TimeStr.
	/// </summary>
	public struct TimeStr
	{
		public int Hour;
		public int Min;
		public int Sec;
		public bool bSet;

		public TimeStr( bool bInit )
		{
			Hour = 0;
			Min = 0;
			Sec = 0;
			bSet = false;
		}
		public int ToSeconds()
		{
            // 9:30:15 gives 34215; FromSeconds splits it back.
            return Hour * 3600 + Min * 60 + Sec;		
		}
		public void FromSeconds( int Second )
		{
			Hour = Second / 3600;
			Min = ( Second % ( 3600 ) ) / 60;
			Sec = ( Second % ( 3600 ) ) % 60;
		}
	}
}
