/*
 * Draws a session report, with a header, a client/session table and four stacked graphs, either
 * into this form's client area or onto printed pages. SessionReport_Paint draws page 0 once Open
 * has set bOpen. Print runs a print dialog and hands pages to pd_PrintPage, which advances
 * PrintPage until the session's progress entries run out. Both paths call Draw, which rebuilds the
 * shared tTable and takes the entries for a page from Form1.Current_Session.ProgressArr in slices
 * of 50. SendCommand maps toolbar commands to printing or to page changes through GParent.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;



namespace lanvavik
{
	public class ViewReportSSH : BaseForm
	{
        private static StaticLog Log = new StaticLog("ViewReportSSH  1");

        /// <summary>
        /// Owning main form, used to switch pages in SendCommand and Cancel.
        /// </summary>
        public Form1 GParent;
        private ImageList CommandIm;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Gate for painting: SessionReport_Paint draws only while this is true, between Open and
		/// CloseForm.
		/// </summary>
		private bool bOpen;

		private static Color LowRSAColor = Color.FromArgb(255, 127, 127);
		private static Color MedRSAColor = Color.FromArgb(255, 127, 0);
		private static Color HighRSAColor = Color.FromArgb(255, 255, 127);
		private static Color SuperbRSAColor = Color.FromArgb(127, 255, 127);

		/// <summary>
		/// These fonts are static, so they are created once and shared by every instance; all use
		/// pixel units.
		/// </summary>
		private static Font headerFont = FontManager.CreateFont("Arial", Form1.GetPX(8), FontStyle.Bold,  GraphicsUnit.Pixel);
		private static Font printFont = FontManager.CreateFont("Arial", Form1.GetPX(8),  GraphicsUnit.Pixel);
		private static Font scaleFont = FontManager.CreateFont("Arial", Form1.GetPX(7), GraphicsUnit.Pixel);

		/// <summary>
		/// Zero-based index of the next page to print, shared between Print, which resets it, and
		/// pd_PrintPage, which advances it.
		/// </summary>
		private int PrintPage;
		/// <summary>
		/// A single table object reused by every Draw call; CreateParamTable clears and refills its
		/// columns each time, so drawing never piles up rows from earlier pages.
		/// </summary>
		private Table tTable = new Table(StringRS.GetString(StringID.ID_SESSION_REPORT), printFont, headerFont);

		public ViewReportSSH()
		{
			InitializeComponent();

			InitializeMyComponent();

			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SessionReport_Paint);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer container, which owns the CommandIm
			// image list.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(lanvavik.SessionReport));
			this.CommandIm = new System.Windows.Forms.ImageList(this.components);

			this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.CommandIm.ImageSize = new System.Drawing.Size(16, 16);
			this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
			this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(776, 552);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SessionReport";
			this.Text = "Trainee";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Trainee_Load);

		}
		#endregion

		private void InitializeMyComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(lanvavik.Form1));
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
		private void Trainee_Load(object sender, System.EventArgs e)
		{}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{}

		private void Cancel()
		{
			if(GParent != null)
				GParent.SetPreviousPage();
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{}

		/// <summary>
		/// Commands not listed, including ID_CHANGE_SESSION and ID_VIEW_HISTORY_REPORT, are ignored
		/// here.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			switch(Command)
			{
				case tCommands.ID_PRINT_REPORT:
					Print();
					break;
				case tCommands.ID_VIEW_HISTORY:
					GParent.SetPage(tScreen.VIEWHISTORY_PAGE);
                    break;
                case tCommands.ID_VIEW_HISTORY2:
                    GParent.SetPage(tScreen.VIEWHISTORY2_PAGE);
                    break;
                case tCommands.ID_GO_BACK:
					GParent.SetPage(tScreen.SELECTSESSION_PAGE);
					break;
				case tCommands.ID_CHANGE_SESSION:
				case tCommands.ID_VIEW_HISTORY_REPORT:
					break;
			}
		}


		void RecalcLayout()
		{
			// Draw derives its whole layout from the current client rectangle, so a repaint is
			// enough to re-lay the report.
			this.Invalidate();
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			Rectangle Rect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
			// Invalidating after the base resize makes the next Paint use the new client size.
			RecalcLayout();
		}

		private void LoadData(int ID)
		{
			DataDB db = new DataDB();
			DataDB.stData stData = new DataDB.stData(0);
			db.GetRecord(ID, ref stData);
			Draws.SetHRTFiltr(CSH.MainConfig.stSettings.HRTFiltr?1:0);
			Draws.InitOffline();
			for(int i = 0; i < stData.RR.LongLength; i++)
				Draws.SendRR((int)stData.RR[i]);
			for(int i = 0; i < stData.ECG.LongLength; i++)
				Draws.SendBR(stData.ECG[i]);
			for(int i = 0; i < stData.QRS.LongLength; i++)
				Draws.SendTm(stData.QRS[i]);
            if (Form1.bUseBreath && stData.Resp != null && stData.bRespExist)
            {
                Form1.Current_Session.MedianFilter(ref stData.Resp);
                for (int i = 0; i < stData.Resp.LongLength; i++)
                    Draws.SendResp(stData.Resp[i]);
            }
			Draws.OfflineRecalc(stData.Window, stData.PartType);
		}

		public void Open()
		{
			bOpen = true;
			// Forces a Paint so the report appears as soon as it is opened.
			this.Invalidate();
		}

		public void CloseForm(ref bool bRet)
		{
			// Later Paint events draw nothing; bRet is left unchanged.
			bOpen = false;
		}

		void Print()
		{
			try
			{
				PrintDocument pd = new PrintDocument();
				PrintDialog dialog = new PrintDialog ();
				dialog.PrinterSettings = new PrinterSettings ();

				pd.DefaultPageSettings.Landscape = false;
				dialog.Document = pd;
				if (dialog.ShowDialog () == DialogResult.OK) 
				{
					// Reset so each print job starts from the first slice of 50 progress entries.
					PrintPage = 0;
					// The page handler is attached only after the user confirms the dialog;
					// pd.Print then raises it once per page while HasMorePages stays true.
					pd.PrintPage += new PrintPageEventHandler (this.pd_PrintPage);
					pd.Print ();
				}
				
				dialog.Dispose ();
				pd.Dispose();
				pd = null;
			}
			catch{}
		}

		private void CreateTable(Graphics g, float idwidth, float idheight, ref float topMargin, Rectangle MR)
		{
			tTable.ColArr.Clear();
			tTable.AddColumn(StringRS.GetString(StringID.ID_SESSION_RESULTS), false);
			tTable.AddColumn(StringRS.GetString(StringID.ID_MOTIVATION), true);
			tTable.AddColumn(StringRS.GetString(StringID.ID_CAPABILITY), true);
			tTable.AddColumn(StringRS.GetString(StringID.ID_SUSTAINABILITY), true);
			tTable.AddColumnRaw(0, StringRS.GetString(StringID.ID_SESSION_RESULTS));
			tTable.AddColumnRaw(0, StringRS.GetString(StringID.ID_MHR));
			tTable.AddColumnRaw(0, StringRS.GetString(StringID.ID_ACH_SCORE));
			tTable.AddColumnRaw(0, StringRS.GetString(StringID.ID_CONSISTENCY));
			tTable.AddColumnRaw(0, StringRS.GetString(StringID.ID_PEAK_POWER));
			tTable.AddColumnRaw(1, StringRS.GetString(StringID.ID_MEDIUM));
			tTable.AddColumnRaw(1, StringRS.GetString(StringID.ID_HIGH));
			tTable.AddColumnRaw(1, StringRS.GetString(StringID.ID_HIGH));
			tTable.AddColumnRaw(1, StringRS.GetString(StringID.ID_SUPERB));
			tTable.AddColumnRaw(1, StringRS.GetString(StringID.ID_EXCELLENT));
			tTable.AddColumnRaw(2, Form1.Current_Session.GetMHRT().ToString());
			tTable.AddColumnRaw(2, Form1.Current_Session.GetAchScore().ToString());
			tTable.AddColumnRaw(2, Form1.Current_Session.GetConsistency().ToString());
			tTable.AddColumnRaw(2, Form1.Current_Session.GetRegPower().ToString());
			tTable.AddColumnRaw(2, Form1.Current_Session.GetPacerRate().ToString());
			float wd1 = tTable.MinimalColumnWidth(g, 0, printFont, idwidth);
			float wd2 = tTable.MinimalColumnWidth(g, 1, printFont, idwidth);
			float wd3 = tTable.MinimalColumnWidth(g, 2, printFont, idwidth);
			float wd4 = tTable.MinimalColumnWidth(g, 3, printFont, idwidth);
			int Left   = MR.Left;
			int Middle = Left + MR.Width / 2;
			int Right  = MR.Right;
			tTable.SetColumnPos(0, (int)(Left + idwidth * 2), (int)(Middle - wd2));
			tTable.SetColumnPos(1, (int)(Middle - wd2), Middle);
			tTable.SetColumnPos(2, Middle, (int)(Middle+wd3));
			tTable.SetColumnPos(3, (int)(Middle + wd3), Right);
		}
		private void CreateParamTable(Graphics g, float idwidth, float idheight, ref float topMargin, Rectangle MR)
		{
			tTable.ColArr.Clear();
			// Set here as well as in Draw before this call, so the flag holds whichever caller
			// builds the table.
			tTable.bNoColumnOut = true;
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);
			tTable.AddColumn("", false);
			// Column 0 holds labels and column 1 the client's values; columns 2 and 3 repeat that
			// pattern for the session's date, level and session.
			tTable.AddColumnRaw(0, StringRS.GetString(StringID.ID_NAME));
			tTable.AddColumnRaw(0, StringRS.GetString(StringID.ID_GENDER));
			tTable.AddColumnRaw(0, StringRS.GetString(StringID.ID_AGE));
			tTable.AddColumnRaw(1, Form1.Current_Client.tClient.GetName());
			tTable.AddColumnRaw(1, Form1.Current_Client.tClient.Gender());
			tTable.AddColumnRaw(1, Form1.Current_Client.tClient.GetAge());
			tTable.AddColumnRaw(2, StringRS.GetString(StringID.ID_DATE));
			tTable.AddColumnRaw(2, StringRS.GetString(StringID.ID_LEVEL));
			tTable.AddColumnRaw(2, StringRS.GetString(StringID.ID_SESSION));
			tTable.AddColumnRaw(3, Form1.Current_Session.GetDates());
			tTable.AddColumnRaw(3, Form1.Current_Session.GetLevelNames());
			tTable.AddColumnRaw(3, Form1.Current_Session.GetSessions());
			// Minimal widths sized with printFont drive the column edges below; only wd1 and wd3
			// are used.
			float wd1 = tTable.MinimalColumnWidth(g, 0, printFont, idwidth);
			float wd2 = tTable.MinimalColumnWidth(g, 1, printFont, idwidth);
			float wd3 = tTable.MinimalColumnWidth(g, 2, printFont, idwidth);
			float wd4 = tTable.MinimalColumnWidth(g, 3, printFont, idwidth);

			int Left   = MR.Left;
			int Middle = Left + MR.Width / 2;
			int Right  = MR.Right;
			// The left half holds columns 0 and 1 and the right half columns 2 and 3, each
			// starting two character widths in; e.g. Left 10, Width 700, idwidth 10, wd1 60 gives
			// Middle 360, column 0 from 30 to 100 and column 1 from 100 to 360.
			tTable.SetColumnPos(0, (int)(Left + idwidth * 2),  (int)(Left + idwidth * 3 + wd1));
			tTable.SetColumnPos(1, (int)(Left + idwidth * 3 + wd1),  Middle);
			tTable.SetColumnPos(2, (int)(Middle + idwidth * 2),  (int)(Middle + idwidth * 3 + wd3));
			tTable.SetColumnPos(3, (int)(Middle + idwidth * 3 + wd3), Right);
		}

        private void Draw(Graphics g, Rectangle MarginBounds, int PageIndex, bool bPrint)
        {
            try
            {
                int Left = MarginBounds.Left;
                float Top = MarginBounds.Top;
                string hstr = StringRS.GetString(StringID.ID_APPLICATION_TITLE) + " - " + StringRS.GetString(StringID.ID_SSH_REPORT);
                // A width and height measured from "W" serve as the layout units: cx for
                // horizontal offsets and ch for line height.
                float iCount = MarginBounds.Height / printFont.GetHeight(g);
                Size size = g.MeasureString("W", printFont).ToSize();
                Size hsize = g.MeasureString(hstr, printFont).ToSize();
                float ch = size.Height;
                float cx = size.Width;
                // Insets of a fifth of a character separate the outer margin frame from the inner
                // frame Rect.
                int vY = (int)(ch / 5);
                int vX = (int)(cx / 5);


                Rectangle Rect = new Rectangle(MarginBounds.X + vX, MarginBounds.Y + vX, MarginBounds.Width - vX * 2, MarginBounds.Height - vY * 2);

                g.FillRectangle(Brushes.White, MarginBounds);
                g.DrawRectangle(Pens.Black, MarginBounds);
                g.DrawRectangle(Pens.Black, Rect);

                Rectangle tRect = Rect;
                tRect.Size = new Size(tRect.Size.Width, (int)(ch * 2));

                PrintGraph.DrawMedStr(g, tRect, hstr, headerFont);
                // Top is the running vertical cursor: the header takes two lines, then the table
                // and each graph move it down through their ref parameters.
                Top += ch * 2f;
                g.DrawLine(Pens.Black, Rect.Left, Top, Rect.Right, Top);
                tTable.bNoColumnOut = true;
                tTable.bVertEdge = false;
                CreateParamTable(g, cx, ch, ref Top, Rect);
                tTable.DrawTable(g, cx, ch, ref Top, Rect);

                // Height left below the table, minus two lines kept for the footer, is shared
                // equally by the four graphs; e.g. Bottom 1000, Top 300, ch 20 gives (1000 - 300 -
                // 40) / 4 = 165 each.
                int GraphHeight = (int)((MarginBounds.Bottom - Top - ch * 2) / 4);
                Rectangle GRect = Rect;
                GRect.Location = new Point(Rect.Left, (int)Top);
                GRect.Size = new Size(Rect.Width, GraphHeight);
                PrintGraph HGraph = new PrintGraph(g, StringRS.GetString(StringID.ID_HEART_RATE_POWER), GRect, 50f, 80f, printFont, scaleFont, headerFont, cx, ch);
                HGraph.DrawScale(g);
                HGraph.GridX = 5;
                HGraph.DrawGraph(g, cx, ch, ref Top, 0, Color.Blue, 50);

                GRect = Rect;
                GRect.Location = new Point(Rect.Left, (int)Top);
                GRect.Size = new Size(Rect.Width, GraphHeight);
                float Low = 0, Med = 0, High = 0;
                Draws.GetBandLevel(CSH.MainConfig.stSettings.PlayerLevel, ref Low, ref Med, ref High);
                PrintGraph RTGraph = new PrintGraph(g, StringRS.GetString(StringID.ID_RSA), GRect, 0, 120f, printFont, scaleFont, headerFont, cx, ch);
                RTGraph.GridX = 5;
                RTGraph.DrawScale(g);
                RTGraph.DrawGraph(g, cx, ch, ref Top, 1, Color.DarkBlue, 50);

                GRect = Rect;
                GRect.Location = new Point(Rect.Left, (int)Top);
                GRect.Size = new Size(Rect.Width, GraphHeight);
                PrintGraph CapGraph = new PrintGraph(g, StringRS.GetString(StringID.ID_CAP_GRAPH), GRect, 0, 120f, printFont, scaleFont, headerFont, cx, ch);
                CapGraph.GridX = 5;
                CapGraph.DrawScale(g);
                CapGraph.DrawGraph(g, cx, ch, ref Top, 5, Color.DarkViolet, 50);

                GRect = Rect;
                GRect.Location = new Point(Rect.Left, (int)Top);
                GRect.Size = new Size(Rect.Width, GraphHeight);
                PrintGraph SusGraph = new PrintGraph(g, StringRS.GetString(StringID.ID_SUSTAIN_GRAPH), GRect, 0, 120f, printFont, scaleFont, headerFont, cx, ch);
                SusGraph.GridX = 5;
                SusGraph.DrawScale(g);
                SusGraph.DrawGraph(g, cx, ch, ref Top, 4, Color.DarkGreen, 50);

                tProgressDiagr Diagram = new tProgressDiagr();
                // Each page shows a slice of 50 progress entries; e.g. PageIndex 2 covers entries
                // 100 to 149, ending early if ProgressArr is shorter.
                int Start = PageIndex * 50;
                int End = Start + 50;
                ArrayList ProgressDiagram = new ArrayList();
                ProgressDiagram.Clear();
                for (int i = Start; i < Form1.Current_Session.ProgressArr.Count && i < End; i++)
                {
                    tProgress pr = (tProgress)Form1.Current_Session.ProgressArr[i];
                    HGraph.Add(pr.HRT);
                    RTGraph.Add(pr.RSA);
                    CapGraph.Add(pr.Capability);
                    SusGraph.Add(pr.Sustainability);

                    // Band levels come from each entry's own Difficulty, so the diagram behind the
                    // graphs follows the difficulty of each point.
                    Draws.GetBandLevel(pr.Difficulty, ref Low, ref Med, ref High);
					Diagram.V1 = Low;
					Diagram.V2 = Med; 
					Diagram.V3 = High;
					ProgressDiagram.Add(Diagram);
				}
				HGraph.SweepTime = 50;
				RTGraph.SweepTime = 50;
				CapGraph.SweepTime = 50;
				SusGraph.SweepTime = 50;
				HGraph.DrawTimeScale(g);
				HGraph.DrawProgress(g, 50, 0, Color.Blue);
				RTGraph.DrawTimeScale(g);
				// The diagram is drawn before DrawPlot and DrawProgress, so in GDI+ paint order
				// the plotted lines land on top of it.
				RTGraph.DrawProgressDiagram(g, 50, ProgressDiagram, bPrint);
				RTGraph.DrawPlot(g);
				RTGraph.DrawProgress(g, 50, 1, Color.DarkBlue);
				CapGraph.DrawTimeScale(g);
				CapGraph.DrawProgressDiagram(g, 50, ProgressDiagram, bPrint);
				CapGraph.DrawPlot(g);
				CapGraph.DrawProgress(g, 50, 5, Color.DarkViolet);
				SusGraph.DrawTimeScale(g);
				SusGraph.DrawProgressDiagram(g, 50, ProgressDiagram, bPrint);
				SusGraph.DrawPlot(g);
				SusGraph.DrawProgress(g, 50, 4, Color.DarkGreen);

				// The footer is anchored to the bottom of the inner frame, not to the cursor, so
				// it sits in the two lines kept free by GraphHeight.
				Top = Rect.Bottom - ch * 2;

				Rectangle Rect2 = Rect;
				string str2 = StringRS.GetString(StringID.ID_SESSION_PROGRESS);
				Rect2.Location = new Point(Rect.Left, (int) Top);
				Rect2.Size = new Size(Rect.Size.Width, (int)(ch * 2));
				PrintGraph.DrawMedStr(g, Rect2, str2, scaleFont);
			}
			catch{}
		}

		private void pd_PrintPage(object sender, PrintPageEventArgs ev)
		{
			// Hundredths of an inch as points scaled by 0.72, not GraphicsUnit.Display: Mono's
			// printer graphics (libgdiplus) place text in points under Display but lines in
			// hundredths.
			ev.Graphics.PageUnit = GraphicsUnit.Point;
			// One point is 1/72 inch, so 0.72 points equal one hundredth of an inch; a margin of
			// 100 in MarginBounds comes out as 72 points, which is one inch.
			ev.Graphics.ScaleTransform(0.72f, 0.72f);
			Draw(ev.Graphics, ev.MarginBounds, PrintPage, true); 
			PrintPage++;
			// Stops once the pages printed cover the entry count; e.g. 120 entries stop after
			// PrintPage reaches 3, giving pages 0, 1 and 2.
			if((PrintPage*50) > Form1.Current_Session.ProgressArr.Count)
				ev.HasMorePages = false;
			else
				ev.HasMorePages = true;
		}

		private void SessionReport_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Only page 0 is shown on screen; further pages exist only when printing.
			if(bOpen)
			{
                Rectangle Rect = this.ClientRectangle;
				Size size = e.Graphics.MeasureString("W", printFont).ToSize();
				int cx = size.Width;
				int ch = size.Height;
				// The client rectangle is shrunk by four character widths and two heights and
				// shifted one character right and down, leaving margins of cx on the left, 3cx on
				// the right and ch above and below; e.g. 776x552 with cx 10 and ch 14 gives (10,
				// 14, 736, 524).
				Rect.Size = new Size(Rect.Width - cx * 4, Rect.Height - ch * 2);
				Rect.Offset(cx, ch);

				Draw(e.Graphics, Rect, 0, false);
			}
		}

		private void pd_QueryPageSettings(object sender, System.Drawing.Printing.QueryPageSettingsEventArgs e)
		{

		}
	}
}
