using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace lanvavik
{
	/// <summary>
	/// Printable report of one session: client and session data, the results, the heart rate
	/// with the markers, the score over its bands, the spectrum and the time in each band, and
	/// the note (Form1.CurrentNote). OpenPar takes the session's values, Draw draws the page on
	/// any Graphics (printer page, screen or bitmap) through PrintGraph, Print prints it.
	/// </summary>
	public class PrintSessionReport
	{
		/// <summary>
		/// Set for the session just recorded, which Draws still holds and which is not stored
		/// yet; otherwise OpenPar reads the stored session.
		/// </summary>
		public bool bPreview;

		#region Variables
		protected static Font headerFont = FontManager.CreateFont("Arial", Form1.GetPX(8), FontStyle.Bold, GraphicsUnit.Pixel);
		protected static Font printFont = FontManager.CreateFont("Arial", Form1.GetPX(8), GraphicsUnit.Pixel);
		protected static Font scaleFont = FontManager.CreateFont("Arial", Form1.GetPX(7), GraphicsUnit.Pixel);

		protected Table tTable = new Table("", printFont, headerFont);

		// Values of the session, taken by OpenPar.
		protected ArrayList HRT = new ArrayList();
		protected ArrayList ScoreArr = new ArrayList();
		protected ArrayList SpectrArr = new ArrayList();
		protected float[] BandTimes = new float[4];
		protected DateTime Date = DateTime.Now;
		protected int Level;
		protected int SessionTime;
		protected int iMeanHR, iScore, iCapability, iSustainability;
		protected float BandLow, BandMed, BandHigh;
		protected int LB, HB;
		#endregion

		public PrintSessionReport()
		{
		}

		/// <summary>
		/// Replays the stored session ID into Draws (as the summary screen does) so its values can
		/// be read. Returns false when the record cannot be read.
		/// </summary>
		bool LoadData(int ID)
		{
			DataDB.stData st = new DataDB.stData(0);
			bool bRet;
			if (!CSH.MainConfig.stSettings.bAWS) bRet = new DataDB().GetRecord(ID, ref st);
			else bRet = new DataService().GetSession(ID, ref st);
			if (!bRet)
				return false;

			Date = st.DateCreate;
			Level = st.PartType;
			SessionTime = st.Time;

			Draws.SetHRTFiltr(CSH.MainConfig.stSettings.HRTFiltr ? 1 : 0);
			Draws.InitOffline();
			for (int i = 0; i < st.RR.GetLongLength(0); i++)
				Draws.SendRR((int)st.RR[i]);
			for (int i = 0; i < st.ECG.GetLongLength(0); i++)
				Draws.SendBR(st.ECG[i]);
			for (int i = 0; i < st.QRS.GetLongLength(0); i++)
				Draws.SendTm(st.QRS[i]);
			if (Form1.bUseBreath && st.Resp != null && st.bRespExist)
			{
				Form1.Current_Session.MedianFilter(ref st.Resp);
				for (int i = 0; i < st.Resp.GetLongLength(0); i++)
					Draws.SendResp(st.Resp[i]);
			}
			Draws.OfflineRecalc(st.Window, st.PartType);
			return true;
		}

		/// <summary>
		/// Takes the values of the session ID, or with bPreview of the session just recorded.
		/// </summary>
		public void OpenPar(int ID)
		{
			HRT.Clear();
			ScoreArr.Clear();
			SpectrArr.Clear();
			try
			{
				if (bPreview)
				{
					Date = Form1.Current_Session.tData.DateCreate;
					Level = CSH.MainConfig.stSettings.PlayerLevel;
					SessionTime = (int)Draws.SessionTime();
				}
				else if (!LoadData(ID))
					return;

				float fHRT = 0, fBR = 0, fScore = 0;
				for (int i = 0; Draws.GetRRData(i, ref fHRT, ref fBR, ref fScore) > 0; i++)
				{
					HRT.Add(fHRT);
					ScoreArr.Add(fScore);
				}
				for (int i = 0; i < Form1.Current_Session.SpS; i++)
					SpectrArr.Add(Draws.GetSpectr3D(-1, i));
				LB = Draws.LowBin();
				HB = Draws.HighBin();
				Draws.GetTimes(ref BandTimes[0], ref BandTimes[1], ref BandTimes[2], ref BandTimes[3]);
				Draws.GetBandLevel(Level, ref BandLow, ref BandMed, ref BandHigh);

				iMeanHR = (int)Draws.MeanHRT();
				iScore = (int)Draws.Score();
				iCapability = (int)Draws.Capability();
				iSustainability = (int)Draws.Sustainability();
			}
			catch
			{
			}
		}

		public void Print()
		{
			try
			{
				PrintDocument pd = new PrintDocument();
				PrintDialog printDialog1 = new PrintDialog();
				pd.DefaultPageSettings.Landscape = false;
				printDialog1.Document = pd;
				if (printDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
					pd.Print();
				}
				printDialog1.Dispose();
				pd.Dispose();
				pd = null;
			}
			catch
			{
			}
		}

		private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			// Hundredths of an inch as points scaled by 0.72, not GraphicsUnit.Display: Mono's
			// printer graphics (libgdiplus) place text in points under Display but lines in
			// hundredths.
			ev.Graphics.PageUnit = GraphicsUnit.Point;
			ev.Graphics.ScaleTransform(0.72f, 0.72f);
			DrawPage(ev.Graphics, ev.MarginBounds);
			ev.HasMorePages = false;
		}

		/// <summary>
		/// The printed page; the report is one page.
		/// </summary>
		protected virtual void DrawPage(Graphics g, Rectangle MarginBounds)
		{
			Draw(g, MarginBounds, true);
		}

		/// <summary>
		/// Client and session table: labels and values alternate, the second pair starting at the
		/// page centre.
		/// </summary>
		protected void CreateParamTable(Graphics g, float idx, float idy, Rectangle MR)
		{
			tTable.ColArr.Clear();
			tTable.bNoColumnOut = true;
			tTable.bVertEdge = false;
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);

			tTable.AddColumnRaw(0, StringRS.GetString(StringID.IDS_NAME));
			tTable.AddColumnRaw(0, StringRS.GetString(StringID.IDS_GENDER));
			tTable.AddColumnRaw(0, StringRS.GetString(StringID.IDS_AGE));

			tTable.AddColumnRaw(1, Form1.Current_Client.tClient.GetName());
			tTable.AddColumnRaw(1, Form1.Current_Client.tClient.Gender());
			tTable.AddColumnRaw(1, Form1.Current_Client.tClient.GetAge());

			tTable.AddColumnRaw(2, StringRS.GetString(StringID.IDS_SESSION_DATE));
			tTable.AddColumnRaw(2, StringRS.GetString((StringID)(249)));
			tTable.AddColumnRaw(2, StringRS.GetString((StringID)(250)));

			tTable.AddColumnRaw(3, Date.ToShortDateString() + " " + Date.ToShortTimeString());
			tTable.AddColumnRaw(3, Score.LevelName(Level));
			tTable.AddColumnRaw(3, Form1.Current_Session.GetSessionLength(SessionTime, true));

			float w = tTable.MinimalColumnWidth(g, 0, printFont, idx);
			float w2 = tTable.MinimalColumnWidth(g, 2, printFont, idx);

			int leftX = MR.Left;
			int rightX = leftX + MR.Width / 2;
			tTable.SetColumnPos(0, (int)(leftX + idx * 2), (int)(leftX + idx * 3 + w));
			tTable.SetColumnPos(1, (int)(leftX + idx * 3 + w), rightX);
			tTable.SetColumnPos(2, (int)(rightX + idx * 2), (int)(rightX + idx * 3 + w2));
			tTable.SetColumnPos(3, (int)(rightX + idx * 3 + w2), MR.Right);
		}

		/// <summary>
		/// Results table: mean heart rate in beats per minute, the other three as zone names
		/// ("***" where no value was computed), like the summary screen's panel.
		/// </summary>
		protected void CreateResultTable(Graphics g, float idx, float idy, Rectangle MR)
		{
			tTable.ColArr.Clear();
			tTable.bNoColumnOut = true;
			tTable.bVertEdge = false;
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);

			tTable.AddColumnRaw(0, StringRS.GetString((StringID)(350)));
			tTable.AddColumnRaw(0, StringRS.GetString((StringID)(200)));
			tTable.AddColumnRaw(1, (iMeanHR > 0) ? iMeanHR.ToString() : "***");
			tTable.AddColumnRaw(1, SessionSummary.OutputValue2(Level, iScore));
			tTable.AddColumnRaw(2, StringRS.GetString((StringID)(351)));
			tTable.AddColumnRaw(2, StringRS.GetString((StringID)(352)));
			tTable.AddColumnRaw(3, SessionSummary.OutputValue2(Level, iCapability));
			tTable.AddColumnRaw(3, SessionSummary.OutputValue2(Level, iSustainability));

			float w = tTable.MinimalColumnWidth(g, 0, printFont, idx);
			float w2 = tTable.MinimalColumnWidth(g, 2, printFont, idx);

			int leftX = MR.Left;
			int rightX = leftX + MR.Width / 2;
			tTable.SetColumnPos(0, (int)(leftX + idx * 2), (int)(leftX + idx * 3 + w));
			tTable.SetColumnPos(1, (int)(leftX + idx * 3 + w), rightX);
			tTable.SetColumnPos(2, (int)(rightX + idx * 2), (int)(rightX + idx * 3 + w2));
			tTable.SetColumnPos(3, (int)(rightX + idx * 3 + w2), MR.Right);
		}

		/// <summary>
		/// Trend graph over the whole session: time in seconds, two values a second, rounded up to
		/// whole half minutes as on the summary screen.
		/// </summary>
		protected PrintGraph DrawTrend(Graphics g, Rectangle GR, string Name, float Beg, float Dim, ArrayList Arr, float idx, float idy, ref float Y)
		{
			PrintGraph PG = new PrintGraph(g, Name, GR, Beg, Dim, printFont, scaleFont, headerFont, idx, idy);
			PG.GridX = 5;
			PG.DrawScale(g);
			PG.DrawGraph(g, idx, idy, ref Y);
			PG.SweepTime = PG.RoundXScale(30, SessionTime);
			for (int i = 0; i < Arr.Count; i++)
				PG.Add((float)Arr[i]);
			PG.DrawTimeScale(g);
			return PG;
		}

		/// <summary>
		/// Draws the page frame, the header and the client and result tables, which both editions'
		/// pages share. Returns the inner frame; Y is left under the tables.
		/// </summary>
		protected Rectangle DrawHead(Graphics g, Rectangle MarginBounds, out float CWidth, out float CHar, out float Y)
		{
			Y = MarginBounds.Top;
			string Header = StringRS.GetString(StringID.APPLICATION_SHORT_NAME) + " - " + StringRS.GetString(StringID.SESSION_RESULTS);

			Size sz = g.MeasureString("W", printFont).ToSize();
			CHar = sz.Height;
			CWidth = sz.Width;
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
			return ARect;
		}

		/// <summary>
		/// Draws the report page into MarginBounds. bPrint draws the band diagram in the printer's
		/// colours.
		/// </summary>
		public void Draw(Graphics g, Rectangle MarginBounds, bool bPrint)
		{
			try
			{
				float Y, CWidth, CHar;
				Rectangle ARect = DrawHead(g, MarginBounds, out CWidth, out CHar, out Y);

				// Four graphs share the space down to the note, which keeps four text lines.
				int GraphHeight = (int)((ARect.Bottom - Y - CHar * 4) / 4.0f);
				Rectangle GR = new Rectangle(ARect.Left, (int)Y, ARect.Width, GraphHeight);

				PrintGraph GHRT = DrawTrend(g, GR, StringRS.GetString(StringID.TRENDLEGEND_HEARTRATE), 40, 80, HRT, CWidth, CHar, ref Y);
				GHRT.bEvents = true;
				GHRT.DrawGraphPlot(g, (int)(GHRT.SweepTime * 2), 0);

				GR.Location = new Point(ARect.Left, (int)Y);
				PrintGraph GScore = DrawTrend(g, GR, StringRS.GetString(StringID.TRENDLEGEND_PERFORMANCE_SCORE), 0, 100, ScoreArr, CWidth, CHar, ref Y);
				GScore.SetBandScale(BandLow, BandMed, BandHigh);
				GScore.DrawGraphPlot(g, (int)(GScore.SweepTime * 2), 0);

				GR.Location = new Point(ARect.Left, (int)Y);
				PrintGraph GSpectr = new PrintGraph(g, StringRS.GetString(StringID.POWER_SPECTRUM), GR, 0, 1, printFont, scaleFont, headerFont, CWidth, CHar);
				for (int i = 0; i < SpectrArr.Count; i++)
					GSpectr.Add((float)SpectrArr[i]);
				GSpectr.bAncor = true;
				GSpectr.AutoScale();
				GSpectr.GridX = 5;
				GSpectr.DrawScale(g);
				GSpectr.DrawGraph(g, CWidth, CHar, ref Y);
				GSpectr.SweepTime = 0.5f;
				GSpectr.DrawTimeScale(g);
				GSpectr.DrawSpectrPlot(g, LB, HB);

				GR.Location = new Point(ARect.Left, (int)Y);
				float Total = BandTimes[0] + BandTimes[1] + BandTimes[2] + BandTimes[3];
				PrintGraph GBands = new PrintGraph(g, StringRS.GetString(StringID.BANDS_LEVELS), GR, 0, (Total > 0) ? Total : 1, printFont, scaleFont, headerFont, CWidth, CHar);
				GBands.GridY = 0;
				GBands.AddLegend(StringRS.GetString(StringID.BAND_A));
				GBands.AddLegend(StringRS.GetString(StringID.BAND_B));
				GBands.AddLegend(StringRS.GetString(StringID.BAND_C));
				GBands.AddLegend(StringRS.GetString(StringID.BAND_D));
				for (int i = 0; i < 4; i++)
					GBands.Add(BandTimes[i]);
				GBands.DrawGraph(g, CWidth, CHar, ref Y);
				GBands.DrawDiagramPlot(g, bPrint);

				Rectangle NR = new Rectangle(ARect.Left + (int)CWidth, (int)Y, ARect.Width - (int)CWidth * 2, ARect.Bottom - (int)Y);
				PrintGraph.DrawLeftStr(g, NR, Form1.CurrentNote, printFont);
			}
			catch
			{
			}
		}
	}
}
