using System.Drawing;

namespace lanvavik
{
	/// <summary>
	/// Creates the fonts of the screens, in the shapes of Font's constructors. Each call returns a
	/// new Font that the caller owns (some callers dispose it).
	/// </summary>
	public class FontManager
	{
		public static Font CreateFont(string familyName, float emSize)
		{
			return new Font(familyName, emSize);
		}

		public static Font CreateFont(string familyName, float emSize, FontStyle style)
		{
			return new Font(familyName, emSize, style);
		}

		public static Font CreateFont(string familyName, float emSize, GraphicsUnit unit)
		{
			return new Font(familyName, emSize, unit);
		}

		public static Font CreateFont(string familyName, float emSize, FontStyle style, GraphicsUnit unit)
		{
			return new Font(familyName, emSize, style, unit);
		}

		public static Font CreateFont(string familyName, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet)
		{
			return new Font(familyName, emSize, style, unit, gdiCharSet);
		}

		public static Font CreateFont(FontFamily family, float emSize, GraphicsUnit unit)
		{
			return new Font(family, emSize, unit);
		}
	}
}
