/*
 * Prints a session report of one or more pages: a header, a table of client and session fields,
 * four stacked graphs, and a footer. The graphs are filled from the current session's progress
 * list, fifty entries per page. Print shows a printer dialog, resets the page counter and hooks
 * pd_PrintPage, which calls Draw once per page and asks for another page while entries remain.
 * Draw lays out its parts from top to bottom by passing a running Y coordinate by reference to the
 * table and to each graph. LoadData separately replays a stored record into the Draws offline
 * engine.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using lanvavik;

namespace lanvavik
{
	/// <summary>
	/// Summary description for PrintViewReportSSH.
	/// </summary>
	public class PrintViewReportSSH
	{
		public Form1 GParent;
		
		#region Variables
		private static StaticLog Log = new StaticLog("PrintViewReportSSH  1");

		/// <summary>
		/// Sizes go through Form1.GetPX and are in pixels; the fonts are static, so every report
		/// instance shares them.
		/// </summary>
		static Font headerFont = FontManager.CreateFont("Arial", Form1.GetPX(8), FontStyle.Bold, GraphicsUnit.Pixel);			//Header font
		static Font printFont = FontManager.CreateFont("Arial", Form1.GetPX(8), GraphicsUnit.Pixel);
		static Font scaleFont = FontManager.CreateFont("Arial", Form1.GetPX(7), GraphicsUnit.Pixel);
		private static Color LowRSAColor = Color.FromArgb(255, 127, 127);
		private static Color MedRSAColor = Color.FromArgb(255, 127, 0);
		private static Color HighRSAColor = Color.FromArgb(255, 255, 127);
		private static Color SuperbRSAColor = Color.FromArgb(127, 255, 127);
				
		/// <summary>
		/// Zero-based page index read by pd_PrintPage; it selects which block of fifty progress
		/// entries Draw shows.
		/// </summary>
		int PrintPage;
		/// <summary>
		/// Shared by CreateTable and CreateParamTable, which each clear its columns before
		/// rebuilding, so the table holds only the most recently built layout.
		/// </summary>
		Table tTable = new Table(StringRS.GetString("Parameter"), printFont, headerFont);
		#endregion

		public PrintViewReportSSH()
		{
		}

		/// <summary>
		/// Loads record ID from the database and feeds its RR, ECG and QRS arrays, plus respiration
		/// when allowed, sample by sample into Draws. The filter mode and InitOffline are set
		/// before any sample is sent, and OfflineRecalc runs last over everything that was fed in.
		/// </summary>
		void LoadData(int ID)
		{
			
			DataDB dDataDB = new DataDB();

			DataDB.stData stD = new DataDB.stData(0);
			dDataDB.GetRecord(ID, ref stD);

			Draws.SetHRTFiltr(CSH.MainConfig.stSettings.HRTFiltr ? 1 : 0);
	
			Draws.InitOffline();
			
			for(int i = 0; i < stD.RR.GetLongLength(0); i++)
			{
				Draws.SendRR((int)stD.RR[i]);
			}
			for(int i = 0; i < stD.ECG.GetLongLength(0); i++)
			{
				Draws.SendBR(stD.ECG[i]);
			}
			for(int i = 0; i < stD.QRS.GetLongLength(0); i++)
			{
				Draws.SendTm(stD.QRS[i]);
			}
			// Respiration is replayed only when breathing is enabled globally and the record both
			// holds the array and flags it as present. The array is median-filtered in place
			// before sending.
			if(Form1.bUseBreath && (stD.Resp != null) && stD.bRespExist)
			{
				Form1.Current_Session.MedianFilter(ref stD.Resp);
				for(int i = 0; i < stD.Resp.GetLongLength(0); i++)
				{
					Draws.SendResp(stD.Resp[i]);
				}
			}
			Draws.OfflineRecalc(stD.Window, stD.PartType);
		}

		public void Open()
		{
			
		}

		/// <summary>
		/// Any exception from the dialog or the print job is swallowed without a report, and the
		/// dialog and document are disposed only on the normal path.
		/// </summary>
		public void Print()
		{
			try
			{
                var pd = new System.Drawing.Printing.PrintDocument();
				PrintDialog printDialog1 = new PrintDialog();
				pd.DefaultPageSettings.Landscape = false;
				printDialog1.Document = pd;
				if(printDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// Reset on every job so the first page shows entries 0–49 even if an earlier
					// job left the counter advanced.
					PrintPage = 0;
					pd.PrintPage +=new PrintPageEventHandler(pd_PrintPage);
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

		/// <summary>
		/// Builds a four-column table: column 0 holds parameter labels, column 1 holds text labels
		/// and column 2 holds the session's computed values as strings. Column 1 ends exactly at
		/// the horizontal midpoint of MR, column 0 fills the space to its left, and column 2 starts
		/// at the midpoint with its measured minimal width.
		/// </summary>
		void CreateTable(System.Drawing.Graphics g, float idx, float idy, ref float topMargin, Rectangle MR)
		{
			tTable.ColArr.Clear();
			tTable.AddColumn(StringRS.GetString("Vasoconstriction"), false);
			tTable.AddColumn(StringRS.GetString("Capability"), true);
			tTable.AddColumn(StringRS.GetString("Sustainability"), true);
			tTable.AddColumn(StringRS.GetString("Vasodilation"), true);
			tTable.AddColumnRaw(0, StringRS.GetString("Vasoconstriction"));

			tTable.AddColumnRaw(0, StringRS.GetString("MHRT"));
			tTable.AddColumnRaw(0, StringRS.GetString("Achieving_score"));
			tTable.AddColumnRaw(0, StringRS.GetString("RSA_Consistancy"));
			tTable.AddColumnRaw(0, StringRS.GetString("RSA_amplitude"));
			tTable.AddColumnRaw(0, StringRS.GetString("Respiratory_frequency"));

			tTable.AddColumnRaw(1, StringRS.GetString("Before"));
			tTable.AddColumnRaw(1, StringRS.GetString("After"));
			tTable.AddColumnRaw(1, StringRS.GetString("After"));
			tTable.AddColumnRaw(1, StringRS.GetString("Through_time"));
			tTable.AddColumnRaw(1, StringRS.GetString("No"));
			
			tTable.AddColumnRaw(2, Form1.Current_Session.GetMHRT().ToString());
			tTable.AddColumnRaw(2, Form1.Current_Session.GetAchScore().ToString());
			tTable.AddColumnRaw(2, Form1.Current_Session.GetConsistency().ToString());
			tTable.AddColumnRaw(2, Form1.Current_Session.GetRegPower().ToString());
			tTable.AddColumnRaw(2, Form1.Current_Session.GetPacerRate().ToString());


			float fHRmin = tTable.MinimalColumnWidth(g, 0, printFont, idx);
			float fBefW = tTable.MinimalColumnWidth(g, 1, printFont, idx);
			float fAftW = tTable.MinimalColumnWidth(g, 2, printFont, idx);
			float fAftW2 = tTable.MinimalColumnWidth(g, 3, printFont, idx);
			
			int iX1 = MR.Left;
			int iX2 = iX1 + MR.Width/2;
			int iX3 = MR.Right;
			
			tTable.SetColumnPos(0, (int)(iX1 + idx*2), (int)(iX2 - fBefW));
			tTable.SetColumnPos(1, (int)(iX2 - fBefW), (int)(iX2));
			tTable.SetColumnPos(2, (int)(iX2), (int)(iX2 + fAftW));
			tTable.SetColumnPos(3, (int)(iX2 + fAftW), (int)(iX3));
		}

		/// <summary>
		/// Builds two label/value pairs side by side without column headers. Client labels and
		/// values go in the left half, and date, level and session labels and values go in the
		/// right half.
		/// </summary>
		void CreateParamTable(System.Drawing.Graphics g, float idx, float idy, ref float topMargin, Rectangle MR)
		{
			tTable.ColArr.Clear();
			tTable.bNoColumnOut = true;
			
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);
			tTable.AddColumnRaw(0, StringRS.GetString("Name"));
			tTable.AddColumnRaw(0, StringRS.GetString("Profession"));
			tTable.AddColumnRaw(0, StringRS.GetString("Age"));

			tTable.AddColumnRaw(1, Form1.Current_Client.tClient.GetName());
			tTable.AddColumnRaw(1, Form1.Current_Client.tClient.Gender());
			tTable.AddColumnRaw(1, Form1.Current_Client.tClient.GetAge());

			tTable.AddColumnRaw(2, StringRS.GetString("The_date"));
			tTable.AddColumnRaw(2, StringRS.GetString("Level_name"));
			tTable.AddColumnRaw(2, StringRS.GetString("Period_mary"));

			tTable.AddColumnRaw(3, Form1.Current_Session.GetDates());
			tTable.AddColumnRaw(3, Form1.Current_Session.GetLevelNames());
			tTable.AddColumnRaw(3, Form1.Current_Session.GetSessions());

			float fHRmin = tTable.MinimalColumnWidth(g, 0, printFont, idx);
			float fBefW = tTable.MinimalColumnWidth(g, 1, printFont, idx);
			float fAftW = tTable.MinimalColumnWidth(g, 2, printFont, idx);
			float fAftW2 = tTable.MinimalColumnWidth(g, 3, printFont, idx);
			
			int iX1 = MR.Left;
			int iX2 = iX1 + MR.Width/2;
			int iX3 = MR.Right;
			
			// Example: MR.Left 100, Width 600, idx 10, fHRmin 60 gives a midpoint of 400. Column 0
			// spans 120–190, column 1 spans 190–400, and column 2 starts at 420.
			tTable.SetColumnPos(0, (int)(iX1 + idx*2), (int)(iX1 + idx*3 + fHRmin));
			tTable.SetColumnPos(1, (int)(iX1 + idx*3 + fHRmin), (int)(iX2));
			tTable.SetColumnPos(2, (int)(iX2 + idx*2), (int)(iX2 + idx*3 + fAftW));
			tTable.SetColumnPos(3, (int)(iX2 + idx*3 + fAftW), (int)(iX3));
		}

		/// <summary>
		/// Draws one report page inside MarginBounds, using progress entries PageIndex*50 up to 50
		/// of them. All sizes derive from the measured size of "W" in printFont, so the layout
		/// scales with the font and the output device. Any exception abandons the rest of the page
		/// silently.
		/// </summary>
		public void Draw(System.Drawing.Graphics g, Rectangle MarginBounds, int PageIndex, bool bPrint)
		{
			try
			{
				float X = MarginBounds.Left;
				float Y = MarginBounds.Top;
				
				string Header = StringRS.GetString("Product_name")+" - "+StringRS.GetString("Session_protocol");
				float MaxChars = MarginBounds.Height/printFont.GetHeight(g);

				Size sz = g.MeasureString("W", printFont).ToSize();
				SizeF sz2 = g.MeasureString(Header, printFont);

				float CHar = sz.Height;
				float CWidth = sz.Width;

				// One fifth of a character's height or width serves as the inset between the outer
				// margin frame and the inner frame ARect.
				int CtI = (int)(CHar/5);
				int CwI = (int)(CWidth/5);

				Rectangle ARect = new Rectangle(MarginBounds.X + CwI, MarginBounds.Y + CwI, MarginBounds.Width - CwI*2, MarginBounds.Height - CtI*2);
				g.FillRectangle(Brushes.White, MarginBounds);
				
				g.DrawRectangle(Pens.Black, MarginBounds);

				g.DrawRectangle(Pens.Black, ARect);				

				Rectangle R = ARect;
				R.Size = new Size(R.Size.Width, (int)(CHar*2));
				
				PrintGraph.DrawMedStr(g, R, Header, headerFont); 
				
				Y += CHar*2;
				g.DrawLine(Pens.Black, ARect.Left, Y, ARect.Right, Y);
				
				tTable.bNoColumnOut = true;
				tTable.bVertEdge = false;

				CreateParamTable(g, CWidth, CHar, ref Y, ARect);
				tTable.DrawTable(g, CWidth, CHar, ref Y, ARect);

				// The space left below the table, minus two character heights kept for the footer,
				// is split equally among the four graphs.
				int GraphHeight = (int)((MarginBounds.Bottom - Y - CHar*2)/ 4.0f);

				Rectangle GR = ARect;
				
				GR.Location = new Point(ARect.Left, (int)Y);
				GR.Size = new Size(ARect.Width, GraphHeight);
				
				PrintGraph GHRT = new PrintGraph(g, StringRS.GetString("HRT"), GR, 50, 80, printFont, scaleFont, headerFont, CWidth, CHar);
				GHRT.DrawScale(g);
				
				GHRT.GridX = 5;
				// DrawGraph advances Y past the graph, so each following graph rectangle is placed
				// at the updated Y.
				GHRT.DrawGraph(g, CWidth, CHar, ref Y, 0, Color.Blue, 50);

				GR.Location = new Point(ARect.Left, (int)Y);
				GR.Size = new Size(ARect.Width, GraphHeight);
				
				float fVS1 = 0, fVS2 = 0, fD = 0;
				Draws.GetBandLevel(CSH.MainConfig.stSettings.PlayerLevel, ref fVS1, ref fVS2, ref fD);

				PrintGraph GD = new PrintGraph(g, StringRS.GetString("Velocity"), GR, 
					0, 120, printFont, scaleFont, headerFont, CWidth, CHar);				
				
				GD.GridX = 5;
				GD.DrawScale(g);

				
				GD.DrawGraph(g, CWidth, CHar, ref Y, 1, Color.DarkBlue, 50);

				GR.Location = new Point(ARect.Left, (int)Y);
				GR.Size = new Size(ARect.Width, GraphHeight);

				PrintGraph GD2 = new PrintGraph(g, StringRS.GetString("Capability"), GR, 
					0, 120, printFont, scaleFont, headerFont, CWidth, CHar);				
				
				GD2.GridX = 5;
				GD2.DrawScale(g);

				GD2.DrawGraph(g, CWidth, CHar, ref Y, 5, Color.DarkViolet, 50);

				GR.Location = new Point(ARect.Left, (int)Y);
				GR.Size = new Size(ARect.Width, GraphHeight);
				
				PrintGraph HD2 = new PrintGraph(g, StringRS.GetString("Sustainability"), GR, 
					0, 120, printFont, scaleFont, headerFont, CWidth, CHar);				
				
				HD2.GridX = 5;
				HD2.DrawScale(g);

				HD2.DrawGraph(g, CWidth, CHar, ref Y, 4, Color.DarkGreen, 50);

				#region Progress results
				tProgressDiagr Diagram = new tProgressDiagr();
				
				// Example: PageIndex 2 reads entries 100–149, or fewer when the list is shorter;
				// every graph receives the same slice.
				int Start = PageIndex*50, Range = Start + 50;
				ArrayList Arr = new ArrayList();
				Arr.Clear();
				for(int i = Start; (i < Form1.Current_Session.ProgressArr.Count) && (i < Range); i++)
				{
					tProgress pr = (tProgress)(Form1.Current_Session.ProgressArr[i]);
					GHRT.Add(pr.HRT);
					GD.Add(pr.RSA);
					GD2.Add(pr.Capability);
					HD2.Add(pr.Sustainability);
					
					Draws.GetBandLevel(pr.Difficulty, ref fVS1, ref fVS2, ref fD);

					Diagram.V1 = fVS1;
					Diagram.V2 = fVS2;
					Diagram.V3 = fD;

					Arr.Add(Diagram);
				}
				// A sweep of 50 matches the fifty entries per page, so one page spans the full
				// time axis.
				GHRT.SweepTime = GD.SweepTime = GD2.SweepTime = HD2.SweepTime = 50;
				GHRT.DrawTimeScale(g);
				GHRT.DrawProgress(g, 50, 0, Color.Blue);

				GD.DrawTimeScale(g);
				GD.DrawProgressDiagram(g, 50, Arr, bPrint);
				GD.DrawPlot(g);
				GD.DrawProgress(g, 50, 1, Color.DarkBlue);

				GD2.DrawTimeScale(g);
				GD2.DrawProgressDiagram(g, 50, Arr, bPrint);
				GD2.DrawPlot(g);
				GD2.DrawProgress(g, 50, 5, Color.DarkViolet);

				HD2.DrawTimeScale(g);
				HD2.DrawProgressDiagram(g, 50, Arr, bPrint);
				HD2.DrawPlot(g);
				HD2.DrawProgress(g, 50, 4, Color.DarkGreen);

				// The footer is anchored to the bottom of the inner frame rather than to the
				// running Y.
				Y = ARect.Bottom - CHar*2;

				Rectangle FR = ARect;
				string Footer = StringRS.GetString("Page");
				FR.Location = new Point(ARect.Left, (int)Y);
				FR.Size = new Size(ARect.Size.Width, (int)(CHar*2));
				
				PrintGraph.DrawMedStr(g, FR, Footer, scaleFont); 
				#endregion				
			}
			catch
			{}
		}


		/// <summary>
		/// Draws the current page, advances the counter, then decides whether another page follows.
		/// </summary>
		private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			// Hundredths of an inch as points scaled by 0.72, not GraphicsUnit.Display: Mono's
			// printer graphics (libgdiplus) place text in points under Display but lines in
			// hundredths.
			ev.Graphics.PageUnit = GraphicsUnit.Point;
			ev.Graphics.ScaleTransform(0.72f, 0.72f);
			ev.Graphics.DrawRectangle(Pens.Black, ev.MarginBounds);
			Draw(ev.Graphics, ev.MarginBounds, PrintPage, true);
			this.PrintPage++;
			// Example: 120 entries give a counter of 1 (50 < 120, more), then 2 (100 < 120, more),
			// then 3 (150 ≥ 120, stop), so three pages. An empty list still prints one page.
			if(PrintPage*50 >= Form1.Current_Session.ProgressArr.Count)
			{
				ev.HasMorePages = false;
			}
			else
			{
				ev.HasMorePages = true;		
			}
		}
		
	}
}
