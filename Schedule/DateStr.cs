/*
 * Holds a date as Year, Month and Day and packs it into one integer, Year*10000 + Month*100 + Day,
 * and back.
 */
namespace Schedule
{
	/// <summary>
	/// Summary description for DateStr.
	/// </summary>
	public struct DateStr
	{
		public int Year;
		public int Month;
		public int Day;
		public bool bSet;

		public DateStr( bool bInit )
		{
			Year = 0;
			Month = 1;
			Day = 1;
			bSet = false;
		}
		public int ToDays()
		{
			// Year 24, Month 3, Day 5 gives 240305.
			return Month * 100 + Day + Year * 10000;
		}
		public void FromDays( int Days )
		{
			Year = Days / 10000;
			Month = ( Days % (10000 ) ) / 100;
			Day = ( Days % (10000 ) ) % 100;
		}

	}
}
