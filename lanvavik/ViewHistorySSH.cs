/*
 * Shows a session's progress history as four stacked graphs, each a quarter of the form high,
 * plotting HRT, RSA, Capability and Sustainability per entry. It can also print that history or
 * email it as GIF page images. InitializeMyComponent creates the graphs, Set loads the first 50
 * entries of Form1.Current_Session.ProgressArr and re-applies scales and captions, and Shift
 * reloads a 50-entry window from a scroll position. SendCommand dispatches host commands: graph
 * commands update the left panel image and reload, zoom enlarges one graph, and report commands
 * switch pages or call Print and Email. Email renders pages through PrintViewReportSSH, saves them
 * to the current directory, and passes them to MailDlg and SendEmail.SendSMTP.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Collections.Generic;

namespace lanvavik
{
	public class ViewHistorySSH : BaseForm
	{
        /// <summary>
        /// Host form for page changes; while it is null, SendCommand ignores every command.
        /// </summary>
        public Form1 GParent;
        private System.Windows.Forms.ImageList CommandIm;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Created once per form and reused by every GenerateRandomCode call.
		/// </summary>
		private System.Random m_rnd   = new Random();

		public ViewHistorySSH()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Form1.Current_Session must exist before construction, because InitializeMyComponent
            // reads its ProgressArr count.
            InitializeMyComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container, which owns CommandIm, is released only on an explicit
			// dispose.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewHistory));
			this.CommandIm = new System.Windows.Forms.ImageList(this.components);
			// 
			// CommandIm
			// 
			this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.CommandIm.ImageSize = new System.Drawing.Size(16, 16);
			this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
			this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// ViewHistory
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(67)), ((System.Byte)(166)), ((System.Byte)(183)));
			this.ClientSize = new System.Drawing.Size(776, 552);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ViewHistory";
			this.Text = "Trainee";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ViewHistory_Load);

		}
		#endregion

        #region Graphs
        /// <summary>
        /// Builds the four graphs top to bottom. SX and SY are already 20 because field
        /// initializers run first. With a height of 552, each graph is 552/4 - 40 = 98 tall, and
        /// their tops are at 20, 158, 296 and 434.
        /// </summary>
        private void InitializeMyComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(Form1));

            GraphRaw = new GraphObject();
            GraphScore = new GraphObject();
            GraphCap = new GraphObject();
            GraphSust = new GraphObject();

            SuspendLayout();

            // raw graph

            // initialize and add control
            GraphRaw.Initialize(SX, SY, Size.Width - SX * 2, Size.Height/4 - SY * 2, this);
            // All four graphs get only y-scale buttons and no zoom button.
            GraphRaw.AddButtons(GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_RAW);

            // caption params
            GraphRaw.Caption.bReadOut = true;
            // These captions are only initial; Set replaces the captions of all four graphs,
            // including the IDS_SCORE caption shared by the lower three.
            GraphRaw.SetCaption(StringRS.GetString(StringID.IDS_HRVTO), true);

            // scale
            GraphRaw.SetScale(50, 80, true, 200, 20);
            GraphRaw.SetTimeScale(0, 50, true, 5, 300);

            // The 50-point trend matches the 50-unit time scale and the 50-entry window in Set and
            // Shift.
            GraphRaw.Plot.GraphTrend.ChangeSize(50);

            GraphRaw.Plot.GridX = 5;
            GraphRaw.TimeScale.GridX = 5;

            GraphRaw.TimeScale.bUsualScale = false;


            // progress graph
            GraphRaw.Plot.GraphType = tGraphType.PROGRESS_GRAPH;

            // score
            GraphScore.Initialize(SX, Size.Height/4 + SY, Size.Width - SX * 2, Size.Height/4 - SY * 2, this);
            GraphScore.AddButtons(GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_SCORE);

            GraphScore.Caption.bReadOut = true;
            GraphScore.SetCaption(StringRS.GetString(StringID.IDS_SCORE), true);

            GraphScore.SetScale(0, 120, true, 2000, 0);
            GraphScore.SetTimeScale(0, 50, true, 5, 300);

            GraphScore.Plot.Col1 = Color.SkyBlue;
            GraphScore.Plot.GraphTrend.ChangeSize(50);

            GraphScore.Plot.GridX = 5;
            GraphScore.TimeScale.GridX = 5;

            GraphScore.TimeScale.bUsualScale = false;

            // progress graph
            GraphScore.Plot.GraphType = tGraphType.PROGRESS_GRAPH;
            GraphScore.Plot.GraphTrend.bAncor = true;


            GraphCap.Initialize(SX, Size.Height / 2 + SY, Size.Width - SX * 2, Size.Height / 4 - SY * 2, this);
            // GraphCap reports ID_SPECTR and GraphSust reports ID_BANDS; the zoom branch of
            // RecalcLayout maps these IDs back to the two graphs.
            GraphCap.AddButtons(GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_SPECTR);

            GraphCap.Caption.bReadOut = true;
            GraphCap.SetCaption(StringRS.GetString(StringID.IDS_SCORE), true);

            GraphCap.SetScale(0, 120, true, 2000, 0);
            GraphCap.SetTimeScale(0, 50, true, 5, 300);

            GraphCap.Plot.Col1 = Color.SkyBlue;
            GraphCap.Plot.GraphTrend.ChangeSize(50);

            GraphCap.Plot.GridX = 5;
            GraphCap.TimeScale.GridX = 5;

            GraphCap.TimeScale.bUsualScale = false;

            // progress graph
            GraphCap.Plot.GraphType = tGraphType.PROGRESS_GRAPH;
            GraphCap.Plot.GraphTrend.bAncor = true;


            GraphSust.Initialize(SX, Size.Height * 3 / 4 + SY, Size.Width - SX * 2, Size.Height / 4 - SY * 2, this);
            GraphSust.AddButtons(GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_BANDS);

            GraphSust.Caption.bReadOut = true;
            GraphSust.SetCaption(StringRS.GetString(StringID.IDS_SCORE), true);

            GraphSust.SetScale(0, 120, true, 2000, 0);
            GraphSust.SetTimeScale(0, 50, true, 5, 300);

            GraphSust.Plot.Col1 = Color.SkyBlue;
            GraphSust.Plot.GraphTrend.ChangeSize(50);

            GraphSust.Plot.GridX = 5;
            GraphSust.TimeScale.GridX = 5;

            GraphSust.TimeScale.bUsualScale = false;

            // progress graph
            GraphSust.Plot.GraphType = tGraphType.PROGRESS_GRAPH;
            GraphSust.Plot.GraphTrend.bAncor = true;


            // The scroller is attached only to the bottom graph, and only if entries exist at
            // construction. Its range runs from 0 to the entry count, and the ID_SCROLL command,
            // handled by Shift, moves all four graphs together.
            int intSessionSize = Form1.Current_Session.ProgressArr.Count;
            if (intSessionSize > 0)
            {
                GraphSust.AddScroll(this, 0, intSessionSize);
            }
            ResumeLayout(false);
        }

        #endregion

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        void Cancel()
        {
            if (GParent != null)
            {
                GParent.SetPreviousPage();
            }
        }

        private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }
        public void SendCommand(tCommands Command)
        {
            // Without a host, no command is handled, including Email and Print.
            if (GParent == null)
            {
                return;
            }
            switch (Command)
            {
                case tCommands.ID_SENDASEMAIL:
                    Email();
                break;

                case tCommands.ID_PRINT_REPORT:
                    Print();
					break;

                case tCommands.ID_HEARTRATE_GRAPH:
                    // Each pair of graph commands passes 3 or 4 plus an index to
                    // LeftPanel.ChangeImage and then calls Set. Set reloads from the first entry,
                    // so a view scrolled with Shift goes back to the start.
                    Form1.MainWindow.LeftPanel.ChangeImage(3, 0);
                    Set();
                break;
                case tCommands.ID_HEARTRATE_GRAPH2:
                    Form1.MainWindow.LeftPanel.ChangeImage(4, 0);
                    Set();
                break;
                case tCommands.ID_CAPABILITY_GRAPH:
                    Form1.MainWindow.LeftPanel.ChangeImage(3, 2);
                    Set();
                break;
                case tCommands.ID_CAPABILITY_GRAPH2:
                    Form1.MainWindow.LeftPanel.ChangeImage(4, 2);
                    Set();
                break;
                case tCommands.ID_SCORE_GRAPH:
                    Form1.MainWindow.LeftPanel.ChangeImage(3, 1);
                    Set();
                break;
                case tCommands.ID_SCORE_GRAPH2:
                    Form1.MainWindow.LeftPanel.ChangeImage(4, 1);
                    Set();
                break;
                case tCommands.ID_SUSTAINABILITY_GRAPH:
                    Form1.MainWindow.LeftPanel.ChangeImage(3, 3);
                    Set();
                break;
                case tCommands.ID_SUSTAINABILITY_GRAPH2:
                    Form1.MainWindow.LeftPanel.ChangeImage(4, 3);
                    Set();
                break;
                case tCommands.ID_ZOOM:
                    // Form1.ID names the graph to enlarge; the next zoom command flips bZoom back
                    // to the four-graph layout.
                    ZoomID = Form1.ID;
                    bZoom = !bZoom;
                    RecalcLayout();
                break;
                case tCommands.ID_SCROLL:
                    // Form1.Position is the index of the first entry to show.
                    Shift(Form1.Position);
                break;
                case tCommands.ID_PRINTABLE_REPORT:
                // Both report commands open the same page.
                case tCommands.ID_VIEW_HISTORY_REPORT:
                    GParent.SetPage(tScreen.VIEWHISTORYREPORT_PAGE);
                break;
                case tCommands.ID_VIEW_HISTORY2:
                    GParent.SetPage(tScreen.VIEWHISTORY2_PAGE);
                break;

                case tCommands.ID_GO_BACK:
                {
                    GParent.SetPage(tScreen.SELECTSESSION_PAGE);
                    break;
                }
            }
        }
        private void RecalcLayout()
        {
            // In split mode each graph takes a quarter of the height; the tops come from Height/4,
            // Height/2 and Height * 3 / 4, which gives 138, 276 and 414 for a height of 552.
            if (bZoom == false)
            {
                
                // The null checks matter because OnResize can run during InitializeComponent,
                // before the graphs exist.
                if (GraphRaw != null)
                {
                    GraphRaw.RecalcLayout(SX, SY, 
                    Size.Width - SX * 2, Size.Height / 4 - SY * 2);
                }

                if (GraphScore != null)
                {
                    GraphScore.RecalcLayout(SX, Size.Height / 4, Size.Width - SX * 2, Size.Height / 4 - SY * 2);
                }
                
                if (GraphCap != null)
                {
                    GraphCap.RecalcLayout(SX, Size.Height / 2, Size.Width - SX * 2, Size.Height / 4 - SY * 2);
                }

                if (GraphSust != null)
                {
                    // Height * 3 / 4 multiplies before dividing, so 552 gives 414 rather than the
                    // 552 / 4 * 3 of a divide-first order, which also happens to be 414 here but
                    // not for every height.
                    GraphSust.RecalcLayout(SX, Size.Height  * 3 / 4, Size.Width - SX * 2, Size.Height / 4 - SY * 2);
                }

                if (GraphRaw != null)
                {
                    GraphRaw.SetView(true);
                }

                if (GraphScore != null)
                {
                    GraphScore.SetView(true);
                }

                if (GraphCap != null)
                {
                    GraphCap.SetView(true);
                }

                if (GraphSust != null)
                {
                    GraphSust.SetView(true);
                }

            }
            else
            {

                // This branch calls all four graphs without null checks; it runs only after a zoom
                // command, when they exist.
                switch (ZoomID)
                {
                    case GraphsID.ID_RAW:
                        {
                            GraphRaw.RecalcLayout(SX, SY, Size.Width - SX * 2, Size.Height - SY * 2);
                            break;
                        }
                    case GraphsID.ID_SCORE:
                        {
                            GraphScore.RecalcLayout(SX, SY, Size.Width - SX * 2, Size.Height - SY * 2);
                            break;
                        }
                    case GraphsID.ID_SPECTR:
                        {
                            GraphCap.RecalcLayout(SX, SY, Size.Width - SX * 2, Size.Height - SY * 2);
                            break;
                        }
                    case GraphsID.ID_BANDS:
                        {
                            GraphSust.RecalcLayout(SX, SY, Size.Width - SX * 2, Size.Height - SY * 2);
                            break;
                        }

                }

                // Only the graph matching ZoomID gets true from SetView.
                GraphRaw.SetView(ZoomID == GraphsID.ID_RAW);
                GraphScore.SetView(ZoomID == GraphsID.ID_SCORE);
                GraphCap.SetView(ZoomID == GraphsID.ID_SPECTR);
                GraphSust.SetView(ZoomID == GraphsID.ID_BANDS);

            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            Rectangle rc = new Rectangle(0, 0, Size.Width, Size.Height);
            // DrawFone runs before the graphs are laid out again in the current mode.
            DrawFone();

            RecalcLayout();
        }
		/// <summary>
		/// Re-applies fixed scales and captions on every call, so any scale change made with the
		/// y-scale buttons is undone by a reload through Set. Loads at most 50 entries and enables
		/// the bottom graph's slider only when there are more than 50.
		/// </summary>
		public void Set()
		{
			GraphRaw.Plot.GraphTrend.Reset();
			GraphScore.Plot.GraphTrend.Reset();
			GraphCap.Plot.GraphTrend.Reset();
			GraphSust.Plot.GraphTrend.Reset();

			GraphRaw.SetScale(50, 80, true, 200, 20);
			GraphRaw.SetCaption(StringRS.GetString(StringID.IDS_HRVTO), true);
			GraphScore.SetScale(0, 120, true, 200, 20);
			GraphScore.SetCaption(StringRS.GetString(StringID.IDS_RSA), true);
			GraphCap.SetScale(0, 120, true, 200, 20);
			GraphCap.SetCaption(StringRS.GetString(StringID.IDS_CAPABILITY_SCORE), true);
			GraphSust.SetScale(0, 120, true, 200, 20);
			GraphSust.SetCaption(StringRS.GetString(StringID.IDS_SUSTAINABILITY), true);

			// Each entry adds one point to every graph, so the four graphs stay aligned by index.
			for(int i=0; i<Form1.Current_Session.ProgressArr.Count && i<50; i++)
			{
				tProgress tp = (tProgress)Form1.Current_Session.ProgressArr[i];

				GraphRaw.Add(tp.HRT);
				GraphScore.Add(tp.RSA);
				GraphCap.Add(tp.Capability);
				GraphSust.Add(tp.Sustainability);
			}

			// Draw runs only after all points are added, so each graph renders once per reload.
			GraphRaw.Draw();
			GraphScore.Draw();
			GraphCap.Draw();
			GraphSust.Draw();

			GraphSust.UpdateSlider(Form1.Current_Session.ProgressArr.Count > 50);
		}
		/// <summary>
		/// Loads the data, then sets the same two left panel images that ID_HEARTRATE_GRAPH and
		/// ID_SCORE_GRAPH2 would.
		/// </summary>
		public void Open()
		{
			Set();
			Form1.MainWindow.LeftPanel.ChangeImage(3, 0);
			Form1.MainWindow.LeftPanel.ChangeImage(4, 1);
        }
		/// <summary>
		/// Unlike Set, this keeps the current scales, captions and slider state. With 120 entries,
		/// Shift(100) loads entries 100 to 119, and a ShiftPos at or past the count leaves all four
		/// graphs empty.
		/// </summary>
		public void Shift(int ShiftPos)
		{
			GraphRaw.Plot.GraphTrend.Reset();
			GraphScore.Plot.GraphTrend.Reset();
			GraphCap.Plot.GraphTrend.Reset();
			GraphSust.Plot.GraphTrend.Reset();

			for(int i=ShiftPos, j=0; i<Form1.Current_Session.ProgressArr.Count && j<50; i++, j++)
			{
				tProgress tp = (tProgress)Form1.Current_Session.ProgressArr[i];

				GraphRaw.Add(tp.HRT);
				GraphScore.Add(tp.RSA);
				GraphCap.Add(tp.Capability);
				GraphSust.Add(tp.Sustainability);
			}
			GraphRaw.Draw();
			GraphScore.Draw();
			GraphCap.Draw();
			GraphSust.Draw();
		}
        public void CloseForm(ref bool bRet)
        {
		}
        #region Graph
        private GraphObject GraphRaw;
        private GraphObject GraphScore;
        private GraphObject GraphCap;
        private GraphObject GraphSust;

        public GraphsID ZoomID;         // zoommed graph
        public bool bZoom;              // modes - zoom or squad

        private int SX = 20;
        private int SY = 20;

		#endregion

		private void ViewHistory_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Builds a new report on each call; Open runs before Print, and the reference is dropped
		/// afterwards.
		/// </summary>
		public void Print()
		{
			PrintViewReportSSH	PVRSSH;

			PVRSSH	= new PrintViewReportSSH();
			PVRSSH.Open();
			PVRSSH.Print();
			PVRSSH	= null;
		}

		/// <summary>
		/// Builds a 10-character code, one character per pass. Next(35) yields 0 to 34: values 0 to
		/// 25 become 'a' to 'z' (97 + n), and 26 to 34 become '1' to '9' (49 + n - 26), so 30
		/// becomes 53, the digit '5'. A drawn 'o' (111) is rejected and drawn again.
		/// </summary>
		public string GenerateRandomCode()
		{
			string strRandomCode = "";
			int iAscii = 0;

			for (int i = 0; i < 10; i++)
			{
				do
				{
					iAscii = m_rnd.Next(35);

					if (iAscii >= 26)
					{
						iAscii = 49 + (iAscii - 26);
					}
					else
					{
						iAscii = 97 + iAscii;
					}
				}
				while(iAscii == 111 || iAscii == 48);

				strRandomCode += ((char)iAscii).ToString();
			}

			return strRandomCode.ToLower();
		}

		public void Email()
		{
			// Pages hold 50 entries each, rounded up: 120 entries give 2 full pages plus a
			// remainder of 20, so 3 pages. With no entries, nothing is rendered or mailed.
			int intPages = Form1.Current_Session.ProgressArr.Count / 50;
			if ((Form1.Current_Session.ProgressArr.Count % 50) > 0)
			{
				intPages ++;
			}

			PrintViewReportSSH		PVRSSH;

			if (intPages > 0)
			{
				// Each page image is 1024 wide and 1024 * 4 / 3 = 1365 tall, because integer
				// division drops the fraction.
				int intHorSize = 1024;
				int intVertSize = intHorSize * 4 / 3;
				int intMinOnePageSize = intVertSize;

				PVRSSH	= new PrintViewReportSSH();
				PVRSSH.Open();

				List<string> alAttachmentList = new List<string>();
				alAttachmentList.Clear();
				// Two name patterns are used. Pages are first saved as a random code followed by
				// the 1-based page number, then copied to the viewHistory name, which carries the
				// 0-based index and a second random code. The {0} in each pattern is filled by
				// string.Format.
				string strDiskName = "viewHistory_{0}_" + GenerateRandomCode() + ".gif";
				string strPreName = GenerateRandomCode() + "{0}.gif";

				try
				{
					string strCurDir = Directory.GetCurrentDirectory();

					// One bitmap and one Graphics are reused for every page; each pass draws page
					// i into the full page rectangle and saves the bitmap before the next page is
					// drawn.
					using (Bitmap FinalImage = new Bitmap(intHorSize, intMinOnePageSize))
					{
						using (Graphics g = Graphics.FromImage(FinalImage))
						{
							for (int i = 0; i < intPages; i++)
							{
								Rectangle rcf = new Rectangle(0, 0, FinalImage.Width, intMinOnePageSize);
								PVRSSH.Draw(g, rcf, i, true);

								// Page i is saved under number i + 1, so page 0 gets the suffix 1.
								int intIndex = i+1;
								string strPreFileName = string.Format(strPreName, intIndex);
								// The name is listed before Save runs, so a failed Save can leave
								// a listed file that was never written; the File.Exists check
								// below skips such entries.
								alAttachmentList.Add(strPreFileName);
								FinalImage.Save(strPreFileName, System.Drawing.Imaging.ImageFormat.Gif);
							}
						}
					}

				}
				catch (Exception exe2)
				{
					// A failure stops rendering the remaining pages, but the pages already listed
					// still go on to be mailed.
					MessageBox.Show("Err 2001: " + exe2.Message);
				}

				if (alAttachmentList.Count > 0)
				{
					// Each saved page is copied to its final name, the first file is deleted, and
					// then the list entry is replaced. A failed copy or delete leaves the entry at
					// its first name, so the attachment list always holds one of the two names.
					for (int i = 0; i < alAttachmentList.Count; i++)
					{
						if (File.Exists(alAttachmentList[i]))
						{
							try
							{
								string strDiskFileName = string.Format(strDiskName, i);
								File.Copy(alAttachmentList[i], strDiskFileName, true);
								File.Delete(alAttachmentList[i]);
								alAttachmentList[i] = strDiskFileName;
							}
							catch (Exception exe3)
							{
								MessageBox.Show("Err 2002: " + exe3.Message);
							}
						}
					}

					MailDlg dlg;

					// The dialog is loaded with empty addresses, OpenDlg runs, and then the fixed
					// subject is applied and SetDlg is called before the dialog is shown.
					dlg = new MailDlg();
					dlg.FileName = @"email_history_" + Form1.Current_Client.tClient.GetFileName() + ".dat";
					strEmail email = new strEmail();
					email.ToAddress="";
					email.ToName="";
					email.FromAddress="";
					email.FromName="";
					dlg.SetEmail(email);
					dlg.OpenDlg();
					email = dlg.GetEmail();
					email.Subject = StringRS.GetString(StringID.IDS_HEARTTRACKER) + " - " + StringRS.GetString(StringID.IDS_PROGRESS_REPORT);
					dlg.SetEmail(email);
					dlg.SetDlg();

					// Mail is sent only when the dialog returns OK, using the attachment names as
					// the renaming loop left them.
					if(dlg.ShowDialog() == DialogResult.OK)
					{
						email = dlg.GetEmail();
						SendEmail.SendSMTP(email.ToAddress, email.ToName, email.FromAddress, email.FromName, email.Subject, email.Body, alAttachmentList);
						dlg.CloseDlg();
					}
				}
			}

			PVRSSH = null;
		}
	}
}
