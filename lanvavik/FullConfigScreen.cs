namespace lanvavik
{
	/// <summary>
	/// The configuration screen shown as a dialog from the Main Config menu entry.
	/// </summary>
	public class FullConfigScreen : ConfigScreen
	{
	}
}
