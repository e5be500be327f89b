/*
 * A borderless form that shows one training session: a heart-rate graph (with an optional breath
 * trace) above a score graph, a left panel of summary values, and a note box. The constructor
 * builds the designer controls, then the graphs, then lays everything out through RecalcLayout.
 * RecalcLayout runs again on every resize and zoom toggle. LoadData fills the view, either from a
 * stored record (OpenPar) or from the session Draws already holds (bPreview). It replays the
 * samples through Draws and reads the recomputed series back into the graphs. The host form drives
 * the view through SendCommand, and state is shared through Form1's static members such as
 * CurrentNote, Current_Session and bUseBreath.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Resources;

namespace lanvavik
{
	public class SessionSummarySSH : BaseForm
	{
		/// <summary>
		/// Host form used for page navigation. SendCommand ignores every command while this is
		/// null, and Cancel does nothing.
		/// </summary>
		public Form1 GParent;

		private System.Windows.Forms.ImageList CommandIm;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Upper graph for heart rate. It carries a second breath trace only when Form1.bUseBreath
		/// is set.
		/// </summary>
		private GraphObject GraphRaw;
		/// <summary>
		/// Lower graph for score, drawn over a band background and fitted with a scrollbar.
		/// </summary>
		private GraphObject GraphScore;
		/// <summary>
		/// True when showing the current, not-yet-stored session. It decides whether saving stores
		/// a new session or updates an existing record, and which report pages the commands open.
		/// </summary>
		public bool bPreview;
		/// <summary>
		/// Record ID of the session loaded by LoadData outside preview. It is also the ID used to
		/// update the note, delete, print and email; 0 means no record, and both DeleteSelected and
		/// _EmailExport then do nothing.
		/// </summary>
		public int ClientID;
		/// <summary>
		/// Graph that fills the area while bZoom is set; the ID_ZOOM command copies it from
		/// Form1.ID.
		/// </summary>
		public GraphsID ZoomID;
		private SSH_Panel ssH_Panel1;
		private TextBox Note;
		private MyLabel CommentsNm;
		public bool bZoom = false;
		/// <summary>
		/// Cleared before opening the preview pages, so that CloseForm does not ask to save on the
		/// way there.
		/// </summary>
		private bool bCheckData = true;
		/// <summary>
		/// Creation time of the loaded record, or the current time in preview; it becomes part of
		/// the exported file name.
		/// </summary>
		private DateTime Data = DateTime.Now;

		/// <summary>
		/// SX and SY are margins in pixels. The left column is PANELWIDTH wide in English and
		/// PANELWIDTH_W wide in other languages.
		/// </summary>
		int SX = 20, SY = 20, PANELWIDTH = 200, PANELWIDTH_W = 260;

		/// <summary>
		/// InitializeComponent must run first because InitializeMyComponent sizes the graphs and
		/// panel from the controls it creates. Restoring Form1.CurrentNote raises Note_TextChanged.
		/// </summary>
		public SessionSummarySSH()
		{
			InitializeComponent();

			InitializeMyComponent();
			Note.Text = Form1.CurrentNote;
			CommentsNm.Text = lanvavik.StringRS.GetString(StringID.ID_COMMENTS) + ":";

			Note.Visible = true;

            RecalcLayout();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SessionSummarySSH));
			this.CommandIm = new System.Windows.Forms.ImageList(this.components);
			this.ssH_Panel1 = new lanvavik.SSH_Panel();
			this.Note = new System.Windows.Forms.TextBox();
			this.CommentsNm = new lanvavik.MyLabel();
			this.SuspendLayout();
			// 
			// CommandIm
			// 
			this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.CommandIm.ImageSize = new System.Drawing.Size(16, 16);
			this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
			this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// ssH_Panel1
			// 
			this.ssH_Panel1.BackColor = System.Drawing.Color.Transparent;
			this.ssH_Panel1.Location = new System.Drawing.Point(8, 8);
			this.ssH_Panel1.Name = "ssH_Panel1";
			this.ssH_Panel1.Size = new System.Drawing.Size(144, 504);
			this.ssH_Panel1.TabIndex = 1;
			this.ssH_Panel1.Visible = false;
			// 
			// Note
			// 
			this.Note.Location = new System.Drawing.Point(192, 512);
			this.Note.Multiline = true;
			this.Note.Name = "Note";
			this.Note.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.Note.Size = new System.Drawing.Size(560, 32);
			this.Note.TabIndex = 2;
			this.Note.Text = "";
			this.Note.TextChanged += new System.EventHandler(this.Note_TextChanged);
			// 
			// CommentsNm
			// 
			this.CommentsNm.BackColor = System.Drawing.Color.Transparent;
			this.CommentsNm.DefaultPaint = true;
			this.CommentsNm.Fill_Color = System.Drawing.Color.LightGray;
			this.CommentsNm.FillClientRectangle = false;
			this.CommentsNm.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.CommentsNm.ForeColor = System.Drawing.Color.White;
			this.CommentsNm.Location = new System.Drawing.Point(40, 520);
			this.CommentsNm.Name = "CommentsNm";
			this.CommentsNm.Size = new System.Drawing.Size(144, 23);
			this.CommentsNm.TabIndex = 3;
			this.CommentsNm.Text = "Comments:";
			this.CommentsNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.CommentsNm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// SessionSummarySSH
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(67)), ((System.Byte)(166)), ((System.Byte)(183)));
			this.ClientSize = new System.Drawing.Size(776, 552);
			this.Controls.Add(this.CommentsNm);
			this.Controls.Add(this.Note);
			this.Controls.Add(this.ssH_Panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SessionSummarySSH";
			this.Text = "Trainee";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Trainee_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Places both graphs from the designer size of 776x552. For example, in English PanelWidth
		/// is 200, so GraphRaw sits at (220,20) and is 536 wide and 552/2-40=236 high, while
		/// GraphScore starts at y=276+20-20=276. The panel then gets width 160 and height
		/// 552-40-32=480.
		/// </summary>
		void InitializeMyComponent()
		{
			// --- V4 ---
			int PanelWidth = PANELWIDTH;
			if (CSH.MainConfig.ComSettings.Language != tLanguage.ENG) PanelWidth = PANELWIDTH_W;	// --- V4.0.0.3 ---
			// ----------

			ResourceManager resources = new ResourceManager(typeof(Form1));

			GraphRaw = new GraphObject();
			GraphScore = new GraphObject();


			this.SuspendLayout();

			GraphRaw.Initialize(SX + PanelWidth, SY, Size.Width - SX * 2 - PanelWidth, Size.Height/2 - SY * 2, this);
			// Breath is a second trend on the raw graph, offline, starting in a ±1000 range and
			// then autoscaled.
			if(Form1.bUseBreath)
			{
				GraphRaw.Plot.AddSecondSignal(32);
				GraphRaw.Plot.GraphTrend2.bAllTrendSave = true;
				GraphRaw.Plot.GraphTrend2.bOffline = true;
				GraphRaw.Plot.GraphTrend2.MaxGain = 1000;
				GraphRaw.Plot.GraphTrend2.MinBeg = -1000;
				GraphRaw.Plot.GraphTrend2.MaxValue = 1000;
				GraphRaw.Plot.GraphTrend2.bAutoScale = true;
				GraphRaw.Plot.GraphTrend2.bRoundScale = false;
				GraphRaw.Plot.GraphTrend2.bOut = true;

				GraphRaw.Plot.SetGraphPen2(CSH.MainConfig.GetBrColor(), 2);
			}
			GraphRaw.AddButtons(GrButtonType.ZOOM_BT | GrButtonType.AUTOSCALE_BT | GrButtonType.XSCALE_DECR_BT | GrButtonType.XSCALE_INCR_BT | GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_RAW);
			GraphRaw.TimeScale.GridX = 4;
			GraphRaw.Plot.GridX = 4;
			GraphRaw.Caption.bReadOut = true;
			GraphRaw.Plot.bExternalHRT = true;

			String Str = StringRS.GetString(StringID.ID_HEARTRATE);
			if(Form1.bUseBreath) Str += ", " + StringRS.GetString(StringID.ID_BREATH);

			GraphRaw.SetCaption(Str, true);
			GraphRaw.SetScale(50, 80, true, 200, 20);
			// The 0..120 time span is temporary; LoadData replaces it with the rounded session
			// length.
			GraphRaw.SetTimeScale(0, 120, true, 5, 300);
			GraphRaw.Plot.SetGraphPen(CSH.MainConfig.GetHRTColor(), 2);

			GraphScore.Initialize(SX + PanelWidth, Size.Height/2 + SY - 20, Size.Width - SX * 2 - PanelWidth, Size.Height/2 - SY * 2, this);
			GraphScore.AddButtons(GrButtonType.ZOOM_BT | GrButtonType.AUTOSCALE_BT | GrButtonType.XSCALE_DECR_BT | GrButtonType.XSCALE_INCR_BT | GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_SCORE);
			GraphScore.TimeScale.GridX = 4;
			GraphScore.Plot.GridX = 4;
			GraphScore.Caption.bReadOut = true;
			GraphScore.SetCaption(StringRS.GetString(StringID.ID_SCORE), true);	// --- V4 ---
			GraphScore.SetScale(0, 100, true, 100, 20);
			GraphScore.Plot.GraphTrend.MaxValue = 100;
			GraphScore.SetTimeScale(0, 120, true, 5, 300);
			GraphScore.Plot.SetGraphPen(Color.DarkBlue, 2);
			GraphScore.Plot.bIgnoreFirstZero = true;

			GraphScore.AddScroll(this,0,100);

			GraphRaw.Plot.GraphTrend.bAllTrendSave = true;
			GraphRaw.Plot.GraphTrend.bOffline = true;

			GraphScore.Plot.GraphTrend.bAllTrendSave = true;
			GraphScore.Plot.GraphTrend.bOffline = true;

			ssH_Panel1.Location = new System.Drawing.Point(SX, SY);
			int WH = Size.Height - SY;
			WH -= SY;

			if(Note.Visible) WH -= Note.Size.Height;

			ssH_Panel1.Size = new System.Drawing.Size(PanelWidth - SX * 2, WH);
			ssH_Panel1.Visible = true;

			this.ResumeLayout(false);
		}

		private void Trainee_Load(object sender, System.EventArgs e)
		{
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}


		/// <summary>
		/// Returns the host to its previous page; it is used after a deletion.
		/// </summary>
		void Cancel()
		{
			if (GParent != null) GParent.SetPreviousPage();
		}


		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Dispatches toolbar commands from the host. Saving and navigation need GParent, so the
		/// method returns at once without it.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			if(GParent == null) return;

			switch(Command)
			{
				case tCommands.ID_DELETE_SESSION: DeleteSelected(); break;
				case tCommands.ID_PRINT_REPORT: Print(); break;
				case tCommands.ID_SAVE:
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					// In preview, the whole session is stored together with its note; otherwise
					// only the note of the existing record is rewritten.
					if(bPreview) Form1.Current_Session.SaveData(Note.Text);
					else UpdateData();
					System.Windows.Forms.Cursor.Current = Cursors.Default;
					GParent.SetPage(tScreen.SELECTSESSION_PAGE);
					break;
				case tCommands.ID_GO_BACK: GParent.SetPage(tScreen.SELECTSESSION_PAGE); break;
				case tCommands.ID_DONT_SAVE: 	
					// Temporary users have no session list, so they go back to the start menu.
					if(Form1.Current_Client.tClient.IsTemporaryUser()) GParent.SetPage(tScreen.STARTMENU_PAGE);
					else GParent.SetPage(tScreen.SELECTSESSION_PAGE); break;
				case tCommands.ID_START_NEW: GParent.SetPage(tScreen.TRAINING_PAGE); break;
				case tCommands.ID_SESSION_SUMMARY:
					if(!bPreview) GParent.SetPage(tScreen.REVIEW_PAGE, ClientID); 
					else
					{
						bCheckData = false;
						GParent.SetPage(tScreen.PREVIEW_PAGE); 
					}
					break;
				case tCommands.ID_PRINTABLE_REPORT:
					if(!bPreview) GParent.SetPage(tScreen.REVIEWREPORT_PAGE, ClientID); 
					else
					{
						bCheckData = false;
						GParent.SetPage(tScreen.PREVIEWREPORT_PAGE); 
					}
					break;

				// Toggling zoom re-runs the layout, which either enlarges the chosen graph or
				// restores both graphs.
				case tCommands.ID_ZOOM: ZoomID = Form1.ID; bZoom = !bZoom; RecalcLayout(); break;
				case tCommands.ID_LINKED_SWEEP:
				case tCommands.ID_RECALCULATE: 
					GraphScore.CheckSweep(Form1.LinkedSweep);
					GraphRaw.CheckSweep(Form1.LinkedSweep);
					// The breath trend is redrawn only when AutoScale returns true.
					if(Form1.bUseBreath) if(GraphRaw.Plot.GraphTrend2.AutoScale()) GraphRaw.Plot.Tick();
					GraphScore.UpdateSlider();
					break;
				case tCommands.ID_SCROLL: 
					// Both plots shift to the same position so their time axes stay aligned.
					GraphScore.Plot.Shift(Form1.Position); 
					GraphRaw.Plot.Shift(Form1.Position);
					if(Form1.bUseBreath) if(GraphRaw.Plot.GraphTrend2.AutoScale()) GraphRaw.Plot.Tick();
				break;
				case tCommands.ID_SENDASEMAIL :
					EmailExport();
					break;
				default :
					break;
			}
		}


		/// <summary>
		/// Unzoomed example at 776x552 in English with dY=10: GraphRaw is (220,20) at 536x226, and
		/// GraphScore starts at y=276+10-20=266 with the same size. The note spans 536 px at
		/// y=552-32-10+5=515. Zoomed, the chosen graph takes the full 552-40=512 height and the
		/// note is hidden.
		/// </summary>
		private void RecalcLayout()
		{
			try
			{
				// --- V4 ---
				int PanelWidth = PANELWIDTH;
				if(CSH.MainConfig.ComSettings.Language != tLanguage.ENG) PanelWidth = PANELWIDTH_W;
				int dY = SY / 2;	// --- V4.0.2 ---
				// ----------

				if(!bZoom)
				{
					// The graphs are still null when resize events fire during
					// InitializeComponent, before InitializeMyComponent creates them.
					if(GraphRaw != null)
						GraphRaw.RecalcLayout(SX + PanelWidth, SY, Size.Width - SX * 2 - PanelWidth, Size.Height / 2 - SY * 2 - dY);	// --- V4.0.2 ---
					if(GraphScore != null) GraphScore.RecalcLayout(SX + PanelWidth, Size.Height/2 + SY/2 - 20, Size.Width - SX * 2 - PanelWidth, Size.Height/2 - SY * 2 - dY);	// --- V4.0.2 ---

					if(GraphRaw != null) GraphRaw.SetView(true);
					if(GraphScore != null) GraphScore.SetView(true);

					if(Note != null && CommentsNm != null)
					{
						int W = CommentsNm.Width;

						Note.Size = new System.Drawing.Size(Size.Width - SX * 2 - PanelWidth, Note.Size.Height);
						Note.Location = new Point(SX + PanelWidth, Size.Height - Note.Size.Height - SY / 2 + dY / 2);	// --- V4.0.2 ---

						// Right-aligns the label just left of the note. With English widths,
						// Xp=20+200-40-4-144=32; it is clamped so it never goes left of SX.
						int Xp = SX + PanelWidth - SX * 2 - 4 - CommentsNm.Size.Width;
						if(Xp < SX) Xp = SX;
						CommentsNm.Location = new Point(Xp, Note.Location.Y + (Note.Size.Height - CommentsNm.Size.Height) / 2);

						Note.Visible = true;
						CommentsNm.Visible = true;
					}
				}
				else
				{
					switch(ZoomID)
					{
						case GraphsID.ID_RAW: GraphRaw.RecalcLayout(SX + PanelWidth, SY, Size.Width - SX * 2 - PanelWidth, Size.Height - SY * 2); break;
						case GraphsID.ID_SCORE: GraphScore.RecalcLayout(SX + PanelWidth, SY, Size.Width - SX * 2 - PanelWidth, Size.Height - SY * 2); break;
					}
					Note.Visible = false;
					CommentsNm.Visible = false;

					GraphRaw.SetView(ZoomID == GraphsID.ID_RAW);
					GraphScore.SetView(ZoomID == GraphsID.ID_SCORE);
				}

				if(!bZoom || ZoomID == GraphsID.ID_SCORE)
				{
					if(GraphScore != null)
					{
						// The panel spans the client height minus both margins, minus the note
						// when unzoomed; for example, 552-40-32=480.
						int WH = Size.Height - SY;
						WH -= SY;
						if(!bZoom) WH -= Note.Size.Height;

						ssH_Panel1.Size = new System.Drawing.Size(PanelWidth - SX * 2, WH);
					}
				}
				else
				{
					if(GraphRaw != null)
					{
						int WH = Size.Height - SY;
						WH -= SY;
						if(!bZoom) WH -= Note.Size.Height;

						ssH_Panel1.Size = new System.Drawing.Size(PanelWidth - SX * 2, WH);
					}
				}
				if(ssH_Panel1 != null)
				{
					ssH_Panel1.Location = new System.Drawing.Point(SX - 4, SY);	// --- V4.0.3 ---
					ssH_Panel1.Visible = true;
				}
			}
			catch
			{
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize (eventargs);
			RecalcLayout();
		}

		/// <summary>
		/// Replaces each character that is not a digit with '_'; for example, "12:30" becomes
		/// "12_30".
		/// </summary>
		private string CorrectTM(string Str)
		{
			string OutS = "";

			for(int i = 0; i < Str.Length; i++)
			{
				char C = Str[i];

				if(C < '0' || C > '9') C = '_';

				OutS += C.ToString();
			}
			return OutS;
		}

		public void SetBands(int AccTime, int Level)
		{
			int LevelT = 350;

			// Only the accumulation time and level vary; the middle two arguments are fixed.
			GraphScore.Plot.BandArr.SetBands(AccTime, LevelT, 500, Level);
		}

		/// <summary>
		/// For a stored record, this fetches the data from the local database or the data service
		/// depending on bAWS. It then replays RR, ECG (via SendBR), QRS and, when present,
		/// median-filtered respiration into Draws before OfflineRecalc. In preview, Draws is not
		/// reinitialised, so its current data is used. Both paths then read the per-beat series
		/// back.
		/// </summary>
		private void LoadData(int ID)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			int TType = 0;
			// Placeholders stay visible if nothing is computed.
			ssH_Panel1.Duration.Parameter.Text = "**:**";
			ssH_Panel1.MeanHR.Parameter.Text = "***";
			ssH_Panel1.Score.Parameter.Text = "***";
			ssH_Panel1.Capability.Parameter.Text = "***";
			ssH_Panel1.Sustainability.Parameter.Text = "***";

			GraphRaw.Plot.GraphTrend.Reset();
			if(Form1.bUseBreath) GraphRaw.Plot.GraphTrend2.Reset();
			GraphScore.Plot.GraphTrend.Reset();

			if(!bPreview)
			{
				ClientID = ID;

				DataDB dbase;
				DataDB.stData stInfo = new DataDB.stData(0);
				DataService dService = new DataService();

				dbase = new DataDB();
				bool bRes = false;
				if(!CSH.MainConfig.stSettings.bAWS)
					bRes = dbase.GetRecord(ID, ref stInfo);
				else
					bRes = dService.GetSession(ID, ref stInfo);
				Data = stInfo.DateCreate;

				dbase = null;
				dService = null;
				if(bRes)
					{
					Note.Text = stInfo.Note;
					Draws.SetHRTFiltr(CSH.MainConfig.stSettings.HRTFiltr ? 1 : 0);
					Draws.InitOffline();
					SetBands(stInfo.Window, stInfo.PartType);
					// Send HRT buffer
					for(int i = 0; i < stInfo.RR.GetLongLength(0); i++)
					{
						Draws.SendRR(stInfo.RR[i]);
					}
					// Send ECG buffer
					for(int i = 0; i < stInfo.ECG.GetLongLength(0); i++)
					{
						Draws.SendBR(stInfo.ECG[i]);
					}
					// Send TM buffer
					for(int i = 0; i < stInfo.QRS.GetLongLength(0); i++)
					{
						Draws.SendTm(stInfo.QRS[i]);
					}
					// --- V4 ---
					// Send Respiration buffer
					if(Form1.bUseBreath && stInfo.Resp != null && stInfo.bRespExist)
					{
						Form1.Current_Session.MedianFilter(ref stInfo.Resp);

						for(int i = 0; i < stInfo.Resp.GetLongLength(0); i++)
						{
							Draws.SendResp(stInfo.Resp[i]);
						}
					}
					// ----------
					Draws.OfflineRecalc(stInfo.Window, stInfo.PartType);
				}
				else
					Draws.InitOffline();	// nothing fetched: no earlier session's beats are plotted
				float Zone1 = 0, Zone2 = 0, Zone3 = 0;
				TType = stInfo.PartType;
				
				Draws.GetBandLevel(stInfo.PartType, ref Zone1, ref Zone2, ref Zone3);
				GraphScore.Plot.SetBandScale(Zone1, Zone2, Zone3);
				GraphScore.Plot.bGetParentBkg = true;
				// The level name comes from Current_Session, which OpenPar sets before calling
				// LoadData.
				ssH_Panel1.Difficulty.Parameter.Text = Score.LevelName(Form1.Current_Session.tData.PartType);	// --- V4 ---
			}
			else
			{
				float Zone1 = 0, Zone2 = 0, Zone3 = 0;
				TType = CSH.MainConfig.stSettings.PlayerLevel;
				SetBands(CSH.MainConfig.stSettings.AccTime, CSH.MainConfig.stSettings.PlayerLevel);
				Draws.GetBandLevel(CSH.MainConfig.stSettings.PlayerLevel, ref Zone1, ref Zone2, ref Zone3);
				GraphScore.Plot.SetBandScale(Zone1, Zone2, Zone3);
				ssH_Panel1.Difficulty.Parameter.Text = Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel);	// --- V4 ---
				Data = DateTime.Now;
			}

			float RR = 0, BR = 0, TM = 0;
			// Both graphs share a session length rounded by RoundXScale with step 30.
			int SessionTime = GraphRaw.Plot.RoundXScale(30, Draws.GetSessionTime());

			GraphRaw.SetTimeScale(0, SessionTime, true, 5, 300);
			GraphScore.SetTimeScale(0, SessionTime, true, 5, 300);
			// Reading stops when GetRRData returns 0. RR feeds the raw graph and BR feeds the
			// score graph.
			for(int i = 0; Draws.GetRRData(i, ref RR, ref TM, ref BR) > 0; i++)
			{
				GraphRaw.Add(RR);
				GraphScore.Add(BR);
			}
			GraphRaw.Plot.GraphTrend.Avr(3);	

			GraphScore.Plot.SetTrendBackground();
			// The span of early score values to ignore equals the spectral window from Draws.
			GraphScore.Plot.IgnoreFirstZeroTime = Draws.GetSpectrWindow();
			OutPanel(TType);

			GraphRaw.Draw();
			GraphScore.Draw();

			GraphScore.UpdateSlider();

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Non-positive values show the same "***" placeholder that LoadData sets.
		/// </summary>
		private string OutputValue(int V)
		{
			if(V > 0) return (V).ToString();
			return "***";
		}

		/// <summary>
		/// Shows the zone name for the given level, or "***" when the value is not positive.
		/// </summary>
		static public string OutputValue2(int Lev, int V)
		{
			if(V > 0) return Score.ZoneName(Lev, V);
			return "***";
		}

		private void OutPanel(int Lev)
		{
			int MeanHRT = (int)Draws.MeanHRT();
			int Score = (int)Draws.Score();
			int Cap = (int)Draws.Capability();
			int Sust = (int)Draws.Sustainability();
			int STime = Draws.SessionTime();

			// Outside preview, the duration is the stored session time rather than what Draws
			// computed.
			if(!bPreview) STime = Form1.Current_Session.tData.Time;
			String Str = Form1.Current_Session.GetSessionLength(STime, true);
			ssH_Panel1.Duration.Parameter.Text = Str;
			ssH_Panel1.MeanHR.Parameter.Text = OutputValue(MeanHRT);
			ssH_Panel1.Score.Parameter.Text = OutputValue2(Lev, Score);
			ssH_Panel1.Capability.Parameter.Text   = OutputValue2(Lev, Cap);
			ssH_Panel1.Sustainability.Parameter.Text = OutputValue2(Lev, Sust);
		}

		/// <summary>
		/// Passes ID 0; in preview the ID is not read and the bands come from the settings.
		/// </summary>
		public void Open()
		{
			LoadData(0);
		}

		/// <summary>
		/// CheckSave runs while the previous session is still loaded. bCheckChanges is restored
		/// only if loading completes, because an exception jumps to the empty catch.
		/// </summary>
		public void OpenPar(int ID)
		{
			try
			{
				if(bCheckChanges) CheckSave();	// --- V4 ---
				bCheckChanges = false;
				Form1.Current_Session.SetCurrentSession(ID, false);
				LoadData(ID);
				bCheckChanges = true;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Called back after a change check and writes the note into the current record.
		/// </summary>
		public override bool SaveAfterCheck() // --- V4 ---
		{
			UpdateData();
			return true;
		}


		/// <summary>
		/// Keeps the note in Form1.CurrentNote so the next instance can restore it. Only a
		/// non-temporary user's preview with data asks: Yes saves, No discards, and Cancel sets
		/// bRet false. Every other case goes to CheckSave.
		/// </summary>
		public void CloseForm(ref bool bRet)
		{
			Form1.CurrentNote = Note.Text;
			if(Form1.Current_Session.IsData() && bCheckData && bPreview && !Form1.Current_Client.tClient.IsTemporaryUser())
			{
				var Result = MessageBox.Show(StringRS.GetString(StringID.ID_SAVE_CHANGES), "Message", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

				if(Result == DialogResult.Yes)
				{
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					Form1.Current_Session.SaveData(Note.Text);
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
				if(Result == DialogResult.Cancel) bRet = false;
				return;
			}
			CheckSave();
		}	

		private void UpdateData()
		{
			DataDB dbase = new DataDB();
			DataDB.stData stInfo = new DataDB.stData(0);

			// A session shown from the remote data service has its note saved there.
			if(CSH.MainConfig.stSettings.bAWS) new DataService().SaveNote((int)ClientID, Note.Text);
			else if(dbase.GetRecord((int)ClientID, ref stInfo))
			{
				stInfo.Note = Note.Text;
				dbase.UpdateRecord(ref stInfo);
			}
			dbase = null;
			// Cleared whichever store took the note and whether or not the record was found.
			bNeedToSave = false;
		}

		private void Note_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}


		/// <summary>
		/// The report form receives the same preview flag and ID, and the note travels through
		/// Form1.CurrentNote.
		/// </summary>
		void Print()
		{
			PrintSessionReportSSH PrintForm = new PrintSessionReportSSH();

			PrintForm.bPreview = bPreview;
			Form1.CurrentNote = Note.Text;
			PrintForm.OpenPar((int)ClientID);
			PrintForm.Print();
		}

		/// <summary>
		/// Deletes only after a Yes answer. It uses the data service when bAWS is set and the local
		/// database otherwise, then returns to the previous page.
		/// </summary>
		public void DeleteSelected()
		{
			try
			{
				if(ClientID != 0)
				{
					if(System.Windows.Forms.MessageBox.Show(StringRS.GetString(StringID.ID_DELETE_SESSION), "Message",
						System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
						System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
					{
						System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

						DataDB DT = new DataDB();
						// A session shown from the remote data service is deleted there.
						if(CSH.MainConfig.stSettings.bAWS) new DataService().DeleteSession((int)ClientID);
						else DT.DeleteRecord(ClientID);

						System.Windows.Forms.Cursor.Current = Cursors.Default;
						Cancel();
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Marks this session as the only selection in Current_Session before handing off to
		/// ExportData.
		/// </summary>
		public void _EmailExport()
		{
			if(ClientID != 0)
			{
				Form1.Current_Session.ClearSelection();
				Form1.Current_Session.AddSelection(ClientID);
				ExportData.EmailExport();
			}
		}


		/// <summary>
		/// Turns every listed punctuation character, the space and the double quote into '_'; for
		/// example, "a/b c" becomes "a_b_c".
		/// </summary>
		private string DeleteSpecSymbols(string Str)
		{
			string SS = "/\\. :*?!=,'+-@#$%^&()";
			SS += "\"";
			string Out = Str;
			for(int i = 0; i < SS.Length; i++)
				Out = Out.Replace(SS[i], '_');
			return Out;
		}

		/// <summary>
		/// Removes every SSPE*.gif file left in the current directory.
		/// </summary>
		private void DeleteOldFiles()
		{
			string curDirectory = Directory.GetCurrentDirectory();
			String Pattern = "SSPE*.gif";
			string[] fls = Directory.GetFiles(curDirectory, Pattern);
			for(int i = 0; i < fls.GetLongLength(0); i++)
				File.Delete(fls[i]);
		}

		/// <summary>
		/// Renders the printed report into a 1024x1365 bitmap (1024*4/3 with integer division). It
		/// saves the bitmap as SSPE_&lt;first&gt;_&lt;last&gt;_&lt;date&gt;_&lt;time&gt;.gif in the
		/// current directory and emails that file. Old exports are deleted before the save, so the
		/// new file is kept, and any failure is shown in a message box.
		/// </summary>
		public void EmailExport()
		{
			int W = 1024;
			int H = W * 4 / 3;
			int Y = H;
			Bitmap NewBitmap = new Bitmap(W, Y);
			PrintSessionReportSSH PrintForm = new PrintSessionReportSSH();
		
			PrintForm.bPreview = bPreview;
			Form1.CurrentNote = Note.Text;
			PrintForm.OpenPar((int)ClientID);

			string Str1 = Data.ToShortDateString() + "_" + Data.ToShortTimeString();
			Str1 = DeleteSpecSymbols(Str1);

			string Niken = Form1.Current_Client.tClient.FirstName + "_" + Form1.Current_Client.tClient.LastName;
			Niken = DeleteSpecSymbols(Niken);
			string Name = "SSPE_" + Niken + "_" + Str1;
			string Name2 = Name + ".gif";
			try
			{
				DeleteOldFiles();
				Graphics g = Graphics.FromImage(NewBitmap);

				string cur_dir = Directory.GetCurrentDirectory();
				Rectangle SRect = new Rectangle(0, 0, NewBitmap.Width, H);

				PrintForm.Draw(g, SRect);

				NewBitmap.Save(Name2, System.Drawing.Imaging.ImageFormat.Gif);
				
				g.Dispose();
				g = null;

				ExportData.EmailFile2(Name2, Name);
			}
			catch(Exception e1)
			{
				MessageBox.Show(e1.Message);
			}		
		}


	}
}
