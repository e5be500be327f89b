/*
 * Converts difficulty levels between numbers and localized names, and sorts a score value into one
 * of four bands. ZoneName reads its band limits from Draws.GetBandLevel and returns band text,
 * while Zone takes the limits from its caller and returns a band index.
 */
using System.Data;
using System.Windows.Forms;

namespace lanvavik
{
	public class Score
	{
		public Score() {
		}

		/// <summary>
		/// Levels other than 0, 1 or 2 give an empty string.
		/// </summary>
		public static string LevelName(int Lev, tLanguage Language)
		{
			string LevelName = "";

			switch (Lev) {
				case 0: LevelName = StringRS.GetString(StringID.Stats_Level0, Language); break;
				case 1: LevelName = StringRS.GetString(StringID.Stats_Level1, Language); break;
				case 2: LevelName = StringRS.GetString(StringID.Stats_Level2, Language); break;
			}
			return LevelName;
		}
		public static string LevelName(int Lev)
		{
			string LevelName = "";

			switch (Lev) {
				case 0: LevelName = StringRS.GetString(StringID.Stats_Level0); break;
				case 1: LevelName = StringRS.GetString(StringID.Stats_Level1); break;
				case 2: LevelName = StringRS.GetString(StringID.Stats_Level2); break;
			}
			return LevelName;
		}
		/// <summary>
		/// Text matching no level name falls back to 0, so it looks the same as level 0.
		/// </summary>
		public static int Level(string csLevel, tLanguage Language)
		{
			if (csLevel == StringRS.GetString(StringID.Stats_Level0, Language))
				return 0;
			if (csLevel == StringRS.GetString(StringID.Stats_Level1, Language))
				return 1;
			if (csLevel == StringRS.GetString(StringID.Stats_Level2, Language))
				return 2;
			return 0;
		}

		public static string ZoneName(int Level, float V)
		{
			float fLow = 0;
			float fMedium = 0;
			float fHigh = 0;

			Draws.GetBandLevel(Level, ref fLow, ref fMedium, ref fHigh);

			// Limits are tested upward with strict less-than, so with limits 10, 20 and 30 a value
			// of 20 gives the High text.
			if (V < fLow)
				return StringRS.GetString(StringID.Stats_ScoreTextLow);
			else if (V < fMedium)
				return StringRS.GetString(StringID.Stats_ScoreTextMedium);
			else if (V < fHigh)
				return StringRS.GetString(StringID.Stats_ScoreTextHigh);
			else
				return StringRS.GetString(StringID.Stats_ScoreTextSuperb);
		}
		/// <summary>
		/// Returns -1 when bRecord is false; otherwise returns 0 to 3, using the same banding as
		/// ZoneName.
		/// </summary>
		public static int Zone(float V, float fLow, float fMedium, float fHigh, bool bRecord)
		{
			if (bRecord == false)
				return -1;
			if (V < fLow)
				return 0;
			if (V < fMedium)
				return 1;
			if (V < fHigh)
				return 2;
			return 3;
		}

	}
}
