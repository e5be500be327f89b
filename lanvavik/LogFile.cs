/*
 * Sends log text to HeartTracker.Logger.LogInfo; Write and Append do the same thing, and Open does
 * nothing.
 */
namespace lanvavik
{
	public class LogFile
	{
		static public void Open(string Name)
		{
		}

		static public void Write(string Str)
		{
            HeartTracker.Logger.LogInfo(Str);
        }


		static public void Append(string Str)
		{
            HeartTracker.Logger.LogInfo(Str);
        }

    }
}
