/*
 * Renders a session report, made of a client and session parameter table and four stacked progress
 * graphs, both on screen and on paper through one shared Draw routine. On screen the form is
 * borderless and top-most, and it paints only while opened, drawing the first block of 50 progress
 * entries into an inset client area. Printing shows a print dialog, then the PrintPage handler
 * draws one block of 50 entries per page and asks for more pages until the session's progress list
 * runs out. Navigation commands are forwarded to the parent form, and LoadData streams a stored
 * record into the static Draws engine in a fixed order. All table layout goes through the single
 * shared tTable, which is cleared and refilled before each draw.
 */
namespace lanvavik
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
    using System.Drawing.Printing;

    /// <summary>
    /// Summary description for ViewReport.
    /// </summary>
    public class ViewReport : BaseForm
	{
        private static StaticLog Log = new StaticLog("ViewReport 1");



        #region Properties
        private ImageList CommandIm;

		/// <summary>
		/// Parent form used for page switching; Cancel skips navigation when it is null, while
		/// SendCommand calls it directly.
		/// </summary>
		public Form1 GParent; 
        #endregion
        #region DeclareForms
        #endregion
        #region Constructors
        #endregion
        #region Destroy
        #endregion
        #region OuterFunctions
        #endregion
        #region Event handlers

        #endregion
        #region InnerFunctions
        #endregion
        #region Auxilare
        #endregion
        #region Interface
        #endregion
        #region Packets
        #endregion
        #region publicFunctions


        #endregion
        #region Trash

        #endregion
        #region FormStuff

        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Gates painting: Open sets it and CloseForm clears it, and while it is false the Paint
        /// handler draws nothing.
        /// </summary>
        private bool bOpen;

        /// <summary>
        /// Fill colours handed in this order to DrawProgressDiagram for the RSA graph's four bands.
        /// </summary>
        static Color LowRSAColor = Color.FromArgb(255, 127, 127);
        static Color MedRSAColor = Color.FromArgb(255, 127, 0);
        static Color HighRSAColor = Color.FromArgb(255, 255, 127);
        static Color SuperbRSAColor = Color.FromArgb(127, 255, 127);


        /// <summary>
        /// The Paint handler is attached here in code rather than in InitializeComponent, so screen
        /// drawing always goes through SessionReport_Paint.
        /// </summary>
        public ViewReport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeMyComponent();
			Paint += new System.Windows.Forms.PaintEventHandler(this.SessionReport_Paint);
		
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SessionReport));
			this.CommandIm = new ImageList(this.components);
		

			// 
			// CommandIm
			// 
			this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.CommandIm.ImageSize = new System.Drawing.Size(16, 16);
			this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
			this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// SessionReport
			// 
    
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));


			this.SuspendLayout();


			this.ResumeLayout(false);

		}

		
		private void Trainee_Load(object sender, System.EventArgs e)
		{
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		

		/// <summary>
		/// Returns to the parent's previous page, and does nothing when no parent is attached.
		/// </summary>
		private void Cancel()
		{
			if (GParent != null)
            {
                GParent.SetPreviousPage();
            }
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// Maps a toolbar command to navigation, printing or note editing; commands not listed fall
		/// through and are ignored.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
           switch (Command)
			{
				case tCommands.ID_GO_BACK:
                    GParent.SetPage(tScreen.SELECTSESSION_PAGE);
                    break;		
                case tCommands.ID_PRINT_REPORT:
                    Print();
                    break;
                case tCommands.ID_VIEW_HISTORY:
                    GParent.SetPage(tScreen.VIEWHISTORY_PAGE);
                    break;
                case tCommands.ID_VIEW_HISTORY2:
                    GParent.SetPage(tScreen.VIEWHISTORY2_PAGE);
                    break;
                case tCommands.ID_EDIT_NOTE:
                    EditNotes();    
                    break;
            }	
		}

		/// <summary>
		/// Layout is computed inside Draw from the current client rectangle, so invalidating is
		/// enough to re-lay out everything on the next Paint.
		/// </summary>
		private void RecalcLayout()
		{
			Invalidate();
		}


		/// <summary>
		/// Every resize forces a full repaint through RecalcLayout, so the report always fits the
		/// new client size.
		/// </summary>
		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
		

			Rectangle displayRectangle = new Rectangle(0, 0, 
				Size.Width, Size.Height);
		

			RecalcLayout();
		}


		/// <summary>
		/// Reads record ID into a fresh stData, sets the HRT filter flag (1 when the setting is on,
		/// else 0), and calls InitOffline before any samples are sent. It then sends RR, ECG, QRS
		/// and optionally respiration samples, and finishes with OfflineRecalc using the record's
		/// window and part type. OfflineRecalc must come last so it sees every sample.
		/// </summary>
		private void LoadData(int ID)
		{
            DataDB db = new DataDB();
            DataDB.stData data = new DataDB.stData(0);
            db.GetRecord(ID, ref data);
            
            Draws.SetHRTFiltr(CSH.MainConfig.stSettings.HRTFiltr? 1: 0);


			Draws.InitOffline();
			// RR values are narrowed to int before sending.
			for (int i = 0; i < data.RR.GetLongLength(0); i++)
				Draws.SendRR((int) data.RR[i]);

			for (int j = 0; j < data.ECG.GetLongLength(0); j++) 
			{
				Draws.SendBR(data.ECG[j]);
			}

			for (int j = 0; j < data.QRS.GetLongLength(0); j++) 
			{
				Draws.SendTm(data.QRS[j]);
			}

			// Respiration is sent only when breathing is enabled globally, the array exists and
			// the record flags it present. The array is median-filtered in place via ref before
			// its samples are streamed.
			if (Form1.bUseBreath && data.Resp != null && data.bRespExist)
			{
				Form1.Current_Session.MedianFilter(ref data.Resp);
				for (int i = 0; i < data.Resp.GetLongLength(0); i++)
					Draws.SendResp(data.Resp[i]);
			}
			Draws.OfflineRecalc(data.Window, data.PartType);
		}


		public void Open()
		{
			bOpen = true;
            Invalidate();
		}

		/// <summary>
		/// Only clears the open flag; bRet is left as the caller passed it.
		/// </summary>
		public void CloseForm(ref bool bRet)
		{
			bOpen = false;
		}

         
        /// <summary>
        /// Shows a printer dialog for a portrait document and prints only when the user confirms.
        /// Any exception from the dialog or the print job is caught and dropped, so a failed print
        /// returns silently.
        /// </summary>
        private void Print() 
        {  
            try 
            {
                PrintDocument pd = new PrintDocument();

                PrintDialog printDialog = new PrintDialog();
                PrinterSettings printerSettings = new PrinterSettings();
                
                printDialog.PrinterSettings = printerSettings;
                // The Document property may also be set in the 
                // properties of the PrintDialog in properties
                // in Visual Studio.
                pd.DefaultPageSettings.Landscape = false;
                printDialog.Document = pd;

                if (printDialog.ShowDialog() == DialogResult.OK) 
                {
                    // Pagination restarts at the first block of 50 entries on each print job,
                    // because pd_PrintPage reads and advances this counter.
                    PrintPage = 0;
                    pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);

                    pd.Print();
                }
                printDialog.Dispose();
                pd.Dispose();
                pd = null;
            } 
            catch 
            { 
            }


        }

        /// <summary>
        /// Zero-based index of the page being printed; page N covers progress entries N*50 through
        /// N*50+49.
        /// </summary>
        int PrintPage;
        /// <summary>
        /// Static fonts sized through Form1.GetPX in pixel units and shared by every instance for
        /// both screen and print output.
        /// </summary>
        static Font headerFont = FontManager.CreateFont("Arial", Form1.GetPX(8), FontStyle.Bold, GraphicsUnit.Pixel);
        static Font printFont = FontManager.CreateFont("Arial", Form1.GetPX( 8), GraphicsUnit.Pixel);
        static Font scaleFont = FontManager.CreateFont("Arial", Form1.GetPX(7), GraphicsUnit.Pixel);

