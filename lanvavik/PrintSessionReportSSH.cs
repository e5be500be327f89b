using System;
using System.Drawing;

namespace lanvavik
{
	/// <summary>
	/// Printable session report of the home edition: client and session data, the results, the
	/// heart rate with the markers, the score over its bands and the comments.
	/// </summary>
	public class PrintSessionReportSSH : PrintSessionReport
	{
		public PrintSessionReportSSH()
		{
		}

		protected override void DrawPage(Graphics g, Rectangle MarginBounds)
		{
			Draw(g, MarginBounds);
		}

		public void Draw(Graphics g, Rectangle MarginBounds)
		{
			try
			{
				float Y, CWidth, CHar;
				Rectangle ARect = DrawHead(g, MarginBounds, out CWidth, out CHar, out Y);

				// Two graphs share the space down to the comments, which keep six text lines.
				int GraphHeight = (int)((ARect.Bottom - Y - CHar * 6) / 2.0f);
				Rectangle GR = new Rectangle(ARect.Left, (int)Y, ARect.Width, GraphHeight);

				PrintGraph GHRT = DrawTrend(g, GR, StringRS.GetString(StringID.ID_HEARTRATE), 40, 80, HRT, CWidth, CHar, ref Y);
				GHRT.bEvents = true;
				GHRT.DrawGraphPlot(g, (int)(GHRT.SweepTime * 2), 0);

				GR.Location = new Point(ARect.Left, (int)Y);
				PrintGraph GScore = DrawTrend(g, GR, StringRS.GetString(StringID.ID_SCORE), 0, 100, ScoreArr, CWidth, CHar, ref Y);
				GScore.SetBandScale(BandLow, BandMed, BandHigh);
				GScore.DrawGraphPlot(g, (int)(GScore.SweepTime * 2), 0);

				Rectangle NR = new Rectangle(ARect.Left + (int)CWidth, (int)Y, ARect.Width - (int)CWidth * 2, (int)(CHar * 2));
				PrintGraph.DrawLeftStr(g, NR, StringRS.GetString(StringID.ID_COMMENTS) + ":", headerFont);
				NR = new Rectangle(NR.Left, NR.Bottom, NR.Width, ARect.Bottom - NR.Bottom);
				PrintGraph.DrawLeftStr(g, NR, Form1.CurrentNote, printFont);
			}
			catch
			{
			}
		}
	}
}
