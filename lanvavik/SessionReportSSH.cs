namespace lanvavik
{
	using System.Drawing;

	/// <summary>
	/// The home edition's printable report of one session, the same page as SessionReport with
	/// the report that PrintSessionReportSSH draws and prints.
	/// </summary>
	public class SessionReportSSH : SessionReport
	{
		public SessionReportSSH()
		{
			Report = new PrintSessionReportSSH();
			this.Name = "SessionReportSSH";
		}

		protected override void DrawReport(Graphics g, Rectangle r)
		{
			((PrintSessionReportSSH)Report).Draw(g, r);
		}
	}
}