/// <summary>
/// One table object reused by every layout; each Create method clears its columns before refilling
/// them.
/// </summary>
Table tTable = new Table(StringRS.GetString( StringID.IDS_PATIENT_TREATMENT),printFont, headerFont);

        /// <summary>
        /// Builds a four-column table. Columns 0 and 1 hold label text, column 2 holds the current
        /// session's values, and column 3 gets no cells. Columns 0 and 1 meet a measured width
        /// short of the midpoint, and column 2 spans its measured width right of it. For example,
        /// left 100, width 600, idx 10, w1 80 and w2 60 give columns 120–320, 320–400, 400–460 and
        /// 460–700.
        /// </summary>
        private void CreateTable(Graphics g, float idx, float idy, 
                 ref float topMargin, Rectangle MR)
        {

            tTable.ColArr.Clear();
            tTable.AddColumn(StringRS.GetString( StringID.IDS_CLIENT), false);
            tTable.AddColumn(StringRS.GetString( StringID.IDS_TOTAL), true);
            tTable.AddColumn(StringRS.GetString( StringID.IDS_MID),true);
            tTable.AddColumn(StringRS.GetString( StringID.IDS_MAX),true);
            
            tTable.AddColumnRaw(0, StringRS.GetString( StringID.IDS_CLIENT) );
            tTable.AddColumnRaw(0, StringRS.GetString( StringID.IDS_SAMPLE_TIME ) );
            tTable.AddColumnRaw(0, StringRS.GetString( StringID.IDS_MHRT ));
            tTable.AddColumnRaw(0, StringRS.GetString( StringID.IDS_ACH_SCORE));
            tTable.AddColumnRaw(0, StringRS.GetString( StringID.IDS_CONSISTANCY));

            tTable.AddColumnRaw(1, StringRS.GetString( StringID.IDS_DURATION  ));
            tTable.AddColumnRaw(1, StringRS.GetString( StringID.IDS_MID_VALUE ));
            tTable.AddColumnRaw(1, StringRS.GetString( StringID.IDS_MID_VALUE ));
            tTable.AddColumnRaw(1, StringRS.GetString( StringID.IDS_TOTAL_SCORE ));
            tTable.AddColumnRaw(1, StringRS.GetString( StringID.IDS_REGENERATION));
            

            tTable.AddColumnRaw(2, Form1.Current_Session.GetMHRT().ToString());
            tTable.AddColumnRaw(2, Form1.Current_Session.GetAchScore().ToString());
            tTable.AddColumnRaw(2, Form1.Current_Session.GetConsistency().ToString());
            tTable.AddColumnRaw(2, Form1.Current_Session.GetRegPower().ToString());
            tTable.AddColumnRaw(2, Form1.Current_Session.GetPacerRate().ToString());

            
            
            float w = tTable.MinimalColumnWidth(g, 0, printFont, idx);
            float w1 = tTable.MinimalColumnWidth(g, 1, printFont, idx);
            float w2 = tTable.MinimalColumnWidth(g, 2, printFont, idx);
            float w3 = tTable.MinimalColumnWidth(g, 3, printFont, idx);
            
            int leftX = MR.Left;
            int rightX = leftX + MR.Width / 2;
            int maxX = MR.Right;
            
            tTable.SetColumnPos(0, (int)(leftX + idx * 2) , (int)(rightX - w1 ) );
			
			tTable.SetColumnPos(1,  (int)(rightX - w1 ),  	rightX);
			tTable.SetColumnPos(2,  rightX,   (int)(rightX + w2));
			tTable.SetColumnPos(3,  (int)(rightX + w2),  			maxX);
            
		}
        /// <summary>
        /// Builds the header table: labels in columns 0 and 2, client name, gender and age in
        /// column 1, and session dates, levels and sessions in column 3. For example, left 100,
        /// width 600, idx 10, w 50 and w2 90 give columns 120–180, 180–400, 420–520 and 520–700, so
        /// each value column starts just past its label column's measured width.
        /// </summary>
        private void CreateParamTable(Graphics g, float idx, float idy,
                 ref float topMargin, Rectangle MR)
        {
			
            tTable.ColArr.Clear();
            tTable.bNoColumnOut = true;            
            tTable.AddColumn("", false);
            tTable.AddColumn("", false);
            tTable.AddColumn("", false);
            tTable.AddColumn("", false);

            tTable.AddColumnRaw(0, StringRS.GetString( StringID.IDS_NAME));
            tTable.AddColumnRaw(0, StringRS.GetString( StringID.IDS_GENDER ));
            tTable.AddColumnRaw(0, StringRS.GetString( StringID.IDS_AGE ));

            tTable.AddColumnRaw(1, Form1.Current_Client.tClient.GetName() );
            tTable.AddColumnRaw(1, Form1.Current_Client.tClient.Gender() );
            tTable.AddColumnRaw(1, Form1.Current_Client.tClient.GetAge());

            tTable.AddColumnRaw(2, StringRS.GetString( StringID.IDS_SESSION_DATE));
            tTable.AddColumnRaw(2, StringRS.GetString( StringID.IDS_LEVEL ));
            tTable.AddColumnRaw(2, StringRS.GetString( StringID.IDS_SESSIONS) );

            tTable.AddColumnRaw(3, Form1.Current_Session.GetDates());
            tTable.AddColumnRaw(3, Form1.Current_Session.GetLevelNames());
            tTable.AddColumnRaw(3, Form1.Current_Session.GetSessions());


            float w = tTable.MinimalColumnWidth(g, 0, printFont, idx);
            float w1 = tTable.MinimalColumnWidth(g, 1, printFont, idx);
            float w2 = tTable.MinimalColumnWidth(g, 2, printFont, idx);
            float w3 = tTable.MinimalColumnWidth(g, 3, printFont, idx);
            
            int leftX = MR.Left;
            int rightX = leftX + MR.Width / 2;
            int maxX = MR.Right;

            tTable.SetColumnPos(0, (int)(leftX + idx*2), (int)(leftX + idx * 3 + w));
			
			tTable.SetColumnPos(1, (int)(leftX + idx * 3 + w), rightX);
			tTable.SetColumnPos(2, (int)(rightX + idx * 2), (int)(rightX + idx * 3 +w2));
			tTable.SetColumnPos(3, (int)(rightX + idx * 3 + w2),  maxX);

		}



        /// <summary>
        /// Draws one report page into MarginBounds: a framed title, a line, the parameter table,
        /// four graphs filled from entries PageIndex*50 to PageIndex*50+49, and a time caption at
        /// the bottom. Any exception during drawing is caught, and the page is left as far as it
        /// got.
        /// </summary>
        private void Draw(Graphics g, Rectangle MarginBounds, int PageIndex)
        {

            try
            {

                float posY = MarginBounds.Top;
                string titleStr = StringRS.GetString( StringID.IDS_APP_NAME) + " - " + StringRS.GetString( StringID.IDS_SESSION_REPORT);
                // height of one line
                float height = printFont.GetHeight(g);

                // The size of a "W" in the print font is the unit for all spacing on the page.
                Size size = g.MeasureString("W", printFont).ToSize(); ;

                Size titleSZ = g.MeasureString(titleStr, printFont).ToSize();

                float hfChar = size.Height;
                float wdChar = size.Width;

                // Insets are a fifth of the character size; for example, a 10×15 "W" gives
                // sidePage 2 and topPage 3.
                int topPage = (int)(hfChar / 5);
                int sidePage = (int)(wdChar / 5);

                Rectangle workRectangle = new Rectangle(MarginBounds.X + sidePage,
                    MarginBounds.Y + sidePage,
                    MarginBounds.Width - sidePage * 2,
                    MarginBounds.Height - topPage * 2);

                // The page is cleared to white first, so the frames and content never sit over
                // stale output.
                g.FillRectangle(Brushes.White, MarginBounds);
                g.DrawRectangle(Pens.Black, MarginBounds);
                g.DrawRectangle(Pens.Black, workRectangle);

                Rectangle dateRect = workRectangle;
                dateRect.Size = new Size(dateRect.Size.Width, (int)(hfChar * 2));

                PrintGraph.DrawMedStr(g, dateRect, titleStr, headerFont);

                // The title takes a band two character heights tall, and posY moves below it for
                // the divider line.
                posY += (hfChar * 2);

                g.DrawLine(Pens.Black, workRectangle.Left, posY, workRectangle.Right, posY);

                tTable.bNoColumnOut = true;
                tTable.bVertEdge = false;

                // The table is rebuilt before drawing because tTable is shared, and DrawTable
                // advances posY by ref past its rows.
                CreateParamTable(g, wdChar, hfChar, ref posY,
                   workRectangle);
                tTable.DrawTable(g, wdChar, hfChar, ref posY,
                   workRectangle);



                // Splits the height left below the table, minus two lines reserved for the time
                // caption, among the four graphs. For example, bottom 1000, posY 200 and hfChar 15
                // give (1000 − 200 − 30) / 4 = 192.
                int MR_Height = (int)((MarginBounds.Bottom - posY - hfChar * 2) / 4);

                Rectangle GraphOne = workRectangle;

                GraphOne.Location = new Point(workRectangle.Left, (int)posY);
                GraphOne.Size = new Size(workRectangle.Width, MR_Height);

                // Each graph starts at the current posY, and DrawGraph advances posY by ref so the
                // next graph stacks directly below it.
                PrintGraph grMHRT = new PrintGraph(g, StringRS.GetString( StringID.IDS_MHRT_DIAGR), 
               		GraphOne, 50.0f, 80.0f, printFont, scaleFont, headerFont, wdChar, hfChar);
                grMHRT.DrawScale(g);
                grMHRT.GridX = 5;
                grMHRT.DrawGraph(g, wdChar, hfChar, ref posY, 0, Color.Blue, 50);

                Rectangle GraphTwo = workRectangle;

                GraphTwo.Location = new Point(workRectangle.Left, (int)posY);
                GraphTwo.Size = new Size(workRectangle.Width, MR_Height);

                PrintGraph grRegPower = new PrintGraph(g, StringRS.GetString( StringID.IDS_REGPOWER),
                       GraphTwo, 0.0f, 1000, printFont, scaleFont, headerFont, wdChar, hfChar);
                grRegPower.GridX = 5;
                grRegPower.DrawGraph(g, wdChar, hfChar, ref posY, 5, Color.BlueViolet, 50);


                Rectangle GraphThree = workRectangle;

                GraphThree.Location = new Point(workRectangle.Left, (int)posY);
                GraphThree.Size = new Size(workRectangle.Width, MR_Height);

                PrintGraph grACH = new PrintGraph(g, StringRS.GetString( StringID.IDS_ACH), 
                    GraphThree, 0, 100, printFont, scaleFont, headerFont, wdChar, hfChar);
                grACH.GridX = 5;
                grACH.DrawScale(g);
                grACH.GraphName2 = StringRS.GetString( StringID.IDS_STABILITY);
                grACH.DrawGraph(g, wdChar, hfChar, ref posY, 1, 
                    Color.GreenYellow, 50, 4, Color.Violet);

                Rectangle GraphFour = workRectangle;

                GraphFour.Location = new Point(workRectangle.Left, (int)posY);
                GraphFour.Size = new Size(workRectangle.Width, MR_Height);

                // posY is reset to the fourth rectangle's integer top before the RSA graph is
                // drawn into it.
                posY = GraphFour.Top;
                PrintGraph grRSA = new PrintGraph(g, StringRS.GetString( StringID.IDS_RSA_DIAGR), 
                    GraphFour, 0, 100, printFont, scaleFont, headerFont, wdChar, hfChar);
                grRSA.GridX = 5;
                grRSA.DrawScale(g);
                grRSA.DrawGraph(g, wdChar, hfChar, ref posY);


                tProgressDiagr cProgress = new tProgressDiagr();
                tProgress2 cProgress2 = new tProgress2();

                // Page 0 covers entries 0–49 and page 1 covers entries 50–99, matching the
                // 50-per-page test in pd_PrintPage.
                int fromPos = PageIndex * 50;
                int toPos = fromPos + 50;

                // Stops at whichever comes first, the end of ProgressArr or the end of this page's
                // block. Each entry feeds all four graphs, and the two holder objects are refilled
                // for every entry.
                for (int i = fromPos; i < Form1.Current_Session.ProgressArr.Count && i < toPos; i++)
                {
                    tProgress a = (tProgress)(Form1.Current_Session.ProgressArr[i]);

                    grMHRT.Add(a.HRT);

                    cProgress2.V1 = a.RSA;
                    cProgress2.V2 = a.Consistancy;

                    grACH.Add(cProgress2);

                    grRegPower.Add(a.RegPower);

                    cProgress.V1 = a.Low;
                    cProgress.V2 = a.Med;
                    cProgress.V3 = a.High;

                    grRSA.Add(cProgress);
                }
                // Sweep times are set only after the data is added and match the 50-entry page
                // block.
                grRegPower.bAncor = true;
                grMHRT.SweepTime = 50;
                grACH.SweepTime = 50;
                grRegPower.SweepTime = 50;
                grRSA.SweepTime = 50;

                grMHRT.DrawTimeScale(g);
                grMHRT.DrawProgress(g, 50, 0, Color.Blue);

                grACH.DrawTimeScale(g);
                grACH.DrawProgress2(g, 50, 1, Color.GreenYellow, 4, Color.Violet);


                // AutoScale runs before DrawScale, so the RegPower axis reflects the values just
                // added, which is why this graph's scale is drawn here and not at creation.
                grRegPower.AutoScale();
                grRegPower.DrawScale(g);
                grRegPower.DrawTimeScale(g);
                grRegPower.DrawProgress(g, 50, 5, Color.BlueViolet);

                grRSA.DrawTimeScale(g);
                grRSA.DrawProgressDiagram(g, 50, LowRSAColor, MedRSAColor, HighRSAColor, SuperbRSAColor);

                posY = GraphFour.Bottom;

                // торректирую положение

                posY = workRectangle.Bottom - hfChar * 2;

                Rectangle timeRect = workRectangle;
                string timeStr = StringRS.GetString( StringID.IDS_SESSION_TIME_MIN);

                timeRect.Location = new Point(workRectangle.Left, (int)posY);
                timeRect.Size = new Size(workRectangle.Size.Width, (int)(hfChar * 2));

                PrintGraph.DrawMedStr(g, timeRect, timeStr, scaleFont);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Draws the current page, then advances the counter. Printing stops once PrintPage*50
        /// reaches the entry count. For example, 120 entries print pages 0, 1 and 2, because 50 and
        /// 100 are below 120 and 150 is not. With no entries, one page with empty graphs is
        /// printed.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Hundredths of an inch as points scaled by 0.72, not GraphicsUnit.Display: Mono's
            // printer graphics (libgdiplus) place text in points under Display but lines in
            // hundredths.
            ev.Graphics.PageUnit = GraphicsUnit.Point;
            ev.Graphics.ScaleTransform(0.72f, 0.72f);

            Draw(ev.Graphics, ev.MarginBounds, PrintPage);

            PrintPage++;
            if (PrintPage * 50 >= Form1.Current_Session.ProgressArr.Count)
                ev.HasMorePages = false;
            else
                ev.HasMorePages = true;

        }

        /// <summary>
        /// When opened, shrinks the client rectangle by four character widths and two character
        /// heights and offsets it by one of each. That leaves one width on the left, three on the
        /// right and one height top and bottom; then it draws page 0.
        /// </summary>
        private void SessionReport_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (bOpen)
            {

                Rectangle r = ClientRectangle;

                Size size = e.Graphics.MeasureString("W", printFont).ToSize(); ;

                int wdChar = size.Width;
                int hfChar = size.Height;

                r.Size = new Size(r.Width - wdChar * 4, r.Height - hfChar * 2);
                r.Offset(wdChar, hfChar);
                Draw(e.Graphics, r, 0);
            }
        }

        private void pd_QueryPageSettings(object sender, System.Drawing.Printing.QueryPageSettingsEventArgs e)
        {
			
        }

        void EditNotes()
        {
        }

    }
}
