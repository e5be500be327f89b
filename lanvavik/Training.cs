/*
 * Runs the live training screen: the form lays out a pacer bar, a text pacer, a raw or heart
 * graph, score, spectrum and band-time graphs and two feedback overlays, and feeds them from Draws
 * calls. Open configures Draws, opens the hardware and starts three timers. The 20 ms WinForms
 * timer calls TimerFunction on the UI thread to pull samples and scores and, once a second, to
 * update read-outs, spectrum, bands, score audio and progress. ThreadProc, run by an MThread,
 * polls the pacer value and redraws the pacer, passing PacerPhase and bStartTrainingSounds to
 * TimerFunction through shared fields. SendCommand maps toolbar commands to view, session and
 * audio changes.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Resources;
using System.IO.Compression;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Timers;


#endregion

namespace lanvavik {
	/// <summary>
	/// Summary description for Training.
	/// </summary>
	public class Training : BaseForm {
		/// <summary>
		/// Static, so it is shared by every instance; it is stamped when recording begins in
		/// RestartSession and read by the stop command to measure how long recording has run.
		/// </summary>
		static public DateTime StartRecordTime = DateTime.Now;
		private bool bDriverOpen;
		private bool bSummaryPanel;
		private bool bSubliminal;
		private bool bBBWMPFile;
		/// <summary>
		/// Counts RR samples taken in TimerFunction.
		/// </summary>
		static int ttt = 0;
		/// <summary>
		/// Counts exceptions thrown by Draws.GetDrvData in TimerFunction.
		/// </summary>
		static int ett = 0;

		/// <summary>
		/// Mirrors the Win32 COPYDATASTRUCT layout so WndProc can unpack a WM_COPYDATA message with
		/// Message.GetLParam; only dwData is read.
		/// </summary>
		public struct COPYDATASTRUCT
		{
			public IntPtr dwData;
			public int cbData;
			/// <summary>
			/// lpData is marshalled as a pointer to a null-terminated ANSI string.
			/// </summary>
			[MarshalAs(UnmanagedType.LPStr)]
			public string lpData;
		}

		/// <summary>
		/// The numbering follows the Windows Media Player play states, from 0 for undefined to 11
		/// for reconnecting, with 12 as the end marker.
		/// </summary>
		private enum WMPPlayState
		{
			wmppsUndefined = 0,
			wmppsStopped = 1,
			wmppsPaused = 2,
			wmppsPlaying = 3,
			wmppsScanForward = 4,
			wmppsScanReverse = 5,
			wmppsBuffering = 6,
			wmppsWaiting = 7,
			wmppsMediaEnded = 8,
			wmppsTransitioning = 9,
			wmppsReady = 10,
			wmppsReconnecting = 11,
			wmppsLast = 12,
		}

		/// <summary>
		/// Both flags are filled from Draws.IsFingerOff and Draws.IsDisconnected in TimerFunction
		/// for BLE devices, reset by OpenHardware, and read by ResponseToBLESensorState on each
		/// bleStateTimer tick.
		/// </summary>
		private bool isFingerOff;
		private bool isDisconnected;
		/// <summary>
		/// Checked by BleStateTimer_Elapsed and ResponseToBLESensorState before a BLE state check,
		/// and reset to false at the end of each check.
		/// </summary>
		private bool busy;

		public Form1 GParent;

		/// <summary>
		/// Score zone thresholds: filled by Draws.GetBandLevel at setup, refreshed from
		/// GraphScore.Plot.GetCurrentZones for each new RR sample, and then passed to Score.Zone.
		/// </summary>
		private float fLow, fMedium, fHigh;
		/// <summary>
		/// Feedback scores read from Draws for each RR sample, at -1 until the first one arrives.
		/// SL gates subliminal flashes, AT sets the background audio volume and FB sets the opacity
		/// of the feedback overlay.
		/// </summary>
		private float fFBScoreSL = -1.0F;
		private float fFBScoreAT = -1.0F;
		private float fFBScoreFB = -1.0F;
		/// <summary>
		/// True while a guided 5 or 10 minute track plays. It enables once-a-second player state
		/// polling in TimerFunction and lets WndProc end the session on a WM_COPYDATA notice.
		/// </summary>
		private bool bCheckSessionSoundBySoundFile;
		private DateTime LastCheckTime = DateTime.Now;
		private Random Rnd = new Random();
		/// <summary>
		/// Last volume sent to the background player. The start value of -1 forces the first
		/// update, because any volume above 4 differs from it by more than 5.
		/// </summary>
		private int OldVolume = -1;
		
		/// <summary>
		/// Height in pixels reserved for Caption above the feedback overlays.
		/// </summary>
		private int CaptionHeight = 23;

		private System.Windows.Forms.ImageList CommandIm;
		private System.ComponentModel.IContainer components;

		public GraphCaption Caption;
		private GraphObject Graph1, GraphScore, GraphSpectrum, GraphScoreBands;
		/// <summary>
		/// Mark which guided track is playing; while either is true, TimerFunction does not start
		/// another track.
		/// </summary>
		private bool b10minutePlay = false, b5minutePlay = false;
		
		/// <summary>
		/// Set when a session starts and cleared by the first TimerFunction tick that runs while
		/// recording, which disables the stop command at that point.
		/// </summary>
		private bool bFirst60Seconds;
		public MailBox MB = new MailBox();
		private BarObject Bar;
		private PacerObject Pacer;
		/// <summary>
		/// Caption text the pacer had on the previous ThreadProc pass; a change forces a redraw
		/// even when the pacer value stays the same.
		/// </summary>
		private string OldPacerName = "";
		/// <summary>
		/// Cleared by StopPacer and set by StartPacer. ThreadProc draws nothing while it is false,
		/// so layout can change without a draw running at the same time.
		/// </summary>
		private bool bMovePacer = true;
		private bool bPacer = true;
		/// <summary>
		/// OldBand is the score band last voiced by PlaySounds; LastScore is the current score
		/// zone, shown as the pacer's Phase.
		/// </summary>
		private int OldBand = -1, LastScore = -1;
		/// <summary>
		/// Phase last handled by TimerFunction; a PacerPhase that differs from it triggers the
		/// phase caption update.
		/// </summary>
		private int OldPacerPhase = -1;
		/// <summary>
		/// myTimer2 fires every second, or every SLPeriod, on a thread-pool thread and flashes
		/// subliminal content.
		/// </summary>
		private System.Timers.Timer myTimer2;
		/// <summary>
		/// bleStateTimer fires every 500 ms on a thread-pool thread and checks the BLE sensor
		/// state.
		/// </summary>
		private System.Timers.Timer bleStateTimer;
		/// <summary>
		/// myTimer ticks every 20 ms on the UI thread and runs TimerFunction.
		/// </summary>
		private System.Windows.Forms.Timer myTimer;

		private bool bStartTrainingSounds;
		/// <summary>
		/// Outer margins in pixels around every panel.
		/// </summary>
		private int SX = 20, SY = 20;
		public GraphsID ZoomID, ActID = GraphsID.ID_SCORE;
		/// <summary>
		/// Width of the pacer bar column: BARX for English, BARXFR for other languages. The graphs
		/// start to the right of it.
		/// </summary>
		private int BARX = 120, BARXFR = 170;
		private int PANELWIDTH = 200;
		public bool bZoom;
		/// <summary>
		/// Read cursors into the Draws buffers for RR, respiration and heart-respiration data; they
		/// go back to 0 whenever the trends reset.
		/// </summary>
		private int LastIndex, LastRespIndex, LastHRTRespIndex;
		/// <summary>
		/// Draws.GTC stamps: StartTime gates the once-a-second block, StartTime2 the five-second
		/// auto-scale, and StartTime0 the auto-start after Open.
		/// </summary>
		private uint StartTime, StartTime2, StartTime0;
		private bool bRecord;
		/// <summary>
		/// Pacer phase from 0 to 3, written by ThreadProc from Draws.Pacer and read by
		/// TimerFunction to pick the Inhale, Pause, Exhale or Pause caption.
		/// </summary>
		private int PacerPhase;
		private PacerAudio AudioDlg;
		private ScoreAudio ScoreDlg;
		/// <summary>
		/// bWMPFile means a background audio file is loaded and enabled; bWMPFilePlay means it is
		/// playing now.
		/// </summary>
		private bool bWMPFilePlay, bWMPFile;
		/// <summary>
		/// One-shot flags that force the next score sound, subliminal flash, background audio start
		/// or feedback opacity step whatever the score threshold; each one is cleared when it is
		/// used.
		/// </summary>
		private bool bResetScoreAudio, bResetSLScore, bResetATScore, bResetFBScore;
		/// <summary>
		/// True while the full-window text pacer replaces the graphs.
		/// </summary>
		private bool bTextPacer;
		private DateTime m_dtLastTimeBattery = DateTime.Now;
		private FeedBackForm SBL;
		/// <summary>
		/// Set in Open once the driver is open and cleared by StopSession; ThreadProc draws the
		/// pacer only while it is true.
		/// </summary>
		private bool bProcessing;
		public MThread OutThread, OutThreadAudio;
		private bool bStarted;
		private float CurrentScore = -1.0f;

		private NoteDlg NotesDlg;
		private FeedBackForm FBF;
		/// <summary>
		/// Tick base stamped at the end of Open; ThreadProc passes the ticks elapsed since then to
		/// PacerMidi.UpdateAudio.
		/// </summary>
		private uint CTM;
		/// <summary>
		/// Counts feedback overlay opacity updates.
		/// </summary>
		private int IS;
		private float CurScore = -1.0f;
		/// <summary>
		/// The Win32 WM_COPYDATA message number (0x4A).
		/// </summary>
		private int WM_COPYDATA = 74;
		/// <summary>
		/// Pacer value from the previous ThreadProc pass. It lets an unchanged pacer skip its
		/// redraw and detects the value falling back to 0 at the end of a cycle.
		/// </summary>
		private float OldPacer = -1.0f;
		int sttt = 0;
		/// <summary>
		/// Volatile because ThreadProc runs off the UI thread. Busy drops a call that overlaps the
		/// previous one, and IdleThread, set by CloseForm, makes ThreadProc return at once.
		/// </summary>
		private volatile bool Busy, IdleThread;
		/// <summary>
		/// Milliseconds since the pacer value last changed, measured against OTC.
		/// </summary>
		int DTC = 0;
		private DateTime OTC = DateTime.Now;
		
		/// <summary>
		/// Builds the drawing objects, worker threads, audio and note dialogs and timers. bPacer
		/// must be read from settings before InitializeMyComponent so the bar column gets its
		/// width. myTimer and myTimer2 stay off until Open; bleStateTimer is enabled at once, but
		/// its handler acts only after the driver is open.
		/// </summary>
		public Training() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			bPacer = CSH.MainConfig.stSettings.bShowPacer;
			InitializeMyComponent();
			MB.Set(4);

			// Two worker threads: OutThread raises ThreadProc at AboveNormal priority, and
			// OutThreadAudio raises ThreadProcAudio at Normal priority.
			OutThread = new MThread("RA thread ", System.Threading.ThreadPriority.AboveNormal, 11);
			OutThread.Event += new BaseForm.MThread.MyDelegate(this.ThreadProc);
			OutThreadAudio = new MThread("Audio thread ", System.Threading.ThreadPriority.Normal, 500);
			OutThreadAudio.Event += new BaseForm.MThread.MyDelegate(this.ThreadProcAudio);
			StartThread();
			SetPacerAudio();
			SetScoreAudio();

			myTimer2 = new System.Timers.Timer();
			myTimer2.Interval = 1000;
			myTimer2.AutoReset = true;
			myTimer2.Elapsed += new System.Timers.ElapsedEventHandler(myTimer2_Elapsed);			

			myTimer = new System.Windows.Forms.Timer();
			// All driver polling and graph updates run from the Tick of this 20 ms UI-thread
			// timer.
			myTimer.Interval = 20;
			
			bleStateTimer = new System.Timers.Timer();
			bleStateTimer.Interval = 500;
			bleStateTimer.Enabled = true;
			bleStateTimer.AutoReset = true;

			bleStateTimer.Elapsed += BleStateTimer_Elapsed;
			myTimer.Tick += new System.EventHandler(myTimer_Tick);

			this.isFingerOff = false;
			SetNote();
			BLESensorMessage.StartBElSensorMessage();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Releases the note and audio dialogs and stops both threads before the base form
			// disposes; BLESensorMessage is hidden with a delay argument of 3000.
			if( disposing )
			{
				if (NotesDlg != null) {
					NotesDlg.Dispose();
					NotesDlg = null;
				}

				BLESensorMessage.HideFormWithDelay(3000);
				// The threads are stopped before their references are dropped, so ThreadProc does
				// not keep running against a disposed form.
				StopThread();
				OutThread = null;
				OutThreadAudio = null;

				if (AudioDlg != null) {
					AudioDlg.Dispose();
					AudioDlg = null;
				}
				if (components != null) {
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Training));
			this.CommandIm = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// CommandIm
			// 
			this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
			this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
			this.CommandIm.Images.SetKeyName(0, "");
			this.CommandIm.Images.SetKeyName(1, "");
			this.CommandIm.Images.SetKeyName(2, "");
			// 
			// Training
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(0, 255, 0);
			this.ClientSize = new System.Drawing.Size(776, 552);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Training";
			this.Text = "Trainee";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Trainee_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Builds all drawing objects and places them for the starting size. The overlays FBF and
		/// SBL start as hidden child windows at minimal opacity. BX is the width of the bar column:
		/// BARX in English, BARXFR otherwise, 0 without the pacer. The graphs sit to its right.
		/// Band thresholds come last from Draws.GetBandLevel for the player level; if that call
		/// throws, a message box says the DLL cannot be found.
		/// </summary>
		private void InitializeMyComponent() {
			FBF = new FeedBackForm(null, 1000, 0, false, "");
			FBF.TopLevel = false;
			FBF.Parent = this;
			FBF.Hide();
			FBF.Stop();
			FBF.Opacity = FeedBackForm.MinimalOpacity;
			FBF.Visible = false;

			SBL = new FeedBackForm(null, 1000, 0, false, "");
			SBL.TopLevel = false;
			SBL.Parent = this;
			SBL.Hide();
			SBL.Stop();
			SBL.Opacity = FeedBackForm.MinimalOpacity;
			SBL.Visible = false;

			if (CSH.bStressSweeperHomeEdition) {
				if (BARXFR < 158) BARXFR = 158;
			}

			// Example: a non-English UI with the pacer on gives BX = 170, so the bar is 170 - 2*20
			// = 130 pixels wide.
			int BX = BARX;
			if (CSH.MainConfig.ComSettings.Language != tLanguage.ENGLISH) BX = BARXFR;
			if (bPacer == false) BX = 0;
			if (bSummaryPanel) {
				BX = PANELWIDTH;
			}
			int X = 120;
			if (X > 900) X = 900;

			ResourceManager Resources = new ResourceManager(typeof(Form1));
			this.Graph1 = new GraphObject();
			this.GraphScore = new GraphObject();
			this.GraphSpectrum = new GraphObject();
			this.GraphScoreBands = new GraphObject();
			this.Bar = new BarObject();
			this.SuspendLayout();
			// The bar fills the left column between the margins, over the full height less two
			// margins.
			this.Bar.Initialize(SX, SY, BX - 2*SX, this.Size.Height - 2*SY, this);
			if (CSH.bStressSweeperHomeEdition) this.Bar.AddButtons(GrButtonType.PACER_AUDIO, GraphsID.ID_ALL);
			this.Bar.SetCaption(StringRS.GetString(StringID.IDS_PACER), true);
			this.Bar.SetScale(0.0f, 1.0f, true);
			this.Bar.SetView(this.bPacer);
			// With text in the ball, the four phase labels are drawn inside the pacer ball and
			// TextC starts at the inhale label. Otherwise the labels are cleared, and
			// TimerFunction writes them to CaptionDn instead.
			if (CSH.MainConfig.stSettings.PC_TextInBall) {
				this.Bar.Plot.TextC1 = CheckPacerText(CSH.MainConfig.stSettings.PC_Inhale, "Inhale");
				this.Bar.Plot.TextC2 = CheckPacerText(CSH.MainConfig.stSettings.PC_InhalePause, "Pause");
				this.Bar.Plot.TextC3 = CheckPacerText(CSH.MainConfig.stSettings.PC_Exhale, "Exhale");
				this.Bar.Plot.TextC4 = CheckPacerText(CSH.MainConfig.stSettings.PC_ExhalePause, "Pause");
				Bar.Plot.TextC = Bar.Plot.TextC1;
			} else {
				this.Bar.Plot.TextC1 = "";
				this.Bar.Plot.TextC2 = "";
				this.Bar.Plot.TextC3 = "";
				this.Bar.Plot.TextC4 = "";
				this.Bar.Plot.TextC = "";
			}

			this.Pacer = new PacerObject();
			// The text pacer spans the whole client area but starts hidden; RecalcLayout shows it
			// only in text-pacer mode.
			this.Pacer.Initialize(SX, SY, this.Size.Width - 2*SX, this.Size.Height - 2*SY, this);
			if (CSH.bStressSweeperHomeEdition) this.Pacer.AddButtons(GrButtonType.PACER_AUDIO, GraphsID.ID_ALL);
			this.Pacer.SetCaption(StringRS.GetString(StringID.IDS_SHOWPACER), true);
			this.Pacer.SetScale(0.0f, 1.0f, true);
			this.Pacer.SetView(false);
			if (CSH.MainConfig.stSettings.PC_StandardPacer) {
				if (CSH.MainConfig.stSettings.PC_TextInBall) {
					this.Pacer.Plot.TextC1 = CheckPacerText(CSH.MainConfig.stSettings.PC_Inhale, "Inhale");
					this.Pacer.Plot.TextC2 = CheckPacerText(CSH.MainConfig.stSettings.PC_InhalePause, "Pause");
					this.Pacer.Plot.TextC3 = CheckPacerText(CSH.MainConfig.stSettings.PC_Exhale, "Exhale");
					this.Pacer.Plot.TextC4 = CheckPacerText(CSH.MainConfig.stSettings.PC_ExhalePause, "Pause");
					this.Pacer.Plot.TextC = this.Pacer.Plot.TextC1;
				} else {
					this.Pacer.Plot.TextC1 = "";
					this.Pacer.Plot.TextC2 = "";
					this.Pacer.Plot.TextC3 = "";
					this.Pacer.Plot.TextC4 = "";
					this.Pacer.Plot.TextC = "";
				}
				this.Pacer.Plot.ResizeFont();
			}

			// 
			// Caption
			// 
			this.Caption = new GraphCaption(GraphObject.CX1, GraphObject.CX2);
			this.Caption.Location = new System.Drawing.Point(SX + BX, SY);
			this.Caption.Name = "Graph1";
			this.Caption.Size = new System.Drawing.Size(this.Size.Width - 2*SX - BX, this.CaptionHeight);
			this.Caption.TabIndex = 0;
			this.Caption.TabStop = true;
			this.Caption.BackColor = System.Drawing.Color.Transparent;
			this.Caption.bDrawLine = false;
			this.Caption.Visible = false;
			this.Controls.Add(this.Caption);

			// With breath input, Graph1 carries a second trend for respiration, with wide
			// auto-scaled gain limits and its own pen colour; that colour is also passed to Draws.
			if (Form1.bUseBreath) {
				// 
				// Graph1
				// 
				this.Graph1.Initialize(SX + BX, SY, this.Size.Width - 2*SX - BX, this.Size.Height / 2 - 2*SY, this, 32);
				this.Graph1.Plot.AddSecondSignal(32);
				this.Graph1.Plot.GraphTrend2.bAllTrendSave = true;
				this.Graph1.Plot.GraphTrend2.MinGain = 0.0001f;
				this.Graph1.Plot.GraphTrend2.MaxGain = 1000;
				this.Graph1.Plot.GraphTrend2.MinBeg = -1000;
				this.Graph1.Plot.GraphTrend2.MaxValue = 1000;
				this.Graph1.Plot.GraphTrend2.bAutoScale = true;
				this.Graph1.Plot.GraphTrend2.bRoundScale = false;
				this.Graph1.Plot.GraphTrend2.bOut = true;
				Color BR = CSH.MainConfig.GetBrColor();
				this.Graph1.Plot.SetGraphPen2(BR, 2);
				try {
					Draws.SetBrColor(BR.R, BR.G, BR.B);
				} catch {}
				
				this.Graph1.Plot.ZeroVal = 1.0f;
				this.Graph1.Plot.bIgnoreFirstZero = true;
			} else {
				this.Graph1.Initialize(SX + BX, SY, this.Size.Width - 2 * SX - BX, this.Size.Height / 2 - 2 * SY, this);
			}
			this.Graph1.Plot.bExternalHRT = true;
			this.Graph1.Plot.bNodeGraph = true;

			string g = StringRS.GetString(StringID.IDS_RAW);
			this.Graph1.Plot.GraphTrend.bAutoScale = true;
			this.Graph1.Plot.bMovingScale = true;
			this.Graph1.AddButtons(GrButtonType.ZOOM_BT | GrButtonType.AUTOSCALE_BT | GrButtonType.XSCALE_DECR_BT | GrButtonType.XSCALE_INCR_BT | GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_RAW);
			this.Graph1.Caption.bReadOut = true;
			this.Graph1.SetCaption(g, true);
			if (Form1.bUseBreath) {
				this.Graph1.Caption.bMaxRO = true;
				this.Graph1.Caption.MaxReadOut = "9999";
				this.Graph1.Caption.bReadOut2 = true;
				this.Graph1.Caption.GraphName2 = "," + StringRS.GetString(StringID.IDS_BREATH);
			}
			// Starting Y scale is 40 to 80, and the time axis runs from 0 to X, which is 120.
			this.Graph1.SetScale(40f, 80f, true, 200, 10);
			this.Graph1.SetTimeScale(0, X, true, 5, 300);
			this.Graph1.Plot.GraphTrend.bAllTrendSave = true;
			#region Graph1.SetGraphPen
			Color c = CSH.MainConfig.GetHRTColor();
			this.Graph1.Plot.SetGraphPen(c, 2);
			try {
				Draws.SetHrtColor(c.R, c.G, c.B);
			} catch {}
			#endregion
			// 
			// GraphScore
			// 
			this.GraphScore.Initialize(SX + BX, this.Size.Height / 2 + SY, this.Size.Width - 2*SX - BX, this.Size.Height / 2 - 2*SY, this);
			if (CSH.bStressSweeperHomeEdition) this.GraphScore.AddButtons(GrButtonType.SCORE_AUDIO | GrButtonType.ZOOM_BT | GrButtonType.XSCALE_DECR_BT | GrButtonType.XSCALE_INCR_BT, GraphsID.ID_SCORE);
			else this.GraphScore.AddButtons(GrButtonType.ZOOM_BT | GrButtonType.AUTOSCALE_BT | GrButtonType.XSCALE_DECR_BT | GrButtonType.XSCALE_INCR_BT | GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_SCORE);
			this.GraphScore.Caption.bReadOut = true;
			this.GraphScore.SetCaption(StringRS.GetString(StringID.IDS_BALANCE_SCORE), true);
			this.GraphScore.SetScale(0, 100, true, 100, 20);
			this.GraphScore.Plot.bMovingScale = true;
			
			this.GraphScore.Plot.GraphTrend.MaxValue = 100;

			this.GraphScore.SetTimeScale(0, X, true, 5, 300);
			this.GraphScore.Plot.GraphTrend.bAllTrendSave = true;
			this.GraphScore.Plot.SetGraphPen(Color.DarkBlue, 2);
			this.GraphScore.Plot.bIgnoreFirstZero = true;
			this.GraphScore.Plot.SetInfo(true, "");
		
			// The overlays cover the graph area right of the bar, below the caption. The rectangle
			// goes to SetMinimalSize by ref before its position and size are applied.
			Rectangle r = new Rectangle(SX + BX, SY + this.CaptionHeight, this.Size.Width - 2*SX - BX, this.Size.Height - 2 * SY);
			FBF.SetMinimalSize(ref r);
			FBF.Location = new System.Drawing.Point(r.X, r.Y);
			FBF.Size = new System.Drawing.Size(r.Width, r.Height);
			SBL.SetMinimalSize(ref r);
			SBL.Location = new System.Drawing.Point(r.X, r.Y);
			SBL.Size = new System.Drawing.Size(r.Width, r.Height);

			Caption.bReadOut = true;
			Caption.GraphName = StringRS.GetString(StringID.IDS_BALANCE_SCORE);
			// The score view is the default; with CSH.bDratemex set, the layout starts with all
			// four graphs.
			ActID = GraphsID.ID_SCORE;
			if (CSH.bDratemex) ActID = GraphsID.ID_ALL;
			// '***' stays in the read-outs until a positive value arrives; see OutputValue.
			Graph1.Caption.ReadOut = "***"; GraphScore.Caption.ReadOut = "***";
			Caption.ReadOut = "***";
			// With CSH.bStressSweeperHomeEdition set, each caption gets a second read-out for
			// heart rhythm, responsivity or synch, which starts at '***'.
			if (CSH.bStressSweeperHomeEdition) {
				Graph1.Caption.GraphName += " " + StringRS.GetString(StringID.IDS_HEART_RHYTHM);
				Graph1.Caption.bReadOut2 = true; Graph1.Caption.GraphName2 = " " + StringRS.GetString(StringID.IDS_RESPONSIVITY); Graph1.Caption.ReadOut2 = "***";
				GraphScore.Caption.GraphName += " " + StringRS.GetString(StringID.IDS_HEART_RHYTHM);
				GraphScore.Caption.bReadOut2 = true; GraphScore.Caption.GraphName2 = " " + StringRS.GetString(StringID.IDS_SYNCH) + ":"; GraphScore.Caption.ReadOut2 = "***";
				Caption.GraphName += " Synch";
				Caption.bReadOut2 = true; Caption.GraphName2 = " " + StringRS.GetString(StringID.IDS_SYNCH) + ":"; Caption.ReadOut2 = "***"; 
			}
			this.GraphScore.Plot.BandArr.Init();
			this.GraphScore.Plot.SetTrendBackground();
			// 
			// GraphSpectrum
			// 

			this.GraphSpectrum.Initialize(SX + BX, this.Size.Height / 2 + SY, this.Size.Width - 2*SX - BX, this.Size.Height / 2 - 2*SY, this);
			this.GraphSpectrum.AddButtons(GrButtonType.ZOOM_BT | GrButtonType.AUTOSCALE_BT | GrButtonType.XSCALE_DECR_BT | GrButtonType.XSCALE_INCR_BT | GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_SPECTR);
			this.GraphSpectrum.SetCaption(StringRS.GetString(StringID.IDS_RSA_SPECTRUM_RELATIVE_UNITS), true);
			this.GraphSpectrum.SetScale(0f, 1000.0f, true, 2000000f, 20f);
			this.GraphSpectrum.TimeScale.bTimeScale = false;
			this.GraphSpectrum.TimeScale.SweepTime = 0.5f;
			this.GraphSpectrum.TimeScale.GridX = 10;
			this.GraphSpectrum.Plot.GraphType = tGraphType.SPECTR_GRAPH;
			this.GraphSpectrum.Plot.GridX = 10;
			this.GraphSpectrum.SetView(false);

			// 
			// GraphScoreBands
			// 
			this.GraphScoreBands.Initialize(SX + BX, this.Size.Height / 2 + SY, this.Size.Width - 2*SX - BX, this.Size.Height / 2 - 2*SY, this);
			this.GraphScoreBands.AddButtons(GrButtonType.ZOOM_BT | GrButtonType.AUTOSCALE_BT | GrButtonType.XSCALE_DECR_BT | GrButtonType.XSCALE_INCR_BT | GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_BANDS);
			this.GraphScoreBands.SetCaption(StringRS.GetString(StringID.IDS_SCORE_BANDS), true);
			this.GraphScoreBands.SetScale(0, 100, true, 100, 20);
			this.GraphScoreBands.SetTimeScale(0, 100, true, 5, 300);
			this.GraphScoreBands.Plot.GraphType = tGraphType.DIAGRAM_GRAPH;
			this.GraphScoreBands.Scale.GridY = 0;
			this.GraphScoreBands.TimeScale.bTimeScale = false;
			this.GraphScoreBands.SetView(false);
			// The caption legend lists the bands from superb down to low. The plot legend lists
			// them from low up to superb, the same order as the tLow to tSuperb values fed to it
			// each second.
			this.GraphScoreBands.Caption.AddLegend(StringRS.GetString(StringID.IDS_SUPERB_BALANCE), GraphSingle.SuperbRSAColor);
			this.GraphScoreBands.Caption.AddLegend(StringRS.GetString(StringID.IDS_HIGH_BALANCE), GraphSingle.HighRSAColor);
			this.GraphScoreBands.Caption.AddLegend(StringRS.GetString(StringID.IDS_MEDIUM_BALANCE), GraphSingle.MedRSAColor);
			this.GraphScoreBands.Caption.AddLegend(StringRS.GetString(StringID.IDS_LOW_BALANCE), GraphSingle.LowRSAColor);

			this.GraphScoreBands.Plot.AddLegend(StringRS.GetString(StringID.IDS_LOW_BALANCE));
			this.GraphScoreBands.Plot.AddLegend(StringRS.GetString(StringID.IDS_MEDIUM_BALANCE));
			this.GraphScoreBands.Plot.AddLegend(StringRS.GetString(StringID.IDS_HIGH_BALANCE));
			this.GraphScoreBands.Plot.AddLegend(StringRS.GetString(StringID.IDS_SUPERB_BALANCE));

			LastScore = -1;
			fLow = 0;
			fMedium = 0;
			fHigh = 0;
			try {
				// GetBandLevel fills fLow, fMedium and fHigh through ref. If it throws, the zeros
				// set above remain and SetBandScale is not called.
				Draws.GetBandLevel(CSH.MainConfig.stSettings.PlayerLevel,  ref fLow, ref fMedium, ref fHigh);
				GraphScore.Plot.SetBandScale(fLow, fMedium, fHigh);
			} catch { MessageBox.Show("Draws DLL can not be found!"); }

			this.ResumeLayout(false);
		}

		private void Trainee_Load(object sender, System.EventArgs e) {
		}
		
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
		}

		/// <summary>
		/// Goes back a page only when a parent window is attached.
		/// </summary>
		private void Cancel() {
			if (GParent != null) {
				SetPreviousPage();
			}
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
		}
		
		/// <summary>
		/// Used in CSH.bPersonal mode: rather than leaving the page, it drops the current session
		/// and returns to the not-recording state. Recording and background audio stop, Draws
		/// starts a fresh session, Reset clears the trends, and the commands are set so recording
		/// can start again. bNeedToSave is cleared, so a later CloseForm tears the page down rather
		/// than refusing.
		/// </summary>
		private void AbortSession() {
			bFirst60Seconds = false;
			this.CurrentScore = -1;
			bWMPFilePlay = false;
			if (Draws.bUseWmp) Draws.StopWMPFile(0);
			else  {
				Form1.StopWMPFile(1, 0);
				Form1.StopWMPFile(2, 0);
			}

			bRecord = false;
			bStartTrainingSounds = false;
			// The pacer is locked while the session state changes and unlocked at the end.
			if (GParent != null) GParent.LockPacer();
			LastScore = -1;
			GParent.StatusBar.SessionProgress.Visible = false;
			try {
				// StartSession failures are ignored so the reset below still runs.
				Draws.StartSession(CSH.MainConfig.stSettings.nTrainingLen);
			} catch {}
			bCheckChanges = true;
			ChangedData();
			Reset();
			bFirst60Seconds = true;
			if (Draws.StartCalculationTime() > 0) GraphScore.Plot.SetInfo(false, "");
			else GraphScore.Plot.SetInfo(false, "");
			GraphScore.Plot.bUpdateInfo = false;
			GraphScore.Draw();

			GParent.LeftPanel.SetEnable(tCommands.ID_START_RECORD, false);
			GParent.LeftPanel.SetEnable(tCommands.ID_STOP_SESSION, true);
			Form1.MainWindow.StopSession.Enabled = false;
			GParent.LeftPanel.SetEnable(tCommands.ID_RESTART_SESSION, true);
			bNeedToSave = false;
			if (GParent != null) {
				GParent.UnLockPacer();
				GParent.LeftPanel.PacerUnlock();
			}
			// A single-space name is passed to Core.PlaySound; the same call is made wherever
			// score or pacer audio is switched off.
			Core.PlaySound(" ", false);
		}

		/// <summary>
		/// Starts recording from zero. It stops background or guided audio, restarts the Draws
		/// session, tells Current_Session to start recording, clears trends, events and periods,
		/// and stamps StartRecordTime. bRecord is set first, and TimerFunction's auto-start needs
		/// !bRecord, so auto-start cannot fire again. Session selection commands are disabled and
		/// the 5 and 10 minute audio commands are enabled while recording runs.
		/// </summary>
		private void RestartSession() {
			bFirst60Seconds = false;
			bWMPFilePlay = false;
			bRecord = true;
			bCheckSessionSoundBySoundFile = false;
			if (Draws.bUseWmp) Draws.StopWMPFile(0);
			else {
				Form1.StopWMPFile(1, 0);
				Form1.StopWMPFile(2, 0);
			}
			b10minutePlay = false;
			b5minutePlay = false;
			bStartTrainingSounds = false;
			if (GParent != null) GParent.LockPacer();
			LastScore = -1;
			GParent.StatusBar.SessionProgress.Visible = true;
			try {
				Draws.StartSession(CSH.MainConfig.stSettings.nTrainingLen);
			} catch {}
			Form1.Current_Session.StartRecord();
			bCheckChanges = true;
			ChangedData();
			Reset();
			StartRecordTime = DateTime.Now;
			// Lets the next TimerFunction tick disable the stop command once.
			bFirst60Seconds = true;

			if (Draws.StartCalculationTime() > 0) GraphScore.Plot.SetInfo(true, "");
			else GraphScore.Plot.SetInfo(true, "");
			GraphScore.Plot.bUpdateInfo = true;
			GraphScore.Draw();
			
			Form1.Current_Session.EventArr.Clear();
			Form1.PeriodManager.Reset();
			Graph1.Plot.bDrawEvents = true;
			GParent.LeftPanel.SetEnable(tCommands.ID_TRAINING, false);
			GParent.LeftPanel.SetEnable(tCommands.ID_SUBLIMINAL, false);
			GParent.LeftPanel.SetEnable(tCommands.ID_TRAINING_SUMMARY, false);
			GParent.LeftPanel.SetEnable(tCommands.ID_BACKGROUND, false);
			GParent.LeftPanel.SetDisableSelected(tCommands.ID_10MINAUDIO, true);
			GParent.LeftPanel.SetDisableSelected(tCommands.ID_5MINAUDIO, true);
			GParent.LeftPanel.SetEnable(tCommands.ID_10MINAUDIO, true);
			GParent.LeftPanel.SetEnable(tCommands.ID_5MINAUDIO, true);
			GParent.LeftPanel.SetEnable(tCommands.ID_ADD_NOTE, false);
		}

		/// <summary>
		/// Dispatches toolbar and menu commands. View commands set the visibility flags and ActID
		/// and then wrap RecalcLayout between StopPacer and StartPacer, so ThreadProc does not draw
		/// during the change. Session commands call RestartSession, AbortSession or StopSession, or
		/// leave the page. Audio commands toggle settings in CSH.MainConfig, and commands not
		/// listed do nothing.
		/// </summary>
		public void SendCommand(tCommands Command) {
			switch (Command) {
				case tCommands.ID_ADD_NOTE:
					AddNote();
					break;
				case tCommands.ID_ZOOM: 
					ZoomID = Form1.ID;
					// Toggles zoom; ZoomID, taken from Form1.ID, picks the graph that fills the
					// area.
					bZoom = !bZoom;
					StopPacer();
					RecalcLayout();
					StartPacer();
					break;
				case tCommands.ID_XSCALE_INCR_BT:
				case tCommands.ID_XSCALE_DECR_BT:
					// Applies Form1.LinkedSweep to the time axes of both the score and raw graphs.
					GraphScore.CheckSweep(Form1.LinkedSweep);
					Graph1.CheckSweep(Form1.LinkedSweep);
					break;
				case tCommands.ID_PACER_AUDIO_DLG: 
					PacerAudioDlg(); 
					break;
				case tCommands.ID_SCORE_AUDIO_DLG: 
					ScoreAudioDlg(); 
					break;
				case tCommands.ID_5MINAUDIO:
					SetBackgroundSoundTo5minAudio();
					break;
				case tCommands.ID_10MINAUDIO:
					SetBackgroundSoundTo10minAudio();
					break;
				case tCommands.ID_START_RECORD:
					GParent.LeftPanel.SetEnable(tCommands.ID_START_RECORD, true);
					GParent.LeftPanel.SetEnable(tCommands.ID_STOP_SESSION, true);
					Form1.MainWindow.StopSession.Enabled = true;
					GParent.LeftPanel.SetEnable(tCommands.ID_RESTART_SESSION, false);
					RestartSession();
					break;
				case tCommands.ID_RESTART_SESSION:
					GParent.LeftPanel.SetEnable(tCommands.ID_STOP_SESSION, true);
					RestartSession();
					break;
				case tCommands.ID_ABORT_SESSION:
					// Declining leaves everything running. Accepting stops all three timers before
					// the page is left, so no tick touches it afterwards.
					if (MessageBox.Show(StringRS.GetString(StringID.IDS_ABORT_SESSION), "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) break;
					myTimer.Enabled = false;
					myTimer2.Enabled = false;
					bleStateTimer.Enabled = false;
					bNeedToSave = false;
					SetPreviousPage();
					break;
				case tCommands.ID_STOP_SESSION:
					// Example: with AccTime 60, a stop within 120 seconds of StartRecordTime is
					// handled as an abort, and a later stop as a normal end through StopSession.
					TimeSpan Sp = DateTime.Now - StartRecordTime;

					if (Sp.TotalSeconds < CSH.MainConfig.stSettings.AccTime + 60) {
						if (MessageBox.Show(StringRS.GetString(StringID.IDS_ABORT_SESSION), "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) break;
						// Personal mode resets in place; other modes leave the page without
						// saving.
						if (CSH.bPersonal) AbortSession();
						else {
							bNeedToSave = false;
							myTimer.Enabled = false;
							myTimer2.Enabled = false;
							bleStateTimer.Enabled = false;
							SetPreviousPage();
						}
						break;
					}
					if (MessageBox.Show(StringRS.GetString(StringID.IDS_STOP_SESSION_2), "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) break;
					StopSession();
					break;
				case tCommands.ID_FOUR_GRAPH:
					bSummaryPanel = false;
					bTextPacer = false;
					GParent.LeftPanel.SetEnable(tCommands.ID_PACER, false);
					GraphScoreBands.SetView(true);
					GraphSpectrum.SetView(true);
					GraphScore.SetView(true);
					ActID = GraphsID.ID_ALL;
					bZoom = false;
					StopPacer();
					RecalcLayout();
					StartPacer();
					break;
				case tCommands.ID_TEXTPACER:
					// Entering text-pacer mode hides the score graphs; the pacer command stays
					// enabled while the text pacer shows.
					if (!bTextPacer) {
						StopPacer();
						GraphScoreBands.SetView(false);
						GraphSpectrum.SetView(false);
						GraphScore.SetView(false);
						bTextPacer = true;
						bSummaryPanel = false;
						bSubliminal = false;
						RecalcLayout();
						StartPacer();
					}
					if (bTextPacer) GParent.LeftPanel.SetEnable(tCommands.ID_PACER, true);
					else GParent.LeftPanel.SetEnable(tCommands.ID_PACER, false);
					break;
				case tCommands.ID_SUBLIMINAL: {
					bTextPacer = false;
					GParent.LeftPanel.SetEnable(tCommands.ID_PACER, false);
					StopPacer();
					GraphScoreBands.SetView(false);
					GraphSpectrum.SetView(false);
					// The subliminal overlay shows only when an image or text is enabled and its
					// background image file exists. Personal text without SL text switches the
					// panel to image mode without text.
					if (CSH.MainConfig.stSettings.bSLImage || CSH.MainConfig.stSettings.bSLText) {
						if (CSH.MainConfig.stSettings.IsSlBkImageFile()) {
							try { SBL.Visible = true; } catch {}
							if (CSH.MainConfig.stSettings.bSLText) {
								SBL.panel1.SetText(CSH.MainConfig.stSettings.SLText, CSH.MainConfig.stSettings.bSLPersonalText,
									CSH.MainConfig.stSettings.SLPersonalText);
								SBL.panel1.ResizeFont(true);
							} else if (CSH.MainConfig.stSettings.bSLPersonalText) {
								SBL.panel1.SetText(CSH.MainConfig.stSettings.SLPersonalText, CSH.MainConfig.stSettings.bSLPersonalText,
									CSH.MainConfig.stSettings.SLPersonalText);
								SBL.panel1.ResizeFont(true);
								SBL.panel1.bImage = true;
								SBL.panel1.bText = false;
							}
							SBL.InternalOpacity(1.0f);
						}
					}
					bSummaryPanel = true;
					bSubliminal = true;
					RecalcLayout();
					StartPacer();
					GParent.LeftPanel.SetSelected(tCommands.ID_SUBLIMINAL, true);
					GParent.LeftPanel.SetSelected(tCommands.ID_TRAINING_SUMMARY, false);
					GParent.LeftPanel.SetSelected(tCommands.ID_TRAINING, false);
				} break;
				case tCommands.ID_TRAINING_SUMMARY: {
					// The timers pause while the overlay is reconfigured and resume at the end;
					// bResetFBScore forces the next opacity step.
					myTimer.Enabled = false;
					myTimer2.Enabled = false;
					bleStateTimer.Enabled = false;
					bTextPacer = false;
					GParent.LeftPanel.SetEnable(tCommands.ID_PACER, false);
					StopPacer();
					GraphScoreBands.SetView(false);
					GraphSpectrum.SetView(false);
					bSummaryPanel = false;
					if (CSH.MainConfig.stSettings.bFBImage && CSH.MainConfig.stSettings.IsBkImageFile()) {
						try { FBF.Visible = true; } catch {}
						FBF.InternalOpacity(FeedBackForm.MinimalOpacity/4);
					}
					bSummaryPanel = true;
					bSubliminal = false;
					RecalcLayout();
					StartPacer();
					GParent.LeftPanel.SetSelected(tCommands.ID_SUBLIMINAL, false);
					GParent.LeftPanel.SetSelected(tCommands.ID_TRAINING, false);
					GParent.LeftPanel.SetSelected(tCommands.ID_TRAINING_SUMMARY, true);
					bResetFBScore = true;
					myTimer.Enabled = true;
					myTimer2.Enabled = true;
					bleStateTimer.Enabled = true;
				} break;
				case tCommands.ID_TRAINING: {
					bTextPacer = false;
					GParent.LeftPanel.SetEnable(tCommands.ID_PACER, false);
					StopPacer();
					bSummaryPanel = false;
					// With CSH.bDratemex set, the training view shows all four graphs without
					// zoom; otherwise the current ActID is kept.
					if (CSH.bDratemex) {
						GraphScore.SetView(true);
						GraphScoreBands.SetView(true);
						GraphSpectrum.SetView(true);
						ActID = GraphsID.ID_ALL;
						bZoom = false;
					}
					RecalcLayout();
					StartPacer();
					GParent.LeftPanel.SetSelected(tCommands.ID_TRAINING, true);
					GParent.LeftPanel.SetSelected(tCommands.ID_SUBLIMINAL, false);
					GParent.LeftPanel.SetSelected(tCommands.ID_TRAINING_SUMMARY, false);
				} break;
				case tCommands.ID_SCORE_GRAPH:
					bTextPacer = false;
					GParent.LeftPanel.SetEnable(tCommands.ID_PACER, false);
					bSummaryPanel = false;
					GraphScoreBands.SetView(false);
					GraphSpectrum.SetView(false);
					GraphScore.SetView(true);
					ActID = GraphsID.ID_SCORE;
					bZoom = false;
					StopPacer();
					RecalcLayout();
					StartPacer();
					break;
				case tCommands.ID_SPECTRUM:
					bTextPacer = false;
					GParent.LeftPanel.SetEnable(tCommands.ID_PACER, false);
					bSummaryPanel = false;
					GraphScore.SetView(false);
					GraphScoreBands.SetView(false);
					GraphSpectrum.SetView(true);
					ActID = GraphsID.ID_SPECTR;
					bZoom = false;
					StopPacer();
					RecalcLayout();
					StartPacer();
					break;
				case tCommands.ID_SCORE_BANDS:
					bTextPacer = false;
					GParent.LeftPanel.SetEnable(tCommands.ID_PACER, false);
					bSummaryPanel = false;
					GraphScore.SetView(false);
					GraphSpectrum.SetView(false);
					GraphScoreBands.SetView(true);
					ActID = GraphsID.ID_BANDS;
					bZoom = false;
					StopPacer();
					RecalcLayout();
					StartPacer();
					break;
				case tCommands.ID_SCORE_AUDIO:
					// Turning score audio off silences it at once. Turning it on sets
					// bResetScoreAudio, so PlaySounds plays the current band's file on the next
					// second even if the band did not change.
					CSH.MainConfig.stSettings.bScoreAudio = !CSH.MainConfig.stSettings.bScoreAudio;
					if (!CSH.MainConfig.stSettings.bScoreAudio) Core.PlaySound(" ", false);
					else bResetScoreAudio = true;
					GraphScore.Caption.Audio(CSH.MainConfig.stSettings.bScoreAudio);
					break;
				case tCommands.ID_PACER_AUDIO:
					// Before the toggle: if pacer audio was on and MIDI pacer audio was not in
					// use, the sound-file path is silenced.
					if (CSH.MainConfig.stSettings.bPacerAudio && !Form1.PacerMidi.bPacerAudio) Core.PlaySound(" ", false);
					CSH.MainConfig.stSettings.bPacerAudio = !CSH.MainConfig.stSettings.bPacerAudio;
					try {
						// MIDI pacer audio is used only when pacer audio is on and no pacer sound
						// file is set; PlayPacerFile handles the file case.
						Form1.PacerMidi.bPacerAudio = CSH.MainConfig.stSettings.bPacerAudio && !CSH.MainConfig.stSettings.IsPacerSoundFile();
					} catch { }
					Bar.Caption.Audio(CSH.MainConfig.stSettings.bPacerAudio);
					if (!CSH.MainConfig.stSettings.bPacerAudio) Form1.PacerMidi.Pause();
					break;
				case tCommands.ID_PACER: {
					StopPacer();
					// Showing or hiding the pacer changes the bar column, so the layout is redone
					// between the pacer stop and start.
					bPacer = !bPacer; 
					if (!bPacer) Form1.MainWindow.LeftPanel.SetText(tCommands.ID_PACER, StringRS.GetString(StringID.IDS_HIDEPACER));
					else Form1.MainWindow.LeftPanel.SetText(tCommands.ID_PACER, StringRS.GetString(StringID.IDS_SHOWPACER));
					Form1.MainWindow.LeftPanel.PacerControl(bPacer);
					RecalcLayout();
					StartPacer();
				} break;
				case tCommands.ID_BACKGROUND: {
					// Background audio can be toggled only while recording. Switching it off stops
					// playback; switching it on sets bResetATScore, so the next RR sample starts
					// playback whatever the AT score.
					if (bRecord) {
						if (!bWMPFile) bWMPFilePlay = false;
						else {
							bWMPFilePlay = false; 
							if (Draws.bUseWmp) Draws.StopWMPFile(0);  
							else  { 
								Form1.StopWMPFile(1, 0); 
								Form1.StopWMPFile(2, 0); 
								}
						}
						bWMPFile = !bWMPFile;
						GParent.LeftPanel.SetSelected(tCommands.ID_BACKGROUND, bWMPFile);
						if (bWMPFile) bResetATScore = true;
					}
				} break;
				case tCommands.ID_SEND_TO_ALL:
				case tCommands.ID_GENERAL:
				case tCommands.ID_SCHEDULE:
				case tCommands.ID_LEVELNAME:
				default: break;
			}
		}
		
		/// <summary>
		/// Places every panel for the current flags. In the four-graph layout (ActID ID_ALL), the
		/// area right of the bar splits into two columns of WIDTH, and the spectrum and band graphs
		/// take the right column at WIDTH2. Example: width 776, English, pacer on gives BX 120,
		/// WIDTH = 656/2 - 40 = 288 and WIDTH2 = 20 + 120 + 328 = 468. Graphs hide in summary and
		/// text-pacer modes, zoom gives one graph the full height, and the overlays are sized below
		/// the caption.
		/// </summary>
		private void RecalcLayout() {
			int BX = BARX;
			if (CSH.MainConfig.ComSettings.Language != tLanguage.ENGLISH) BX = BARXFR;
			if (bPacer == false) BX = 0;

			int WIDTH = (this.Size.Width - BX) / 2 - SX * 2;
			int WIDTH2 = SX + BX + (this.Size.Width - BX) / 2;

			#region if (!bZoom) {..}
			if (!bZoom) {
				if (Graph1 != null) {
					// The later SetView at the end of this branch sets Graph1's final visibility,
					// which also hides it in summary mode.
					Graph1.SetView(!bTextPacer);
					if (ActID == GraphsID.ID_ALL) Graph1.RecalcLayout(SX + BX, SY, WIDTH, this.Size.Height / 2 - 2 * SY);
					else Graph1.RecalcLayout(SX + BX, SY, this.Size.Width - 2 * SX - BX, this.Size.Height / 2 - 2 * SY);
				}
				if (GraphScore != null) {
					if (ActID == GraphsID.ID_ALL) GraphScore.RecalcLayout(SX + BX, this.Size.Height / 2 + SY, WIDTH, this.Size.Height / 2 - 2 * SY);
					else GraphScore.RecalcLayout(SX + BX, this.Size.Height / 2 + SY, this.Size.Width - 2 * SX - BX, this.Size.Height / 2 - 2 * SY);
					GraphScore.SetView((ActID == GraphsID.ID_SCORE || ActID == GraphsID.ID_ALL) && !bSummaryPanel && !bTextPacer);
				}
				if (GraphSpectrum != null) {
					if (ActID == GraphsID.ID_ALL) GraphSpectrum.RecalcLayout(WIDTH2, SY, WIDTH, this.Size.Height / 2 - 2 * SY);
					else GraphSpectrum.RecalcLayout(SX + BX, this.Size.Height / 2 + SY, this.Size.Width - 2 * SX - BX, this.Size.Height / 2 - 2 * SY);
					bool B = (ActID == GraphsID.ID_SPECTR || ActID == GraphsID.ID_ALL) && !bSummaryPanel && !bTextPacer;
					GraphSpectrum.SetView(B);
				}
				if (GraphScoreBands != null) {
					if (ActID == GraphsID.ID_ALL) GraphScoreBands.RecalcLayout(WIDTH2, this.Size.Height / 2 + SY, WIDTH, this.Size.Height / 2 - 2 * SY);
					else GraphScoreBands.RecalcLayout(SX + BX, this.Size.Height / 2 + SY, this.Size.Width - 2 * SX - BX, this.Size.Height / 2 - 2 * SY);
					GraphScoreBands.SetView((ActID == GraphsID.ID_BANDS || ActID == GraphsID.ID_ALL) && !bSummaryPanel && !bTextPacer);
				}
				if (Graph1 != null) Graph1.SetView(!bSummaryPanel && !bTextPacer);
			}
			#endregion
			else {
				// Zooming on ID_RESP enlarges Graph1. Other zoom targets first hide all graphs,
				// then show only the matching one at full height.
				if (ZoomID == GraphsID.ID_RESP) {
					Graph1.RecalcLayout(SX + BX, SY, this.Size.Width - 2 * SX - BX, this.Size.Height - 2 * SY);
					Graph1.SetView(!bSummaryPanel && !bTextPacer);
					GraphScore.SetView(false);
					GraphSpectrum.SetView(false);
					GraphScoreBands.SetView(false);
				} else {
					Graph1.SetView(false);
					GraphScore.SetView(false);
					GraphSpectrum.SetView(false);
					GraphScoreBands.SetView(false);
					if (ZoomID == GraphsID.ID_SCORE) {
						GraphScore.SetView(!bSummaryPanel && !bTextPacer);
						GraphScore.RecalcLayout(SX + BX, SY, this.Size.Width - 2 * SX - BX, this.Size.Height - 2 * SY);
					}
					if (ZoomID == GraphsID.ID_SPECTR) {
						GraphSpectrum.SetView(!bTextPacer);
						GraphSpectrum.RecalcLayout(SX + BX, SY, this.Size.Width - 2 * SX - BX, this.Size.Height - 2 * SY);
					}
					if (ZoomID == GraphsID.ID_BANDS) {
						GraphScoreBands.SetView(!bTextPacer);
						GraphScoreBands.RecalcLayout(SX + BX, SY, this.Size.Width - 2 * SX - BX, this.Size.Height - 2 * SY);
					}
				}
			}
			if (Bar != null) {
				if (bPacer) Bar.RecalcLayout(SX, SY, BX - 2*SX, this.Size.Height - 2*SY);
				Bar.SetView(bPacer && !bTextPacer);
			}
			if (this.Pacer != null) {
				if (bTextPacer == true) {
					this.Pacer.RecalcLayout(SX, SY, this.Size.Width - 2*SX, this.Size.Height - 2*SY);
					if (this.Pacer.Plot.bStandardPacer == false) this.Pacer.Plot.ResizeFont(1.0f);
				} else this.Pacer.RecalcLayout(SX, SY, SX + 100, SY + 100);
				this.Pacer.SetView(bTextPacer);
			}
			if (GParent != null) {
				// At most one overlay shows: FBF in the summary view, SBL in subliminal mode, and
				// neither with the text pacer.
				FBF.Visible = bSummaryPanel && !bSubliminal && !bTextPacer;
				SBL.Visible = bSummaryPanel && bSubliminal && !bTextPacer;
				Caption.Visible = false;
			}
			if (GParent != null) {
				Caption.Location = new System.Drawing.Point(SX + BX, SY);
				Caption.Size = new System.Drawing.Size(this.Size.Width - 2*SX - BX, this.CaptionHeight);
				if (!bSubliminal) {
					if (FBF != null) {
						// The overlay rectangle starts below the caption, so its height loses
						// CaptionHeight.
						Rectangle R = new Rectangle(SX + BX, SY + CaptionHeight, this.Size.Width - 2*SX - BX, this.Size.Height - 2*SY - this.CaptionHeight);
						FBF.SetMinimalSize(ref R);
						FBF.Location = new System.Drawing.Point(R.X, R.Y);
						FBF.Size = new System.Drawing.Size(R.Width, R.Height);
					}
				} else {
					if (SBL != null) {
						Rectangle R = new Rectangle(SX + BX, SY + CaptionHeight, this.Size.Width - 2*SX - BX, this.Size.Height - 2*SY - this.CaptionHeight);
						SBL.SetMinimalSize(ref R);
						SBL.Location = new System.Drawing.Point(R.X, R.Y);
						SBL.Size = new System.Drawing.Size(R.Width, R.Height);
					}
				}
			}
		}

		/// <summary>
		/// Each resize repeats the pacer stop, layout and start sequence, so ThreadProc is paused
		/// while sizes change.
		/// </summary>
		protected override void OnResize(EventArgs eventargs) {
			base.OnResize(eventargs);
			StopPacer();
			RecalcLayout();
			StartPacer();
		}

		/// <summary>
		/// Empties all four graph trends and rewinds the read cursors and tick stamps. The next
		/// TimerFunction tick then reads Draws data from index 0 and runs the once-a-second block
		/// at once, because CT2 - 0 exceeds 1000.
		/// </summary>
		public void Reset() {
			this.Graph1.Plot.GraphTrend.Reset();
			if (this.Graph1.Plot.bDouble) this.Graph1.Plot.GraphTrend2.Reset();
			this.GraphScore.Plot.GraphTrend.Reset();
			this.GraphSpectrum.Plot.GraphTrend.Reset();
			this.GraphScoreBands.Plot.GraphTrend.Reset();
			LastIndex = 0;
			LastRespIndex = 0;
			LastHRTRespIndex = 0;
			StartTime = 0;
			StartTime2 = 0;
		}

		/// <summary>
		/// Prepares a session when the page is entered, in a fixed order. Trends and Draws state
		/// reset, pacer and Draws settings apply, the hardware opens, the cursors and StartTime0
		/// reset, and the timers start. If the driver did not open, the timers stop again and the
		/// page is left after a message. Otherwise overlay images, background audio and the
		/// text-pacer style are loaded, and CTM is stamped last as the pacer audio time base.
		/// </summary>
		public void Open() {
			Form1.setWMPplayers();
			GParent.LeftPanel.SetEnable(tCommands.ID_ADD_NOTE, true);
			bBBWMPFile = false;
			Invalidate();
			Draws.SetPacerAudio(0); 

			this.Graph1.Plot.GraphTrend.Reset();
			if (Graph1.Plot.bDouble) this.Graph1.Plot.GraphTrend2.Reset();
			this.GraphScore.Plot.GraphTrend.Reset();
			this.GraphSpectrum.Plot.GraphTrend.Reset();
			this.GraphScoreBands.Plot.GraphTrend.Reset();
			// Failures of ResetTrends are ignored.
			try { Draws.ResetTrends(); } catch {}
			Form1.MainPacer.Set();
			Form1.MainPacer.SetPacerRate();
			if (Bar != null && bPacer && this.Bar.Plot.Visible) {
				Bar.Plot.bNeedRedraw = false;
				Bar.Add(0.0f);
				this.Bar.Draw();
			};
			Draws.SetLevel(CSH.MainConfig.stSettings.PlayerLevel);
			Draws.SetHRTFiltr(CSH.MainConfig.stSettings.HRTFiltr ? 1 : 0);
			Draws.SetMIDIDevice((int)CSH.MainConfig.stSettings.nMIDIOutDevice);
			SetBands(); 

			Draws.SetSpectrWindow(CSH.MainConfig.stSettings.AccTime);
			// Example: nTrainingLen 600 with AccTime 60 passes 60 and 540 to PeriodManager.Load.
			Form1.PeriodManager.Load(1, CSH.MainConfig.stSettings.AccTime, CSH.MainConfig.stSettings.nTrainingLen - CSH.MainConfig.stSettings.AccTime);
			if (GParent != null) {
				GParent.Update(); GParent.LeftPanel.Update(); GParent.BottomToolBar.Update(); 
				GParent.BottomToolBar.Invalidate(); this.Update(); this.Invalidate();
			}
			this.OpenHardware();
			GParent.StatusBar.ViewControlsOnline();

			GParent.StatusBar.SessionProgress.Visible = false;
			LastIndex = 0;
			LastRespIndex = 0;
			LastHRTRespIndex = 0;
			StartTime = 0;
			StartTime2 = 0;
			// StartTime0 anchors the auto-start delay checked in TimerFunction.
			StartTime0 = Draws.GTC();
			myTimer.Enabled = true;
			myTimer2.Enabled = true;
			bleStateTimer.Enabled = true;
			
			Form1.PacerMidi.OpenAudio(Form1.aud, CSH.MainConfig.stSettings.nMIDIOutDevice);
			Form1.MainPacer.SetPacerAudio(CSH.MainConfig.stSettings.PacerAudio);
			Form1.PacerMidi.bPacerAudio = CSH.MainConfig.stSettings.bPacerAudio && !CSH.MainConfig.stSettings.IsPacerSoundFile();
			Player.ClearSounds(); 
			Player.LoadPacerSound(CSH.MainConfig.stSettings.PacerSoundFile);
			Draws.SetAvrIntervalSL(CSH.MainConfig.stSettings.ScoreAvrSL);
			Draws.SetAvrIntervalAT(CSH.MainConfig.stSettings.ScoreAvrAT);
			Draws.SetAvrIntervalFB(CSH.MainConfig.stSettings.ScoreAvrFB);

			Graph1.Caption.ReadOut2 = "***"; GraphScore.Caption.ReadOut2 = "***";
			// The widest of the four band labels in the caption font is measured with GDI+ and
			// stored as the maximum read-out of both captions; the Graphics object is disposed
			// right after.
			string[] S = { StringRS.GetString(StringID.IDS_LOW_BALANCE), StringRS.GetString(StringID.IDS_MEDIUM_BALANCE),
 StringRS.GetString(StringID.IDS_HIGH_BALANCE), StringRS.GetString(StringID.IDS_SUPERB_BALANCE) };
			System.Drawing.Graphics GR = this.CreateGraphics();
			string MaxString = "";
			int MaxW = 0;
			for (int I = 0; I < S.GetLongLength(0); I++) {
				System.Drawing.Size Sz = GR.MeasureString(S[I], GraphProperties.fontCaption).ToSize();
				if (Sz.Width > MaxW) {
					MaxW = Sz.Width;
					MaxString = S[I];
				}
			}
			GR.Dispose(); GR = null;
			GraphScore.Caption.bMaxRO = true;
			GraphScore.Caption.MaxReadOut = MaxString;
			GraphScore.Caption.MaxReadOut2 = MaxString;
			GraphScore.Caption.MaxReadOut3 = MaxString;
			Caption.bMaxRO = true;
			Caption.MaxReadOut = MaxString;
			Caption.MaxReadOut2 = MaxString;
			Caption.MaxReadOut3 = MaxString;
			this.Bar.Caption.Audio(CSH.MainConfig.stSettings.bPacerAudio);
			this.GraphScore.Caption.Audio(CSH.MainConfig.stSettings.bScoreAudio);
			GParent.LeftPanel.SetSelected(tCommands.ID_TRAINING, true);
			GParent.LeftPanel.SetSelected(tCommands.ID_SUBLIMINAL, false);
			GParent.LeftPanel.SetSelected(tCommands.ID_TRAINING_SUMMARY, false);
			bWMPFile = false;
			bWMPFilePlay = false;
						
			if (!bDriverOpen) {
				myTimer.Enabled = false;
				myTimer2.Enabled = false;
				bleStateTimer.Enabled = false;
				bNeedToSave = false;
				MessageBox.Show(StringRS.GetString(StringID.IDS_DRIVER_CAN_NOT_BE_OPEN_), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				SetPreviousPage();
			} else {
				bleStateTimer.Enabled = true;
				bProcessing = true;
				if (CSH.MainConfig.stSettings.bFBImage && CSH.MainConfig.stSettings.IsBkImageFile()) {
					FBF.panel1.SetImage(CSH.MainConfig.stSettings.FBImage); FBF.UpdatePanel(); FBF.InternalOpacity(FeedBackForm.MinimalOpacity);
				}
				if (CSH.MainConfig.stSettings.bSLImage || CSH.MainConfig.stSettings.bSLText) {
					if (CSH.MainConfig.stSettings.IsSlBkImageFile()) {
						// The subliminal timer period is SLPeriod in milliseconds when that is
						// positive, else 1000.
						int T = 1000;
						if (CSH.MainConfig.stSettings.SLPeriod > 0) T = CSH.MainConfig.stSettings.SLPeriod;
						myTimer2.Interval = T;
						SBL.panel1.SetImage(CSH.MainConfig.stSettings.SLBkImage);
						if (CSH.MainConfig.stSettings.bSLImage && CSH.MainConfig.stSettings.IsSlImageFile())
							SBL.panel1.SetSubliminalImage(CSH.MainConfig.stSettings.SLImage);
						SBL.UpdatePanel(); SBL.InternalOpacity(1.0f);
					}
				}
				// The background file is looked up under the sound folder after trimming; for
				// example ' rain.mp3 ' becomes sound\rain.mp3, and a blank name loads nothing.
				if (CSH.MainConfig.stSettings.bBkAudio && CSH.MainConfig.stSettings.IsBkAudio()) {
					string FileName = CSH.MainConfig.stSettings.BkAudio;
					FileName = FileName.Trim();
					if (FileName.Length > 0) {
						FileName = "sound\\" + FileName;
						if (Draws.bUseWmp) Draws.LoadWMPFile(FileName, 100, 1000);
						else Form1.SetWMPFile(this.getChannel(), 100);
						bWMPFile = true;
					}
				}
				this.Pacer.Plot.bFontChangeColor = CSH.MainConfig.stSettings.PC_FontChangeColor;
				this.Pacer.Plot.bStandardPacer = CSH.MainConfig.stSettings.PC_StandardPacer;
				// Text-pacer style: a fading image with fading text, custom moving text for a
				// non-standard pacer, or a background image when the two fading options are not
				// both set.
				if (CSH.MainConfig.stSettings.PC_UseFadingImage && CSH.MainConfig.stSettings.PC_FadingText) {
					this.Pacer.Plot.SetText(CSH.MainConfig.stSettings.PC_MovingText, CSH.MainConfig.stSettings.PC_MovingTextExhale);
					this.Pacer.Plot.ResizeFont(1.0f);
					this.Pacer.Plot.SetImage(CSH.MainConfig.stSettings.PC_FadingImage);
				} else {
					if (this.Pacer.Plot.bStandardPacer == false) {
						this.Pacer.Plot.SetText(CSH.MainConfig.stSettings.PC_MovingText, CSH.MainConfig.stSettings.PC_MovingTextExhale);
						this.Pacer.Plot.ResizeFont(1.0f);
					}
					if (CSH.MainConfig.stSettings.IsPCBkImageFile())
						if (!CSH.MainConfig.stSettings.PC_FadingText || !CSH.MainConfig.stSettings.PC_UseFadingImage) 
							this.Pacer.Plot.SetBKImage(CSH.MainConfig.stSettings.PC_BackgroundImage);
				}
				this.Pacer.Plot.bAlpha = false;
				this.Pacer.Plot.bCenter = false;
				this.Pacer.Plot.bRandom = false;
				this.Pacer.Plot.MAX_EXP = 1.0f; this.Pacer.Plot.MIN_EXP = 0.0f;
				this.Pacer.Plot.MAX_TRS = 1.0f; this.Pacer.Plot.MIN_TRS = 0.0f;
				// Only one text effect applies, checked in the order expanding, fading, moving.
				// Example: expanding sizes 12 and 48 give MIN_EXP = 12/48 = 0.25, and fading
				// opacities of 20 and 90 give MIN_TRS 0.2 and MAX_TRS 0.9.
				if (CSH.MainConfig.stSettings.PC_ExpandingText) {
					this.Pacer.Plot.MAX_EXP = 1.0f;
					if (CSH.MainConfig.stSettings.PC_ExpandingTextMaximizeSize > 0)
						this.Pacer.Plot.MIN_EXP = CSH.MainConfig.stSettings.PC_ExpandingTextMinimizeSize*1.0f/
							CSH.MainConfig.stSettings.PC_ExpandingTextMaximizeSize;
					this.Pacer.Plot.bCenter = true;
					this.Pacer.Plot.bRandom = CSH.MainConfig.stSettings.PC_ExpandingTextRandom;
					this.Pacer.Plot.MaxFontSize = CSH.MainConfig.stSettings.PC_ExpandingTextMaximizeSize;
					this.Pacer.Plot.MinFontSize = CSH.MainConfig.stSettings.PC_ExpandingTextMinimizeSize;
					this.Pacer.Plot.FontColor = CSH.MainConfig.stSettings.PC_ExpandingFontColor;
				} else if (CSH.MainConfig.stSettings.PC_FadingText) {
					this.Pacer.Plot.MAX_TRS = CSH.MainConfig.stSettings.PC_FadingMaximalOpacity/100.0f;
					this.Pacer.Plot.MIN_TRS = CSH.MainConfig.stSettings.PC_FadingMinimalOpacity/100.0f;
					this.Pacer.Plot.bCenter = true;
					this.Pacer.Plot.bAlpha = true;
					this.Pacer.Plot.bRandom = CSH.MainConfig.stSettings.PC_FadingTextRandom;
					this.Pacer.Plot.MaxFontSize = CSH.MainConfig.stSettings.PC_FadingFontSize;
					this.Pacer.Plot.MinFontSize = CSH.MainConfig.stSettings.PC_FadingFontSize;
					this.Pacer.Plot.FontColor = CSH.MainConfig.stSettings.PC_FadingFontColor;
				} else if (CSH.MainConfig.stSettings.PC_TextPacer) {
					this.Pacer.Plot.MaxFontSize = CSH.MainConfig.stSettings.PC_MovingFontSize;
					this.Pacer.Plot.MinFontSize = CSH.MainConfig.stSettings.PC_MovingFontSize;
					this.Pacer.Plot.FontColor = CSH.MainConfig.stSettings.PC_MovingFontColor;
					this.Pacer.Plot.Direction = CSH.MainConfig.stSettings.PC_MovingDirection;

				}
			}
			CTM = Draws.GTC();
			// The one-shot flags are cleared so nothing forced is left over from a previous
			// session.
			bResetScoreAudio = false; bResetSLScore = false; bResetATScore = false; bResetFBScore = false; 
			// The 5 and 10 minute audio commands are marked to match the configured guided track.
			GParent.LeftPanel.SetSelected(tCommands.ID_5MINAUDIO, CSH.MainConfig.stSettings.BB_TrainingAudio && CSH.MainConfig.stSettings.BB_TrainingAudio5);
			GParent.LeftPanel.SetSelected(tCommands.ID_10MINAUDIO, CSH.MainConfig.stSettings.BB_TrainingAudio && !CSH.MainConfig.stSettings.BB_TrainingAudio5);
            m_dtLastTimeBattery = System.DateTime.Now;
        }
		
		/// <summary>
		/// Called when leaving the page. It always stops background audio. If bNeedToSave is set,
		/// it clears bRet and changes nothing else. Otherwise it idles the pacer thread, stops the
		/// timers, closes the hardware, stores the pacer rate in nNeedBR and shuts down the audio.
		/// </summary>
		public void CloseForm(ref bool bRet) {
			if (Draws.bUseWmp) Draws.StopWMPFile(0); 
			else {
				Form1.StopWMPFile(1, 0);
				Form1.StopWMPFile(2, 0);
			}
			if (!bNeedToSave) {
				// IdleThread is set before PauseThread, so a ThreadProc call that still gets in
				// returns at once.
				IdleThread = true;
				PauseThread();
				this.myTimer.Enabled = false;
				this.myTimer2.Enabled = false;
				bleStateTimer.Enabled = false;
				GParent.StatusBar.ViewControlsAll(false);
				this.CloseHardware();
				CSH.MainConfig.stSettings.nNeedBR = Form1.MainPacer.PacerRate;
			    PacerAudio.UpdateSettings();
				Core.PlaySound(" ", false);
				Form1.PacerMidi.CloseAudio();
			} else bRet = false;
		}

		/// <summary>
		/// Temporary users go to the preview page without saving; other users save the session
		/// under a wait cursor. It returns true in both cases.
		/// </summary>
		public override bool SaveAfterCheck() {
            if (Form1.Current_Client.tClient.IsTemporaryUser()) {
				GParent.SetPage(tScreen.PREVIEW_PAGE);
            } else {
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				Form1.Current_Session.SaveData("");
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return true;
        }

		/// <summary>
		/// Values of 0 or less show '***'; for example 0 gives '***' and 72 gives '72'.
		/// </summary>
		private string OutputValue(int V) {
			if (V > 0) return V.ToString();
			return "***";
		}
		/// <summary>
		/// A positive value becomes a zone name for the player level through Score.ZoneName;
		/// anything else gives '***'.
		/// </summary>
		private string OutputValue2(int V) {
			if (V > 0) return Score.ZoneName(CSH.MainConfig.stSettings.PlayerLevel, V);
			else return "***";
		}
		
		public void TimerEventProcessor(Object myObject, EventArgs myEventArgs) {}
		/// <summary>
		/// Runs on each 20 ms tick on the UI thread and does all the data work. A tick may
		/// auto-start recording and start queued guided audio. It reads raw or PPG samples into the
		/// status bar, takes at most one new RR sample with its feedback effects, drains
		/// respiration data, and updates pacer captions on a phase change. Once per second it
		/// refreshes read-outs, spectrum, scales, progress and band times, and it may end the
		/// session. Every exception is swallowed, so a failing tick stops early.
		/// </summary>
		public void TimerFunction() {
			try {
				uint CurTime = Draws.GTC();
				// While a guided track plays, the player state is polled at most once per second
				// with this window's handle, and WndProc stops the session on a matching
				// WM_COPYDATA.
				if (bCheckSessionSoundBySoundFile) {
					TimeSpan Sp = DateTime.Now - LastCheckTime;
					if (Sp.TotalMilliseconds > 1000) {
						LastCheckTime = DateTime.Now;
						Draws.GetWMPState(this.Handle.ToInt32());
					}
				}
				// Auto-start fires once 30000 GTC units have passed since StartTime0, with the
				// driver open and no recording running. RestartSession sets bRecord, so it fires
				// only once.
				if (CSH.MainConfig.stSettings.bAutoStart && CurTime - StartTime0 > 30000 && bDriverOpen && !bRecord) {
					GParent.LeftPanel.SetEnable(tCommands.ID_START_RECORD, true);
					GParent.LeftPanel.SetEnable(tCommands.ID_RESTART_SESSION, false);
					GParent.LeftPanel.SetEnable(tCommands.ID_STOP_SESSION, true);
					RestartSession();
				}
				// Set by ThreadProc at the end of a pacer cycle or by the audio commands. It is
				// consumed here so the guided track starts on the UI thread, and only when no
				// track is already playing.
				if (bStartTrainingSounds) {
					bStartTrainingSounds = false;
					if (CSH.MainConfig.stSettings.BB_TrainingAudio && !b10minutePlay && !b5minutePlay) StartBBSounds();
				}
				if (bRecord) 
					if (bFirst60Seconds) {
						GParent.LeftPanel.SetEnable(tCommands.ID_STOP_SESSION, false);
						bFirst60Seconds = false;
					}
				if (bDriverOpen) {
					int retval = 0;
					int StartDataTime = 0;
					try {
						// GetDrvData returns the number of new raw samples and fills retval, which
						// GetRaw takes with each index. An exception adds to ett and leaves the
						// count at 0.
						StartDataTime = Draws.GetDrvData(ref retval);
					}
					catch {
						ett++;
					}
					float val = 0; float val2 = 0;
					uint CT2;
					if (StartDataTime > 0) {
                        // When Form1.ST.BTPPG() is true and the battery rate is below 10,
                        // bLowBattery flips at most every 500 ms, so the indicator alternates.
                        if (Form1.ST.BTPPG() && Draws.GetBatteryRate() < 10)
                        {
                            if ((DateTime.Now - m_dtLastTimeBattery).TotalMilliseconds > 500)
                            {
                                GParent.StatusBar.Plot.bLowBattery = !GParent.StatusBar.Plot.bLowBattery;
                                m_dtLastTimeBattery = DateTime.Now;
                            }
                        }
                        // BLE devices deliver samples through GetPPGData below rather than through
                        // GetRaw.
                        if(!Draws.IsBerryBLEDevice())
						for (int i = 0; i < StartDataTime; i++) {
							Draws.GetRaw(i, retval, ref val);
							GParent.StatusBar.Plot.GraphTrend.Add(val);
						}
					}

                    if(Draws.IsBerryBLEDevice())
                    {
                        List<float> valPPGList = new List<float>(100);
                        Draws.GetPPGData(valPPGList);
                        // These flags feed ResponseToBLESensorState on the next bleStateTimer
                        // tick.
                        isFingerOff = Draws.IsFingerOff();
                        isDisconnected = Draws.IsDisconnected();
                        foreach (var item in valPPGList)
                        {
                            GParent.StatusBar.Plot.GraphTrend.Add(item);
                        }                       
                    }

					// At most one RR sample per tick: GetRRData reads at LastIndex, and LastIndex
					// advances only when data came back, so a backlog drains by one entry every 20
					// ms.
					if (Draws.GetRRData(LastIndex, ref val, ref val2, ref CurScore) > 0) {
						// When index 0 returns data before recording, GraphScore shows the
						// signal-not-detected notice and the Start Record command's enable state
						// is set to false.
						if (LastIndex == 0 && !bRecord) {
							GraphScore.Plot.SetInfo(true, StringRS.GetString(StringID.IDS_SIGNAL_HASNT_BEEN_DETECTED_YET));
							GParent.LeftPanel.SetEnable(tCommands.ID_START_RECORD, false);
						}
						ttt++;
						CurrentScore = CurScore;
#region Feed Back background
						fFBScoreSL = Draws.GetFBScoreSL();
						fFBScoreAT = Draws.GetFBScoreAT();
						fFBScoreFB = Draws.GetFBScoreFB();
#endregion
						if (bSummaryPanel) {
							// The first sample after bResetFBScore with a score at or below
							// FBScore sets the opacity to half of MinimalOpacity. Otherwise the
							// opacity scales with the FB score above FBScore. For example, with
							// FBScore 50 and MinimalOpacity 0.2, a score of 80 gives 0.2 + 30/49.8
							// ≈ 0.80.
							if (fFBScoreFB <= CSH.MainConfig.stSettings.FBScore && (bResetFBScore == true)) {
								bResetFBScore = false;
								if (!bSubliminal) FBF.InternalOpacity(FeedBackForm.MinimalOpacity/2);
								IS++;
							} else {
								if (!bSubliminal) FBF.InternalOpacity(FeedBackForm.MinimalOpacity + (fFBScoreFB - (float)CSH.MainConfig.stSettings.FBScore)/
									(100 - FeedBackForm.MinimalOpacity - CSH.MainConfig.stSettings.FBScore));
								IS++;
							}
						}
						// Without breath input, Graph1 shows the RR value here; with breath input,
						// it is fed from GetHrtRespData below.
						if (!Form1.bUseBreath)
						Graph1.Add(val);

						#region Score graph
						GraphScore.Add(CurScore);
						// LastScore changes only when the score graph reports its current zones.
						if (GraphScore.Plot.GetCurrentZones(ref fLow, ref fMedium, ref fHigh)) {
							LastScore = Score.Zone(CurScore, fLow, fMedium, fHigh, bRecord && !GraphScore.Plot.bInfo);
						}
						#endregion
						#region Background
						// Background audio follows the AT score only when no guided track has been
						// loaded, a background file is enabled and recording runs.
						if (!bBBWMPFile && bWMPFile && bRecord) {
							// The AT score also serves as the playback volume. The volume is
							// resent only when it moves by more than 5: from 60, a value of 64 is
							// skipped and 66 is sent.
							int V = (int)fFBScoreAT;
							if (fFBScoreAT >= (float)CSH.MainConfig.stSettings.BkScore || bResetATScore == true) {
								bResetATScore = false;
								if (bWMPFilePlay == false) { 
									bWMPFilePlay = true; 
									if (Draws.bUseWmp) Draws.PlayWMPFile(V);
									else Form1.PlayWMPFile(this.getChannel(), V);
								}
								if ((int)Math.Abs(V - OldVolume) > 5) { 
									OldVolume = V;
									if (Draws.bUseWmp) Draws.SetVolumeWMP(V);
									else Form1.SetVolumeWMP(this.getChannel(), V);
								} 
							} else if (bWMPFilePlay == true) {
								bWMPFilePlay = false;
								// When the score drops below BkScore, StopWMPFile gets 0 if
								// bContinue is set and 1 otherwise.
								if (CSH.MainConfig.stSettings.bContinue) {
									if (Draws.bUseWmp) Draws.StopWMPFile(0);
									else {
										Form1.StopWMPFile(1, 0);
										Form1.StopWMPFile(2, 0);
									}
								} else {
									if (Draws.bUseWmp) Draws.StopWMPFile(1);
									else  {
										Form1.StopWMPFile(1, 1);
										Form1.StopWMPFile(2, 1);
									}
								}
							}
						}
						#endregion
						// Once scores are valid and the graph holds more than two points, the info
						// text clears. While scores are negative during recording, the signal
						// validity message shows unless StartCalculationTime is positive.
						if (CurScore >= 0) {
							if (GraphScore.Plot.bInfo) {
								if (GraphScore.Plot.GraphTrend.Fill > 2) GraphScore.Plot.SetInfo(false, "");
							}
						} else if (bRecord) {
							if (GraphScore.Plot.bInfo) {
								String S = StringRS.GetString(StringID.IDS_MAKING_AN_INITIAL_SIGNAL_VALIDITY_CHECK__MAINTAIN_FINGERPROBE_CONTACT_UNTIL_THIS_IS_COMPLETE_);
								if (Draws.StartCalculationTime() <= 0) GraphScore.Plot.SetInfo(true, S);
							}
						}
						LastIndex++;
					}
					//Response
					if (Form1.bUseBreath) {
						// Respiration and heart-respiration buffers are drained in full each tick,
						// unlike the one-per-tick RR read; each cursor advances once per returned
						// value.
						int ITER = 0;
						while (Draws.GetRespData(LastRespIndex, ref val) > 0) {
							Graph1.Plot.GraphTrend2.Add(val); LastRespIndex++;
							val = 0;
							ITER++;
						}
						int ITER2 = 0;
						while (Draws.GetHrtRespData(LastHRTRespIndex, ref val) > 0) {
							Graph1.Add(val); LastHRTRespIndex++;
							ITER2++;
						}
					}
#region Playing audio
					CT2 = Draws.GTC();
					// On a phase change from ThreadProc, the pacer sound plays first, then the
					// phase label is set on the bar and the standard pacer. A custom pacer instead
					// gets UpdateText(0) for the inhale phases and UpdateText(1) for the exhale
					// phases.
					if (PacerPhase != OldPacerPhase) {
						PlayPacerFile();
#region Bar.CaptionDn && Pacer.CaptionDn
						Bar.CaptionDn.GraphName = "";
						switch (PacerPhase) {
							case 0:
								if (CSH.MainConfig.stSettings.PC_TextInBall) Bar.Plot.TextC = CheckPacerText(CSH.MainConfig.stSettings.PC_Inhale,"Inhale");
								else Bar.CaptionDn.GraphName = CheckPacerText(CSH.MainConfig.stSettings.PC_Inhale,"Inhale");
								if (this.Pacer.Plot.bStandardPacer) {
									if (CSH.MainConfig.stSettings.PC_TextInBall) this.Pacer.Plot.TextC = CheckPacerText(CSH.MainConfig.stSettings.PC_Inhale,"Inhale");
									else this.Pacer.CaptionDn.GraphName = CheckPacerText(CSH.MainConfig.stSettings.PC_Inhale,"Inhale");
								}
								else this.Pacer.Plot.UpdateText(0);
								break;
							case 1:
								if (CSH.MainConfig.stSettings.PC_TextInBall) Bar.Plot.TextC = CheckPacerText(CSH.MainConfig.stSettings.PC_InhalePause,"Pause");
								else Bar.CaptionDn.GraphName = CheckPacerText(CSH.MainConfig.stSettings.PC_InhalePause,"Pause");
								if (this.Pacer.Plot.bStandardPacer) {
									if (CSH.MainConfig.stSettings.PC_TextInBall) this.Pacer.Plot.TextC = CheckPacerText(CSH.MainConfig.stSettings.PC_InhalePause,"Pause");
									else this.Pacer.CaptionDn.GraphName = CheckPacerText(CSH.MainConfig.stSettings.PC_InhalePause,"Pause");
								}
								else this.Pacer.Plot.UpdateText(0);
								break;
							case 2:
								if (CSH.MainConfig.stSettings.PC_TextInBall) Bar.Plot.TextC = CheckPacerText(CSH.MainConfig.stSettings.PC_Exhale,"Exhale");
								else Bar.CaptionDn.GraphName = CheckPacerText(CSH.MainConfig.stSettings.PC_Exhale,"Exhale");
								if (this.Pacer.Plot.bStandardPacer) {
									if (CSH.MainConfig.stSettings.PC_TextInBall) this.Pacer.Plot.TextC = CheckPacerText(CSH.MainConfig.stSettings.PC_Exhale,"Exhale");
									else this.Pacer.CaptionDn.GraphName = CheckPacerText(CSH.MainConfig.stSettings.PC_Exhale,"Exhale");
								}
								else this.Pacer.Plot.UpdateText(1);
								break;
							case 3:
								if (CSH.MainConfig.stSettings.PC_TextInBall) Bar.Plot.TextC = CheckPacerText(CSH.MainConfig.stSettings.PC_ExhalePause,"Pause");
								else Bar.CaptionDn.GraphName = CheckPacerText(CSH.MainConfig.stSettings.PC_ExhalePause,"Pause");
								if (this.Pacer.Plot.bStandardPacer) {
									if (CSH.MainConfig.stSettings.PC_TextInBall) this.Pacer.Plot.TextC = CheckPacerText(CSH.MainConfig.stSettings.PC_ExhalePause,"Pause");
									else this.Pacer.CaptionDn.GraphName = CheckPacerText(CSH.MainConfig.stSettings.PC_ExhalePause,"Pause");
								}
								else this.Pacer.Plot.UpdateText(1);
								break;
						}
#endregion
						this.Pacer.CaptionDn.Invalidate();
						this.Bar.CaptionDn.Invalidate();
						// A phase lower than the previous one, such as 3 followed by 0, marks a
						// new cycle for the pacer plot.
						if (PacerPhase < OldPacerPhase) this.Pacer.Plot.bNewCycle = true;
						OldPacerPhase = PacerPhase;
					}
#endregion
					// Once-per-second block. Unsigned subtraction keeps the interval right if the
					// counter wraps, and a StartTime of 0 after Reset makes the block run on the
					// first tick.
					if (CT2 - StartTime > 1000) {
						int HRT = (int)Draws.MeanHRT();
						int SCORE = (int)Draws.Score();
						int SYNCH = (int)Draws.SynchScore();
						int CAPABILITY = (int)Draws.Capability();
						int SUSTAINABILITY = (int)Draws.Sustainability();
						int SETime = Draws.SessionTime();
						// Session length shows SessionTime while recording and 0 otherwise.
						if (bRecord) Form1.Current_Session.GetSessionLength(SETime, false);
						else Form1.Current_Session.GetSessionLength(0, false);
						if (Form1.bUseBreath) {
							Graph1.Caption.ReadOut = ""; Graph1.Caption.ReadOut3 = "";
							Graph1.Caption.ReadOut2 = "";
						} else Graph1.Caption.ReadOut2 = OutputValue(HRT);
						// With CSH.bWainVersion set, the score caption shows the synch zone name
						// rather than the numeric score.
						if (CSH.bWainVersion) GraphScore.Caption.ReadOut = OutputValue2(SYNCH);
						else GraphScore.Caption.ReadOut = OutputValue(SCORE);
						GraphScore.Caption.ReadOut2 = OutputValue2(SUSTAINABILITY);
						Caption.ReadOut = OutputValue(SCORE);
						Caption.ReadOut2 = OutputValue2(CAPABILITY);
						if (bSummaryPanel) {
							Caption.Invalidate();
						}

						// The spectrum trend is rebuilt each second from the DFT bins and resized
						// to SpLen; LB and HB mark the low and high bins. With no bins, the old
						// spectrum stays.
						int SpLen = Draws.GetDFTSize();
						//Calc Spectrum only if there are data
						if (SpLen > 0) {
							#region Set Spectrum Data
							GraphSpectrum.Plot.GraphTrend.Reset();
							GraphSpectrum.Plot.GraphTrend.ChangeSize(SpLen);
							for (int I = 0; I < SpLen; I++) GraphSpectrum.Plot.GraphTrend.Add(Draws.GetDFT(I));
							GraphSpectrum.Plot.LB = Draws.LowBin();
							GraphSpectrum.Plot.HB = Draws.HighBin();
							GraphSpectrum.Plot.AutoScale();
							#endregion
						};

						StartTime = CT2;
						uint CT3 = Draws.GTC();
						// Auto-scaling runs only after 5000 GTC units have passed since
						// StartTime2.
						if (CT3 - StartTime2 > 5000) {
							GParent.StatusBar.Plot.AutoScale();
							if (GraphScore.Plot.AutoScale()) GraphScore.UpdateScale(!bSummaryPanel);
							if (Graph1.Plot.AutoScale()) Graph1.UpdateScale(!bSummaryPanel);
							if (Form1.bUseBreath)
								Graph1.Plot.GraphTrend2.AutoScale();
							StartTime2 = CT3;
						}
						if (!bSummaryPanel) {
							Graph1.SetReadOut(true);
							GraphScore.SetReadOut(false);
						}
						float SP = 0;
						Draws.SessionPart(ref SP);
						GParent.StatusBar.SessionProgress.SessionPart = SP;
						if (bRecord) Form1.PeriodManager.Tick();
						GParent.StatusBar.SessionProgress.Tick();
						// Session end by progress: when SessionPart reaches 1 while recording and
						// no guided track is set, StopSession runs and the rest of the tick is
						// skipped. With a guided track set, the end can come from WndProc instead.
						if (SP >= 1.0f && bRecord && CSH.MainConfig.stSettings.BB_TrainingAudio == false) {
							StopSession();
							return;
						}
						#region Updating Diag Graph
						// Band diagram: cleared, sized to 5, and filled with the time spent in the
						// low, medium, high and superb zones from Draws.GetTimes.
						GraphScoreBands.Plot.GraphTrend.Reset();
						GraphScoreBands.Plot.GraphTrend.ChangeSize(5);
						float tLow = 0;
						float tMedium = 0;
						float tHigh = 0;
						float tSuperb = 0;
						Draws.GetTimes(ref tLow, ref tMedium, ref tHigh, ref tSuperb);
						GraphScoreBands.Plot.GraphTrend.Add(tLow);
						GraphScoreBands.Plot.GraphTrend.Add(tMedium);
						GraphScoreBands.Plot.GraphTrend.Add(tHigh);
						GraphScoreBands.Plot.GraphTrend.Add(tSuperb);
						GraphScoreBands.Draw();
						#endregion
						PlaySounds();
						GraphSpectrum.Draw();
					}
					// Outside summary mode, the raw and score graphs redraw on every tick and
					// their time axes scroll to the trend's total time.
					if (!bSummaryPanel) {
						GraphScore.Draw();
						GraphScore.TimeScale.MoveScale(GraphScore.Plot.GraphTrend.TotalTime);
						Graph1.Draw();
						Graph1.TimeScale.MoveScale(Graph1.Plot.GraphTrend.TotalTime);
					}
					GParent.StatusBar.Plot.Tick();
				}
			}
			catch {} 
		}

		/// <summary>
		/// Sets GraphScore's band array from AccTime, the fixed values 350 and 500, and the player
		/// level.
		/// </summary>
		public void SetBands() {
			int Time = 350;
			GraphScore.Plot.BandArr.SetBands(CSH.MainConfig.stSettings.AccTime, Time, 500, CSH.MainConfig.stSettings.PlayerLevel);
		}

		/// <summary>
		/// Opens the driver with up to three attempts and clears the BLE flags first. Before each
		/// Draws.Open, the pacer bar is redrawn and the form and left panel are updated. An attempt
		/// succeeds only when Draws.Open returns a positive value and ResumeDriver returns true,
		/// after which StartPreview runs. RetPar 100 ends the attempts with a missing-license
		/// message; other codes ask the user, and Cancel ends them. Exceptions show their message,
		/// and the cursor is always restored.
		/// </summary>
		public void OpenHardware() {
			BLESensorMessage.StartBElSensorMessage();
			this.isDisconnected = false;
			this.isFingerOff = false;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try {
				// The score graph ignores leading zeros for AccTime.
				GraphScore.Plot.IgnoreFirstZeroTime = CSH.MainConfig.stSettings.AccTime;
				uint CT = Draws.GTC();
				int RetPar;
				if (!this.bDriverOpen) {
					for (int I = 0; I < 3; I++) {
						if (bPacer && this.Bar.Plot.Visible) {
							Bar.Plot.bNeedRedraw = true;
							Bar.Add(0.0f);
							this.Bar.Draw();
						}
						this.Update();
						if (GParent != null) GParent.LeftPanel.Update();
						RetPar = 0;
						int ret = Draws.Open(ref Form1.ST.Code, ref RetPar);
						if (ret > 0) {
							if (Draws.ResumeDriver()) {
								Draws.StartPreview();
								this.bDriverOpen = true;
							}
						}
						if (bDriverOpen) break;
						else {
							if (RetPar == 100) {
								MessageBox.Show(StringRS.GetString(StringID.IDS_LICENSE_CODE_FOR_THIS_PROGRAM_MODULE_IS_MISSING), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
								break;
							}
							else {
								if (MessageBox.Show(StringRS.GetString(StringID.IDS_UNABLE_TO_OPEN_DATA_ACQUISITION_SUBSYSTEM__AFTER_TRYING_) + RetPar.ToString() + ".", "Message", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) break;
							}
						}
					}
					if (bPacer && this.Bar.Plot.Visible) {
						Bar.Plot.bNeedRedraw = true;
						Bar.Add(0.0f);
						this.Bar.Draw();
					}
				}
			} 
			catch (Exception E) { MessageBox.Show(E.Message); }
			finally { System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; }
		}

		/// <summary>
		/// Marks the driver closed before Draws.Close, so timer callbacks that check bDriverOpen
		/// stop using it; errors from Close are ignored.
		/// </summary>
		private void CloseHardware() {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			this.bDriverOpen = false;
			try { Draws.Close(); } catch {}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

#region Audio functions
		/// <summary>
		/// Plays the sound file for the current score band when score audio is on and a valid score
		/// exists. Bands 0 to 3 map to the Low, Med, High and Superb files and their loop flags. A
		/// file plays only when the band changed or bResetScoreAudio forces it, and a blank name
		/// plays nothing. Example: a change from band 1 to band 2 plays the High file under the
		/// sound folder. Any other band value leaves the name empty, and exceptions are swallowed.
		/// </summary>
		private void PlaySounds() {
			try {
				if (CSH.MainConfig.stSettings.bScoreAudio && CurrentScore >= 0) {
					int NewBand = Draws.GetBand();
					if (OldBand != NewBand || bResetScoreAudio == true) {
						bResetScoreAudio = false;
						string FileName = "";
						bool Loop = false;
						switch (NewBand) {
							case 0:
								Loop = CSH.MainConfig.stSettings.bLoopLow;
								FileName = CSH.MainConfig.stSettings.Low;
								break;
							case 1:
								Loop = CSH.MainConfig.stSettings.bLoopMed;
								FileName = CSH.MainConfig.stSettings.Med;
								break;
							case 2:
								Loop = CSH.MainConfig.stSettings.bLoopHigh;
								FileName = CSH.MainConfig.stSettings.High;
								break;
							case 3:
								Loop = CSH.MainConfig.stSettings.bLoopSuperb;
								FileName = CSH.MainConfig.stSettings.Superb;
								break;
						}
						FileName = FileName.Trim();
						if (FileName.Length > 0) {
							FileName = "sound\\" + FileName;
							Core.PlaySound(FileName, Loop);
						}
					}
					OldBand = NewBand;
				}
			} catch {}
		}
#endregion

		/// <summary>
		/// Ends the session. It clears the note and flags, stops all timers, marks the driver
		/// closed without calling Draws.Close and switches Draws back to preview, logging any
		/// failure. With auto-save, temporary users go to preview, and other users save and then go
		/// to session selection; without auto-save the preview page follows.
		/// </summary>
		private void StopSession() {
			Form1.CurrentNote = "";
			bNeedToSave = false;
			bProcessing = false;
			bDriverOpen = false;
			this.myTimer.Enabled = false;
			this.myTimer2.Enabled = false;
			bleStateTimer.Enabled = false;
			GParent.StatusBar.ViewControlsAll(false);
			try { Draws.InitPreview(); }
			catch (Exception E) { LogFile.Append("Stop Session Exc:" + E.Message); }
            if (CSH.MainConfig.stSettings.bAutoSave)
            {
                if (Form1.Current_Client.tClient.IsTemporaryUser())
                {
                    GParent.SetPage(tScreen.PREVIEW_PAGE);
                } else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    Form1.Current_Session.SaveData("");
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    GParent.SetPage(tScreen.SELECTSESSION_PAGE);
                }
            } else
                GParent.SetPage(tScreen.PREVIEW_PAGE);
		}

		// Thread
		public void ThreadProc() {
			// Runs on OutThread. It reads the pacer value and phase from Draws.Pacer, redraws the
			// bar or text pacer when the value, caption or redraw flag changed, and feeds
			// PacerMidi. If the value is unchanged, Draws.Pacer is asked again with 10 as the
			// second argument; OTC records when the value last moved. ETS values mark progress on
			// OutThread, with 22 after an exception.
			if (Busy || IdleThread) return;
			Busy = true;
			sttt++;
			this.OutThread.ETS = 1;
			try {
				float pac = 0;
				DateTime NOTC = DateTime.Now;
				TimeSpan TS = NOTC - OTC;
				DTC = (int)TS.TotalMilliseconds;
				PacerPhase = Draws.Pacer(ref pac, 0);
				if (pac == OldPacer) PacerPhase = Draws.Pacer(ref pac, 10);
				if (pac != OldPacer) OTC = NOTC;
				this.OutThread.ETS = 2;

				if (bTextPacer) {
					if (bProcessing && bMovePacer && bDrawFone && this.Visible) {
						this.OutThread.ETS = 3;
						// The pacer shows the current score zone as its Phase.
						this.Pacer.Plot.Phase = LastScore;
						if (pac != OldPacer || this.Pacer.Plot.bNeedRedraw || OldPacerName != this.Pacer.Plot.TextC) {
							this.Pacer.Plot.bNeedRedraw = false;
							this.Pacer.Add(pac);
							this.OutThread.ETS = 4;
							this.Pacer.Draw();
							this.OutThread.ETS = 5;
						}
					}
				} else {
					if (bProcessing && bMovePacer && bDrawFone && bPacer && bPacer && this.Visible) {
						this.Bar.Plot.Phase = LastScore;
						if (pac != OldPacer || this.Bar.Plot.bNeedRedraw || OldPacerName != this.Bar.Plot.TextC) {
							this.Bar.Plot.bNeedRedraw = false;
							this.Bar.Add(pac);
							this.Bar.Draw();
						}
					}
				}
		 		// Ticks since CTM drive the MIDI pacer audio, and the value is scaled by 100; for
		 		// example, pac 0.42 gives 42.
		 		uint CT = Draws.GTC() - CTM;
				this.OutThread.ETS = 10;
				Form1.stPacer.fCurVal = pac*100;
				this.OutThread.ETS = 11;
				Form1.PacerMidi.UpdateAudio(Form1.stPacer, CT);
				// A fall back to 0 from a positive value while recording ends a cycle and queues
				// guided audio for TimerFunction.
				if (pac == 0.0F && OldPacer > 0 && bRecord)	bStartTrainingSounds = true;
				OldPacer = pac;
				OldPacerName = this.Bar.Plot.TextC;
				this.OutThread.ETS = 12;
			} catch { this.OutThread.ETS = 22; }
			this.OutThread.ETS = 14;
			Busy = false;
		}

		public void ThreadProcAudio() {
			try {
				if (bProcessing) {
					if (CSH.MainConfig.stSettings.bPacerAudio) {
					}
				}
			} catch {};
		}

		/// <summary>
		/// Starts both threads once; bStarted blocks a second start, and errors are ignored.
		/// </summary>
		public void StartThread() {
			try {
				if (!bStarted) {
					IdleThread = false;
					bStarted = true;
					this.OutThread.Start();
					this.OutThreadAudio.Start();
				}
			} catch { }
		}

		/// <summary>
		/// Stops both threads, passing 5 to Stop, and clears bStarted so StartThread can run again.
		/// </summary>
		public void StopThread() {
			try {
				if (OutThread != null) this.OutThread.Stop(5);
				if (OutThreadAudio != null) this.OutThreadAudio.Stop(5);
				bStarted = false;
			} catch { }
		}

		/// <summary>
		/// bMovePacer is cleared first, so ThreadProc's draw condition fails, and then the threads
		/// pause.
		/// </summary>
		private void StopPacer() {
			bMovePacer = false;
			this.PauseThread();
		}
		private void PauseThread() {
			if (OutThread != null) this.OutThread.Pause(5);
			if (OutThreadAudio != null) this.OutThreadAudio.Pause(5);
		}

		/// <summary>
		/// Pauses both threads, sets bMovePacer while they are paused, and then resumes them.
		/// </summary>
		private void StartPacer() { 
			if (OutThread != null) this.OutThread.Pause(5);
			if (OutThreadAudio != null) this.OutThreadAudio.Pause(5);
			bMovePacer = true; 
			if (OutThread != null) OutThread.Continue();
			if (OutThreadAudio != null) OutThreadAudio.Continue();
		}

		/// <summary>
		/// Creates the pacer audio dialog hidden as a child of this form; PacerAudioDlg shows it
		/// later.
		/// </summary>
		public void SetPacerAudio() {
			AudioDlg = new PacerAudio();
			AudioDlg.TopLevel = false;
			AudioDlg.Parent = this;
			AudioDlg.StartPosition = FormStartPosition.CenterScreen;
			AudioDlg.Visible = false;
			AudioDlg.OpenDlg();
		}
		public void SetScoreAudio() {
			ScoreDlg = new ScoreAudio();
			ScoreDlg.TopLevel = false;
			ScoreDlg.Parent = this;
			ScoreDlg.StartPosition = FormStartPosition.CenterScreen;
			ScoreDlg.Visible = false;
			ScoreDlg.OpenDlg();
		}
		/// <summary>
		/// Hides the score audio dialog and centres the pacer audio dialog in this form; for
		/// example, a 300x200 dialog in a 776x552 form lands at (238, 176).
		/// </summary>
		public void PacerAudioDlg() { 
			ScoreDlg.Visible = false;
			int W = this.Width; int H = this.Height;
			int WX = AudioDlg.Width;
			int HX = AudioDlg.Height;
			AudioDlg.Location = new System.Drawing.Point((W-WX)/2, (H-HX)/2);
			AudioDlg.BringToFront();

			AudioDlg.Visible = true;
			AudioDlg.Show();
		}
		/// <summary>
		/// Hides the pacer audio dialog and centres the score audio dialog the same way.
		/// </summary>
		public void ScoreAudioDlg() {
			AudioDlg.Visible = false;
			int W = this.Width; int H = this.Height;
			int WX = ScoreDlg.Width;
			int HX = ScoreDlg.Height;
			ScoreDlg.Location = new System.Drawing.Point((W-WX)/2, (H-HX)/2);
			ScoreDlg.BringToFront();
			ScoreDlg.Visible = true;
			ScoreDlg.Show();
		}
		/// <summary>
		/// Runs on a thread-pool thread every myTimer2 interval. In subliminal mode with the pacer
		/// moving, it flashes subliminal content when the SL score reaches SLScore or a reset is
		/// pending. Opacity is 256 times SLOpacity, so 0.5 gives 128.
		/// </summary>
		private void myTimer2_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
			if (bSummaryPanel && bSubliminal && bMovePacer) {
				if (fFBScoreSL >= (float)CSH.MainConfig.stSettings.SLScore || bResetSLScore == true) {
					bResetSLScore = false;
					SBL.panel1.SubliminalText2(CSH.MainConfig.stSettings.SLDuration, 
						(int)(256*CSH.MainConfig.stSettings.SLOpacity),
						Color.FromArgb(CSH.MainConfig.stSettings.SLColor),
						CSH.MainConfig.stSettings.bSLText, 
						CSH.MainConfig.stSettings.SLDelay);
				}
			}
		}
		
		private void myTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) { 
		}

		/// <summary>
		/// All data handling runs from this UI-thread tick, so TimerFunction can touch controls
		/// directly.
		/// </summary>
		private void myTimer_Tick(object sender, System.EventArgs e) {
		    this.TimerFunction();
        }

		/// <summary>
		/// With CSH.bWainVersion set, it returns to the start menu; otherwise to the parent's
		/// previous page.
		/// </summary>
		private void SetPreviousPage() {
			if (CSH.bWainVersion) {
				GParent.SetPage(tScreen.STARTMENU_PAGE);
			} else {
				GParent.SetPreviousPage();
			}
		}

		/// <summary>
		/// In the edition with both CSH.bStressSweeperHomeEdition and CSH.bDratemex set, fixed
		/// resource strings replace the configured text. A Def other than the three known words
		/// gives an empty result. A blank Str falls back to Def.
		/// </summary>
		private string CheckPacerText(string Str, string Def) {
			if (CSH.bStressSweeperHomeEdition && CSH.bDratemex) {
				switch (Def) {
					case "Inhale": Str = StringRS.GetString(StringID.IDS_RETRACT); break;
					case "Exhale": Str = StringRS.GetString(StringID.IDS_PROTRACT); break;
					case "Pause": Str = StringRS.GetString(StringID.IDS_REST); break;
					default: Str = ""; Def = ""; break;
				}
			}
			// Example: Str '  ' with Def 'Inhale' gives 'Inhale', and Str ' Breathe in ' gives
			// 'Breathe in'.
			Str = Str.Trim();
			if (Str.Length > 0) return Str;
			else return Def;
		}

		/// <summary>
		/// Plays the pacer sound when pacer audio is on and the phase has just changed to 0, and
		/// then stores the phase in OldPacerPhase.
		/// </summary>
		private void PlayPacerFile() {
			if (CSH.MainConfig.stSettings.bPacerAudio == true) {
				if (OldPacerPhase != PacerPhase && PacerPhase == 0) {
					Player.PlayPacerSound();
				}
				OldPacerPhase = PacerPhase;
			}
		}

		/// <summary>
		/// Channel for the Form1 players: 0 without guided audio, 1 for the 5 minute track, 2 for
		/// the 10 minute track.
		/// </summary>
		private int getChannel() {
			int Ch = 0;
			if (CSH.MainConfig.stSettings.BB_TrainingAudio) {
				if (CSH.MainConfig.stSettings.BB_TrainingAudio5) Ch = 1;
				else Ch = 2;
			}
			return Ch;
		}

		/// <summary>
		/// Loads and plays the 10 minute track, or its French file for a French UI, at volume 100;
		/// a blank name does nothing. bBBWMPFile hands the player to the guided track, so
		/// score-driven background audio stops adjusting it. bCheckSessionSoundBySoundFile starts
		/// the end-of-track polling.
		/// </summary>
		private void Start10minAudio() {
			string FileName = CSH.MainConfig.stSettings.min10Audio;
			if (CSH.MainConfig.ComSettings.Language == tLanguage.FRENCH) 
				FileName = CSH.MainConfig.stSettings.min10AudioFr;
			FileName = FileName.Trim();
			int ch = getChannel();
			if (FileName.Length > 0) {
				FileName = "sound\\" + FileName;
				if (Draws.bUseWmp) Draws.LoadWMPFile(FileName, 100, 0);
				else Form1.SetWMPFile(ch, 100);
				bBBWMPFile = true;
				if (Draws.bUseWmp) Draws.PlayWMPFile(100);
				else Form1.PlayWMPFile(ch, 100);
				b10minutePlay = true;
				b5minutePlay = false;
				GParent.LeftPanel.SetSelected(tCommands.ID_10MINAUDIO, true);
				GParent.LeftPanel.SetSelected(tCommands.ID_5MINAUDIO, false);
				bCheckSessionSoundBySoundFile = true;
			}
		}
		/// <summary>
		/// Same as Start10minAudio, with the 5 minute files and flags.
		/// </summary>
		private void Start5minAudio() {
			string FileName = CSH.MainConfig.stSettings.min5Audio;
			if (CSH.MainConfig.ComSettings.Language == tLanguage.FRENCH)
				FileName = CSH.MainConfig.stSettings.min5AudioFr;
			FileName = FileName.Trim();
			int ch = getChannel();
			if (FileName.Length > 0) {
				FileName = "sound\\" + FileName;
				if (Draws.bUseWmp) Draws.LoadWMPFile(FileName, 100, 0);
				else Form1.SetWMPFile(ch, 100);
				bBBWMPFile = true;
				if (Draws.bUseWmp) Draws.PlayWMPFile(100);
				else Form1.PlayWMPFile(ch, 100);
				b10minutePlay = false;
				b5minutePlay = true;
				GParent.LeftPanel.SetSelected(tCommands.ID_10MINAUDIO, false);
				GParent.LeftPanel.SetSelected(tCommands.ID_5MINAUDIO, true);
				bCheckSessionSoundBySoundFile = true;
			}
		}

		/// <summary>
		/// Selects the 10 minute track, calls Draws.DisableSessionOver, and queues the track for
		/// the next TimerFunction tick.
		/// </summary>
		private void SetBackgroundSoundTo10minAudio() {
			CSH.MainConfig.stSettings.BB_TrainingAudio = true;
			CSH.MainConfig.stSettings.BB_TrainingAudio5 = false;
			GParent.LeftPanel.SetSelected(tCommands.ID_10MINAUDIO, true);
			GParent.LeftPanel.SetSelected(tCommands.ID_5MINAUDIO, false);
			Draws.DisableSessionOver();
			bStartTrainingSounds = true;
		}

		/// <summary>
		/// Selects the 5 minute track, calls Draws.DisableSessionOver, and queues the track for the
		/// next TimerFunction tick.
		/// </summary>
		private void SetBackgroundSoundTo5minAudio() {
			CSH.MainConfig.stSettings.BB_TrainingAudio = true;
			CSH.MainConfig.stSettings.BB_TrainingAudio5 = true;
			GParent.LeftPanel.SetSelected(tCommands.ID_10MINAUDIO, false);
			GParent.LeftPanel.SetSelected(tCommands.ID_5MINAUDIO, true);
			Draws.DisableSessionOver();
			bStartTrainingSounds = true;
		}

		/// <summary>
		/// WM_COPYDATA is handled here and not passed to the base. While a guided track plays, a
		/// dwData of 1 stops the session. All other messages go to the base handler.
		/// </summary>
		protected override void WndProc(ref Message m) {
			if (m.Msg == WM_COPYDATA) {
				if (bCheckSessionSoundBySoundFile) { 
					COPYDATASTRUCT cds = new COPYDATASTRUCT();
					Type mytype = cds.GetType();
					cds = (COPYDATASTRUCT)(m.GetLParam(mytype));
					if ((int)(cds.dwData) == 1) { 
						bCheckSessionSoundBySoundFile = false;
						StopSession();
					}
				}
			} else base.WndProc(ref m);
		}

		/// <summary>
		/// Starts the 5 or 10 minute track according to the settings, and only when guided audio is
		/// enabled.
		/// </summary>
		private void StartBBSounds() {
			if (CSH.MainConfig.stSettings.BB_TrainingAudio) {
				if (CSH.MainConfig.stSettings.BB_TrainingAudio5) Start5minAudio();
				else Start10minAudio();
			}
		}

        /// <summary>
        /// Builds the notes dialog hidden as a child form; AddNote reopens and centres it.
        /// </summary>
        public void SetNote() {
			NotesDlg = new NoteDlg();
			NotesDlg.TopLevel = false;
			NotesDlg.Parent = this;
			NotesDlg.StartPosition = FormStartPosition.CenterScreen;
			NotesDlg.Visible = false;
			NotesDlg.OpenDlg();
		}
		/// <summary>
		/// Reopens the notes dialog and centres it using the size it had before OpenDlg.
		/// </summary>
		private void AddNote() {
			int W = this.Width; int H = this.Height;
			int WX = NotesDlg.Width;
			int HX = NotesDlg.Height;
			NotesDlg.OpenDlg();
			NotesDlg.Location = new System.Drawing.Point((W-WX)/2, (H-HX)/2);
			NotesDlg.BringToFront();
			NotesDlg.Visible = true;
			NotesDlg.Show();
		}

		/// <summary>
		/// Personal mode resets in place through AbortSession; other modes stop the timers and
		/// leave the page without saving.
		/// </summary>
		private void AbortSessionDueToDisconnection()
		{
			if (CSH.bPersonal) AbortSession();
			else
			{
				bNeedToSave = false;
				myTimer.Enabled = false;
				myTimer2.Enabled = false;
				bleStateTimer.Enabled = false;
				SetPreviousPage();
			}
		}

		/// <summary>
		/// Runs on the UI thread through Invoke. It shows the finger-off message, hides the message
		/// when both flags are clear, and on disconnection shows its message and aborts the
		/// session.
		/// </summary>
		private void ResponseToBLESensorState()
		{
			if (!busy)
			{
				if (this.isFingerOff)
				{
					BLESensorMessage.ShowForm(StringRS.GetString(StringID.IDS_THE_FINGER_OFF_MSG));
				}

				if (!this.isFingerOff && !this.isDisconnected)
				{
					BLESensorMessage.HideForm();
				}

				if (this.isDisconnected)
				{
					BLESensorMessage.ShowForm(StringRS.GetString(StringID.IDS_THE_DISCONNECT_MSG));
					AbortSessionDueToDisconnection();
				}
				busy = false;
			}
		}

		/// <summary>
		/// Thread-pool callback every 500 ms. It acts only for BLE devices with an open driver, and
		/// it moves the check to the UI thread with Invoke, which waits until the check finishes.
		/// </summary>
		private void BleStateTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (Draws.IsBerryBLEDevice() && bDriverOpen && !busy)
			{
				this.Invoke(new Action(() => { ResponseToBLESensorState(); }));
			}
		}
	}

}
