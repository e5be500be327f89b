using System;

namespace lanvavik
{
	/// <summary>
	/// One session as DataService reads it from the data service.
	/// </summary>
	public class TestSession
	{
		public float[] Par;
		public Int16[] RR;
		public Int32[] Ticks;
		public DateTime Date;
		public string Note;
		public float Quality;
		public int DataId;
		public float FormalAge;
	}
}
