/*
 * Builds the left-hand command panel for each screen of the application out of five ChoiceBar
 * groups. Every public screen method clears and refills some groups, sets which groups are
 * visible, and ends with UpdateAll. UpdateAll runs RecalcLayout to stack the visible groups and
 * then invalidates them. Icons come from a flat StringID-to-ImageRes table that the constructor
 * builds once and GetImages searches. Relay methods pass one command's enable, select, text or
 * pacer action to all five groups. The panel paints its own background and the right-hand gradient
 * strip, and keeps two toggle buttons centred on that strip. The static flags on CSH and Form1 are
 * read again on every rebuild, so a screen always reflects the current edition and user.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Side panel that hosts up to five command groups, ChBar0 to ChBar4, stacked top to bottom. A
	/// strip HorBar pixels wide runs down the right edge, with the open/close buttons centred on
	/// it. Each public Set…/View… method rebuilds the groups for one screen, sets which groups are
	/// visible and ends with UpdateAll.
	/// </summary>
	public class LeadPanel : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Static, so every LeadPanel instance shares this one logger.
		/// </summary>
		private static StaticLog Log = new StaticLog("LeadPanel 1");
		/// <summary>
		/// Vertical gap between groups. It is static and RecalcLayout overwrites it on every pass
		/// (4 in compact form, 20 otherwise), so the starting value only affects the provisional
		/// placement in InitializeMyComponent.
		/// </summary>
		private static int FHY = 8;
		/// <summary>
		/// Static initializers run in textual order, so Alpha must stay above the colour fields
		/// that read it. Moved below them, it would still be 0 when they are built and every colour
		/// would come out fully transparent.
		/// </summary>
		private static int Alpha = 255;
		/// <summary>
		/// Width of the gradient strip at the right edge. RecalcLayout subtracts it from every
		/// group's width so the groups never cover the strip.
		/// </summary>
		private static int HorBar = 10;
		/// <summary>
		/// Like HorBar, this must be declared before the rectangles that read it, for the same
		/// textual-order reason.
		/// </summary>
		private static int HorBar2 = 10;
		/// <summary>
		/// Gradient rectangles are HorBar/HorBar2 wide, so the gradient spans exactly the strip
		/// drawn in DrawTimeScale.
		/// </summary>
		private static Rectangle LGBRect = new Rectangle(0, 0, HorBar, 100);
		/// <summary>
		/// Built from HorBar2 at type initialization. Changing HorBar2 at run time would not resize
		/// this rectangle or the brush.
		/// </summary>
		private static Rectangle LGBRect2 = new Rectangle(0, 0, HorBar2, 100);

		/// <summary>
		/// Color.FromArgb(alpha, baseColor) keeps the RGB of the base colour and replaces only its
		/// alpha. This is the right-hand end colour of the gradient.
		/// </summary>
		private static Color GColor1 = Color.FromArgb(Alpha, Color.FromArgb(150, 174, 190));
		/// <summary>
		/// Left-hand end colour of the gradient. It is slightly darker than GColor1, so the strip
		/// shades from dark to light.
		/// </summary>
		private static Color GColor2 = Color.FromArgb(Alpha, Color.FromArgb(121, 137, 146));

		/// <summary>
		/// Used both as the panel fill in DrawTimeScale and as every group's BackColor, so the
		/// groups blend into the panel background.
		/// </summary>
		private static Color MainColor = Color.FromArgb(Alpha, Color.FromArgb(169, 191, 204));
		/// <summary>
		/// The horizontal gradient runs from GColor2 on the left to GColor1 on the right, across
		/// the HorBar-wide strip.
		/// </summary>
		private static System.Drawing.Drawing2D.LinearGradientBrush GBrushRt = new System.Drawing.Drawing2D.LinearGradientBrush(LGBRect, GColor2, GColor1, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

		/// <summary>
		/// Static and shared, so all panels paint with the same brush object built once from
		/// MainColor.
		/// </summary>
		private static System.Drawing.SolidBrush MainBrush = new System.Drawing.SolidBrush(MainColor);

		/// <summary>
		/// 32-bit image list of 22×18 icons read from the resource stream. It is owned by
		/// components, so Dispose releases it with the container.
		/// </summary>
		private System.Windows.Forms.ImageList CommandIm;
		public float BegTime;
		public int GridX = 4;
		public float SweepTime = 60;
		public bool bUsualScale = true;
		public bool bDrawScale = true;
		/// <summary>
		/// Left and right inset of every group; each group is Size.Width - 2 * SHX - HorBar wide.
		/// </summary>
		private int SHX = 8;
		/// <summary>
		/// The groups are created in InitializeMyComponent and are non-null once the constructor
		/// finishes. The relay methods and screen methods call all five without null checks and
		/// rely on that.
		/// </summary>
		public ChoiceBar ChBar1;
		public ChoiceBar ChBar2;
		public ChoiceBar ChBar3;
		public ChoiceBar ChBar4;
		/// <summary>
		/// Declared last but placed first. RecalcLayout stacks ChBar1 under it while it is visible.
		/// Several screens use it for the user name and level header, and ViewHistory also uses it
		/// for Back.
		/// </summary>
		public ChoiceBar ChBar0;

		/// <summary>
		/// Container that owns components created with it, such as CommandIm, so a single Dispose
		/// call releases them all.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// A second static logger under its own tag, shared by all instances like Log.
		/// </summary>
		private static StaticLog LogE = new StaticLog("LeadPanel E");
		/// <summary>
		/// Each ImageRes carries four images read from resources in InitializeComponent. Screens
		/// reach most of them only through ImageArr and GetImages, not by field name.
		/// </summary>
		private ImageRes M_ViewSelected;
		private ImageRes M_ViewHistory;
		private ImageRes M_StartSession;
		private ImageRes M_StartRecording;
		private ImageRes M_ShowPacer;
		private ImageRes M_StartNew;
		private ImageRes M_SessionSummary;
		private ImageRes M_Settings;
		private ImageRes M_SelectAll;
		private ImageRes M_ScoreAndBands;
		private ImageRes M_ScoreGraph;
		private ImageRes M_ScoreBands;
		private ImageRes M_ScoreAudio;
		private ImageRes M_SaveAsDefault;
		private ImageRes M_Restore;
		private ImageRes M_Save;
		private ImageRes M_RunNew;
		private ImageRes M_RestartSession;
		private ImageRes M_ResetDefaults;
		private ImageRes M_Rename;
		private ImageRes M_PrintableReport;
		private ImageRes M_PrintReport;
		private ImageRes M_PacerAudio;
		private ImageRes M_PrintView;
		private ImageRes M_Open;
		private ImageRes M_PacerModel;
		private ImageRes M_HrScoreGraph;
		private ImageRes M_HrSpectrum;
		private ImageRes M_GoBack;
		private ImageRes M_Export;
		private ImageRes M_Edit;
		private ImageRes M_Delete;
		private ImageRes M_Compact;
		private ImageRes M_Discard;
		private ImageRes M_Clear;
		private ImageRes M_CreateNew;
		private ImageRes M_ChangeUserID;
		private ImageRes M_ChangePassword;
		private ImageRes M_Backup;
		private ImageRes M_LogOut;
		/// <summary>
		/// Passed by reference to ChoiceBar.AddList as the row images of a session list, in
		/// SetExport and ViewSession.
		/// </summary>
		private ImageRes SessionListIm;
		/// <summary>
		/// OpenIm and CloseIm supply the images of the two toggle buttons, and their Image1 sizes
		/// set those buttons' size and position.
		/// </summary>
		private ImageRes OpenIm;
		private ImageRes CloseIm;
		/// <summary>
		/// Public so the owner can switch between the two toggle buttons. Both carry the same
		/// command.
		/// </summary>
		public MyPB mOpen;
		public MyPB mClose;
		/// <summary>
		/// Radio-style pair. ViewHistory adds chart entries with the unselected set, and
		/// ChangeImage passes both sets to a group.
		/// </summary>
		private ImageRes M_RB_UnSel;
		private ImageRes M_RB_Sel;
		private System.Windows.Forms.PictureBox BackGround;
		private ImageRes M_BK_Audio;
		/// <summary>
		/// Flat lookup table filled by CreateIconList and read by GetImages. Its contents are boxed
		/// StringID values and ImageRes references in alternating slots.
		/// </summary>
		public object[] ImageArr;



		/// <summary>
		/// Order matters here. The designer images must be loaded before the groups and the icon
		/// table are built. AddElement reads OpenIm.Image1 and CloseIm.Image1 to size and place the
		/// two buttons, so it must run after InitializeComponent.
		/// </summary>
		public LeadPanel()
		{
			// Creates every ImageRes and loads its images. All later steps read these objects, so
			// this call must stay first.
			InitializeComponent();
			// Creates the five groups and adds them to Controls. Screen methods, relays and
			// RecalcLayout dereference them, so they must exist before any of those run.
			InitializeMyComponent();
			// The table stores the current references held in the ImageRes fields. Built before
			// InitializeComponent, every image slot would hold null and GetImages would return
			// null for every ID.
			CreateIconList();
			// mOpen and mClose share one command and are placed at the same spot. Only one is
			// shown at a time, and the panel starts in the "close" state.
			mOpen = AddElement(OpenIm, "Open", tCommands.ID_LEFTPANEL_OPENCLOSE);
			// Same command as mOpen. Placement uses CloseIm.Image1, so mClose is sized and centred
			// from its own image.
			mClose = AddElement(CloseIm, "Close", tCommands.ID_LEFTPANEL_OPENCLOSE);
			mOpen.Visible = false;
		}

		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit Dispose, not from a finalizer.
			// disposing is false when called from finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The base call always runs, so the Panel's handle and child controls are released in
			// both cases.
			base.Dispose(disposing);
		}


		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LeadPanel));
			this.CommandIm = new System.Windows.Forms.ImageList(this.components);
			this.M_ViewSelected = new lanvavik.ImageRes();
			this.M_ViewHistory = new lanvavik.ImageRes();
			this.M_StartSession = new lanvavik.ImageRes();
			this.M_StartRecording = new lanvavik.ImageRes();
			this.M_ShowPacer = new lanvavik.ImageRes();
			this.M_StartNew = new lanvavik.ImageRes();
			this.M_SessionSummary = new lanvavik.ImageRes();
			this.M_Settings = new lanvavik.ImageRes();
			this.M_SelectAll = new lanvavik.ImageRes();
			this.M_ScoreAndBands = new lanvavik.ImageRes();
			this.M_ScoreGraph = new lanvavik.ImageRes();
			this.M_ScoreBands = new lanvavik.ImageRes();
			this.M_ScoreAudio = new lanvavik.ImageRes();
			this.M_SaveAsDefault = new lanvavik.ImageRes();
			this.M_Restore = new lanvavik.ImageRes();
			this.M_Save = new lanvavik.ImageRes();
			this.M_RunNew = new lanvavik.ImageRes();
			this.M_RestartSession = new lanvavik.ImageRes();
			this.M_ResetDefaults = new lanvavik.ImageRes();
			this.M_Rename = new lanvavik.ImageRes();
			this.M_PrintableReport = new lanvavik.ImageRes();
			this.M_PrintReport = new lanvavik.ImageRes();
			this.M_PacerAudio = new lanvavik.ImageRes();
			this.M_PrintView = new lanvavik.ImageRes();
			this.M_Open = new lanvavik.ImageRes();
			this.M_PacerModel = new lanvavik.ImageRes();
			this.M_HrScoreGraph = new lanvavik.ImageRes();
			this.M_HrSpectrum = new lanvavik.ImageRes();
			this.M_GoBack = new lanvavik.ImageRes();
			this.M_Export = new lanvavik.ImageRes();
			this.M_Edit = new lanvavik.ImageRes();
			this.M_Delete = new lanvavik.ImageRes();
			this.M_Compact = new lanvavik.ImageRes();
			this.M_Discard = new lanvavik.ImageRes();
			this.M_Clear = new lanvavik.ImageRes();
			this.M_CreateNew = new lanvavik.ImageRes();
			this.M_ChangeUserID = new lanvavik.ImageRes();
			this.M_ChangePassword = new lanvavik.ImageRes();
			this.M_Backup = new lanvavik.ImageRes();
			this.M_LogOut = new lanvavik.ImageRes();
			this.SessionListIm = new lanvavik.ImageRes();
			this.OpenIm = new lanvavik.ImageRes();
			this.CloseIm = new lanvavik.ImageRes();
			this.M_RB_UnSel = new lanvavik.ImageRes();
			this.M_RB_Sel = new lanvavik.ImageRes();
			this.BackGround = new System.Windows.Forms.PictureBox();
			this.M_BK_Audio = new lanvavik.ImageRes();
			// 
			// CommandIm
			// 
			this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.CommandIm.ImageSize = new System.Drawing.Size(22, 18);
			this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
			this.CommandIm.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// M_ViewSelected
			// 
			this.M_ViewSelected.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ViewSelected.Image1")));
			this.M_ViewSelected.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ViewSelected.Image2")));
			this.M_ViewSelected.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ViewSelected.Image3")));
			this.M_ViewSelected.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ViewSelected.Image4")));
			this.M_ViewSelected.Location = new System.Drawing.Point(132, 17);
			this.M_ViewSelected.Name = "M_ViewSelected";
			this.M_ViewSelected.Size = new System.Drawing.Size(120, 32);
			this.M_ViewSelected.TabIndex = 45;
			// 
			// M_ViewHistory
			// 
			this.M_ViewHistory.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ViewHistory.Image1")));
			this.M_ViewHistory.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ViewHistory.Image2")));
			this.M_ViewHistory.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ViewHistory.Image3")));
			this.M_ViewHistory.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ViewHistory.Image4")));
			this.M_ViewHistory.Location = new System.Drawing.Point(264, 17);
			this.M_ViewHistory.Name = "M_ViewHistory";
			this.M_ViewHistory.Size = new System.Drawing.Size(120, 32);
			this.M_ViewHistory.TabIndex = 44;
			// 
			// M_StartSession
			// 
			this.M_StartSession.Image1 = ((System.Drawing.Image)(resources.GetObject("M_StartSession.Image1")));
			this.M_StartSession.Image2 = ((System.Drawing.Image)(resources.GetObject("M_StartSession.Image2")));
			this.M_StartSession.Image3 = ((System.Drawing.Image)(resources.GetObject("M_StartSession.Image3")));
			this.M_StartSession.Image4 = ((System.Drawing.Image)(resources.GetObject("M_StartSession.Image4")));
			this.M_StartSession.Location = new System.Drawing.Point(389, 17);
			this.M_StartSession.Name = "M_StartSession";
			this.M_StartSession.Size = new System.Drawing.Size(120, 32);
			this.M_StartSession.TabIndex = 43;
			// 
			// M_StartRecording
			// 
			this.M_StartRecording.Image1 = ((System.Drawing.Image)(resources.GetObject("M_StartRecording.Image1")));
			this.M_StartRecording.Image2 = ((System.Drawing.Image)(resources.GetObject("M_StartRecording.Image2")));
			this.M_StartRecording.Image3 = ((System.Drawing.Image)(resources.GetObject("M_StartRecording.Image3")));
			this.M_StartRecording.Image4 = ((System.Drawing.Image)(resources.GetObject("M_StartRecording.Image4")));
			this.M_StartRecording.Location = new System.Drawing.Point(516, 17);
			this.M_StartRecording.Name = "M_StartRecording";
			this.M_StartRecording.Size = new System.Drawing.Size(120, 32);
			this.M_StartRecording.TabIndex = 42;
			// 
			// M_ShowPacer
			// 
			this.M_ShowPacer.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ShowPacer.Image1")));
			this.M_ShowPacer.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ShowPacer.Image2")));
			this.M_ShowPacer.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ShowPacer.Image3")));
			this.M_ShowPacer.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ShowPacer.Image4")));
			this.M_ShowPacer.Location = new System.Drawing.Point(679, 237);
			this.M_ShowPacer.Name = "M_ShowPacer";
			this.M_ShowPacer.Size = new System.Drawing.Size(120, 32);
			this.M_ShowPacer.TabIndex = 41;
			// 
			// M_StartNew
			// 
			this.M_StartNew.Image1 = ((System.Drawing.Image)(resources.GetObject("M_StartNew.Image1")));
			this.M_StartNew.Image2 = ((System.Drawing.Image)(resources.GetObject("M_StartNew.Image2")));
			this.M_StartNew.Image3 = ((System.Drawing.Image)(resources.GetObject("M_StartNew.Image3")));
			this.M_StartNew.Image4 = ((System.Drawing.Image)(resources.GetObject("M_StartNew.Image4")));
			this.M_StartNew.Location = new System.Drawing.Point(17, 274);
			this.M_StartNew.Name = "M_StartNew";
			this.M_StartNew.Size = new System.Drawing.Size(120, 32);
			this.M_StartNew.TabIndex = 39;
			// 
			// M_SessionSummary
			// 
			this.M_SessionSummary.Image1 = ((System.Drawing.Image)(resources.GetObject("M_SessionSummary.Image1")));
			this.M_SessionSummary.Image2 = ((System.Drawing.Image)(resources.GetObject("M_SessionSummary.Image2")));
			this.M_SessionSummary.Image3 = ((System.Drawing.Image)(resources.GetObject("M_SessionSummary.Image3")));
			this.M_SessionSummary.Image4 = ((System.Drawing.Image)(resources.GetObject("M_SessionSummary.Image4")));
			this.M_SessionSummary.Location = new System.Drawing.Point(135, 274);
			this.M_SessionSummary.Name = "M_SessionSummary";
			this.M_SessionSummary.Size = new System.Drawing.Size(120, 32);
			this.M_SessionSummary.TabIndex = 38;
			// 
			// M_Settings
			// 
			this.M_Settings.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Settings.Image1")));
			this.M_Settings.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Settings.Image2")));
			this.M_Settings.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Settings.Image3")));
			this.M_Settings.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Settings.Image4")));
			this.M_Settings.Location = new System.Drawing.Point(295, 274);
			this.M_Settings.Name = "M_Settings";
			this.M_Settings.Size = new System.Drawing.Size(120, 32);
			this.M_Settings.TabIndex = 37;
			// 
			// M_SelectAll
			// 
			this.M_SelectAll.Image1 = ((System.Drawing.Image)(resources.GetObject("M_SelectAll.Image1")));
			this.M_SelectAll.Image2 = ((System.Drawing.Image)(resources.GetObject("M_SelectAll.Image2")));
			this.M_SelectAll.Image3 = ((System.Drawing.Image)(resources.GetObject("M_SelectAll.Image3")));
			this.M_SelectAll.Image4 = ((System.Drawing.Image)(resources.GetObject("M_SelectAll.Image4")));
			this.M_SelectAll.Location = new System.Drawing.Point(17, 311);
			this.M_SelectAll.Name = "M_SelectAll";
			this.M_SelectAll.Size = new System.Drawing.Size(120, 32);
			this.M_SelectAll.TabIndex = 36;
			// 
			// M_ScoreAndBands
			// 
			this.M_ScoreAndBands.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAndBands.Image1")));
			this.M_ScoreAndBands.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAndBands.Image2")));
			this.M_ScoreAndBands.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAndBands.Image3")));
			this.M_ScoreAndBands.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAndBands.Image4")));
			this.M_ScoreAndBands.Location = new System.Drawing.Point(519, 274);
			this.M_ScoreAndBands.Name = "M_ScoreAndBands";
			this.M_ScoreAndBands.Size = new System.Drawing.Size(120, 32);
			this.M_ScoreAndBands.TabIndex = 35;
			// 
			// M_ScoreGraph
			// 
			this.M_ScoreGraph.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ScoreGraph.Image1")));
			this.M_ScoreGraph.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ScoreGraph.Image2")));
			this.M_ScoreGraph.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ScoreGraph.Image3")));
			this.M_ScoreGraph.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ScoreGraph.Image4")));
			this.M_ScoreGraph.Location = new System.Drawing.Point(125, 311);
			this.M_ScoreGraph.Name = "M_ScoreGraph";
			this.M_ScoreGraph.Size = new System.Drawing.Size(120, 32);
			this.M_ScoreGraph.TabIndex = 34;
			// 
			// M_ScoreBands
			// 
			this.M_ScoreBands.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ScoreBands.Image1")));
			this.M_ScoreBands.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ScoreBands.Image2")));
			this.M_ScoreBands.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ScoreBands.Image3")));
			this.M_ScoreBands.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ScoreBands.Image4")));
			this.M_ScoreBands.Location = new System.Drawing.Point(17, 311);
			this.M_ScoreBands.Name = "M_ScoreBands";
			this.M_ScoreBands.Size = new System.Drawing.Size(120, 32);
			this.M_ScoreBands.TabIndex = 33;
			// 
			// M_ScoreAudio
			// 
			this.M_ScoreAudio.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAudio.Image1")));
			this.M_ScoreAudio.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAudio.Image2")));
			this.M_ScoreAudio.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAudio.Image3")));
			this.M_ScoreAudio.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAudio.Image4")));
			this.M_ScoreAudio.Location = new System.Drawing.Point(249, 311);
			this.M_ScoreAudio.Name = "M_ScoreAudio";
			this.M_ScoreAudio.Size = new System.Drawing.Size(120, 32);
			this.M_ScoreAudio.TabIndex = 32;
			// 
			// M_SaveAsDefault
			// 
			this.M_SaveAsDefault.Image1 = ((System.Drawing.Image)(resources.GetObject("M_SaveAsDefault.Image1")));
			this.M_SaveAsDefault.Image2 = ((System.Drawing.Image)(resources.GetObject("M_SaveAsDefault.Image2")));
			this.M_SaveAsDefault.Image3 = ((System.Drawing.Image)(resources.GetObject("M_SaveAsDefault.Image3")));
			this.M_SaveAsDefault.Image4 = ((System.Drawing.Image)(resources.GetObject("M_SaveAsDefault.Image4")));
			this.M_SaveAsDefault.Location = new System.Drawing.Point(371, 311);
			this.M_SaveAsDefault.Name = "M_SaveAsDefault";
			this.M_SaveAsDefault.Size = new System.Drawing.Size(120, 32);
			this.M_SaveAsDefault.TabIndex = 31;
			// 
			// M_Restore
			// 
			this.M_Restore.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Restore.Image1")));
			this.M_Restore.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Restore.Image2")));
			this.M_Restore.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Restore.Image3")));
			this.M_Restore.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Restore.Image4")));
			this.M_Restore.Location = new System.Drawing.Point(423, 311);
			this.M_Restore.Name = "M_Restore";
			this.M_Restore.Size = new System.Drawing.Size(120, 32);
			this.M_Restore.TabIndex = 30;
			// 
			// M_Save
			// 
			this.M_Save.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Save.Image1")));
			this.M_Save.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Save.Image2")));
			this.M_Save.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Save.Image3")));
			this.M_Save.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Save.Image4")));
			this.M_Save.Location = new System.Drawing.Point(527, 311);
			this.M_Save.Name = "M_Save";
			this.M_Save.Size = new System.Drawing.Size(120, 32);
			this.M_Save.TabIndex = 29;
			// 
			// M_RunNew
			// 
			this.M_RunNew.Image1 = ((System.Drawing.Image)(resources.GetObject("M_RunNew.Image1")));
			this.M_RunNew.Image2 = ((System.Drawing.Image)(resources.GetObject("M_RunNew.Image2")));
			this.M_RunNew.Image3 = ((System.Drawing.Image)(resources.GetObject("M_RunNew.Image3")));
			this.M_RunNew.Image4 = ((System.Drawing.Image)(resources.GetObject("M_RunNew.Image4")));
			this.M_RunNew.Location = new System.Drawing.Point(626, 311);
			this.M_RunNew.Name = "M_RunNew";
			this.M_RunNew.Size = new System.Drawing.Size(120, 32);
			this.M_RunNew.TabIndex = 27;
			// 
			// M_RestartSession
			// 
			this.M_RestartSession.Image1 = ((System.Drawing.Image)(resources.GetObject("M_RestartSession.Image1")));
			this.M_RestartSession.Image2 = ((System.Drawing.Image)(resources.GetObject("M_RestartSession.Image2")));
			this.M_RestartSession.Image3 = ((System.Drawing.Image)(resources.GetObject("M_RestartSession.Image3")));
			this.M_RestartSession.Image4 = ((System.Drawing.Image)(resources.GetObject("M_RestartSession.Image4")));
			this.M_RestartSession.Location = new System.Drawing.Point(739, 311);
			this.M_RestartSession.Name = "M_RestartSession";
			this.M_RestartSession.Size = new System.Drawing.Size(120, 32);
			this.M_RestartSession.TabIndex = 26;
			// 
			// M_ResetDefaults
			// 
			this.M_ResetDefaults.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ResetDefaults.Image1")));
			this.M_ResetDefaults.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ResetDefaults.Image2")));
			this.M_ResetDefaults.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ResetDefaults.Image3")));
			this.M_ResetDefaults.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ResetDefaults.Image4")));
			this.M_ResetDefaults.Location = new System.Drawing.Point(17, 348);
			this.M_ResetDefaults.Name = "M_ResetDefaults";
			this.M_ResetDefaults.Size = new System.Drawing.Size(120, 32);
			this.M_ResetDefaults.TabIndex = 24;
			// 
			// M_Rename
			// 
			this.M_Rename.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Rename.Image1")));
			this.M_Rename.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Rename.Image2")));
			this.M_Rename.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Rename.Image3")));
			this.M_Rename.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Rename.Image4")));
			this.M_Rename.Location = new System.Drawing.Point(160, 348);
			this.M_Rename.Name = "M_Rename";
			this.M_Rename.Size = new System.Drawing.Size(120, 32);
			this.M_Rename.TabIndex = 23;
			// 
			// M_PrintableReport
			// 
			this.M_PrintableReport.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PrintableReport.Image1")));
			this.M_PrintableReport.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PrintableReport.Image2")));
			this.M_PrintableReport.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PrintableReport.Image3")));
			this.M_PrintableReport.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PrintableReport.Image4")));
			this.M_PrintableReport.Location = new System.Drawing.Point(267, 348);
			this.M_PrintableReport.Name = "M_PrintableReport";
			this.M_PrintableReport.Size = new System.Drawing.Size(120, 32);
			this.M_PrintableReport.TabIndex = 22;
			// 
			// M_PrintReport
			// 
			this.M_PrintReport.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PrintReport.Image1")));
			this.M_PrintReport.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PrintReport.Image2")));
			this.M_PrintReport.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PrintReport.Image3")));
			this.M_PrintReport.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PrintReport.Image4")));
			this.M_PrintReport.Location = new System.Drawing.Point(424, 348);
			this.M_PrintReport.Name = "M_PrintReport";
			this.M_PrintReport.Size = new System.Drawing.Size(120, 32);
			this.M_PrintReport.TabIndex = 21;
			// 
			// M_PacerAudio
			// 
			this.M_PacerAudio.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image1")));
			this.M_PacerAudio.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image2")));
			this.M_PacerAudio.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image3")));
			this.M_PacerAudio.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image4")));
			this.M_PacerAudio.Location = new System.Drawing.Point(553, 348);
			this.M_PacerAudio.Name = "M_PacerAudio";
			this.M_PacerAudio.Size = new System.Drawing.Size(120, 32);
			this.M_PacerAudio.TabIndex = 20;
			// 
			// M_PrintView
			// 
			this.M_PrintView.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PrintView.Image1")));
			this.M_PrintView.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PrintView.Image2")));
			this.M_PrintView.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PrintView.Image3")));
			this.M_PrintView.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PrintView.Image4")));
			this.M_PrintView.Location = new System.Drawing.Point(675, 348);
			this.M_PrintView.Name = "M_PrintView";
			this.M_PrintView.Size = new System.Drawing.Size(120, 32);
			this.M_PrintView.TabIndex = 19;
			// 
			// M_Open
			// 
			this.M_Open.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Open.Image1")));
			this.M_Open.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Open.Image2")));
			this.M_Open.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Open.Image3")));
			this.M_Open.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Open.Image4")));
			this.M_Open.Location = new System.Drawing.Point(800, 348);
			this.M_Open.Name = "M_Open";
			this.M_Open.Size = new System.Drawing.Size(120, 32);
			this.M_Open.TabIndex = 18;
			// 
			// M_PacerModel
			// 
			this.M_PacerModel.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PacerModel.Image1")));
			this.M_PacerModel.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PacerModel.Image2")));
			this.M_PacerModel.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PacerModel.Image3")));
			this.M_PacerModel.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PacerModel.Image4")));
			this.M_PacerModel.Location = new System.Drawing.Point(17, 385);
			this.M_PacerModel.Name = "M_PacerModel";
			this.M_PacerModel.Size = new System.Drawing.Size(120, 32);
			this.M_PacerModel.TabIndex = 17;
			// 
			// M_HrScoreGraph
			// 
			this.M_HrScoreGraph.Image1 = ((System.Drawing.Image)(resources.GetObject("M_HrScoreGraph.Image1")));
			this.M_HrScoreGraph.Image2 = ((System.Drawing.Image)(resources.GetObject("M_HrScoreGraph.Image2")));
			this.M_HrScoreGraph.Image3 = ((System.Drawing.Image)(resources.GetObject("M_HrScoreGraph.Image3")));
			this.M_HrScoreGraph.Image4 = ((System.Drawing.Image)(resources.GetObject("M_HrScoreGraph.Image4")));
			this.M_HrScoreGraph.Location = new System.Drawing.Point(147, 385);
			this.M_HrScoreGraph.Name = "M_HrScoreGraph";
			this.M_HrScoreGraph.Size = new System.Drawing.Size(120, 32);
			this.M_HrScoreGraph.TabIndex = 16;
			// 
			// M_HrSpectrum
			// 
			this.M_HrSpectrum.Image1 = ((System.Drawing.Image)(resources.GetObject("M_HrSpectrum.Image1")));
			this.M_HrSpectrum.Image2 = ((System.Drawing.Image)(resources.GetObject("M_HrSpectrum.Image2")));
			this.M_HrSpectrum.Image3 = ((System.Drawing.Image)(resources.GetObject("M_HrSpectrum.Image3")));
			this.M_HrSpectrum.Image4 = ((System.Drawing.Image)(resources.GetObject("M_HrSpectrum.Image4")));
			this.M_HrSpectrum.Location = new System.Drawing.Point(291, 385);
			this.M_HrSpectrum.Name = "M_HrSpectrum";
			this.M_HrSpectrum.Size = new System.Drawing.Size(120, 32);
			this.M_HrSpectrum.TabIndex = 15;
			// 
			// M_GoBack
			// 
			this.M_GoBack.Image1 = ((System.Drawing.Image)(resources.GetObject("M_GoBack.Image1")));
			this.M_GoBack.Image2 = ((System.Drawing.Image)(resources.GetObject("M_GoBack.Image2")));
			this.M_GoBack.Image3 = ((System.Drawing.Image)(resources.GetObject("M_GoBack.Image3")));
			this.M_GoBack.Image4 = ((System.Drawing.Image)(resources.GetObject("M_GoBack.Image4")));
			this.M_GoBack.Location = new System.Drawing.Point(416, 385);
			this.M_GoBack.Name = "M_GoBack";
			this.M_GoBack.Size = new System.Drawing.Size(120, 32);
			this.M_GoBack.TabIndex = 14;
			// 
			// M_Export
			// 
			this.M_Export.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Export.Image1")));
			this.M_Export.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Export.Image2")));
			this.M_Export.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Export.Image3")));
			this.M_Export.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Export.Image4")));
			this.M_Export.Location = new System.Drawing.Point(519, 385);
			this.M_Export.Name = "M_Export";
			this.M_Export.Size = new System.Drawing.Size(120, 32);
			this.M_Export.TabIndex = 13;
			// 
			// M_Edit
			// 
			this.M_Edit.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Edit.Image1")));
			this.M_Edit.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Edit.Image2")));
			this.M_Edit.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Edit.Image3")));
			this.M_Edit.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Edit.Image4")));
			this.M_Edit.Location = new System.Drawing.Point(634, 385);
			this.M_Edit.Name = "M_Edit";
			this.M_Edit.Size = new System.Drawing.Size(120, 32);
			this.M_Edit.TabIndex = 12;
			// 
			// M_Delete
			// 
			this.M_Delete.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Delete.Image1")));
			this.M_Delete.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Delete.Image2")));
			this.M_Delete.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Delete.Image3")));
			this.M_Delete.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Delete.Image4")));
			this.M_Delete.Location = new System.Drawing.Point(17, 422);
			this.M_Delete.Name = "M_Delete";
			this.M_Delete.Size = new System.Drawing.Size(120, 32);
			this.M_Delete.TabIndex = 11;
			// 
			// M_Compact
			// 
			this.M_Compact.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Compact.Image1")));
			this.M_Compact.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Compact.Image2")));
			this.M_Compact.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Compact.Image3")));
			this.M_Compact.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Compact.Image4")));
			this.M_Compact.Location = new System.Drawing.Point(115, 422);
			this.M_Compact.Name = "M_Compact";
			this.M_Compact.Size = new System.Drawing.Size(120, 32);
			this.M_Compact.TabIndex = 10;
			// 
			// M_Discard
			// 
			this.M_Discard.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Discard.Image1")));
			this.M_Discard.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Discard.Image2")));
			this.M_Discard.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Discard.Image3")));
			this.M_Discard.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Discard.Image4")));
			this.M_Discard.Location = new System.Drawing.Point(225, 422);
			this.M_Discard.Name = "M_Discard";
			this.M_Discard.Size = new System.Drawing.Size(120, 32);
			this.M_Discard.TabIndex = 9;
			// 
			// M_Clear
			// 
			this.M_Clear.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Clear.Image1")));
			this.M_Clear.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Clear.Image2")));
			this.M_Clear.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Clear.Image3")));
			this.M_Clear.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Clear.Image4")));
			this.M_Clear.Location = new System.Drawing.Point(240, 422);
			this.M_Clear.Name = "M_Clear";
			this.M_Clear.Size = new System.Drawing.Size(120, 32);
			this.M_Clear.TabIndex = 8;
			// 
			// M_CreateNew
			// 
			this.M_CreateNew.Image1 = ((System.Drawing.Image)(resources.GetObject("M_CreateNew.Image1")));
			this.M_CreateNew.Image2 = ((System.Drawing.Image)(resources.GetObject("M_CreateNew.Image2")));
			this.M_CreateNew.Image3 = ((System.Drawing.Image)(resources.GetObject("M_CreateNew.Image3")));
			this.M_CreateNew.Image4 = ((System.Drawing.Image)(resources.GetObject("M_CreateNew.Image4")));
			this.M_CreateNew.Location = new System.Drawing.Point(331, 422);
			this.M_CreateNew.Name = "M_CreateNew";
			this.M_CreateNew.Size = new System.Drawing.Size(120, 32);
			this.M_CreateNew.TabIndex = 7;
			// 
			// M_ChangeUserID
			// 
			this.M_ChangeUserID.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ChangeUserID.Image1")));
			this.M_ChangeUserID.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ChangeUserID.Image2")));
			this.M_ChangeUserID.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ChangeUserID.Image3")));
			this.M_ChangeUserID.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ChangeUserID.Image4")));
			this.M_ChangeUserID.Location = new System.Drawing.Point(452, 422);
			this.M_ChangeUserID.Name = "M_ChangeUserID";
			this.M_ChangeUserID.Size = new System.Drawing.Size(120, 32);
			this.M_ChangeUserID.TabIndex = 6;
			// 
			// M_ChangePassword
			// 
			this.M_ChangePassword.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ChangePassword.Image1")));
			this.M_ChangePassword.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ChangePassword.Image2")));
			this.M_ChangePassword.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ChangePassword.Image3")));
			this.M_ChangePassword.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ChangePassword.Image4")));
			this.M_ChangePassword.Location = new System.Drawing.Point(608, 422);
			this.M_ChangePassword.Name = "M_ChangePassword";
			this.M_ChangePassword.Size = new System.Drawing.Size(120, 32);
			this.M_ChangePassword.TabIndex = 5;
			// 
			// M_Backup
			// 
			this.M_Backup.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Backup.Image1")));
			this.M_Backup.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Backup.Image2")));
			this.M_Backup.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Backup.Image3")));
			this.M_Backup.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Backup.Image4")));
			this.M_Backup.Location = new System.Drawing.Point(17, 459);
			this.M_Backup.Name = "M_Backup";
			this.M_Backup.Size = new System.Drawing.Size(120, 32);
			this.M_Backup.TabIndex = 4;
			// 
			// M_LogOut
			// 
			this.M_LogOut.Image1 = ((System.Drawing.Image)(resources.GetObject("M_LogOut.Image1")));
			this.M_LogOut.Image2 = ((System.Drawing.Image)(resources.GetObject("M_LogOut.Image2")));
			this.M_LogOut.Image3 = ((System.Drawing.Image)(resources.GetObject("M_LogOut.Image3")));
			this.M_LogOut.Image4 = ((System.Drawing.Image)(resources.GetObject("M_LogOut.Image4")));
			this.M_LogOut.Location = new System.Drawing.Point(17, 459);
			this.M_LogOut.Name = "M_LogOut";
			this.M_LogOut.Size = new System.Drawing.Size(120, 32);
			this.M_LogOut.TabIndex = 2;
			// 
			// SessionListIm
			// 
			this.SessionListIm.Image1 = ((System.Drawing.Image)(resources.GetObject("SessionListIm.Image1")));
			this.SessionListIm.Image2 = ((System.Drawing.Image)(resources.GetObject("SessionListIm.Image2")));
			this.SessionListIm.Image3 = ((System.Drawing.Image)(resources.GetObject("SessionListIm.Image3")));
			this.SessionListIm.Image4 = ((System.Drawing.Image)(resources.GetObject("SessionListIm.Image4")));
			this.SessionListIm.Location = new System.Drawing.Point(124, 459);
			this.SessionListIm.Name = "SessionListIm";
			this.SessionListIm.Size = new System.Drawing.Size(120, 32);
			this.SessionListIm.TabIndex = 45;
			// 
			// OpenIm
			// 
			this.OpenIm.Image1 = ((System.Drawing.Image)(resources.GetObject("OpenIm.Image1")));
			this.OpenIm.Image2 = ((System.Drawing.Image)(resources.GetObject("OpenIm.Image2")));
			this.OpenIm.Image3 = ((System.Drawing.Image)(resources.GetObject("OpenIm.Image3")));
			this.OpenIm.Image4 = ((System.Drawing.Image)(resources.GetObject("OpenIm.Image4")));
			this.OpenIm.Location = new System.Drawing.Point(250, 459);
			this.OpenIm.Name = "OpenIm";
			this.OpenIm.Size = new System.Drawing.Size(120, 32);
			this.OpenIm.TabIndex = 45;
			// 
			// CloseIm
			// 
			this.CloseIm.Image1 = ((System.Drawing.Image)(resources.GetObject("CloseIm.Image1")));
			this.CloseIm.Image2 = ((System.Drawing.Image)(resources.GetObject("CloseIm.Image2")));
			this.CloseIm.Image3 = ((System.Drawing.Image)(resources.GetObject("CloseIm.Image3")));
			this.CloseIm.Image4 = ((System.Drawing.Image)(resources.GetObject("CloseIm.Image4")));
			this.CloseIm.Location = new System.Drawing.Point(345, 459);
			this.CloseIm.Name = "CloseIm";
			this.CloseIm.Size = new System.Drawing.Size(120, 32);
			this.CloseIm.TabIndex = 45;
			// 
			// M_RB_UnSel
			// 
			this.M_RB_UnSel.Image1 = ((System.Drawing.Image)(resources.GetObject("M_RB_UnSel.Image1")));
			this.M_RB_UnSel.Image2 = ((System.Drawing.Image)(resources.GetObject("M_RB_UnSel.Image2")));
			this.M_RB_UnSel.Image3 = ((System.Drawing.Image)(resources.GetObject("M_RB_UnSel.Image3")));
			this.M_RB_UnSel.Image4 = ((System.Drawing.Image)(resources.GetObject("M_RB_UnSel.Image4")));
			this.M_RB_UnSel.Location = new System.Drawing.Point(436, 459);
			this.M_RB_UnSel.Name = "M_RB_UnSel";
			this.M_RB_UnSel.Size = new System.Drawing.Size(120, 32);
			this.M_RB_UnSel.TabIndex = 45;
			this.M_RB_UnSel.Load += new System.EventHandler(this.M_RB_UnSel_Load);
			// 
			// M_RB_Sel
			// 
			this.M_RB_Sel.Image1 = ((System.Drawing.Image)(resources.GetObject("M_RB_Sel.Image1")));
			this.M_RB_Sel.Image2 = ((System.Drawing.Image)(resources.GetObject("M_RB_Sel.Image2")));
			this.M_RB_Sel.Image3 = ((System.Drawing.Image)(resources.GetObject("M_RB_Sel.Image3")));
			this.M_RB_Sel.Image4 = ((System.Drawing.Image)(resources.GetObject("M_RB_Sel.Image4")));
			this.M_RB_Sel.Location = new System.Drawing.Point(551, 459);
			this.M_RB_Sel.Name = "M_RB_Sel";
			this.M_RB_Sel.Size = new System.Drawing.Size(120, 32);
			this.M_RB_Sel.TabIndex = 45;
			// 
			// BackGround
			// 
			this.BackGround.Image = ((System.Drawing.Image)(resources.GetObject("BackGround.Image")));
			this.BackGround.Location = new System.Drawing.Point(17, 54);
			this.BackGround.Name = "BackGround";
			this.BackGround.TabIndex = 0;
			this.BackGround.TabStop = false;
			// 
			// M_BK_Audio
			// 
			this.M_BK_Audio.Image1 = ((System.Drawing.Image)(resources.GetObject("M_BK_Audio.Image1")));
			this.M_BK_Audio.Image2 = ((System.Drawing.Image)(resources.GetObject("M_BK_Audio.Image2")));
			this.M_BK_Audio.Image3 = ((System.Drawing.Image)(resources.GetObject("M_BK_Audio.Image3")));
			this.M_BK_Audio.Image4 = ((System.Drawing.Image)(resources.GetObject("M_BK_Audio.Image4")));
			this.M_BK_Audio.Location = new System.Drawing.Point(17, 496);
			this.M_BK_Audio.Name = "M_BK_Audio";
			this.M_BK_Audio.Size = new System.Drawing.Size(120, 32);
			this.M_BK_Audio.TabIndex = 32;

		}

		#endregion


		/// <summary>
		/// Creates the five groups in their shared style. Sizes here use the panel's width at
		/// construction time and are only provisional: RecalcLayout resets every width and position
		/// before the panel is shown.
		/// </summary>
		private void InitializeMyComponent()
		{
			// ChBar0 and ChBar1 both start at (SHX, FHY). RecalcLayout moves ChBar1 below ChBar0
			// only while ChBar0 is visible.
			ChBar0 = new ChoiceBar();
			ChBar0.Location = new Point(SHX, FHY);
			// All five groups share this Name, so a lookup by name cannot tell them apart. Code
			// here reaches each group through its field.
			ChBar0.Name = "EditPanel";
			// Provisional width, without the HorBar subtraction that RecalcLayout makes. For a
			// panel 200 pixels wide it gives 200 − 16 = 184, and later layout narrows it to 174.
			ChBar0.Size = new System.Drawing.Size(Size.Width - (2 * SHX), 200);
			// Every group gets the same TabIndex, so tab order among them is not set by this
			// value.
			ChBar0.TabIndex = 1;
			// Matches the panel fill, so a group and the area around it show the same colour.
			ChBar0.BackColor = MainColor;
			// Adding the group makes it a child of the panel. Disposing the panel then disposes
			// the group too.
			this.Controls.Add(ChBar0);

			ChBar1 = new ChoiceBar();
			ChBar1.Location = new Point(SHX, FHY);
			ChBar1.Name = "EditPanel";
			ChBar1.Size = new System.Drawing.Size(Size.Width - (2 * SHX), 200);
			ChBar1.TabIndex = 1;
			ChBar1.BackColor = MainColor;
			this.Controls.Add(ChBar1);

			ChBar2 = new ChoiceBar();
			// Each later group starts one group height plus FHY down, measured from the height of
			// the previous group, not its bottom edge. Final positions come from RecalcLayout.
			ChBar2.Location = new Point(SHX, ChBar1.Size.Height + FHY);
			ChBar2.Name = "EditPanel";
			// ChBar2 to ChBar4 start with empty titles. ChBar0 and ChBar1 get theirs from the
			// first screen method.
			ChBar2.GraphName = "";
			ChBar2.Size = new System.Drawing.Size(Size.Width - (2 * SHX), 200);
			ChBar2.TabIndex = 1;
			ChBar2.BackColor = MainColor;
			this.Controls.Add(ChBar2);

			ChBar3 = new ChoiceBar();
			// Worked numbers: with the provisional height 200 and FHY 8, ChBar2, ChBar3 and ChBar4
			// all start at y = 208 and overlap until the first RecalcLayout.
			ChBar3.Location = new Point(SHX, ChBar2.Size.Height + FHY);
			ChBar3.Name = "EditPanel";
			ChBar3.GraphName = "";
			ChBar3.Size = new System.Drawing.Size(Size.Width - (2 * SHX), 200);
			ChBar3.TabIndex = 1;
			ChBar3.BackColor = MainColor;
			this.Controls.Add(ChBar3);

			ChBar4 = new ChoiceBar();
			ChBar4.Location = new Point(SHX, ChBar3.Size.Height + FHY);
			ChBar4.Name = "EditPanel";
			ChBar4.GraphName = "";
			ChBar4.Size = new System.Drawing.Size(Size.Width - (2 * SHX), 200);
			ChBar4.TabIndex = 1;
			ChBar4.BackColor = MainColor;
			this.Controls.Add(ChBar4);
		}

		/// <summary>
		/// Layout must run before the invalidations so each group repaints at its new size and
		/// position.
		/// </summary>
		private void UpdateAll()
		{
			RecalcLayout();
			// Invalidate only queues a repaint. Each group redraws on its next paint message, at
			// the size and place RecalcLayout just gave it.
			ChBar0.Invalidate();
			ChBar1.Invalidate();
			ChBar2.Invalidate();
			ChBar3.Invalidate();
			ChBar4.Invalidate();
		}

		/// <summary>
		/// Buttons for the client edit screen. When bNew is true the second group is neither filled
		/// nor shown, because ID and password changes only apply to an existing client.
		/// </summary>
		public void SetEditPatient(bool bNew)
		{
			if (CSH.bWainVersion)
			{
				// Name and level rows: two imageless entries with shortcuts turned off, so they
				// read as labels rather than commands.
				if (CSH.bStressSweeperHomeEdition && !Form1.bAdmin)
				{

					// This header's name row uses ID_UNDEFINED, while the other screens use
					// ID_CLEAR for the same row. The SetShortcut call below has to name the same
					// ID.
					ChBar0.GraphName = StringRS.GetString(StringID.ID_CLIENT);
					ChBar0.Clear();
					ChBar0.AddElement(null, Form1.UserName, tCommands.ID_UNDEFINED);
					ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

					// Turning off shortcuts for both ID_UNDEFINED and ID_LEVELNAME makes both
					// header rows inert labels.
					ChBar0.SetShortcut(tCommands.ID_UNDEFINED, false);
					ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
					// ChBar0 is laid out here because the panel's RecalcLayout reads its height to
					// decide where ChBar1 starts.
					ChBar0.RecalcLayout();
				}
				// The Clear button is requested only when bWainVersion is false, because
				// FillChBar1 receives !CSH.bWainVersion.
				FillChBar1(StringRS.GetString(StringID.ID_SYSTEM), !CSH.bWainVersion);
			}
			else
				FillChBar1(StringRS.GetString(StringID.ID_EDIT_USER), !CSH.bWainVersion);
			// A new client gets no ID/password group at all. ChBar2 keeps whatever the previous
			// screen put in it, but stays hidden below.
			if (!bNew)
			{
				if (CSH.bWainVersion)
					FillChBar2(StringRS.GetString(StringID.ID_SYSTEM), false);
				else
					FillChBar2(StringRS.GetString(StringID.ID_EDIT_USERID_PASSWORD), false);
			}
			// ChBar0 shows only for an existing client on bWainVersion. ChBar2 shows only for an
			// existing client without it, even though FillChBar2 ran in both cases.
			ChBar0.Visible = (!bNew && CSH.bWainVersion);
			// ChBar1, the Save/Discard group, is visible on every path through this method.
			ChBar1.Visible = true;
			ChBar2.Visible = (!bNew && !CSH.bWainVersion);
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			// RecalcLayout inside UpdateAll re-places ChBar2 after FillChBar2 positioned it, so
			// the final position comes from the stacking rule.
			UpdateAll();
		}

		/// <summary>
		/// Same as SetEditPatient for an existing client, except that FillChBar2 gets bEditUser =
		/// true, so the ID and password group is filled on every edition.
		/// </summary>
		public void SetEditUser()
		{
			// Clear is requested only without bWainVersion, the same rule as in SetEditPatient.
			FillChBar1(StringRS.GetString(StringID.ID_EDIT_USER), !CSH.bWainVersion);
			FillChBar2(StringRS.GetString(StringID.ID_EDIT_USERID_PASSWORD), true);
			// This screen never fills ChBar0, so it is hidden to keep an earlier screen's header
			// from showing.
			ChBar0.Visible = false;
			ChBar1.Visible = true;
			ChBar2.Visible = true;
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			UpdateAll();
		}

		/// <summary>
		/// Main menu. The set of buttons depends on admin rights, bAWS, home edition and
		/// data-access flags. ChBar2 (tools or all users) is used only for admins.
		/// </summary>
		public void SetMainMenu()
		{
			// The group title depends only on bWainVersion. The buttons added below depend on
			// admin, bAWS and edition flags.
			if (CSH.bWainVersion)
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SYSTEM);
			else
				ChBar1.GraphName = StringRS.GetString(StringID.ID_CLIENTS);
			// Cleared on every path, so the previous screen's entries never remain. If no branch
			// adds anything, the group is still shown, empty.
			ChBar1.Clear();

			// Home-edition header for non-admins: user name and level as two inert rows.
			if (CSH.bStressSweeperHomeEdition && !Form1.bAdmin)
			{

				ChBar0.GraphName = StringRS.GetString(StringID.ID_USER2);
				ChBar0.Clear();
				// The name row here carries ID_CLEAR, so SetEnable or SetSelected for ID_CLEAR
				// also reaches this row.
				ChBar0.AddElement(null, Form1.UserName, tCommands.ID_CLEAR);
				ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

				ChBar0.SetShortcut(tCommands.ID_CLEAR, false);
				ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
				ChBar0.RecalcLayout();
			}

			if (Form1.bAdmin)
			{
				// With bAWS set, the admin's client group is cut down to Select All, and the tools
				// group loses Run New and Import.
				if (!CSH.MainConfig.stSettings.bAWS)
				{
					// Worked case: an admin with bAWS off, not home edition and no data access
					// gets Create New, Edit, Delete, Settings and then Select All. The
					// home-edition tests let Edit and Settings through.
					ChBar1.AddElement(GetImages(StringID.ID_CREATE_NEW), StringRS.GetString(StringID.ID_CREATE_NEW),
						tCommands.ID_CREATE_NEW_PATIENT);
					// Edit and Settings are dropped only when the home edition runs without user
					// data access.
					if (Form1.bUserDataAccess || !CSH.bStressSweeperHomeEdition)
					{
						ChBar1.AddElement(GetImages(StringID.ID_EDIT_PATIENT), StringRS.GetString(StringID.ID_EDIT_PATIENT),
							tCommands.ID_EDIT_PATIENT);
					}
					ChBar1.AddElement(GetImages(StringID.ID_DELETE), StringRS.GetString(StringID.ID_DELETE),
						tCommands.ID_DELETE_PATIENT);
					if (Form1.bUserDataAccess || !CSH.bStressSweeperHomeEdition)
					{
						ChBar1.AddElement(GetImages(StringID.ID_SETTINGS1), StringRS.GetString(StringID.ID_SETTINGS1),
							tCommands.ID_SETTINGS_PATIENT);
					}
					// Home-edition admins also get Switch User and a logout entry that issues
					// ID_TEMPORARY_USER.
					if (CSH.bStressSweeperHomeEdition)
					{
						ChBar1.AddElement(GetImages(StringID.ID_SWITCH_USER), StringRS.GetString(StringID.ID_SWITCH_USER),
							tCommands.ID_SWITCH_CLIENT);
						ChBar1.AddElement(GetImages(StringID.ID_LOGOUT), StringRS.GetString(StringID.ID_LOGOUT),
							tCommands.ID_TEMPORARY_USER);
					}
				}
				// Added after the bAWS block, so Select All is present for every admin, including
				// with bAWS set.
				ChBar1.AddElement(GetImages(StringID.ID_SELECT_ALL), StringRS.GetString(StringID.ID_SELECT_ALL),
					tCommands.ID_SELECT_ALL);

				// Cleared before being retitled, so the admin tools group is rebuilt from nothing
				// each time.
				ChBar2.Clear();
				ChBar2.GraphName = StringRS.GetString(StringID.ID_TOOLS);
				// With bAWS set, only the Session entry (non-home) or the All Users entries (home)
				// can reach ChBar2.
				if (!CSH.MainConfig.stSettings.bAWS)
				{
					if (!CSH.bStressSweeperHomeEdition)
					{
						ChBar2.AddElement(GetImages(StringID.ID_RUN_NEW), StringRS.GetString(StringID.ID_RUN_NEW),
							tCommands.ID_RUN_NEW);
					}
					if (Form1.bUserDataAccess || !CSH.bStressSweeperHomeEdition)
						ChBar2.AddElement(GetImages(StringID.ID_IMPORT), StringRS.GetString(StringID.ID_IMPORT),
							tCommands.ID_IMPORT_SESSION);
					// Only when bDisableSendImport is set does this pass true to SetEnable for the
					// Import command that was just added.
					if (Form1.bDisableSendImport)
						SetEnable(tCommands.ID_IMPORT_SESSION, true);
				}
				if (!CSH.bStressSweeperHomeEdition)
				{
					ChBar2.AddElement(GetImages(StringID.ID_SESSION), StringRS.GetString(StringID.ID_SESSION),
						tCommands.ID_SESSION);
				}
				if (CSH.bStressSweeperHomeEdition)
				{
					// Overwrites the Tools title set above, so home-edition admins see All Users
					// instead.
					ChBar2.GraphName = StringRS.GetString(StringID.ID_ALL_USERS);
					// This test repeats the enclosing admin test and is true here, so the three
					// entries are always added.
					if (Form1.bAdmin)
					{
						ChBar2.AddElement(GetImages(StringID.ID_EDIT_ADMIN), StringRS.GetString(StringID.ID_EDIT_ADMIN),
							tCommands.ID_EDIT_ADMIN);
						ChBar2.AddElement(GetImages(StringID.ID_SETTINGS), StringRS.GetString(StringID.ID_SETTINGS),
							tCommands.ID_CONFIG);
						ChBar2.AddElement(GetImages(StringID.ID_COMPACT), StringRS.GetString(StringID.ID_COMPACT),
							tCommands.ID_MCOMPACT);
					}
				}
				// The tools group is shown for admins even if no condition added an entry to it.
				ChBar2.Visible = true;
				// Laid out before UpdateAll so its height is known when the panel stacks ChBar3
				// under it.
				ChBar2.RecalcLayout();
			}
			else
			{
				// With bAWS set, a non-admin gets an empty but visible ChBar1.
				if (!CSH.MainConfig.stSettings.bAWS)
				{
					// The inner bAWS test repeats the outer one and is always true here, so only
					// the home-edition test decides.
					if (CSH.bStressSweeperHomeEdition && !CSH.MainConfig.stSettings.bAWS)
					{
						ChBar1.AddElement(GetImages(StringID.ID_SWITCH_USER), StringRS.GetString(StringID.ID_SWITCH_USER),
							tCommands.ID_SWITCH_CLIENT);
						// A temporary user gets Switch User but no delete-user entry.
						if (!Form1.bTemporaryUser)
						{
							string Str = StringRS.GetString(StringID.ID_DELETE);
							// Already inside a home-edition branch, so the label always becomes
							// "<delete> <user>" in lower case.
							if (CSH.bStressSweeperHomeEdition)
								Str = Str + " " + StringRS.GetString(StringID.ID_USER2).ToLower();
							ChBar1.AddElement(GetImages(StringID.ID_DELETE), Str, tCommands.ID_DELETE_PATIENT);
						}
					}
					// A null image and empty text give a blank spacer row on bWainVersion.
					if (CSH.bWainVersion)
						ChBar1.AddElement(null, "", tCommands.ID_CLEAR);
					ChBar1.AddElement(GetImages(StringID.ID_EDIT_PATIENT), StringRS.GetString(StringID.ID_EDIT_PATIENT),
						tCommands.ID_EDIT_PATIENT);
					ChBar1.AddElement(GetImages(StringID.ID_SETTINGS1), StringRS.GetString(StringID.ID_SETTINGS1),
						tCommands.ID_SETTINGS_PATIENT);
				}
				// Non-admins never see ChBar2 on this screen, whatever it still holds.
				ChBar2.Visible = false;
			}

			// ChBar1 is shown on this screen whatever was added to it.
			ChBar1.Visible = true;
			ChBar1.RecalcLayout();
			// The user name and level header appears only for non-admin users of the home edition.
			ChBar0.Visible = CSH.bStressSweeperHomeEdition && !Form1.bAdmin;
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			// Placement of ChBar1 depends on ChBar0's visibility, which is set just above, so
			// UpdateAll has to come last.
			UpdateAll();
		}
		/// <summary>
		/// Admin users screen. ChBar2 holds the access-key and remote-user commands, and the
		/// ID_OPEN, ID_UPDATE and ID_PRINT_REPORT icons are reused for them.
		/// </summary>
		public void SetUsersMenu()
		{
			ChBar1.GraphName = StringRS.GetString(StringID.ID_ALL_USERS);
			ChBar1.Clear();
			// Three fixed user commands. This screen has no conditions, so admins always see the
			// same set.
			ChBar1.AddElement(GetImages(StringID.ID_CREATE_NEW), StringRS.GetString(StringID.ID_CREATE_NEW),
				tCommands.ID_CREATE_NEW_PATIENT);
			ChBar1.AddElement(GetImages(StringID.ID_EDIT_PATIENT), StringRS.GetString(StringID.ID_EDIT_PATIENT),
				tCommands.ID_EDIT_PATIENT);
			ChBar1.AddElement(GetImages(StringID.ID_DELETE), StringRS.GetString(StringID.ID_DELETE),
				tCommands.ID_DELETE_PATIENT);
			ChBar1.RecalcLayout();

			// Cleared before retitling, so earlier tools or views entries are gone.
			ChBar2.Clear();
			ChBar2.GraphName = StringRS.GetString(StringID.ID_ACCESS);
			// ID_RETRIEVE_KEY text with the ID_OPEN icon, which the table maps to M_Open.
			ChBar2.AddElement(GetImages(StringID.ID_OPEN), StringRS.GetString(StringID.ID_RETRIEVE_KEY),
				tCommands.ID_GET_ACCESS_KEY);
			ChBar2.AddElement(GetImages(StringID.ID_UPDATE), StringRS.GetString(StringID.ID_UPDATE_KEY),
				tCommands.ID_UPDATE_KEY);
			ChBar2.AddElement(GetImages(StringID.ID_PRINT_REPORT), StringRS.GetString(StringID.ID_PRINT_KEY),
				tCommands.ID_PRINT_KEY);
			ChBar2.AddElement(GetImages(StringID.ID_REMOTE_USERS), StringRS.GetString(StringID.ID_RETRIEVE_USERS),
				tCommands.ID_GET_REMOTE_DB);
			ChBar2.RecalcLayout();

			// Only ChBar1 and ChBar2 are shown, so ChBar3 and ChBar4 keep their old content out of
			// sight.
			ChBar1.Visible = true;
			ChBar2.Visible = true;
			ChBar0.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			UpdateAll();
		}

		/// <summary>
		/// Database maintenance screen. Home edition drops Create New, Open and Delete, leaving
		/// Rename, Backup, Restore and Compact.
		/// </summary>
		public void SetDataBaseMenu()
		{
			ChBar1.GraphName = StringRS.GetString(StringID.ID_CLIENTS_DATABASE);
			ChBar1.Clear();
			// Keyed on bHomeEdition, a separate flag from bStressSweeperHomeEdition.
			if (!CSH.bHomeEdition)
			{
				ChBar1.AddElement(GetImages(StringID.ID_CREATE_NEW), StringRS.GetString(StringID.ID_CREATE_NEW),
					tCommands.ID_CREATE_NEW_PATIENT);
				ChBar1.AddElement(GetImages(StringID.ID_OPEN), StringRS.GetString(StringID.ID_OPEN),
					tCommands.ID_OPEN);
			}
			// Rename, Backup, Restore and Compact are unconditional and appear on every edition.
			ChBar1.AddElement(GetImages(StringID.ID_RENAME), StringRS.GetString(StringID.ID_RENAME),
				tCommands.ID_RENAME);
			ChBar1.AddElement(GetImages(StringID.ID_BACKUP), StringRS.GetString(StringID.ID_BACKUP),
				tCommands.ID_BACKUP);
			ChBar1.AddElement(GetImages(StringID.ID_RESTORE), StringRS.GetString(StringID.ID_RESTORE),
				tCommands.ID_RESTORE);
			ChBar1.AddElement(GetImages(StringID.ID_COMPACT), StringRS.GetString(StringID.ID_COMPACT),
				tCommands.ID_COMPACT);
			// Delete sits at the end of the list, after Compact, when it is present.
			if (!CSH.bHomeEdition)
			{
				ChBar1.AddElement(GetImages(StringID.ID_DELETE), StringRS.GetString(StringID.ID_DELETE),
					tCommands.ID_DELETE_PATIENT);
			}
			// Only ChBar1 is used. UpdateAll later hides the rest from the stacking, because
			// hidden groups do not advance the running Y.
			ChBar1.RecalcLayout();

			ChBar1.Visible = true;
			ChBar0.Visible = false;
			ChBar2.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			UpdateAll();
		}

		/// <summary>
		/// Session list screen. On bWainVersion the group is titled as the system group and loses
		/// Run New, Delete, Send Mail and Select All. bAWS also drops Run New and Delete.
		/// </summary>
		public void SetSession()
		{
			// Unlike SetMainMenu, there is no admin test here, so home-edition admins also get the
			// header.
			if (CSH.bStressSweeperHomeEdition)
			{

				ChBar0.GraphName = StringRS.GetString(StringID.ID_USER2);
				ChBar0.Clear();
				ChBar0.AddElement(null, Form1.UserName, tCommands.ID_CLEAR);
				ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

				ChBar0.SetShortcut(tCommands.ID_CLEAR, false);
				ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
				ChBar0.RecalcLayout();
			}
			if (CSH.bWainVersion)
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SYSTEM);
			else
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SESSIONS);
			ChBar1.Clear();
			// Worked case: bAWS off, not bWainVersion and not home edition gives Run New, View
			// Selected, View History, Delete, Send Mail, Export and Select All, seven entries.
			if (!CSH.MainConfig.stSettings.bAWS && !CSH.bWainVersion)
			{
				ChBar1.AddElement(GetImages(StringID.ID_RUN_NEW), StringRS.GetString(StringID.ID_RUN_NEW),
					tCommands.ID_RUN_NEW);
			}
			// View Selected and View History are added on every edition.
			ChBar1.AddElement(GetImages(StringID.ID_VIEW_SELECTED), StringRS.GetString(StringID.ID_VIEW_SELECTED),
				tCommands.ID_VIEW_SELECTED);
			ChBar1.AddElement(GetImages(StringID.ID_VIEW_HISTORY), StringRS.GetString(StringID.ID_VIEW_HISTORY),
				tCommands.ID_VIEW_HISTORY);
			if (!CSH.MainConfig.stSettings.bAWS && !CSH.bWainVersion)
			{
				ChBar1.AddElement(GetImages(StringID.ID_DELETE), StringRS.GetString(StringID.ID_DELETE),
					tCommands.ID_DELETE_SESSION);
			}
			// Home edition drops both Send Mail and Export.
			if (!CSH.bHomeEdition)
			{
				// The repeated bHomeEdition test is already guaranteed by the enclosing if; only
				// bWainVersion decides here.
				if (!CSH.bHomeEdition && !CSH.bWainVersion)
					ChBar1.AddElement(GetImages(StringID.ID_SEND_MAIL), StringRS.GetString(StringID.ID_SEND_MAIL),
						tCommands.ID_SENDASEMAIL);
				ChBar1.AddElement(GetImages(StringID.ID_EXPORT), StringRS.GetString(StringID.ID_EXPORT),
					tCommands.ID_EXPORT_SESSION);
			}
			// On bWainVersion Select All is left out, so the list ends with View History or
			// Export.
			if (!CSH.bWainVersion)
				ChBar1.AddElement(GetImages(StringID.ID_SELECT_ALL), StringRS.GetString(StringID.ID_SELECT_ALL),
					tCommands.ID_SELECT_ALL);

			ChBar1.Visible = true;
			ChBar1.RecalcLayout();

			// Visibility matches the condition that filled ChBar0 above.
			ChBar0.Visible = CSH.bStressSweeperHomeEdition;
			ChBar2.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			UpdateAll();
		}

		/// <summary>
		/// Session export screen. The ID argument is overwritten with the first entry of the
		/// current session selection before the list is built, so callers' values are ignored.
		/// </summary>
		public void SetExport(int ID)
		{
			if (CSH.bStressSweeperHomeEdition)
			{

				ChBar0.GraphName = StringRS.GetString(StringID.ID_USER2);
				ChBar0.Clear();
				ChBar0.AddElement(null, Form1.UserName, tCommands.ID_CLEAR);
				ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

				ChBar0.SetShortcut(tCommands.ID_CLEAR, false);
				ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
				ChBar0.RecalcLayout();
			}
			// ChBar1 becomes the session list for export, not a button group.
			ChBar1.GraphName = StringRS.GetString(StringID.ID_SESSION_SELECTION);
			ChBar1.Clear();
			// GetSelection(0) takes the first selected session from the current session list. The
			// incoming argument is discarded.
			ID = Form1.Current_Session.GetSelection(0);
			// The session list takes SessionListIm by reference as its row images. The final true
			// is the only difference from the lists built in ViewSession, which pass false.
			ChBar1.AddList(ref SessionListIm, tCommands.ID_CHANGE_SESSION, ID, true);
			ChBar1.RecalcLayout();

			ChBar2.GraphName = StringRS.GetString(StringID.ID_SESSIONS);
			ChBar2.Clear();
			// flag records whether ChBar2 got at least one button, so an empty Sessions group is
			// never shown.
			bool flag = false;
			// Export needs the non-home edition and Back needs a non-bWainVersion build. With home
			// edition on bWainVersion neither is added.
			if (!CSH.bHomeEdition)
			{
				flag = true;
				ChBar2.AddElement(GetImages(StringID.ID_EXPORT), StringRS.GetString(StringID.ID_EXPORT),
					tCommands.ID_EXPORT_SESSION);
			}
			// Either branch alone is enough to make the Sessions group visible.
			if (!CSH.bWainVersion)
			{
				flag = true;
				ChBar2.AddElement(GetImages(StringID.ID_BACK), StringRS.GetString(StringID.ID_BACK),
					tCommands.ID_GO_BACK);
			}
			ChBar2.RecalcLayout();

			ChBar0.Visible = CSH.bStressSweeperHomeEdition;
			ChBar1.Visible = true;
			// Worked case: home edition on bWainVersion leaves flag false, so ChBar2 is laid out
			// but hidden.
			ChBar2.Visible = flag;
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			// Only when bDisableSendImport is set does this pass true to SetEnable for the
			// Send-as-mail command.
			if (Form1.bDisableSendImport)
				SetEnable(tCommands.ID_SENDASEMAIL, true);
			UpdateAll();
		}

		/// <summary>
		/// Access-key screen: a single Back button. GetRemoteDatabase and PrintKey build the same
		/// first group.
		/// </summary>
		public void GetAccessKey()
		{
			// Same single-Back layout as GetRemoteDatabase. Only the screen that calls it differs.
			ChBar1.GraphName = StringRS.GetString(StringID.ID_ACCESS);
			ChBar1.Clear();
			ChBar1.AddElement(GetImages(StringID.ID_BACK), StringRS.GetString(StringID.ID_BACK),
				tCommands.ID_GO_BACK);

			// Laid out immediately so UpdateAll can stack with its final height.
			ChBar1.RecalcLayout();

			ChBar1.Visible = true;
			ChBar0.Visible = false;

			ChBar1.Visible = true;
			ChBar2.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;

			UpdateAll();
		}

		/// <summary>
		/// Key edit screen: Save, Discard and Clear in one group.
		/// </summary>
		public void UpdateKey()
		{
			// The group is titled with the user-edit string although it holds key commands.
			ChBar1.GraphName = StringRS.GetString(StringID.ID_EDIT_USER);
			ChBar1.Clear();

			ChBar1.AddElement(GetImages(StringID.ID_SAVE),
				StringRS.GetString(StringID.ID_SAVE), tCommands.ID_SAVE);

			ChBar1.AddElement(GetImages(StringID.ID_DISCARD),
				StringRS.GetString(StringID.ID_DISCARD), tCommands.ID_DISCARD);

			ChBar1.AddElement(GetImages(StringID.ID_CLEAR),
				StringRS.GetString(StringID.ID_CLEAR), tCommands.ID_CLEAR);

			// Three entries, no conditions: the key screen looks the same on every edition and
			// user.
			ChBar1.RecalcLayout();

			ChBar1.Visible = true;
			ChBar0.Visible = false;

			ChBar1.Visible = true;
			ChBar2.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;

			UpdateAll();
		}

		/// <summary>
		/// Session setup screen. Both arms of the bWainVersion test add the same buttons; only the
		/// group title differs. bBioBalance drops the subliminal and breathing entries.
		/// </summary>
		public void RunNewSession()
		{
			if (CSH.bStressSweeperHomeEdition)
			{

				ChBar0.GraphName = StringRS.GetString(StringID.ID_USER2);
				ChBar0.Clear();
				ChBar0.AddElement(null, Form1.UserName, tCommands.ID_CLEAR);
				ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

				ChBar0.SetShortcut(tCommands.ID_CLEAR, false);
				ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
				ChBar0.RecalcLayout();
			}

			if (!CSH.bWainVersion)
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SETTINGS1);
			else
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SYSTEM);
			ChBar1.Clear();
			// ID_HEALTH_ANALYSIS and ID_STRESS_SWEEPER both use the ID_ONLINER icon, which the
			// table maps to M_StartNew.
			if (CSH.bWainVersion)
			{
				ChBar1.AddElement(GetImages(StringID.ID_ONLINER), StringRS.GetString(StringID.ID_HEALTH_ANALYSIS),
					tCommands.ID_GENERAL);
				ChBar1.AddElement(GetImages(StringID.ID_ONLINER), StringRS.GetString(StringID.ID_STRESS_SWEEPER),
					tCommands.ID_TRAINING);
				if (!CSH.bBioBalance)
					ChBar1.AddElement(GetImages(StringID.ID_SUBLIMINAL), StringRS.GetString(StringID.ID_SUBKONSCHOUS),
						tCommands.ID_SUBLIMINAL);
				if (!CSH.bBioBalance)
					ChBar1.AddElement(GetImages(StringID.ID_PACER), StringRS.GetString(StringID.ID_BREATHING),
						tCommands.ID_PACER);
				// The blank row separates the view choices above from the Start, Reset and Save
				// actions below.
				ChBar1.AddElement(null, "", tCommands.ID_CLEAR);
				ChBar1.AddElement(GetImages(StringID.ID_START), StringRS.GetString(StringID.ID_START),
					tCommands.ID_START_SESSION);
				ChBar1.AddElement(GetImages(StringID.ID_RESET), StringRS.GetString(StringID.ID_RESET),
					tCommands.ID_RESET_DEFAULTS);
				ChBar1.AddElement(GetImages(StringID.ID_SAVE_DEFAULT), StringRS.GetString(StringID.ID_SAVE_DEFAULT),
					tCommands.ID_SAVE_AS_DEFAULTS);
			}
			else
			{
				ChBar1.AddElement(GetImages(StringID.ID_ONLINER), StringRS.GetString(StringID.ID_HEALTH_ANALYSIS),
					tCommands.ID_GENERAL);
				ChBar1.AddElement(GetImages(StringID.ID_ONLINER), StringRS.GetString(StringID.ID_STRESS_SWEEPER),
					tCommands.ID_TRAINING);
				// With bBioBalance both the subliminal and the breathing entries go, leaving two
				// view entries before the spacer.
				if (!CSH.bBioBalance)
					ChBar1.AddElement(GetImages(StringID.ID_SUBLIMINAL), StringRS.GetString(StringID.ID_SUBKONSCHOUS),
						tCommands.ID_SUBLIMINAL);
				if (!CSH.bBioBalance)
					ChBar1.AddElement(GetImages(StringID.ID_PACER), StringRS.GetString(StringID.ID_BREATHING),
						tCommands.ID_PACER);
				ChBar1.AddElement(null, "", tCommands.ID_CLEAR);
				ChBar1.AddElement(GetImages(StringID.ID_START), StringRS.GetString(StringID.ID_START),
					tCommands.ID_START_SESSION);
				ChBar1.AddElement(GetImages(StringID.ID_RESET), StringRS.GetString(StringID.ID_RESET),
					tCommands.ID_RESET_DEFAULTS);
				ChBar1.AddElement(GetImages(StringID.ID_SAVE_DEFAULT), StringRS.GetString(StringID.ID_SAVE_DEFAULT),
					tCommands.ID_SAVE_AS_DEFAULTS);
			}
			ChBar1.RecalcLayout();

			// ChBar0 shows exactly when it was filled at the top of this method.
			ChBar0.Visible = CSH.bStressSweeperHomeEdition;
			ChBar1.Visible = true;
			ChBar2.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			UpdateAll();
		}

		/// <summary>
		/// Settings screen. The bWainVersion and standard arms list the same kinds of command in a
		/// different order, and only the standard arm shows admin-only commands.
		/// </summary>
		public void ModifySettings()
		{
			if (CSH.bStressSweeperHomeEdition)
			{

				ChBar0.GraphName = StringRS.GetString(StringID.ID_USER2);
				ChBar0.Clear();
				ChBar0.AddElement(null, Form1.UserName, tCommands.ID_CLEAR);
				ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

				ChBar0.SetShortcut(tCommands.ID_CLEAR, false);
				ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
				ChBar0.RecalcLayout();
			}
			// Title only. The bWainVersion test further down decides the order of the entries.
			if (!CSH.bWainVersion)
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SETTINGS1);
			else
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SYSTEM);
			ChBar1.Clear();
			// Save As Default is left out for temporary users and for bPersonal.
			if (!(Form1.bTemporaryUser || CSH.bPersonal))
				ChBar1.AddElement(GetImages(StringID.ID_SAVE_DEFAULT), StringRS.GetString(StringID.ID_SAVE_DEFAULT),
					tCommands.ID_SAVE_AS_DEFAULTS);
			// Reset is added on every path, after the optional Save As Default.
			ChBar1.AddElement(GetImages(StringID.ID_RESET), StringRS.GetString(StringID.ID_RESET),
				tCommands.ID_RESET_DEFAULTS);

			// bWainVersion order: defaults, spacer, views, optional schedule, spacer, then Save
			// and Discard last.
			if (CSH.bWainVersion)
			{
				ChBar1.AddElement(null, "", tCommands.ID_CLEAR);
				ChBar1.AddElement(GetImages(StringID.ID_ONLINER), StringRS.GetString(StringID.ID_HEALTH_ANALYSIS),
					tCommands.ID_GENERAL);
				ChBar1.AddElement(GetImages(StringID.ID_ONLINER), StringRS.GetString(StringID.ID_STRESS_SWEEPER),
					tCommands.ID_TRAINING);
				if (!CSH.bBioBalance)
					ChBar1.AddElement(GetImages(StringID.ID_SUBLIMINAL), StringRS.GetString(StringID.ID_SUBKONSCHOUS),
						tCommands.ID_SUBLIMINAL);
				// With bBioBalance the pacer entry opens the pacer model (ID_PACER_MODEL);
				// otherwise it opens breathing settings (ID_PACER). The same icon is used for
				// both.
				if (CSH.bBioBalance)
					ChBar1.AddElement(GetImages(StringID.ID_PACER), StringRS.GetString(StringID.ID_PACER),
						tCommands.ID_PACER_MODEL);
				else
					ChBar1.AddElement(GetImages(StringID.ID_PACER), StringRS.GetString(StringID.ID_BREATHING),
						tCommands.ID_PACER);
				// Schedule reuses the Save-as-default icon and is offered only for bPersonal
				// without bDratemex.
				if (CSH.bPersonal && !CSH.bDratemex)
					ChBar1.AddElement(GetImages(StringID.ID_SAVE_DEFAULT), StringRS.GetString(StringID.ID_SCHEDULE),
						tCommands.ID_SCHEDULE);
				// Second spacer, so Save and Discard stand apart from the view and schedule
				// entries.
				ChBar1.AddElement(null, "", tCommands.ID_CLEAR);
				ChBar1.AddElement(GetImages(StringID.ID_SAVE), StringRS.GetString(StringID.ID_SAVE),
					tCommands.ID_SAVE);

				ChBar1.AddElement(GetImages(StringID.ID_DISCARD), StringRS.GetString(StringID.ID_DISCARD),
					tCommands.ID_DISCARD);
			}
			else
			{
				// Standard order: defaults, Discard, then user-dependent entries, a spacer and the
				// views.
				ChBar1.AddElement(GetImages(StringID.ID_DISCARD), StringRS.GetString(StringID.ID_DISCARD),
					tCommands.ID_DISCARD);

				// Admins get the optional pacer model, then Send To All, then Save. Non-admins get
				// the optional pacer model and Save.
				if (Form1.bAdmin)
				{
					// Inside this arm bWainVersion is false, so only bHomeEdition decides here.
					if (!CSH.bHomeEdition && !CSH.bWainVersion)
					{
						ChBar1.AddElement(GetImages(StringID.ID_PACER), StringRS.GetString(StringID.ID_PACER),
							tCommands.ID_PACER_MODEL);
					}
					ChBar1.AddElement(GetImages(StringID.ID_SEND_TO_ALL), StringRS.GetString(StringID.ID_SEND_TO_ALL),
						tCommands.ID_SEND_TO_ALL);
					ChBar1.AddElement(GetImages(StringID.ID_SAVE), StringRS.GetString(StringID.ID_SAVE),
						tCommands.ID_SAVE);
				}
				else
				{
					// Same situation as the admin branch: bWainVersion is already false here, so
					// the test depends only on bStressSweeperHomeEdition.
					if (CSH.bStressSweeperHomeEdition && !CSH.bWainVersion)
					{
						ChBar1.AddElement(GetImages(StringID.ID_PACER), StringRS.GetString(StringID.ID_PACER),
							tCommands.ID_PACER_MODEL);
					}
					ChBar1.AddElement(GetImages(StringID.ID_SAVE), StringRS.GetString(StringID.ID_SAVE),
						tCommands.ID_SAVE);
				}
				// Spacer between the save block and the view entries that follow.
				ChBar1.AddElement(null, "", tCommands.ID_CLEAR);
				ChBar1.AddElement(GetImages(StringID.ID_ONLINER), StringRS.GetString(StringID.ID_HEALTH_ANALYSIS),
					tCommands.ID_GENERAL);
				ChBar1.AddElement(GetImages(StringID.ID_ONLINER), StringRS.GetString(StringID.ID_STRESS_SWEEPER),
					tCommands.ID_TRAINING);
				if (!CSH.bBioBalance)
					ChBar1.AddElement(GetImages(StringID.ID_SUBLIMINAL), StringRS.GetString(StringID.ID_SUBKONSCHOUS),
						tCommands.ID_SUBLIMINAL);
				if (CSH.bBioBalance)
					ChBar1.AddElement(GetImages(StringID.ID_PACER), StringRS.GetString(StringID.ID_PACER),
						tCommands.ID_PACER_MODEL);
				else
					ChBar1.AddElement(GetImages(StringID.ID_PACER), StringRS.GetString(StringID.ID_BREATHING),
						tCommands.ID_PACER);

			}
			ChBar1.Visible = true;
			ChBar1.RecalcLayout();

			ChBar0.Visible = CSH.bStressSweeperHomeEdition;
			ChBar2.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			UpdateAll();
		}

		/// <summary>
		/// Pacer model screen. Save As Default, Reset and Send To All are admin-only; Save and
		/// Discard are always present.
		/// </summary>
		public void PacerModel()
		{
			// The pacer model screen reuses the Tools title.
			ChBar1.GraphName = StringRS.GetString(StringID.ID_TOOLS);
			ChBar1.Clear();
			ChBar1.AddElement(GetImages(StringID.ID_SAVE), StringRS.GetString(StringID.ID_SAVE),
				tCommands.ID_SAVE);
			// Worked case: a non-admin sees only Save and Discard; an admin sees Save, Save As
			// Default, Reset, Discard and Send To All.
			if (Form1.bAdmin)
			{
				ChBar1.AddElement(GetImages(StringID.ID_SAVE_DEFAULT), StringRS.GetString(StringID.ID_SAVE_DEFAULT),
					tCommands.ID_SAVE_AS_DEFAULTS);
				ChBar1.AddElement(GetImages(StringID.ID_RESET), StringRS.GetString(StringID.ID_RESET),
					tCommands.ID_RESET_DEFAULTS);
			}
			ChBar1.AddElement(GetImages(StringID.ID_DISCARD), StringRS.GetString(StringID.ID_DISCARD),
				tCommands.ID_DISCARD);
			if (Form1.bAdmin)
			{
				ChBar1.AddElement(GetImages(StringID.ID_SEND_TO_ALL), StringRS.GetString(StringID.ID_SEND_TO_ALL),
					tCommands.ID_SEND_TO_ALL);
			}

			// Only ChBar1 is used. ChBar0 is hidden below because this screen does not rebuild it.
			ChBar1.Visible = true;
			ChBar1.RecalcLayout();

			ChBar0.Visible = false;
			ChBar2.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			UpdateAll();
		}

		/// <summary>
		/// Refills ChBar1 with Save, then Discard, then optionally Clear, under the title Nm. It
		/// also lays the group out so its height is final before FillChBar2 positions ChBar2 below
		/// it.
		/// </summary>
		private void FillChBar1(string Nm, bool bClear)
		{
			// Nm sets the title, so SetEditPatient and SetEditUser can reuse this group under
			// different headings.
			ChBar1.GraphName = Nm;
			ChBar1.Clear();
			ChBar1.AddElement(GetImages(StringID.ID_SAVE), StringRS.GetString(StringID.ID_SAVE),
				tCommands.ID_SAVE);
			// Discard is left out only when the user is both temporary and newly created.
			if (!Form1.bTemporaryUser || !Form1.bNewTempUser)
			{
				ChBar1.AddElement(GetImages(StringID.ID_DISCARD), StringRS.GetString(StringID.ID_DISCARD),
					tCommands.ID_DISCARD);
			}
			// Clear needs both a non-temporary user and the caller's request, so a temporary user
			// never gets it.
			if (!Form1.bTemporaryUser && bClear)
				ChBar1.AddElement(GetImages(StringID.ID_CLEAR), StringRS.GetString(StringID.ID_CLEAR),
					tCommands.ID_CLEAR);
			// Laid out last so ChBar1's height covers the entries just added.
			ChBar1.RecalcLayout();
		}

		/// <summary>
		/// Fills the ID/password group and pins it directly below ChBar1's current bottom edge.
		/// That is why FillChBar1 has to run first. On bWainVersion the group is touched only when
		/// bEditUser is true.
		/// </summary>
		private void FillChBar2(string Nm, bool bEditUser)
		{
			// Without bWainVersion the group is always rebuilt. With it, only SetEditUser
			// (bEditUser true) rebuilds it.
			if (!CSH.bWainVersion || bEditUser)
			{
				ChBar2.GraphName = Nm;
				// Worked numbers: ChBar1 at y 20 with height 150 and FHY 20 gives y 190. The
				// UpdateAll at the end of each caller re-places ChBar2 under the stacking rule
				// anyway.
				ChBar2.Location = new Point(SHX, ChBar1.Size.Height + ChBar1.Location.Y + FHY);
				ChBar2.Clear();
				// With bBioBalance the group keeps its title but has no buttons.
				if (!CSH.bBioBalance)
				{
					ChBar2.AddElement(GetImages(StringID.ID_CHANGE_USER_ID), StringRS.GetString(StringID.ID_CHANGE_USER_ID),
						tCommands.ID_CHANGE_USER_ID);
					ChBar2.AddElement(GetImages(StringID.ID_CHANGE_PASSWORD), StringRS.GetString(StringID.ID_CHANGE_PASSWORD),
						tCommands.ID_CHANGE_PASSWORD);
				}
				// Runs even when bBioBalance left the group without buttons, so its height matches
				// the title-only content.
				ChBar2.RecalcLayout();
			}
		}

		/// <summary>
		/// Screen after a session ends. bWainVersion gets one System group. Otherwise there are
		/// save/discard/new, view and, when bPrint is true, print groups.
		/// </summary>
		public void Preview(bool bPrint)
		{

			// bWainVersion folds everything into ChBar1. The other builds spread across ChBar1 to
			// ChBar3.
			if (CSH.bWainVersion)
			{
				if (CSH.bStressSweeperHomeEdition && !Form1.bAdmin)
				{

					ChBar0.GraphName = StringRS.GetString(StringID.ID_USER2);
					ChBar0.Clear();
					ChBar0.AddElement(null, Form1.UserName, tCommands.ID_CLEAR);
					ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

					ChBar0.SetShortcut(tCommands.ID_CLEAR, false);
					ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
					ChBar0.RecalcLayout();
				}

				// The System title is shared with the other bWainVersion screens.
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SYSTEM);
				ChBar1.Clear();

				// Temporary users get no Save. On bWainVersion they also lose Discard, so Print
				// Report is the only command left.
				if (!Form1.Current_Client.tClient.IsTemporaryUser())
				{
					ChBar1.AddElement(GetImages(StringID.ID_SAVE), StringRS.GetString(StringID.ID_SAVE),
						tCommands.ID_SAVE);
					// Labelled with the Discard string but issues ID_DONT_SAVE, the command the
					// non-bWainVersion arm uses for Don't Save.
					ChBar1.AddElement(GetImages(StringID.ID_DONT_SAVE), StringRS.GetString(StringID.ID_DISCARD),
						tCommands.ID_DONT_SAVE);
				}

				// Print Report is added for every user, so this group is never empty.
				ChBar1.AddElement(GetImages(StringID.ID_PRINT_REPORT), StringRS.GetString(StringID.ID_PRINT_REPORT),
					tCommands.ID_PRINT_REPORT);
				ChBar1.RecalcLayout();

				ChBar1.Visible = true;
				ChBar0.Visible = CSH.bStressSweeperHomeEdition && !Form1.bAdmin;
				ChBar2.Visible = false;
				ChBar3.Visible = false;
				ChBar4.Visible = false;
			}
			else
			{
				// The first group offers saving the finished session and starting another.
				ChBar1.GraphName = StringRS.GetString(StringID.ID_START_NEW_SESSION);
				ChBar1.Clear();
				if (!Form1.Current_Client.tClient.IsTemporaryUser())
				{
					ChBar1.AddElement(GetImages(StringID.ID_SAVE), StringRS.GetString(StringID.ID_SAVE),
						tCommands.ID_SAVE);
				}
				// Don't Save is unconditional here, so even temporary users have a way to leave
				// without saving.
				ChBar1.AddElement(GetImages(StringID.ID_DONT_SAVE), StringRS.GetString(StringID.ID_DONT_SAVE),
					tCommands.ID_DONT_SAVE);
				ChBar1.AddElement(GetImages(StringID.ID_SESSION_RUN_NEW), StringRS.GetString(StringID.ID_SESSION_RUN_NEW),
					tCommands.ID_START_NEW);

				// The note entry is left out in home edition and uses the ID_EDIT_ADMIN icon,
				// which maps to M_Edit.
				if (!CSH.bStressSweeperHomeEdition)
				{
					ChBar1.AddElement(GetImages(StringID.ID_EDIT_ADMIN), StringRS.GetString(StringID.ID_EDIT_NOTE),
						tCommands.ID_EDIT_NOTE);
				}
				ChBar1.RecalcLayout();

				ChBar2.GraphName = StringRS.GetString(StringID.ID_VIEWS);
				ChBar2.Clear();
				ChBar2.AddElement(GetImages(StringID.ID_SESSION2), StringRS.GetString(StringID.ID_SESSION2),
					tCommands.ID_SESSION_SUMMARY);
				// This arm runs only without bWainVersion, so the test is always true and the
				// printable-report entry is always added.
				if (!CSH.bWainVersion)
				{
					ChBar2.AddElement(GetImages(StringID.ID_SEND_MAIL_BTN), StringRS.GetString(StringID.ID_SEND_MAIL_BTN),
						tCommands.ID_PRINTABLE_REPORT);
				}
				if (!CSH.bStressSweeperHomeEdition)
				{
					ChBar2.AddElement(GetImages(StringID.ID_GRAPHS), StringRS.GetString(StringID.ID_GRAPHS),
					tCommands.ID_HR_SCORE_GRAPHS);
				}
				// ChBar2 has its pacer flag cleared here because this screen shows no pacer
				// control.
				ChBar2.bPacer = false;
				ChBar2.RecalcLayout();

				// ChBar3 is filled on every call but shown only according to bPrint below.
				ChBar3.GraphName = StringRS.GetString(StringID.ID_ACTIONS);
				ChBar3.Clear();
				ChBar3.AddElement(GetImages(StringID.ID_PRINT_REPORT), StringRS.GetString(StringID.ID_PRINT_REPORT),
					tCommands.ID_PRINT_REPORT);
				ChBar3.RecalcLayout();

				ChBar1.Visible = true;
				ChBar0.Visible = CSH.bStressSweeperHomeEdition && !Form1.bAdmin;
				// Always true in this arm, so the views group is always visible here.
				ChBar2.Visible = !CSH.bWainVersion;
				// bWainVersion is false here, so this reduces to bPrint.
				ChBar3.Visible = (bPrint || CSH.bWainVersion);
				ChBar4.Visible = false;
			}
			// Both arms set all five visibilities before this single shared layout pass.
			UpdateAll();
		}

		/// <summary>
		/// Session viewer. ID selects the highlighted row in the session list. Spectr adds the
		/// 3D/2D spectrum views, bPrint adds the print group, and bSave adds "save current" to the
		/// last group.
		/// </summary>
		public void ViewSession(int ID, bool bPrint, bool Spectr, bool bSave)
		{
			// bWainVersion puts the session list and all actions in one System group. Otherwise
			// there are up to four groups.
			if (CSH.bWainVersion)
			{
				if (CSH.bStressSweeperHomeEdition && !Form1.bAdmin)
				{

					ChBar0.GraphName = StringRS.GetString(StringID.ID_USER2);
					ChBar0.Clear();
					ChBar0.AddElement(null, Form1.UserName, tCommands.ID_CLEAR);
					ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

					ChBar0.SetShortcut(tCommands.ID_CLEAR, false);
					ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
					ChBar0.RecalcLayout();
				}
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SYSTEM);
				ChBar1.Clear();
				// ID marks which session row is highlighted. The false flag is the difference from
				// SetExport's list.
				ChBar1.AddList(ref SessionListIm, tCommands.ID_CHANGE_SESSION, ID, false);
				// Blank row between the session list and the mail and print actions.
				ChBar1.AddElement(null, "", tCommands.ID_CLEAR);
				ChBar1.AddElement(GetImages(StringID.ID_SEND_MAIL), StringRS.GetString(StringID.ID_SEND_MAIL),
					tCommands.ID_SENDASEMAIL);
				ChBar1.AddElement(GetImages(StringID.ID_PRINT_REPORT), StringRS.GetString(StringID.ID_PRINT_REPORT),
					tCommands.ID_PRINT_REPORT);

				// A second blank row sets Delete apart from the other actions.
				ChBar1.AddElement(null, "", tCommands.ID_CLEAR);
				ChBar1.AddElement(GetImages(StringID.ID_DELETE), StringRS.GetString(StringID.ID_DELETE),
					tCommands.ID_DELETE_SESSION);
				ChBar1.RecalcLayout();

				ChBar0.Visible = CSH.bStressSweeperHomeEdition && !Form1.bAdmin;
				ChBar1.Visible = true;
				ChBar2.Visible = false;
				ChBar3.Visible = false;
				ChBar4.Visible = false;
			}
			else
			{
				// Without bWainVersion the session list gets a group of its own.
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SESSION_SELECTION);
				ChBar1.Clear();
				ChBar1.AddList(ref SessionListIm, tCommands.ID_CHANGE_SESSION, ID, false);
				ChBar1.RecalcLayout();

				ChBar2.GraphName = StringRS.GetString(StringID.ID_VIEWS);
				ChBar2.Clear();
				ChBar2.AddElement(GetImages(StringID.ID_SESSION2), StringRS.GetString(StringID.ID_SESSION2),
					tCommands.ID_SESSION_SUMMARY);
				// Always true in this arm, so the printable-report view is always present.
				if (!CSH.bWainVersion)
				{
					ChBar2.AddElement(GetImages(StringID.ID_SEND_MAIL_BTN), StringRS.GetString(StringID.ID_SEND_MAIL_BTN),
						tCommands.ID_PRINTABLE_REPORT);
				}
				if (!CSH.bStressSweeperHomeEdition)
				{
					ChBar2.AddElement(GetImages(StringID.ID_GRAPHS), StringRS.GetString(StringID.ID_GRAPHS),
					tCommands.ID_HR_SCORE_GRAPHS);
					if (Spectr)
					{
						ChBar2.AddElement(GetImages(StringID.ID_SPECTR_3D), StringRS.GetString(StringID.ID_SPECTR_3D),
							tCommands.ID_SPECTR_3D);
						ChBar2.AddElement(GetImages(StringID.ID_SPECTR_2D), StringRS.GetString(StringID.ID_SPECTR_2D),
							tCommands.ID_SPECTR_2D);
					}
				}
				ChBar2.RecalcLayout();

				// Reduces to bPrint here. When it is false, ChBar3 keeps stale content but is
				// hidden below.
				if (bPrint || CSH.bWainVersion)
				{
					ChBar3.GraphName = StringRS.GetString(StringID.ID_ACTIONS);
					ChBar3.Clear();
					ChBar3.AddElement(GetImages(StringID.ID_PRINT_REPORT), StringRS.GetString(StringID.ID_PRINT_REPORT),
						tCommands.ID_PRINT_REPORT);
					ChBar3.RecalcLayout();
				}

				// The last group collects save-current, Back and Edit Note.
				ChBar4.GraphName = StringRS.GetString(StringID.ID_START_NEW_SESSION);
				ChBar4.Clear();

				// flag tracks whether ChBar4 got a button, so the last group is hidden when empty.
				// Edit Note does not set it.
				bool flag = false;
				if (bSave)
				{
					flag = true;
					ChBar4.AddElement(GetImages(StringID.ID_SAVE), StringRS.GetString(StringID.ID_SAVE_CURRENT),
						tCommands.ID_SAVE);
				}
				// This arm runs only without bWainVersion, so flag always ends true and ChBar4 is
				// always shown here.
				if (!CSH.bWainVersion)
				{
					flag = true;
					ChBar4.AddElement(GetImages(StringID.ID_BACK), StringRS.GetString(StringID.ID_BACK),
						tCommands.ID_GO_BACK);
				}
				if (!CSH.bStressSweeperHomeEdition)
				{
					ChBar4.AddElement(GetImages(StringID.ID_EDIT_ADMIN), StringRS.GetString(StringID.ID_EDIT_NOTE),
						tCommands.ID_EDIT_NOTE);
				}
				ChBar4.RecalcLayout();

				ChBar1.Visible = true;
				ChBar0.Visible = CSH.bStressSweeperHomeEdition && !Form1.bAdmin;
				ChBar2.Visible = !CSH.bWainVersion;
				ChBar3.Visible = (bPrint || CSH.bWainVersion);
				// Worked case: bSave false on a home edition leaves only Back, and ChBar4 still
				// shows.
				ChBar4.Visible = flag;
			}
			UpdateAll();
		}

		/// <summary>
		/// History screen. bChart swaps the print group for two chart-picker groups of radio-style
		/// entries (M_RB_UnSel images). ChangeImage later flips those entries to M_RB_Sel.
		/// </summary>
		public void ViewHistory(bool bChart)
		{

			if (CSH.bWainVersion)
			{
				// ChBar0 is cleared before either arm refills it. The Back arm below does not
				// clear again, so the clear must stay here.
				ChBar0.Clear();
				// bWainVersion is already true here, so non-admins get the name and level header
				// and admins get Back.
				if (!Form1.bAdmin && CSH.bWainVersion)
				{


					ChBar0.GraphName = StringRS.GetString(StringID.ID_USER2);
					ChBar0.Clear();
					ChBar0.AddElement(null, Form1.UserName, tCommands.ID_CLEAR);
					ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

					ChBar0.SetShortcut(tCommands.ID_CLEAR, false);
					ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
				}
				else
				{
					// The admin branch adds only Back under the start-new-session title.
					ChBar0.GraphName = StringRS.GetString(StringID.ID_START_NEW_SESSION);
					ChBar0.AddElement(GetImages(StringID.ID_BACK), StringRS.GetString(StringID.ID_BACK),
						tCommands.ID_GO_BACK);
				}

				// ChBar1 holds only mail and print on this bWainVersion screen.
				ChBar1.GraphName = StringRS.GetString(StringID.ID_SYSTEM);
				ChBar1.Clear();
				ChBar1.AddElement(GetImages(StringID.ID_SEND_MAIL), StringRS.GetString(StringID.ID_SEND_MAIL),
					tCommands.ID_SENDASEMAIL);
				ChBar1.AddElement(GetImages(StringID.ID_PRINT_REPORT), StringRS.GetString(StringID.ID_PRINT_REPORT),
					tCommands.ID_PRINT_REPORT);

				ChBar1.RecalcLayout();

				ChBar1.Visible = true;
				ChBar2.Visible = false;
				ChBar3.Visible = false;
				ChBar4.Visible = false;
				// ChBar0 is shown in both bWainVersion branches, as a header or as Back.
				ChBar0.Visible = true;
			}
			else if (CSH.bStressSweeperHomeEdition)
			{
				// Cleared before either branch adds entries. The Back branch below relies on this
				// clear.
				ChBar0.Clear();
				// This arm is reached only when bWainVersion is false, so the test always fails
				// and the Back button is what gets added.
				if (!Form1.bAdmin && CSH.bWainVersion)
				{


					ChBar0.GraphName = StringRS.GetString(StringID.ID_USER2);
					ChBar0.Clear();
					ChBar0.AddElement(null, Form1.UserName, tCommands.ID_CLEAR);
					ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

					ChBar0.SetShortcut(tCommands.ID_CLEAR, false);
					ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
				}
				else
				{
					ChBar0.GraphName = StringRS.GetString(StringID.ID_START_NEW_SESSION);
					ChBar0.AddElement(GetImages(StringID.ID_BACK), StringRS.GetString(StringID.ID_BACK),
						tCommands.ID_GO_BACK);
				}

				// Laid out before the panel's RecalcLayout reads its height to place ChBar1.
				ChBar0.RecalcLayout();
				ChBar0.Visible = true;
				// Home edition shows the history and report views in ChBar1.
				ChBar1.GraphName = StringRS.GetString(StringID.ID_VIEWS);
				ChBar1.Clear();
				ChBar1.AddElement(GetImages(StringID.ID_SESSION_VIEW_HISTORY), StringRS.GetString(StringID.ID_VIEW_SESSIONS),
					tCommands.ID_VIEW_HISTORY);
				// Uses the send-mail-button text and icon for the history report command.
				ChBar1.AddElement(GetImages(StringID.ID_SEND_MAIL_BTN), StringRS.GetString(StringID.ID_SEND_MAIL_BTN),
					tCommands.ID_VIEW_HISTORY_REPORT);
				ChBar1.RecalcLayout();

				// Without a chart, ChBar2 carries the print action. With a chart it is hidden so
				// the chart pickers take its place.
				if (!bChart)
				{
					ChBar2.GraphName = StringRS.GetString(StringID.ID_ACTIONS);
					ChBar2.Clear();
					ChBar2.AddElement(GetImages(StringID.ID_PRINT_REPORT), StringRS.GetString(StringID.ID_PRINT_REPORT),
						tCommands.ID_PRINT_REPORT);
					ChBar2.RecalcLayout();
					ChBar2.Visible = true;
				}
				else
					ChBar2.Visible = false;
				if (bChart)
				{
					// Chart 1 picker: four radio-style entries, each issuing a first-chart graph
					// command.
					ChBar3.GraphName = StringRS.GetString(StringID.ID_CHART1);
					ChBar3.Clear();
					// Each entry starts unselected. The command IDs differ between Chart 1 and
					// Chart 2 so the caller can tell which chart a click came from.
					ChBar3.AddElement(M_RB_UnSel, StringRS.GetString(StringID.ID_HEAR_RATE), tCommands.ID_HEARTRATE_GRAPH);
					ChBar3.AddElement(M_RB_UnSel, StringRS.GetString(StringID.ID_SCORE_SPACE), tCommands.ID_SCORE_GRAPH);
					ChBar3.AddElement(M_RB_UnSel, StringRS.GetString(StringID.ID_CAPABILITY), tCommands.ID_CAPABILITY_GRAPH);
					ChBar3.AddElement(M_RB_UnSel, StringRS.GetString(StringID.ID_SUSTAINABILITY), tCommands.ID_SUSTAINABILITY_GRAPH);

					ChBar3.RecalcLayout();
					ChBar3.Visible = true;

					// Chart 2 picker: the same four labels, but with the ...GRAPH2 command IDs.
					ChBar4.GraphName = StringRS.GetString(StringID.ID_CHART2);
					ChBar4.Clear();
					ChBar4.AddElement(M_RB_UnSel, StringRS.GetString(StringID.ID_HEAR_RATE), tCommands.ID_HEARTRATE_GRAPH2);
					ChBar4.AddElement(M_RB_UnSel, StringRS.GetString(StringID.ID_SCORE_SPACE), tCommands.ID_SCORE_GRAPH2);
					ChBar4.AddElement(M_RB_UnSel, StringRS.GetString(StringID.ID_CAPABILITY), tCommands.ID_CAPABILITY_GRAPH2);
					ChBar4.AddElement(M_RB_UnSel, StringRS.GetString(StringID.ID_SUSTAINABILITY), tCommands.ID_SUSTAINABILITY_GRAPH2);

					ChBar4.RecalcLayout();
					ChBar4.Visible = true;
				}
				else
				{
					ChBar3.Visible = false;
					ChBar4.Visible = false;
				}
			}
			else
			{
				// Standard edition: Back in ChBar1, views in ChBar2, optional print in ChBar3.
				ChBar1.GraphName = StringRS.GetString(StringID.ID_START_NEW_SESSION);
				ChBar1.Clear();
				ChBar1.AddElement(GetImages(StringID.ID_BACK), StringRS.GetString(StringID.ID_BACK),
					tCommands.ID_GO_BACK);
				ChBar1.RecalcLayout();

				ChBar2.GraphName = StringRS.GetString(StringID.ID_VIEWS);
				ChBar2.Clear();
				ChBar2.AddElement(GetImages(StringID.ID_SESSION_VIEW_HISTORY), StringRS.GetString(StringID.ID_SESSION_VIEW_HISTORY),
					tCommands.ID_VIEW_HISTORY);
				// The else-if above already ruled out bStressSweeperHomeEdition, so the
				// coherence-bands view is always added here.
				if (!CSH.bStressSweeperHomeEdition)
					ChBar2.AddElement(GetImages(StringID.ID_COHERENCE_BANDS), StringRS.GetString(StringID.ID_COHERENCE_BANDS),
						tCommands.ID_VIEW_HISTORY2);
				ChBar2.AddElement(GetImages(StringID.ID_SEND_MAIL_BTN), StringRS.GetString(StringID.ID_SEND_MAIL_BTN),
					tCommands.ID_VIEW_HISTORY_REPORT);
				ChBar2.RecalcLayout();

				// With bChart, ChBar3 is not rebuilt and stays hidden.
				if (!bChart)
				{
					ChBar3.GraphName = StringRS.GetString(StringID.ID_ACTIONS);
					ChBar3.Clear();
					ChBar3.AddElement(GetImages(StringID.ID_PRINT_REPORT), StringRS.GetString(StringID.ID_PRINT_REPORT),
						tCommands.ID_PRINT_REPORT);
					ChBar3.RecalcLayout();
				}

				ChBar1.Visible = true;
				ChBar2.Visible = true;
				// ChBar4 is never used on the standard history screen.
				ChBar3.Visible = !bChart;
				ChBar4.Visible = false;
				ChBar0.Visible = false;
			}
			UpdateAll();
		}

		/// <summary>
		/// Client-switch screen. On bWainVersion every group is hidden; otherwise only a Back
		/// button remains.
		/// </summary>
		public void SwitchClient()
		{
			if (CSH.bWainVersion)
			{
				// ChBar1 keeps its earlier entries and is only hidden, so on bWainVersion every
				// group ends up hidden.
				ChBar1.Visible = false;
			}
			else
			{
				ChBar1.GraphName = StringRS.GetString(StringID.ID_START_NEW_SESSION);
				ChBar1.Clear();
				ChBar1.AddElement(GetImages(StringID.ID_BACK), StringRS.GetString(StringID.ID_BACK),
					tCommands.ID_GO_BACK);

				ChBar1.RecalcLayout();
			}
			// Neither arm rebuilds ChBar0, so it is hidden on this screen.
			ChBar0.Visible = false;

			ChBar2.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;
			UpdateAll();
		}

		/// <summary>
		/// Live training console. flag is set when pacer training is on, and it decides the
		/// Training command's enable state below. flag2 and flag3 record whether the feedback-image
		/// summary and subliminal views exist.
		/// </summary>
		public void Training(bool bUnlimited, bool bShowPacer)
		{
			bool flag = false;
			bool flag2 = false;
			bool flag3 = false;

			// bDemo is only a local alias for bStressSweeperHomeEdition. It controls the header
			// and the Training view entry.
			bool bDemo = CSH.bStressSweeperHomeEdition;
			if (bDemo)
			{
				ChBar0.GraphName = StringRS.GetString(StringID.ID_USER2);
				ChBar0.Clear();
				ChBar0.AddElement(null, Form1.UserName, tCommands.ID_CLEAR);
				ChBar0.AddElement(null, Score.LevelName(CSH.MainConfig.stSettings.PlayerLevel), tCommands.ID_LEVELNAME);

				ChBar0.SetShortcut(tCommands.ID_CLEAR, false);
				ChBar0.SetShortcut(tCommands.ID_LEVELNAME, false);
				ChBar0.RecalcLayout();
			}
			ChBar1.GraphName = StringRS.GetString(StringID.ID_CONSOLE);
			ChBar1.Clear();
			ChBar1.AddElement(GetImages(StringID.ID_START1), StringRS.GetString(StringID.ID_START1),
				tCommands.ID_START_RECORD);
			ChBar1.AddElement(GetImages(StringID.ID_RESTART), StringRS.GetString(StringID.ID_RESTART),
				tCommands.ID_RESTART_SESSION);
			// Abort is offered only without bWainVersion. Finish below is always present.
			if (!CSH.bWainVersion)
				ChBar1.AddElement(GetImages(StringID.ID_ABORT), StringRS.GetString(StringID.ID_ABORT),
					tCommands.ID_ABORT_SESSION);
			// Finish reuses the ID_ABORT icon, which maps to M_LogOut, but issues ID_STOP_SESSION.
			ChBar1.AddElement(GetImages(StringID.ID_ABORT), StringRS.GetString(StringID.ID_FINISH),
				tCommands.ID_STOP_SESSION);
			// Add Note is left out only for the home edition without bDratemex.
			if (!CSH.bStressSweeperHomeEdition || CSH.bDratemex)
				ChBar1.AddElement(GetImages(StringID.ID_EDIT_ADMIN), StringRS.GetString(StringID.ID_ADD_NOTE),
						tCommands.ID_ADD_NOTE);

			// On bWainVersion ChBar1 keeps growing below (sounds and views fold into it), so it is
			// laid out once at the end instead of here.
			if (!CSH.bWainVersion)
				ChBar1.RecalcLayout();
			else
				ChBar1.AddElement(null, "", tCommands.ID_CLEAR);

			// ChBar2 is cleared even on bWainVersion, where it stays hidden, so no stale sounds
			// remain.
			ChBar2.GraphName = StringRS.GetString(StringID.ID_SOUNDS);
			ChBar2.Clear();
			if (!CSH.bWainVersion)
			{
				// These two entries also carry a second command, the matching dialog; the " >>"
				// suffix marks that.
				ChBar2.AddElement(GetImages(StringID.ID_PACER_AUDIO), StringRS.GetString(StringID.ID_PACER_AUDIO) + " >>",
					tCommands.ID_PACER_AUDIO, tCommands.ID_PACER_AUDIO_DLG);
				ChBar2.AddElement(GetImages(StringID.ID_SCORE_AUDIO), StringRS.GetString(StringID.ID_SCORE_AUDIO) + " >>",
					tCommands.ID_SCORE_AUDIO, tCommands.ID_SCORE_AUDIO_DLG);
			}
			// Background audio needs the bBkAudio switch, a configured background sound and
			// neither bBioBalance nor bWainVersion.
			if (CSH.MainConfig.stSettings.bBkAudio && CSH.MainConfig.stSettings.IsBkAudio() && !CSH.bBioBalance && !CSH.bWainVersion)
				ChBar2.AddElement(GetImages(StringID.ID_SCORE_AUDIO), StringRS.GetString(StringID.ID_BACKGROUND),
					tCommands.ID_BACKGROUND);
			// bBioBalance builds without bDratemex get the 5- and 10-minute audio entries instead.
			if (!CSH.bWainVersion && CSH.bBioBalance && !CSH.bDratemex)
			{
				ChBar2.AddElement(GetImages(StringID.ID_5MIN), StringRS.GetString(StringID.ID_5MIN),
					tCommands.ID_5MINAUDIO);
				ChBar2.AddElement(GetImages(StringID.ID_10MIN), StringRS.GetString(StringID.ID_10MIN),
					tCommands.ID_10MINAUDIO);
			}
			if (!CSH.bWainVersion)
			{
				// The bShowPacer argument only picks between the pacer icon and the check icon.
				// Both issue ID_PACER.
				if (!bShowPacer)
					ChBar2.AddElement(GetImages(StringID.ID_PACER2), StringRS.GetString(StringID.ID_PACER2),
						tCommands.ID_PACER);
				else
					ChBar2.AddElement(GetImages(StringID.ID_CHECK), StringRS.GetString(StringID.ID_CHECK),
						tCommands.ID_PACER);
			}
			if (!CSH.bWainVersion)
			{
				// The pacer control goes into the sounds group. Its visibility follows the saved
				// bShowPacer setting, not the bShowPacer argument, which only picks the icon.
				ChBar2.AddPacerCtrl(tCommands.ID_CLEAR);
				// First of the places that set flag, which later decides the Training command's
				// enable value.
				if (CSH.MainConfig.stSettings.IsPacerTraining())
					flag = true;
				// The saved setting, not the argument, hides or shows the pacer control.
				ChBar2.bHidePacerControl = !CSH.MainConfig.stSettings.bShowPacer;
				ChBar2.RecalcLayout();
			}

			// ChBar3 is cleared on every call. On bWainVersion its entries are added to ChBar1
			// instead and ChBar3 stays hidden.
			ChBar3.GraphName = StringRS.GetString(StringID.ID_VIEWS);
			ChBar3.Clear();
			if (!CSH.bWainVersion)
			{
				// Home edition gets the Training view as the first entry.
				if (bDemo)
					ChBar3.AddElement(GetImages(StringID.ID_ONLINER), StringRS.GetString(StringID.ID_ONLINER),
						tCommands.ID_TRAINING);
				// The summary view needs feedback images switched on and an image file present,
				// and sets flag2 for the selection code below.
				if (CSH.MainConfig.stSettings.bFBImage && CSH.MainConfig.stSettings.IsBkImageFile())
				{
					ChBar3.AddElement(GetImages(StringID.ID_FOUR_GRAPH), StringRS.GetString(StringID.ID_SUMMARY),
						tCommands.ID_TRAINING_SUMMARY);
					flag2 = true;
				}
				// && binds tighter than ||, so the test reads (bSLImage and an image file exists)
				// or bSLText.
				if (CSH.MainConfig.stSettings.bSLImage && CSH.MainConfig.stSettings.IsSlImageFile() ||
					CSH.MainConfig.stSettings.bSLText)
				{
					if (!CSH.bBioBalance)
					{
						ChBar3.AddElement(GetImages(StringID.ID_SUBLIMINAL), StringRS.GetString(StringID.ID_SUBLIMINAL),
							tCommands.ID_SUBLIMINAL);
						flag3 = true;
					}
				}
			}
			else
			{
				// bWainVersion computes the same flag2 and flag3 tests, but adds the entries to
				// ChBar1.
				if (CSH.MainConfig.stSettings.bFBImage && CSH.MainConfig.stSettings.IsBkImageFile())
					flag2 = true;
				if (CSH.MainConfig.stSettings.bSLImage && CSH.MainConfig.stSettings.IsSlImageFile() ||
					CSH.MainConfig.stSettings.bSLText)
					flag3 = true;
				if (bDemo)
				{
					// On bWainVersion the Training entry is only worth showing if there is
					// something to switch between: summary, subliminal or pacer training.
					if (flag2 || flag3 || CSH.MainConfig.stSettings.IsPacerTraining()) { ChBar1.AddElement(GetImages(StringID.ID_ONLINER), StringRS.GetString(StringID.ID_ONLINER),
						tCommands.ID_TRAINING); }
				}
				// The else-if means bBioBalance builds without bDratemex get the timed audio
				// entries and never the background entry.
				if (CSH.bBioBalance && !CSH.bDratemex)
				{
					ChBar1.AddElement(GetImages(StringID.ID_5MIN), StringRS.GetString(StringID.ID_5MIN),
						tCommands.ID_5MINAUDIO);
					ChBar1.AddElement(GetImages(StringID.ID_10MIN), StringRS.GetString(StringID.ID_10MIN),
						tCommands.ID_10MINAUDIO);
				}
				else if (CSH.MainConfig.stSettings.bBkAudio && CSH.MainConfig.stSettings.IsBkAudio())
				{
					ChBar1.AddElement(GetImages(StringID.ID_SCORE_AUDIO), StringRS.GetString(StringID.ID_BACKGROUND),
						tCommands.ID_BACKGROUND);
				}

				// Summary and Subliminal are appended to ChBar1 on bWainVersion, after the audio
				// entries.
				if (flag2)
				{
					ChBar1.AddElement(GetImages(StringID.ID_FOUR_GRAPH), StringRS.GetString(StringID.ID_SUMMARY),
						tCommands.ID_TRAINING_SUMMARY);
				}

				if (!CSH.bBioBalance)
				{
					if (flag3)
					{
						ChBar1.AddElement(GetImages(StringID.ID_SUBLIMINAL), StringRS.GetString(StringID.ID_SUBLIMINAL),
																tCommands.ID_SUBLIMINAL);
					}
				}

			}
			if (!CSH.bWainVersion)
			{
				// Non-home editions get the coherence, bands and, outside bHomeEdition, spectrum
				// and four-graph views.
				if (!bDemo)
				{
					ChBar3.AddElement(GetImages(StringID.ID_HRCOHERENCE), StringRS.GetString(StringID.ID_HRCOHERENCE),
						tCommands.ID_SCORE_GRAPH);

					if (!CSH.bHomeEdition)
						ChBar3.AddElement(GetImages(StringID.ID_SPECTRUM), StringRS.GetString(StringID.ID_SPECTRUM),
							tCommands.ID_SPECTRUM);
					ChBar3.AddElement(GetImages(StringID.ID_COHERENCE_BANDS), StringRS.GetString(StringID.ID_COHERENCE_BANDS),
						tCommands.ID_SCORE_BANDS);
					if (!CSH.bHomeEdition)
						ChBar3.AddElement(GetImages(StringID.ID_FOUR_GRAPH), StringRS.GetString(StringID.ID_FOUR_GRAPH),
							tCommands.ID_FOUR_GRAPH);
				}

				if (CSH.MainConfig.stSettings.IsPacerTraining())
				{
					// Pacer training also adds the text-pacer view and sets flag again, to the
					// same value it already had.
					flag = true;
					ChBar3.AddElement(GetImages(StringID.ID_PACER), StringRS.GetString(StringID.ID_TEXTPACER),
						tCommands.ID_TEXTPACER);
				}
				ChBar3.RecalcLayout();
			}
			else
			{
				// Add a spacer only if the last entry is not already a spacer, so two blank rows
				// never appear together.
				ChoiceElem ELem = ChBar1.GetLast();
				// Only a non-empty header counts as a real entry, so a trailing blank row already
				// serves as the separator.
				if (ELem != null && ELem.Header != "")
					ChBar1.AddElement(null, "", tCommands.ID_CLEAR);
				// Same icon choice as in the sounds group, here placed in ChBar1.
				if (!bShowPacer)
					ChBar1.AddElement(GetImages(StringID.ID_PACER2), StringRS.GetString(StringID.ID_PACER2),
						tCommands.ID_PACER);
				else
					ChBar1.AddElement(GetImages(StringID.ID_CHECK), StringRS.GetString(StringID.ID_CHECK),
						tCommands.ID_PACER);
				// On bWainVersion the pacer control sits in ChBar1 with the other console entries.
				ChBar1.AddPacerCtrl(tCommands.ID_CLEAR);
				if (CSH.MainConfig.stSettings.IsPacerTraining())
				{
					flag = true;
					ChBar1.AddElement(GetImages(StringID.ID_PACER), StringRS.GetString(StringID.ID_TEXTPACER),
						tCommands.ID_TEXTPACER);
				}
				// Set before RecalcLayout, so the group's height reflects whether the control is
				// shown.
				ChBar1.bHidePacerControl = !CSH.MainConfig.stSettings.bShowPacer;
				ChBar1.RecalcLayout();
			}

			// ChBar4 gets a title and is emptied but stays hidden on this screen.
			ChBar4.GraphName = StringRS.GetString(StringID.ID_SYSTEM2);
			ChBar4.Clear();
			ChBar1.Visible = true;

			ChBar0.Visible = bDemo;

			ChBar2.Visible = !CSH.bWainVersion;
			ChBar3.Visible = !CSH.bWainVersion;
			ChBar4.Visible = false;
			// The three console commands get true from this relay in every group that holds them.
			SetEnable(tCommands.ID_START_RECORD, true);
			SetEnable(tCommands.ID_RESTART_SESSION, true);
			SetEnable(tCommands.ID_STOP_SESSION, true);

			// Background is marked selected whenever background audio is configured, including
			// builds where no background entry was added.
			if (CSH.MainConfig.stSettings.bBkAudio && CSH.MainConfig.stSettings.IsBkAudio())
				SetSelected(tCommands.ID_BACKGROUND, true);
			if (flag3)
				SetSelected(tCommands.ID_SUBLIMINAL, true);

			if (flag2)
				SetSelected(tCommands.ID_TRAINING_SUMMARY, true);
			// Selection order matters. Training ends selected and the later two calls leave
			// Subliminal and Summary unselected, so the SetSelected calls above for those two have
			// no lasting effect.
			SetSelected(tCommands.ID_TRAINING, true);
			SetSelected(tCommands.ID_SUBLIMINAL, false);
			SetSelected(tCommands.ID_TRAINING_SUMMARY, false);



			// Passes !flag: pacer training changes the enable state given to the Training command.
			// Subliminal, Summary and Background always get true.
			SetEnable(tCommands.ID_TRAINING, !flag);
			SetEnable(tCommands.ID_SUBLIMINAL, true);
			SetEnable(tCommands.ID_TRAINING_SUMMARY, true);
			SetEnable(tCommands.ID_BACKGROUND, true);

			UpdateAll();


		}

		/// <summary>
		/// Paints the whole client area in the main colour. It then draws the gradient strip along
		/// the right edge with a white line at the strip's right edge.
		/// </summary>
		public void DrawTimeScale(Graphics g)
		{
			// Worked numbers: a 200-pixel client area gives a main fill over x 0–199 and a strip
			// at x 190 that is 10 wide.
			Rectangle rect = this.ClientRectangle;
			Rectangle ScRect = this.ClientRectangle;
			Rectangle Rect2 = this.ClientRectangle;
			// Only the strip's width changes; it keeps the full client height.
			ScRect.Width = HorBar;
			// Anchored to the right edge, so the strip follows the panel on every resize.
			ScRect.Location = new Point(this.ClientRectangle.Right - HorBar, this.ClientRectangle.Top);
			Rect2.Width = HorBar2;
			// The whole area is filled first, so the strip and line are drawn on top of it.
			g.FillRectangle(MainBrush, rect);
			g.FillRectangle(GBrushRt, ScRect);
			g.DrawLine(Pens.White, ScRect.Right, ScRect.Top, ScRect.Right, ScRect.Bottom);
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// Every repaint goes through DrawTimeScale, so all background drawing happens there.
			DrawTimeScale(e.Graphics);
		}

		/// <summary>
		/// Stacks the visible groups top-down with FHY between them and stretches each to the panel
		/// width, minus the insets and the strip; folded, the groups keep their width (Mono keeps a
		/// window once sized to nothing off the screen). A hidden group does not advance the
		/// running Y, so the next group takes its place.
		/// </summary>
		private void RecalcLayout()
		{
			// FHY is static, so this value is shared by every panel and also read by FillChBar2
			// until the next pass.
			if (Form1.bCompactForm)
				FHY = 4;
			else
				FHY = 20;
			// YOut stays 0 while ChBar0 is hidden, so ChBar1 starts at y = FHY.
			int YOut = 0;
			// ChBar0 keeps its own location; everything below starts at its bottom edge only while
			// it is visible.
			if (ChBar0 != null && ChBar0.Visible)
			{
				// The width needs more than 2·8 + 10 = 26 pixels. A 200-pixel panel gives groups
				// 174 wide.
				if (Size.Width > 2 * SHX + HorBar)
					ChBar0.Size = new Size(Size.Width - 2 * SHX - HorBar, ChBar0.Size.Height);
				// ChBar0 is not moved here, so its stored location plus height sets the start of
				// ChBar1.
				YOut = ChBar0.Size.Height + ChBar0.Location.Y;
			}
			if (ChBar1 != null)
			{
				if (Size.Width > 2 * SHX + HorBar)
					ChBar1.Size = new Size(Size.Width - 2 * SHX - HorBar, ChBar1.Size.Height);
				// Worked numbers: ChBar0 hidden and not compact puts ChBar1 at y 20. ChBar0
				// visible at y 8 with height 60 puts it at y 88.
				ChBar1.Location = new Point(SHX, FHY + YOut);
			}
			// ChBar1 always advances YP, even when hidden. Every screen shows ChBar1 except
			// SwitchClient on bWainVersion, where everything is hidden.
			int YP = ChBar1.Size.Height + ChBar1.Location.Y + FHY;
			if (ChBar2 != null)
			{
				if (Size.Width > 2 * SHX + HorBar)
					ChBar2.Size = new Size(Size.Width - 2 * SHX - HorBar, ChBar2.Size.Height);
				// A hidden group is still positioned; only the running Y skips its height.
				ChBar2.Location = new Point(SHX, YP);
				if (ChBar2.Visible)
					YP = ChBar2.Size.Height + ChBar2.Location.Y + FHY;
			}
			if (ChBar3 != null)
			{
				if (Size.Width > 2 * SHX + HorBar)
					ChBar3.Size = new Size(Size.Width - 2 * SHX - HorBar, ChBar3.Size.Height);
				// Worked numbers: ChBar1 at y 20 with height 150 gives YP 190. If ChBar2 is
				// hidden, ChBar3 lands at 190.
				ChBar3.Location = new Point(SHX, YP);
				if (ChBar3.Visible)
					YP = ChBar3.Size.Height + ChBar3.Location.Y + FHY;
			}
			// ChBar4 is last, so its bottom edge is not needed.
			if (ChBar4 != null)
			{
				if (Size.Width > 2 * SHX + HorBar)
					ChBar4.Size = new Size(Size.Width - 2 * SHX - HorBar, ChBar4.Size.Height);
				// ChBar4 is placed at whatever YP the visible groups above left.
				ChBar4.Location = new Point(SHX, YP);
			}
			// Both toggle buttons sit flush with the right edge and are vertically centred, so
			// they stay on the strip after a resize.
			if (mOpen != null)
			{
				// mOpen and mClose are null until the constructor's AddElement calls, so a pass
				// before then skips this step.
				int X = this.ClientRectangle.Right - mOpen.Size.Width;
				int Y = this.ClientRectangle.Top + this.ClientRectangle.Height / 2 - mClose.Size.Height / 2;
				mOpen.Location = new Point(X, Y);
			}
			if (mClose != null)
			{
				int X = this.ClientRectangle.Right - mClose.Size.Width;
				int Y = this.ClientRectangle.Top + this.ClientRectangle.Height / 2 - mClose.Size.Height / 2;
				mClose.Location = new Point(X, Y);
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			// The base call raises the Resize event first. Then the groups are stretched to the
			// new width and the buttons re-centred.
			base.OnResize(eventargs);
			RecalcLayout();
		}

		/// <summary>
		/// Lookup table of icon sets, stored as flat pairs: a StringID at the even index and its
		/// ImageRes at the following odd index. The length must stay even. Many IDs share one icon
		/// set.
		/// </summary>
		private void CreateIconList()
		{
			// To add an icon, append a StringID and its ImageRes as a new pair. Several IDs may
			// point at the same ImageRes, as ID_DONT_SAVE and ID_DISCARD both do with M_Discard.
			ImageArr = new object[]
						 {
						  StringID.ID_BANDS_BAR, M_ScoreBands,
						  StringID.ID_VIEW_PEAC, M_GoBack,
						  StringID.ID_VIEW_HR, M_HrScoreGraph,
						  StringID.ID_VIEW_SPECTRUM, M_HrSpectrum,
						  StringID.ID_VIEW_PEAC2, M_ScoreGraph,
						  StringID.ID_VIEW_HIST_BAND, M_ScoreBands,
						  StringID.ID_VIEW_HIST_SPECT, M_HrSpectrum,
						  StringID.ID_SESSION_SUMMARY, M_SessionSummary,
						  StringID.ID_SESSION_REPORT, M_PrintableReport,
						  StringID.ID_VIEW_HIST_SCORE, M_ScoreGraph,
						  StringID.ID_VIEW_REAL_TIME, M_StartRecording,
						  StringID.ID_ABORT_SESSION, M_RestartSession,
						  StringID.ID_LOGOFF, M_LogOut,
						  StringID.ID_PACER_SOUND, M_PacerAudio,
						  StringID.ID_SCORE_SOUND, M_ScoreAudio,
						  StringID.ID_SHOW_PACER, M_ShowPacer,
						  StringID.ID_CHECK_PACER, M_ShowPacer,
						  StringID.ID_SAVE_SESSION, M_Save,
						  StringID.ID_REPORT, M_PrintReport,
						  StringID.ID_RESTORE2, M_RunNew,
						  StringID.ID_VIEW_SELECTED2, M_ViewSelected,
						  StringID.ID_VIEW_HISTORY2, M_ViewHistory,
						  StringID.ID_DISCARD2, M_Discard,
						  StringID.ID_CLEAR2, M_Clear,
						  StringID.ID_CHANGE_PASSWORD2, M_ChangePassword,
						  StringID.ID_EDIT_CLIENT, M_Edit,
						  StringID.ID_LOGOUT2, M_LogOut,
						  StringID.ID_CHANGE_USER_ID2, M_ChangeUserID,
						  StringID.ID_SAVE_DEFAULT2, M_SaveAsDefault,
						  StringID.ID_RESET2, M_ResetDefaults,
						  StringID.ID_SWITCH_USER, M_ChangeUserID,
						  StringID.ID_LOGOUT4, M_LogOut,
						  StringID.ID_EDIT_USER, M_Edit,
						  StringID.ID_CREATE_NEW, M_CreateNew,
						  StringID.ID_EDIT_PATIENT, M_Edit,
						  StringID.ID_DELETE, M_Delete,
						  StringID.ID_SETTINGS1, M_Settings,
						  StringID.ID_SELECT_ALL, M_SelectAll,
						  StringID.ID_RUN_NEW, M_RunNew,
						  StringID.ID_VIEW_SELECTED, M_ViewSelected,
						  StringID.ID_VIEW_HISTORY, M_ViewHistory,
						  StringID.ID_EXPORT, M_Export,
						  StringID.ID_START, M_StartSession,
						  StringID.ID_RESET, M_ResetDefaults,
						  StringID.ID_SAVE_DEFAULT, M_SaveAsDefault,
						  StringID.ID_DISCARD, M_Discard,
						  StringID.ID_SAVE, M_Save,
						  StringID.ID_CLEAR, M_Clear,
						  StringID.ID_CHANGE_USER_ID, M_ChangeUserID,
						  StringID.ID_CHANGE_PASSWORD, M_ChangePassword,
						  StringID.ID_DONT_SAVE, M_Discard,
						  StringID.ID_SESSION_RUN_NEW, M_StartNew,
						  StringID.ID_VIEWS, M_ViewSelected,
						  StringID.ID_SESSION2, M_SessionSummary,
						  StringID.ID_SEND_MAIL_BTN, M_PrintableReport,
						  StringID.ID_GRAPHS, M_ScoreGraph,
						  StringID.ID_PRINT_PREV, M_PrintView,
						  StringID.ID_PRINT_REPORT, M_PrintReport,
						  StringID.ID_BACK, M_GoBack,
						  StringID.ID_SESSION_VIEW_HISTORY, M_HrSpectrum,
						  StringID.ID_VIEW_HIST_BAND2, M_ScoreBands,
						  StringID.ID_START1, M_StartRecording,
						  StringID.ID_RESTART, M_RestartSession,
						  StringID.ID_ABORT, M_LogOut,
						  StringID.ID_PACER_AUDIO, M_PacerAudio,
						  StringID.ID_SCORE_AUDIO, M_ScoreAudio,
						  StringID.ID_PACER2, M_ShowPacer,
						  StringID.ID_HRCOHERENCE, M_ScoreGraph,
						  StringID.ID_SPECTRUM, M_HrSpectrum,
						  StringID.ID_COHERENCE_BANDS, M_ScoreBands,
						  StringID.ID_USER_ID, M_ChangeUserID,
						  StringID.ID_PASSWORD, M_ChangePassword,
						  StringID.ID_SETTINGS2, M_Settings,
						  StringID.ID_AUDIO, M_ScoreAudio,
						  StringID.ID_PACER_AUDIO2, M_PacerAudio,
						  StringID.ID_HRV, M_HrSpectrum,
						  StringID.ID_HRV2, M_HrSpectrum,
						  StringID.ID_VIEW_HIST_SPECT2, M_HrSpectrum,
						  StringID.ID_SCORE_BANDS2, M_ScoreBands,
						  StringID.ID_START_NEW, M_StartNew,
						  StringID.ID_EDIT_CLIENT2, M_Edit,
						  StringID.ID_OPEN, M_Open,
						  StringID.ID_RENAME, M_Rename,
						  StringID.ID_BACKUP, M_Backup,
						  StringID.ID_RESTORE, M_Restore,
						  StringID.ID_COMPACT, M_Compact,
						  StringID.ID_REMOTE_USERS, M_CreateNew,
						  StringID.ID_DELETE2, M_Delete,
						  StringID.ID_EDIT, M_Edit,
						  StringID.ID_PACER, M_PacerModel,
						  StringID.ID_PACER3, M_PacerModel,
						  StringID.ID_UPDATE, M_Edit,
						  StringID.ID_HRV3, M_HrSpectrum,
						  StringID.ID_DELETE3, M_Delete,
						  StringID.ID_UNDELETE, M_Delete,
						  StringID.ID_FINISH, M_LogOut,
						  StringID.ID_CREATE_NEW2, M_CreateNew,
						  StringID.ID_DELETE4, M_Delete,
						  StringID.ID_SETTINGS4, M_Settings,
						  StringID.ID_SELECT_ALL2, M_SelectAll,
						  StringID.ID_OPEN2, M_Open,
						  StringID.ID_EXPORT2, M_Export,
						  StringID.ID_RENAME2, M_Rename,
						  StringID.ID_BACKUP2, M_Backup,
						  StringID.ID_RESTORE3, M_Restore,
						  StringID.ID_COMPACT2, M_Compact,
						  StringID.ID_SESSION, M_ViewHistory,
						  StringID.ID_SPECTR_3D, M_ScoreBands,
						  StringID.ID_SPECTR_2D, M_ScoreBands,
						  StringID.ID_FOUR_GRAPH, M_SessionSummary,
						  StringID.ID_SEND_TO_ALL, M_SelectAll,
						  StringID.ID_ONLINER, M_StartNew,
						  StringID.ID_EDIT_NOTES, M_Edit,
						  StringID.ID_CHECK, M_ShowPacer,
						  StringID.ID_SEND_MAIL, M_Export,
						  StringID.ID_IMPORT, M_Export,
						  StringID.ID_MESSAGE, M_Settings,
						  StringID.ID_EDIT_ADMIN, M_Edit,
						  StringID.ID_SETTINGS, M_Settings,
						  StringID.ID_LOGOUT, M_ChangeUserID,
						  StringID.ID_SUBLIMINAL, M_ViewSelected,
						  StringID.ID_10MIN, M_ScoreAudio,
						  StringID.ID_5MIN, M_ScoreAudio
				};
		}

		/// <summary>
		/// Linear scan over the pairs in steps of 2; the first matching ID wins. Returns null for
		/// an ID not in the table, and callers then pass that null on as "no image". Each even slot
		/// must hold a StringID, or the cast throws.
		/// </summary>
		public ImageRes GetImages(StringID ID)
		{
			// GetLongLength(0) is the element count of this one-dimensional array, and i += 2
			// visits only the ID slots.
			for (int i = 0; i < ImageArr.GetLongLength(0); i += 2)
			{
				// Unboxes the stored enum for comparison. Worked case: ID_BACK matches its slot
				// and returns M_GoBack.
				if ((StringID)(ImageArr[i]) == ID)
					return (ImageRes)(ImageArr[i + 1]);
			}
			// An unknown ID yields null. ChoiceBar.AddElement already receives null for the blank
			// spacer rows.
			return null;
		}

		/// <summary>
		/// Adds a two-state image button straight onto the panel, not into a group. It is sized to
		/// Image1 and centred vertically at the right edge. Images must not be null, because Image1
		/// is read for placement.
		/// </summary>
		public MyPB AddElement(ImageRes Images, String Name, tCommands Command)
		{
			// Worked numbers: Image1 20×40 on a 200×600 client area gives X = 180 and Y = 280,
			// flush right and vertically centred.
			int X = this.ClientRectangle.Right - Images.Image1.Width;
			int Y = this.ClientRectangle.Top + this.ClientRectangle.Height / 2 - Images.Image1.Height / 2;

			MyPB mElem = new MyPB();
			mElem.Location = new System.Drawing.Point(X, Y);
			// The button matches Image1 exactly, so the hover image fills it without scaling.
			mElem.Size = new System.Drawing.Size(Images.Image1.Width, Images.Image1.Height);
			mElem.Name = "Opanel";
			// Taken from the current child count, so each button added in turn gets the next
			// index.
			mElem.TabIndex = this.Controls.Count;
			// Image roles: Image2 is normal, Image1 is hover, Image4 is pressed. Image3 is not
			// used here.
			mElem.Image = Images.Image2;
			// Hover uses the same image whose size set the button's bounds.
			mElem.ImageOver = Images.Image1;
			// Image4 is shown while the button is pressed.
			mElem.ImagePress = Images.Image4;
			mElem.Header = "Name";
			// Clicking issues this command. mOpen and mClose both get ID_LEFTPANEL_OPENCLOSE from
			// the constructor.
			mElem.Command = Command;
			mElem.bOnePhase = false; // pressed image for one phase element
			mElem.XST = 0;
			// The button is a direct child of the panel, outside the groups, so group layout never
			// moves it.
			this.Controls.Add(mElem);
			return mElem;
		}


		/// <summary>
		/// The relays below forward to all five groups, so callers need not know which group holds
		/// a command. A command ID that appears in several groups is updated everywhere.
		/// </summary>
		public void SetDisableSelected(tCommands ID, bool bFlag)
		{
			// Called on every group in the order 1, 2, 3, 4, 0. The groups handle the ID
			// themselves, including groups that do not hold it.
			ChBar1.SetDisableSelected(ID, bFlag);
			ChBar2.SetDisableSelected(ID, bFlag);
			ChBar3.SetDisableSelected(ID, bFlag);
			ChBar4.SetDisableSelected(ID, bFlag);
			ChBar0.SetDisableSelected(ID, bFlag);
		}
		/// <summary>
		/// The flag is forwarded unchanged to every group, so all groups holding this ID receive
		/// the same value.
		/// </summary>
		public void SetEnable(tCommands ID, bool bDisable)
		{
			ChBar1.SetEnable(ID, bDisable);
			ChBar2.SetEnable(ID, bDisable);
			ChBar3.SetEnable(ID, bDisable);
			ChBar4.SetEnable(ID, bDisable);
			ChBar0.SetEnable(ID, bDisable);
		}

		/// <summary>
		/// Sets the same text on every group's entry for this ID, such as both header rows carrying
		/// ID_CLEAR.
		/// </summary>
		public void SetText(tCommands ID, string Str)
		{
			ChBar1.SetText(ID, Str);
			ChBar2.SetText(ID, Str);
			ChBar3.SetText(ID, Str);
			ChBar4.SetText(ID, Str);
			ChBar0.SetText(ID, Str);
		}

		/// <summary>
		/// Training relies on this relay to mark or clear an entry in whichever group holds it.
		/// </summary>
		public void SetSelected(tCommands ID, bool bDisable)
		{
			ChBar1.SetSelected(ID, bDisable);
			ChBar2.SetSelected(ID, bDisable);
			ChBar3.SetSelected(ID, bDisable);
			ChBar4.SetSelected(ID, bDisable);
			ChBar0.SetSelected(ID, bDisable);
		}
		/// <summary>
		/// The pacer rate is changed first, so every group's pacer display reads the new rate on
		/// refresh.
		/// </summary>
		public void PacerIncr()
		{
			// Changes the shared pacer rate on Form1's pacer before any group refreshes.
			Form1.MainPacer.PacerRateIncr();
			ChBar1.PacerUpdate();
			ChBar2.PacerUpdate();
			ChBar3.PacerUpdate();
			ChBar4.PacerUpdate();
			ChBar0.PacerUpdate();

		}
		public void PacerDecr()
		{
			// Mirror of PacerIncr: decrease the rate, then refresh every group.
			Form1.MainPacer.PacerRateDecr();
			ChBar1.PacerUpdate();
			ChBar2.PacerUpdate();
			ChBar3.PacerUpdate();
			ChBar4.PacerUpdate();
			ChBar0.PacerUpdate();
		}

		/// <summary>
		/// Lock and unlock are forwarded to every group, whichever one holds the pacer control.
		/// </summary>
		public void PacerLock()
		{
			// Every group receives the lock, so the call does not need to know where AddPacerCtrl
			// placed the control.
			ChBar1.PacerLock();
			ChBar2.PacerLock();
			ChBar3.PacerLock();
			ChBar4.PacerLock();
			ChBar0.PacerLock();
		}

		public void PacerUnlock()
		{
			// Mirror of PacerLock, forwarded to all five groups in the same order.
			ChBar1.PacerUnlock();
			ChBar2.PacerUnlock();
			ChBar3.PacerUnlock();
			ChBar4.PacerUnlock();
			ChBar0.PacerUnlock();
		}

		public void GetRemoteDatabase()
		{
			// Same single-Back ACCESS layout as GetAccessKey.
			ChBar1.GraphName = StringRS.GetString(StringID.ID_ACCESS);
			ChBar1.Clear();
			ChBar1.AddElement(GetImages(StringID.ID_BACK), StringRS.GetString(StringID.ID_BACK),
				tCommands.ID_GO_BACK);
			ChBar1.RecalcLayout();

			ChBar1.Visible = true;
			ChBar0.Visible = false;

			ChBar1.Visible = true;
			ChBar2.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;

			UpdateAll();
		}

		/// <summary>
		/// Configuration screen: Back and Save in one group titled as the user-edit group.
		/// </summary>
		public void Config()
		{
			// Hidden first because this screen never fills ChBar0.
			ChBar0.Visible = false;
			ChBar1.GraphName = StringRS.GetString(StringID.ID_EDIT_USER);
			ChBar1.Clear();
			ChBar1.AddElement(GetImages(StringID.ID_BACK), StringRS.GetString(StringID.ID_BACK),
				tCommands.ID_GO_BACK);

			ChBar1.AddElement(GetImages(StringID.ID_SAVE),
				StringRS.GetString(StringID.ID_SAVE), tCommands.ID_SAVE);

			ChBar1.RecalcLayout();

			ChBar1.Visible = true;

			ChBar2.Visible = false;
			ChBar3.Visible = false;
			ChBar4.Visible = false;

			UpdateAll();
		}

		public void PrintKey()
		{
			// Key printing: Back in ChBar1 and Print Report in ChBar2.
			ChBar0.Visible = false;
			ChBar1.GraphName = StringRS.GetString(StringID.ID_ACCESS);
			ChBar1.Clear();
			ChBar1.AddElement(GetImages(StringID.ID_BACK), StringRS.GetString(StringID.ID_BACK),
				tCommands.ID_GO_BACK);

			ChBar1.RecalcLayout();

			ChBar1.Visible = true;

			// The Actions group is rebuilt each time, so it carries only the print entry.
			ChBar2.GraphName = StringRS.GetString(StringID.ID_ACTIONS);
			ChBar2.Clear();
			ChBar2.AddElement(GetImages(StringID.ID_PRINT_REPORT), StringRS.GetString(StringID.ID_PRINT_REPORT),
				tCommands.ID_PRINT_REPORT);
			ChBar2.RecalcLayout();

			ChBar2.Visible = true;

			ChBar3.Visible = false;
			ChBar4.Visible = false;

			UpdateAll();
		}
		/// <summary>
		/// Marks entry Ind of group CBI (1–4) as selected with the radio images. CBI 0 or any other
		/// value does nothing, and any exception from the group is swallowed, so a bad index fails
		/// silently.
		/// </summary>
		public void ChangeImage(int CBI, int Ind)
		{
			try
			{
				// Only cases 1 to 4 are listed, so ChBar0 cannot be changed through this method.
				switch (CBI)
				{
					// Each case passes the selected set before the unselected set to the chosen
					// group.
					case 1: ChBar1.ChangeImage(Ind, M_RB_Sel, M_RB_UnSel); break;

					case 2: ChBar2.ChangeImage(Ind, M_RB_Sel, M_RB_UnSel); break;
					case 3: ChBar3.ChangeImage(Ind, M_RB_Sel, M_RB_UnSel); break;
					case 4: ChBar4.ChangeImage(Ind, M_RB_Sel, M_RB_UnSel); break;
				}
			}
			catch { }

		}





		/// <summary>
		/// Hooked to M_RB_UnSel.Load in InitializeComponent. The body is empty, so that event does
		/// nothing.
		/// </summary>
		private void M_RB_UnSel_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Shows or hides the pacer control in groups 1–4, then re-stacks the panel, because a
		/// group's height changes with it. ChBar0 is not touched. Update() repaints at once instead
		/// of waiting for the next paint message.
		/// </summary>
		public void PacerControl(bool bPacer)
		{
			// Both arms run the same steps and differ only in the flag value given to the four
			// groups.
			if (bPacer)
			{
				ChBar1.bHidePacerControl = false;
				ChBar1.RecalcLayout();
				ChBar2.bHidePacerControl = false;
				ChBar2.RecalcLayout();
				ChBar3.bHidePacerControl = false;
				ChBar3.RecalcLayout();
				ChBar4.bHidePacerControl = false;
				ChBar4.RecalcLayout();
				// Runs after each group's own layout so the panel stacks the groups with their new
				// heights.
				RecalcLayout();
				// Forces the pending repaint now, so the changed group heights show at once.
				this.Update();
			}
			else
			{
				// Hides the control in groups 1–4. Each group is relaid out before the panel
				// re-stacks.
				ChBar1.bHidePacerControl = true;
				ChBar1.RecalcLayout();
				ChBar2.bHidePacerControl = true;
				ChBar2.RecalcLayout();
				ChBar3.bHidePacerControl = true;
				ChBar3.RecalcLayout();
				ChBar4.bHidePacerControl = true;
				ChBar4.RecalcLayout();
				RecalcLayout();
				this.Update();
			}
		}

	}
}
