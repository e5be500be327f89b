namespace lanvavik
{
	/// <summary>
	/// Marker for static initialization: a class holds one as a static field, and creating it
	/// writes its text to the log, so the log shows how far the static fields got.
	/// </summary>
	public class StaticLog
	{
		public StaticLog(string Str)
		{
			LogFile.Append(Str);
		}
	}
}
