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
				float Y = MarginBounds.Top;
				string Header = StringRS.GetString(StringID.APPLICATION_SHORT_NAME) + " - " + StringRS.GetString(StringID.SESSION_RESULTS);

				Size sz = g.MeasureString("W", printFont).ToSize();
				float CHar = sz.Height;
				float CWidth = sz.Width;
				int CtI = (int)(CHar / 5);
				int CwI = (int)(CWidth / 5);

				Rectangle ARect = new Rectangle(MarginBounds.X + CwI, MarginBounds.Y + CwI, MarginBounds.Width - CwI * 2, MarginBounds.Height - CtI * 2);
				g.FillRectangle(Brushes.White, MarginBounds);
				g.DrawRectangle(Pens.Black, MarginBounds);
				g.DrawRectangle(Pens.Black, ARect);

				Rectangle R = ARect;
				R.Size = new Size(R.Size.Width, (int)(CHar * 2));
				PrintGraph.DrawMedStr(g, R, Header, headerFont);
				Y += CHar * 2;
				g.DrawLine(Pens.Black, ARect.Left, Y, ARect.Right, Y);

				CreateParamTable(g, CWidth, CHar, ARect);
				tTable.DrawTable(g, CWidth, CHar, ref Y, ARect);
				CreateResultTable(g, CWidth, CHar, ARect);
				tTable.DrawTable(g, CWidth, CHar, ref Y, ARect);

				// Two graphs share the space down to the comments, which keep six text lines.
				int GraphHeight = (int)((ARect.Bottom - Y - CHar * 6) / 2.0f);
				Rectangle GR = new Rectangle(ARect.Left, (int)Y, ARect.Width, GraphHeight);

				PrintGraph GHRT = DrawTrend(g, GR, StringRS.GetString(StringID.ID_HEARTRATE), 40, 80, HRT, CWidth, CHar, ref Y);
				GHRT.bEvents = true;
				GHRT.DrawGraphPlot(g, GHRT.Arr.Count, 0);

				GR.Location = new Point(ARect.Left, (int)Y);
				PrintGraph GScore = DrawTrend(g, GR, StringRS.GetString(StringID.ID_SCORE), 0, 100, ScoreArr, CWidth, CHar, ref Y);
				GScore.SetBandScale(BandLow, BandMed, BandHigh);
				GScore.DrawGraphPlot(g, GScore.Arr.Count, 0);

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
