/*
 * Runs the application's main window: one form that owns the menu bar, a top tool bar, a status
 * bar, a collapsible left panel and a tab control whose single page hosts the current screen form.
 * Navigation goes through SetPage, which asks the current screen to close through its CloseForm
 * method, rebuilds the left panel and menu bar for the target page in SetLeftPanel, swaps the
 * screen in ChangeService and then calls the new screen's Open or OpenPar by reflection. Menu and
 * tool-bar clicks become tCommands values passed to SendCommand, which handles navigation commands
 * itself and forwards the rest to the current screen. Static fields hold the configuration, pacer
 * and login state the screens share. Main checks registration before running the form, and several
 * close paths share one shutdown sequence guarded by bStopProcess.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using HTPlayer;
using System.IO;
using SendGrid;
using System.Security.Principal;

namespace lanvavik
{
	public class Form1 : BaseForm
	{
		/// <summary>
		/// Set by RecalcLayout to true whenever the client area is 700 pixels high or less and to
		/// false otherwise. ChangeService reads it when building most editing and list screens, and
		/// sets bCenter, bNoResize and bReport on the tab page only in the compact case.
		/// </summary>
		internal static bool bCompactForm  = false;
		/// <summary>
		/// Gate for the menu bar: when false, ShowMenu returns without making items visible or
		/// clearing bNoMenu, and RecalcLayout does not invalidate the form even when ST.ViewMenu()
		/// is true.
		/// </summary>
		private static bool bEnableMenu    = true;
		/// <summary>
		/// Decides in CreateMenu whether the FullConfig item heads the Help drop-down. The
		/// constructor sets it to false right before CreateMenu runs, so the declared value does
		/// not reach that decision.
		/// </summary>
		private static bool bFullConfig    = false;
		/// <summary>
		/// Device address filled in by OpenConfig for the two device branches that call
		/// Draws.SetDevAddr. A null from the registration utility becomes an empty string, and an
		/// empty string falls back to ST.HardwareMarker.
		/// </summary>
		public  static string BTAddr       = "";
		/// <summary>
		/// Set in Main to 9 for the home edition and 7 otherwise, before any registration check;
		/// OpenConfig and ShowDevices_Click pass the same value back to the registration utility
		/// later.
		/// </summary>
		private static int RegisterCode    = 0;
		/// <summary>
		/// Static field initializers run in textual order during type initialization, so these
		/// StaticLog objects are created in between the static fields around them.
		/// </summary>
		private static StaticLog Log       = new StaticLog("Form1 Elem 1");
		/// <summary>
		/// Pacer limits; the constructor resets the absolute and current ranges to 0 to 100 with a
		/// current value of 0.
		/// </summary>
		public  static STParam stPacer     = new STParam();
		public  static STAudio aud         = new STAudio();
		public  static Audio   PacerMidi   = new Audio();
		/// <summary>
		/// The constructor switches this to LOGIN_MANUAL for any build where
		/// CSH.bStressSweeperHomeEdition is false.
		/// </summary>
		public  static tLoginType LoginType= tLoginType.LOGIN_CB;
		/// <summary>
		/// Set by TemporaryUser. While true, SetToolBar leaves out the Sessions button, SendCommand
		/// ignores ID_SESSION, and ChangeService restores the status bar on entering TRAINING_PAGE.
		/// </summary>
		public  static bool bTemporaryUser = false;
		/// <summary>
		/// UpdateTitle fills this with the SEmail of the logged-in administrator when bAdmin is
		/// set, otherwise with the SEmail of the current client.
		/// </summary>
		public  static string SendEmail    = "";
		/// <summary>
		/// OpenConfig replaces this with the first row ConfigDB.GetList returns; with no rows it
		/// keeps its current value. Its flags pick the device, edition and default language, and
		/// its strings are the targets of the help links.
		/// </summary>
		public  static ConfigDB.stConfig ST    = new ConfigDB.stConfig(0);
		public  static ConfigDB.stConfig aST   = new ConfigDB.stConfig(0);
		public  static XMLWebSrvs WebSrvs  = new XMLWebSrvs();
		public  static bool bDisableSendImport   = false;
		public  static string CurrentNote  = "";

		/// <summary>
		/// The constructor overwrites this with bStatusBarEnabled. While true, RecalcLayout shows
		/// the status bar and subtracts STBH pixels from the tab control's height.
		/// </summary>
		public  bool bStatusBar            = bWizard;
		/// <summary>
		/// Set by OpenConfig from ST.AccumulatedScore in the home edition; a false value also makes
		/// OpenConfig call Draws.SetAccumulationOff.
		/// </summary>
		public  static bool bAccumulatedScore = true;
		/// <summary>
		/// OpenConfig sets bUseRaw to true outside the home edition and sets bUseBreath per device;
		/// it ends up true only in the branch where ST.ECG() and ST.RespSensor() both hold.
		/// </summary>
		public  static bool bUseRaw        = false;
		public  static bool bUseBreath     = true;
		public  static bool bUseECG        = true;
		/// <summary>
		/// Set by SetNoGoBack and cleared by RestoreAfterNoGoBack; while set, SetLeftPanel for
		/// SWITCHCLIENT_PAGE hides the bars instead of highlighting the switch-client button.
		/// </summary>
		public  static bool bNoGoBack      = false;
		/// <summary>
		/// WizardOn and WizardOff touch the status bar only when this is true.
		/// </summary>
		public  static bool bWizard        = false;
		public  static bool b3d            = false;
		/// <summary>
		/// Shared shutdown guard: CloseWindow, OnClosing, OnClosed and Main's finally each run the
		/// disconnect, config write and process kill only while this is true, and clear it as part
		/// of that sequence, so whichever path runs first ends the process and the others find it
		/// false.
		/// </summary>
		public  static bool bStopProcess   = true;
		/// <summary>
		/// Set by TemporaryUser when no temporary client could be selected, just before it opens
		/// NEWPATIENT_PAGE without an ID or sends ID_RUN_NEW.
		/// </summary>
		public  static bool bNewTempUser   = false;
		public static int HomeEditionMaxUsers = 7;
		public static int Position = 0;
		public static float LinkedSweep = 10;
		/// <summary>
		/// Set by SetAdmin and cleared by TemporaryUser; SetToolBar, CreateModeMenu, the page menu
		/// builders and UpdateTitle all branch on it.
		/// </summary>
		public static bool bAdmin;
        /// <summary>
        /// Set by SetAdmin. In the home edition an administrator without data access gets no Run
        /// and no Sessions button, no Session mode item and a shorter client command menu.
        /// </summary>
        public static bool bUserDataAccess = true;
        /// <summary>
        /// Shared login and data objects for the screens; Current_Client supplies the client ID
        /// that navigation checks and the name shown in the window title.
        /// </summary>
        internal static CurrentClient Current_Client = new CurrentClient(); 
		internal static CurrentSession Current_Session = new CurrentSession();
		internal static CurrentUser Current_User = new CurrentUser();
		internal static DataService MainDataService = new DataService();
		internal static PeriodManager PeriodManager = new PeriodManager();
		/// <summary>
		/// Only InitializeMyComponent assigns it; a Windows Forms timer raises Tick on the UI
		/// thread, here every 1000 ms into TimerEventProcessor.
		/// </summary>
		private static System.Windows.Forms.Timer myTimer = null;

		/// <summary>
		/// Set in the constructor from RegistrData for the current edition; _LoadWMPFile joins
		/// sound file names onto it.
		/// </summary>
		private string workDirectory = "";
		/// <summary>
		/// Status bar height in pixels, used both to place the bar against the bottom of the client
		/// area and to shorten the tab control and left panel.
		/// </summary>
		private int STBH = 37;
		/// <summary>
		/// bLeftBar picks the full-width or the collapsed left panel in RecalcLayout; bToolBar
		/// decides whether the top tool bar is shown and how much height it takes.
		/// </summary>
		public  bool bLeftBar;
		public  bool bToolBar;
		/// <summary>
		/// One step of page history: SetPage copies CurrentSrv and CurrentID here before switching,
		/// and SetPreviousPage reopens this pair.
		/// </summary>
		private int PreviousPageID;
		private int CurrentID;
		/// <summary>
		/// Screen type most recently built by ChangeService. Close and SetPage pass it along,
		/// though Close works on ArrScreen whatever number it receives.
		/// </summary>
		private int CurrentSrv;
		public int PreviousPage;
		/// <summary>
		/// Page last opened through SetPage or SetPreviousPage; ChangeLanguage reopens it,
		/// OnClosing checks it for TRAINING_PAGE, and SendCommand ignores ID_RUN_NEW while it
		/// equals 5.
		/// </summary>
		public int CurrentPage;
		/// <summary>
		/// SetLeftPanel calls MainPacer.Set every time TRAINING_PAGE is entered.
		/// </summary>
		public static Pacer MainPacer = new Pacer();
		public static Pacer __MainPacer = new Pacer();
		public static Pacer __AA_MainPacer = new Pacer();
		/// <summary>
		/// The single tab page that hosts the current screen; ChangeService disposes it and builds
		/// a new one on every screen change.
		/// </summary>
		private static MyTabPage ArrPages = null;
		/// <summary>
		/// The current screen form, kept as object: layout code casts it to Form, and Open,
		/// OpenPar, CloseForm and SendCommand are looked up on it by reflection, so any screen type
		/// can be hosted without a shared interface.
		/// </summary>
		private static object ArrScreen = null;
		/// <summary>
		/// Set in the constructor before GetIcon runs. While it is null, GetIcon returns null,
		/// OpenConfig skips its title reset and the static sound helpers do nothing.
		/// </summary>
		public  static Form1 MainWindow = null;
		public MyToolBar BottomToolBar;
		public MyStatusBar StatusBar;
		private MyTab tabControl1;
		public  static GraphsID ID = GraphsID.ID_RAW;
		/// <summary>
		/// Set by HideMenu and cleared by ShowMenu. CreateMenuStart, CreateMenuTraining, the other
		/// page menu builders and UpdateMenu all return at once while it is set, leaving the bar as
		/// it is.
		/// </summary>
		public  bool bNoMenu;
		public bool bFromMain;
		private MyMenuItem PR_HRRegPW;
		private MyMenuItem PR_ScoreBands;
		private MyMenuItem PRGraph1;
		private MyMenuItem PRGraph2;
		private MyMenuItem PRGraph3;
		private MyMenuItem PRGraph4;
		private MyMenuItem GoBack;
		private MyMenuItem EditAdmin;
		private MyMenuItem SelectProgress;
		private MyMenuItem ViewProgress;
		private MyMenuItem CommandsProgress;
		private MyMenuItem SelectOnline;
		private MyMenuItem ViewOnline;
		private MyMenuItem CommandsOnline;
		private MyMenuItem SelectPreview;
		private MyMenuItem ViewPreview;
		private MyMenuItem CommandsPreview;
		private MyMenuItem SelectReview;
		private MyMenuItem ViewReview;
		private MyMenuItem CommandsReview;
		private MyMenuItem SaveSession;
		private MyMenuItem DontSaveSession;
		private MyMenuItem StartNewSession;
		private MyMenuItem StartSession;
		private MyMenuItem PrintView;
		private MyMenuItem PrintReport;
		private MyMenuItem Print;
		private MyMenuItem Comments;
		private MyMenuItem SessionSummary;
		private MyMenuItem HRScore;
		private MyMenuItem Administrators;
		private MyMenuItem ConfigMenu;
		private MyMenuItem Clear;
		private MyMenuItem ModeMenu;
		private MyMenuItem ModeMenu1;
		private MyMenuItem ViewMenu;
		private MyMenuItem CommandMenu;
		private MyMenuItem HelpMenu;
		private MyMenuItem Languages;
		private MyMenuItem English;
		private MyMenuItem French;
		private MyMenuItem Spain;
		private MyMenuItem German;
		private MyMenuItem RunSession;
		private MyMenuItem ViewSelected;
		private MyMenuItem ViewHistory;
		private MyMenuItem SelectMenu;
		private MyMenuItem CommandMenu2;
		private MyMenuItem Edit;
		private MyMenuItem SavePatient;
		private MyMenuItem DiscardPatient;
		private MyMenuItem ClearPatient;
		private MyMenuItem ChangeUserID;
		private MyMenuItem ChangePW;
		private MyMenuItem Client;
		private MyMenuItem Session;
		private MyMenuItem SelSession;
		private MyMenuItem Database;
		private MyMenuItem SwitchClient;
		/// <summary>
		/// Separators shared between menus: Divider2 sits before Exit in every mode-menu layout
		/// that has more than Exit, and both appear in the home-edition administrator client
		/// command menu.
		/// </summary>
		private ToolStripSeparator Divider;
		private ToolStripSeparator Divider2;
		private MyMenuItem Exit;
		private MyMenuItem SelClient;
		private MyMenuItem Help;
		private MyMenuItem About;
		private MyMenuItem ReadUpdate;
		private MyMenuItem Disclaimer;
		private MyMenuItem UserManual;
		private MyMenuItem Coaching;
		private MyMenuItem AskQuestion;
		private MyMenuItem OtherProducts;
		private MyMenuItem WebSite;
		private MyMenuItem HRGraph1;
		private MyMenuItem HRGraph2;
		private MyMenuItem HRGraph3;
		private MyMenuItem HRGraph4;
		private MyMenuItem ViewScore;
		private MyMenuItem ViewSpectrum;
		private MyMenuItem ViewBands;
		private MyMenuItem StartRecord;
		private MyMenuItem RestartSession;
		private MyMenuItem AbortSession;
		private MyMenuItem PacerAudio;
		private MyMenuItem ScoreAudio;
		private MyMenuItem PacerIncr;
		private MyMenuItem PacerDecr;
		private MyMenuItem mAutoScale;
		private MyMenuItem YScaleIncr;
		private MyMenuItem YScaleDecr;
		private MyMenuItem XScaleIncr;
		private MyMenuItem XScaleDecr;
		private MyMenuItem Zoom;

		private MyMenuItem CreateNew;
		private MyMenuItem Delete;
		private MyMenuItem Settings;
		private MyMenuItem SelectAll;
		private MyMenuItem MOpen;
		private MyMenuItem Export;
		private MyMenuItem Rename;
		private MyMenuItem Backup;
		private MyMenuItem Restore;
		private MyMenuItem Compact;
		private MyMenuItem BackupHE;
		private MyMenuItem RestoreHE;
		private MyMenuItem CompactHE;
		private MyMenuItem ToggleControl;
		private MyMenuItem Training;
		private MyMenuItem TrainingSummary;
		private MyMenuItem SaveAs;
		private MyMenuItem DontSave;
		private MyMenuItem ResetDefaults;
		private MyMenuItem Pacer;
		private MyMenuItem ShowDevices;
		private System.Windows.Forms.PictureBox Texture;
		private System.Windows.Forms.PictureBox NameTexture;
		private System.Windows.Forms.PictureBox ListDot;
		public LeadPanel LeftPanel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ImageList CommandIm;
		private System.Windows.Forms.ImageList Administrator;
		private System.Windows.Forms.ImageList Databases;
		private System.Windows.Forms.ImageList Clients;
		private System.Windows.Forms.ImageList SwitchClients;
		private System.Windows.Forms.ImageList LogOuts;
		private System.Windows.Forms.ImageList Sessions;
		private System.Windows.Forms.ImageList TraininigIms;
		private System.Windows.Forms.ImageList HelpIms;
		private MyMenuItem FullConfig;

		/// <summary>
		/// The form's MenuStrip; each page menu builder clears its Items and adds the top-level
		/// items for that page.
		/// </summary>
		MenuStrip mainMenu1;

		private System.ComponentModel.IContainer components;
		public MyMenuItem StopSession;
		/// <summary>
		/// Values of bLeftBar and bNoMenu saved by SetNoGoBack and put back by
		/// RestoreAfterNoGoBack.
		/// </summary>
		private bool bOldLeftBar;
		private bool bOldNoMenu;
		/// <summary>
		/// Recipient used by Coaching_Click when mailing a copy of the log file.
		/// </summary>
		private const string fennelinEmail = "servadmin@support.example";
		/// <summary>
		/// Initializes a new instance of the <see cref="lanvavik.Form1"/> class.
		/// </summary>
		public Form1()
		{
			// Must come before InitializeMyComponent, whose ChangeService and RecalcLayout already
			// read bStatusBar; bStatusBarEnabled is set by its field initializer, which runs
			// before this body.
			bStatusBar = bStatusBarEnabled;
			// The numbered log markers record how far startup got, so a log cut short shows the
			// step that failed.
			LogFile.Append("Start F00");
			stPacer.fAbsMin = 0;		    // Absolute limits
		    stPacer.fAbsMax = 100;
		    stPacer.fCurMin = 0;		    // Current variation limits
		    stPacer.fCurMax = 100;
		    stPacer.fCurVal = 0;		    // Current Value
			LogFile.Append("Start F0");
            // The edition flag selects which registry key path ConfigDB.SSPKey holds, and only the
            // non-home edition switches to manual login.
            if (!CSH.bStressSweeperHomeEdition)
            {
                LoginType = tLoginType.LOGIN_MANUAL;
                ConfigDB.SSPKey = "Software\\AWS\\updatesettings\\stresssweeperpro";
            } else {
                ConfigDB.SSPKey = "Software\\AWS\\updatesettings\\stresssweeperhome";
            }
			LogFile.Append("Start F1");
			// Builds the designer controls; MainMenuStrip, LeftPanel and the Texture picture used
			// later all come from here, so nothing above may touch them.
			InitializeComponent();
			MainMenuStrip.BackColor = GraphProperties.MenuColor;
			LogFile.Append("Start F2");
			// Sets the same 5 by 12 base size that the designer code already assigned.
			AutoScaleBaseSize = new Size(5, 12);
			// Stores the horizontal DPI in the static DPI field; CreateGraphics needs the window
			// handle, which exists once the controls have been built.
			GetDPI();
			LogFile.Append("Start F3");
			Text = StringRS.GetString(StringID.ID_STRING1);
			// MainWindow must be set before GetIcon, which returns null while it is unset.
			MainWindow = this;
			LogFile.Append("Start F4");
			Icon = GetIcon();
			LogFile.Append("Start F5");
			this.BackColor = GraphProperties.MenuColor;
			LogFile.Append("Start F6");
			// Creates the timer, tool bar, status bar and tab control and opens MAIN_PAGE. The
			// menu items do not exist yet, so this path avoids SetLeftPanel and the menu builders.
			InitializeMyComponent();
			LogFile.Append("Start F61");
			// With Draws.bUseWmp set the check is handed to Draws; otherwise the local static
			// CheckWMP is called.
			if(Draws.bUseWmp)
				Draws.CheckWMP();
			else
				CheckWMP();
			// TType is 0 for the home edition and 1 otherwise and selects which stored settings
			// RegistrData reads for the config flag and the work directory.
			int TType = CSH.bStressSweeperHomeEdition ? 0 : 1;
			RegistrData.GetFCFGEnable(TType);
			bFullConfig = false;
			workDirectory = RegistrData.GetWorkDirectory(TType);
			LogFile.Append("Start F7");
			// Creates the command menu for the client mode.
			CreateMenu();
			LogFile.Append("Start F8");
			// The login page that Main.Open opened has already set bNoMenu, so this builds
			// nothing; the page a login opens builds the bar.
			CreateMenuMain();
			LogFile.Append("Start F9");
			// Setup Priority.
			System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.Normal;
			LogFile.Append("Start F10");
			// Hides whatever is on the bar and sets bNoMenu, so the page menu builders stay inert
			// until ShowMenu runs, for example through RestoreAfterNoGoBack.
			HideMenu();
			LogFile.Append("Start F11");
			LogFile.Append("Start F12");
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.Texture = new System.Windows.Forms.PictureBox();
			this.NameTexture = new System.Windows.Forms.PictureBox();
			this.ListDot = new System.Windows.Forms.PictureBox();
			this.LeftPanel = new LeadPanel();
			LogFile.Append("IC 100");
			this.CommandIm = new System.Windows.Forms.ImageList(this.components);
			this.Administrator = new System.Windows.Forms.ImageList(this.components);
			this.Databases = new System.Windows.Forms.ImageList(this.components);
			this.Clients = new System.Windows.Forms.ImageList(this.components);
			this.SwitchClients = new System.Windows.Forms.ImageList(this.components);
			this.LogOuts = new System.Windows.Forms.ImageList(this.components);
			this.Sessions = new System.Windows.Forms.ImageList(this.components);
			this.TraininigIms = new System.Windows.Forms.ImageList(this.components);
			this.HelpIms = new System.Windows.Forms.ImageList(this.components);
			LogFile.Append("IC 101");
			this.panel1 = new System.Windows.Forms.Panel();
			LogFile.Append("IC 102");
			this.mainMenu1 = new System.Windows.Forms.MenuStrip();
			LogFile.Append("IC 103");
			((System.ComponentModel.ISupportInitialize)(this.Texture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NameTexture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ListDot)).BeginInit();
			LogFile.Append("IC 104");
			this.SuspendLayout();
			// Texture
			this.Texture.Image = ((System.Drawing.Image)(resources.GetObject("Texture.Image")));
			this.Texture.Location = new System.Drawing.Point(739, 37);
			this.Texture.Name = "Texture";
			this.Texture.Size = new System.Drawing.Size(192, 28);
			this.Texture.TabIndex = 0;
			this.Texture.TabStop = false;
			this.Texture.Visible = false;
			// NameTexture
			this.NameTexture.Image = ((System.Drawing.Image)(resources.GetObject("NameTexture.Image")));
			this.NameTexture.Location = new System.Drawing.Point(672, 74);
			this.NameTexture.Name = "NameTexture";
			this.NameTexture.Size = new System.Drawing.Size(278, 28);
			this.NameTexture.TabIndex = 1;
			this.NameTexture.TabStop = false;
			this.NameTexture.Visible = false;
			// ListDot
			this.ListDot.Image = ((System.Drawing.Image)(resources.GetObject("ListDot.Image")));
			this.ListDot.Location = new System.Drawing.Point(883, 9);
			this.ListDot.Name = "ListDot";
			this.ListDot.Size = new System.Drawing.Size(19, 19);
			this.ListDot.TabIndex = 3;
			this.ListDot.TabStop = false;
			this.ListDot.Visible = false;
			// LeftPanel
			this.LeftPanel.BackColor = System.Drawing.Color.Transparent;
			this.LeftPanel.Location = new System.Drawing.Point(0, -9);
			this.LeftPanel.Name = "LeftPanel";
			this.LeftPanel.Size = new System.Drawing.Size(240, 701);
			this.LeftPanel.TabIndex = 4;
			this.LeftPanel.Visible = false;
			this.LeftPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.LeftPanel_Paint);
			// CommandIm
			this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
			this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
			this.CommandIm.Images.SetKeyName(0, "");
			this.CommandIm.Images.SetKeyName(1, "");
			this.CommandIm.Images.SetKeyName(2, "");
			// Administrator
			this.Administrator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Administrator.ImageStream")));
			this.Administrator.TransparentColor = System.Drawing.Color.Transparent;
			this.Administrator.Images.SetKeyName(0, "");
			this.Administrator.Images.SetKeyName(1, "");
			this.Administrator.Images.SetKeyName(2, "");
			this.Administrator.Images.SetKeyName(3, "");
			// Databases
			this.Databases.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Databases.ImageStream")));
			this.Databases.TransparentColor = System.Drawing.Color.Transparent;
			this.Databases.Images.SetKeyName(0, "");
			this.Databases.Images.SetKeyName(1, "");
			this.Databases.Images.SetKeyName(2, "");
			this.Databases.Images.SetKeyName(3, "");
			// Clients
			this.Clients.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Clients.ImageStream")));
			this.Clients.TransparentColor = System.Drawing.Color.Transparent;
			this.Clients.Images.SetKeyName(0, "");
			this.Clients.Images.SetKeyName(1, "");
			this.Clients.Images.SetKeyName(2, "");
			this.Clients.Images.SetKeyName(3, "");
			// SwitchClients
			this.SwitchClients.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SwitchClients.ImageStream")));
			this.SwitchClients.TransparentColor = System.Drawing.Color.Transparent;
			this.SwitchClients.Images.SetKeyName(0, "");
			this.SwitchClients.Images.SetKeyName(1, "");
			this.SwitchClients.Images.SetKeyName(2, "");
			this.SwitchClients.Images.SetKeyName(3, "");
			// LogOuts
			this.LogOuts.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LogOuts.ImageStream")));
			this.LogOuts.TransparentColor = System.Drawing.Color.Transparent;
			this.LogOuts.Images.SetKeyName(0, "");
			this.LogOuts.Images.SetKeyName(1, "");
			this.LogOuts.Images.SetKeyName(2, "");
			this.LogOuts.Images.SetKeyName(3, "");
			// Sessions
			this.Sessions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Sessions.ImageStream")));
			this.Sessions.TransparentColor = System.Drawing.Color.Transparent;
			this.Sessions.Images.SetKeyName(0, "");
			this.Sessions.Images.SetKeyName(1, "");
			this.Sessions.Images.SetKeyName(2, "");
			this.Sessions.Images.SetKeyName(3, "");
			// TraininigIms
			this.TraininigIms.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TraininigIms.ImageStream")));
			this.TraininigIms.TransparentColor = System.Drawing.Color.Transparent;
			this.TraininigIms.Images.SetKeyName(0, "");
			this.TraininigIms.Images.SetKeyName(1, "");
			this.TraininigIms.Images.SetKeyName(2, "");
			this.TraininigIms.Images.SetKeyName(3, "");
			// HelpIms
			this.HelpIms.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("HelpIms.ImageStream")));
			this.HelpIms.TransparentColor = System.Drawing.Color.Transparent;
			this.HelpIms.Images.SetKeyName(0, "");
			this.HelpIms.Images.SetKeyName(1, "");
			this.HelpIms.Images.SetKeyName(2, "");
			this.HelpIms.Images.SetKeyName(3, "");
			// panel1
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1, 1);
			this.panel1.TabIndex = 5;
			// mainMenu1
			this.mainMenu1.BackColor = System.Drawing.Color.White;
			this.mainMenu1.Location = new System.Drawing.Point(0, 0);
			this.mainMenu1.Name = "mainMenu1";
			this.mainMenu1.Size = new System.Drawing.Size(960, 24);
			this.mainMenu1.TabIndex = 6;
			this.mainMenu1.Text = "mainMenu1";
			this.mainMenu1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainMenu1_ItemClicked);
			LogFile.Append("IC 110");
			// Form1
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(0x6D, 0xA2, 0xCF);
			this.ClientSize = new System.Drawing.Size(960, 692);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.LeftPanel);
			this.Controls.Add(this.ListDot);
			this.Controls.Add(this.NameTexture);
			this.Controls.Add(this.Texture);
			this.Controls.Add(this.mainMenu1);
			LogFile.Append("IC 111");
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.Texture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NameTexture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ListDot)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
			LogFile.Append("IC End");
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
        static void Main()
		{
			// Starts at 0, the only value that lets the form run; the registration checks below
			// overwrite it.
			int registered = 0;
			try {
				// Whether the process has the Windows Administrators role decides whether a failed
				// quick check is retried with the full CheckState.
				bool IsUserAdministrator = IsAdmin();

				LogFile.Append("Start M0");
				if(CSH.bStressSweeperHomeEdition) {
                    RegisterCode = 9;
                    // The quick CheckStateCheckOnly runs first; only a non-zero result in an
                    // administrator process is retried with CheckState. For example, a quick
                    // result of 1 in a non-administrator process leaves registered at 1, and the
                    // not-activated message is shown instead of the form.
                    registered = Com.ProdReg.BInit.BInitUtils.CheckStateCheckOnly(RegisterCode);
					if(registered != 0 && IsUserAdministrator) {
                        registered = Com.ProdReg.BInit.BInitUtils.CheckState(RegisterCode);
					}
				} else {
                    // Same two-step check with the other registration code.
                    RegisterCode = 7;
                    registered = Com.ProdReg.BInit.BInitUtils.CheckStateCheckOnly(RegisterCode);
					if(registered != 0 && IsUserAdministrator) {
                        registered = Com.ProdReg.BInit.BInitUtils.CheckState(RegisterCode);
					}
				}
				if(registered == 0) {
					// Application.Run blocks on the message loop until the form closes; a close
					// path has normally ended the process before it returns.
					Application.Run(new Form1());
                } else {
                    MessageBox.Show("Heart Tracker software is not activated!");
                }
			} catch(Exception e) {
				// Any exception escaping startup or the message loop is shown as its message
				// before the finally block runs.
				MessageBox.Show(e.Message);
			} finally {
				// Runs after Run returns, after the not-activated message or after an exception;
				// the shutdown sequence runs here only if no other path has already cleared
				// bStopProcess.
				if(bStopProcess) {
					Draws.Disconnect();
					bStopProcess = false;
	            	CSH.MainConfig.Write();
					Application.ExitThread();
					Application.Exit();
					// Kill ends the process even if foreground threads are still alive after
					// Application.Exit.
					System.Diagnostics.Process.GetCurrentProcess().Kill();
				}
			}
		}
		/// <summary>
		/// Calls necessary setup functions to close the window and exit the application.
		/// </summary>
		public void CloseWindow() {
			int num = 0;
			// The selected index goes to Close(int), which asks ArrScreen's CloseForm; its answer
			// is not checked before the window is closed.
			int index = tabControl1.GetSelectedIndex(ref num);
			// Calls close to that the page instance can destroy itself.
			Close(index);
			// Close the window.
			Close();
			// If the stop process flag has been set then...
			if(bStopProcess) {
				// Close the divice.
				bStopProcess = false;
				// bStopProcess is cleared before this, so OnClosing, OnClosed and Main's finally
				// see false and do not repeat the sequence.
				Draws.Disconnect();
				// Write out the configuation.
            	CSH.MainConfig.Write();
				Application.ExitThread();
				Application.Exit();
				// Force the application to quit as there are many cases where Windows/.NET
				// doesn't actually quit the application properly.
				System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
		}
		/// <summary>
		/// Part of setting up the form.
		/// </summary>
		private void Set() 
		{
		}
		/// <summary>
		/// Wired to the form's Load event in InitializeComponent, so it runs once before the form
		/// is first shown.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			LogFile.Append("Form1 Load 1");
			// Mono scales the controls once more on the first show.
			RecalcLayout();
			LogFile.Append("Form1 Load E");
		}

		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
		}
		private void Draw() 
		{
		}
		/// <summary>
		/// Creates the command menu that is used to navigate the client interface.
		/// </summary>
		private void CreateMenu() 
		{
			// Create the classes. 
			PRGraph1          = new MyMenuItem(Texture.Image, this);
			// Every item here is built with the image of the hidden Texture picture box and this
			// form as owner, so InitializeComponent must already have run.
			PRGraph2          = new MyMenuItem(Texture.Image, this);
			PRGraph3          = new MyMenuItem(Texture.Image, this);
			PRGraph4          = new MyMenuItem(Texture.Image, this);
			PR_HRRegPW        = new MyMenuItem(Texture.Image, this);
			PR_ScoreBands     = new MyMenuItem(Texture.Image, this);
			GoBack            = new MyMenuItem(Texture.Image, this);
			SelectProgress    = new MyMenuItem(Texture.Image, this);
			ViewProgress      = new MyMenuItem(Texture.Image, this);
			CommandsProgress  = new MyMenuItem(Texture.Image, this);
			SelectPreview     = new MyMenuItem(Texture.Image, this);
			ViewPreview       = new MyMenuItem(Texture.Image, this);
			CommandsPreview   = new MyMenuItem(Texture.Image, this);
			SelectReview      = new MyMenuItem(Texture.Image, this);
			ViewReview        = new MyMenuItem(Texture.Image, this);
			CommandsReview    = new MyMenuItem(Texture.Image, this);
			Comments          = new MyMenuItem(Texture.Image, this);
			SessionSummary    = new MyMenuItem(Texture.Image, this);
			HRScore           = new MyMenuItem(Texture.Image, this);
			Administrators    = new MyMenuItem(Texture.Image, this);
			ConfigMenu        = new MyMenuItem(Texture.Image, this);
			SaveSession       = new MyMenuItem(Texture.Image, this);
			DontSaveSession   = new MyMenuItem(Texture.Image, this);
			StartNewSession   = new MyMenuItem(Texture.Image, this);
			StartSession      = new MyMenuItem(Texture.Image, this);
			PrintView         = new MyMenuItem(Texture.Image, this);
			PrintReport       = new MyMenuItem(Texture.Image, this);
			Print             = new MyMenuItem(Texture.Image, this);
			ModeMenu          = new MyMenuItem(Texture.Image, this);
			ModeMenu1         = new MyMenuItem(Texture.Image, this);
			ViewMenu          = new MyMenuItem(Texture.Image, this);
			CommandMenu       = new MyMenuItem(Texture.Image, this);
			HelpMenu          = new MyMenuItem(Texture.Image, this);
			CreateNew         = new MyMenuItem(Texture.Image, this);
			Delete            = new MyMenuItem(Texture.Image, this);
			Settings          = new MyMenuItem(Texture.Image, this);
			SelectAll         = new MyMenuItem(Texture.Image, this);
			MOpen             = new MyMenuItem(Texture.Image, this);
			Export            = new MyMenuItem(Texture.Image, this);
			Rename            = new MyMenuItem(Texture.Image, this);
			Backup            = new MyMenuItem(Texture.Image, this);
			Restore           = new MyMenuItem(Texture.Image, this);
			Compact           = new MyMenuItem(Texture.Image, this);
			BackupHE          = new MyMenuItem(Texture.Image, this);
			RestoreHE         = new MyMenuItem(Texture.Image, this);
			CompactHE         = new MyMenuItem(Texture.Image, this);
			SelectOnline      = new MyMenuItem(Texture.Image, this);
			ViewOnline        = new MyMenuItem(Texture.Image, this);
			CommandsOnline    = new MyMenuItem(Texture.Image, this);
			SelectMenu        = new MyMenuItem(Texture.Image, this);
			SelClient         = new MyMenuItem(Texture.Image, this);
			CommandMenu2      = new MyMenuItem(Texture.Image, this);
			Edit              = new MyMenuItem(Texture.Image, this);
			EditAdmin         = new MyMenuItem(Texture.Image, this);
			Client            = new MyMenuItem(Texture.Image, this);
			Session           = new MyMenuItem(Texture.Image, this);
			Database          = new MyMenuItem(Texture.Image, this);
			SwitchClient      = new MyMenuItem(Texture.Image, this);
			// The separators are plain ToolStripSeparators, coloured like the menu bar so they
			// blend into the drop-downs.
			Divider           = new ToolStripSeparator();
			Divider2          = new ToolStripSeparator();
			Divider.BackColor   = GraphProperties.MenuColor;
			Divider2.BackColor  = GraphProperties.MenuColor;
			Exit              = new MyMenuItem(Texture.Image, this);
			HRGraph1          = new MyMenuItem(Texture.Image, this);
			HRGraph2          = new MyMenuItem(Texture.Image, this);
			HRGraph3          = new MyMenuItem(Texture.Image, this);
			HRGraph4          = new MyMenuItem(Texture.Image, this);
			ViewScore         = new MyMenuItem(Texture.Image, this);
			ViewSpectrum      = new MyMenuItem(Texture.Image, this);
			ViewBands         = new MyMenuItem(Texture.Image, this);
			StartRecord       = new MyMenuItem(Texture.Image, this);
			RestartSession    = new MyMenuItem(Texture.Image, this);
			AbortSession      = new MyMenuItem(Texture.Image, this);
			PacerAudio        = new MyMenuItem(Texture.Image, this);
			ShowDevices       = new MyMenuItem(Texture.Image, this);
			FullConfig        = new MyMenuItem(Texture.Image, this);
			StopSession       = new MyMenuItem(Texture.Image, this);
			ScoreAudio        = new MyMenuItem(Texture.Image, this);
			PacerIncr         = new MyMenuItem(Texture.Image, this);
			PacerDecr         = new MyMenuItem(Texture.Image, this);
			mAutoScale        = new MyMenuItem(Texture.Image, this);
			YScaleIncr        = new MyMenuItem(Texture.Image, this);
			YScaleDecr        = new MyMenuItem(Texture.Image, this);
			XScaleIncr        = new MyMenuItem(Texture.Image, this);
			XScaleDecr        = new MyMenuItem(Texture.Image, this);
			Zoom              = new MyMenuItem(Texture.Image, this);

			SavePatient       = new MyMenuItem(Texture.Image, this);
			DiscardPatient    = new MyMenuItem(Texture.Image, this);
			ClearPatient      = new MyMenuItem(Texture.Image, this);
			ChangeUserID      = new MyMenuItem(Texture.Image, this);
			ChangePW          = new MyMenuItem(Texture.Image, this);
			SelSession        = new MyMenuItem(Texture.Image, this);
			RunSession        = new MyMenuItem(Texture.Image, this);
			ViewSelected      = new MyMenuItem(Texture.Image, this);
			ViewHistory       = new MyMenuItem(Texture.Image, this);
			ToggleControl     = new MyMenuItem(Texture.Image, this);
			Training          = new MyMenuItem(Texture.Image, this);
			TrainingSummary   = new MyMenuItem(Texture.Image, this);
			SaveAs            = new MyMenuItem(Texture.Image, this);
			DontSave          = new MyMenuItem(Texture.Image, this);
			ResetDefaults     = new MyMenuItem(Texture.Image, this);
			Pacer             = new MyMenuItem(Texture.Image, this);
			Help              = new MyMenuItem(Texture.Image, this);
			About             = new MyMenuItem(Texture.Image, this);
			ReadUpdate        = new MyMenuItem(Texture.Image, this);
			Disclaimer        = new MyMenuItem(Texture.Image, this);
			UserManual        = new MyMenuItem(Texture.Image, this);
			Coaching          = new MyMenuItem(Texture.Image, this);
			AskQuestion       = new MyMenuItem(Texture.Image, this);
			OtherProducts     = new MyMenuItem(Texture.Image, this);
			WebSite           = new MyMenuItem(Texture.Image, this);
			Languages         = new MyMenuItem(Texture.Image, this);
			English           = new MyMenuItem(Texture.Image, this);
			// The language items get their Click handlers right at creation; each handler stores
			// the new language in the shared configuration and calls ChangeLanguage.
			English.Click    += new System.EventHandler(this.English_Click);
			French            = new MyMenuItem(Texture.Image, this);
			French.Click     += new System.EventHandler(this.French_Click);
			Spain             = new MyMenuItem(Texture.Image, this);
			Spain.Click      += new System.EventHandler(this.Spain_Click);
			German            = new MyMenuItem(Texture.Image, this);
			German.Click     += new System.EventHandler(this.German_Click);
			
				// Initial mode menu by edition only; CreateModeMenu rebuilds it from bAdmin and
				// bUserDataAccess whenever a page menu is built.
				if(CSH.bStressSweeperHomeEdition) {
					ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, Session, SwitchClient, Divider2, Exit});
				} else {
					ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, Session, Database, Administrators, SwitchClient, Divider2, Exit});
				}

				ViewMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {SelectAll, ToggleControl});

				// These initial View and Command drop-downs are replaced by the page builders,
				// which clear and refill them for each page.
				if(CSH.bHomeEdition) {
					CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {SaveAs, DontSave, ResetDefaults});
				} else {
					CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {SaveAs, DontSave, ResetDefaults, Pacer});
				}

				// bTop is set on items that sit directly on the bar; the language entries get a
				// null ListPtr, where most other items get icons from LeftPanel.GetImages.
				Languages.bTop = true;
				Languages.Text = StringRS.GetString(StringID.ID_STRING301);
				Languages.DropDownItems.AddRange (new ToolStripMenuItem[] {English, French, Spain, German});
				Languages.ListPtr = null;
				English.Text = StringRS.GetString(StringID.ID_STRING302);
				English.ListPtr = null;
				French.Text = StringRS.GetString(StringID.ID_STRING303);
				French.ListPtr = null;
				Spain.Text = StringRS.GetString(StringID.ID_STRING339);
				Spain.ListPtr = null;
				German.Text = StringRS.GetString(StringID.ID_STRING412);
				German.ListPtr = null;

				// Help drop-down, chosen once. Home personal: About, Disclaimer, ReadUpdate,
				// UserManual, AskQuestion, OtherProducts. Home BioBalance: About, ReadUpdate,
				// UserManual, Coaching, with FullConfig replacing Coaching at the front when
				// bFullConfig is set. Other home builds: About, Disclaimer, ReadUpdate,
				// UserManual. Non-home builds: Help, WebSite, About, with FullConfig in front when
				// bFullConfig is set and ShowDevices added at the end only when
				// ST.MenuCheckUpdate() is also false.
				if(CSH.bStressSweeperHomeEdition) {
					if(CSH.bPersonal) {
						if(bFullConfig) {
							HelpMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {FullConfig, About,  Disclaimer, ReadUpdate, UserManual, AskQuestion, OtherProducts});
						} else {
							HelpMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {About, Disclaimer, ReadUpdate, UserManual, AskQuestion, OtherProducts});
						}
					} else if(CSH.bBioBalance) {
						if(bFullConfig) {
							HelpMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {FullConfig, About, ReadUpdate, UserManual});
						} else {
							HelpMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {About, ReadUpdate, UserManual, Coaching});
						}
					} else {
						if(bFullConfig) {
							HelpMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {FullConfig, About,  Disclaimer, ReadUpdate, UserManual});
						} else {
							HelpMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {About, Disclaimer, ReadUpdate, UserManual});
						}
					}
				} else {
					if(ST.MenuCheckUpdate()) {
						if(bFullConfig) {
							HelpMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {FullConfig, Help, WebSite,  About});
						} else {
							HelpMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {Help, WebSite,  About});
						}
					} else {
						if(bFullConfig) {
							HelpMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {FullConfig, Help, WebSite,  About, ShowDevices});
						} else {
							HelpMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {Help, WebSite,  About});
						}
					}
				}

				SelectMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {SelClient});
				CommandMenu2.DropDownItems.AddRange (new ToolStripMenuItem[] {Edit});

			// Set the display text.
			// Left Panel.
			PRGraph1.Text = StringRS.GetString(StringID.ID_STRING3);
			// Icons are looked up by the string ID of the item's text, but some items borrow
			// another ID's images, for example PR_HRRegPW in the home edition, Rename, Print,
			// ViewBands, Coaching and FullConfig.
			PRGraph1.ListPtr = LeftPanel.GetImages(StringID.ID_STRING3);
			PRGraph2.Text = StringRS.GetString(StringID.ID_STRING4);
			PRGraph2.ListPtr = LeftPanel.GetImages(StringID.ID_STRING4);
			PRGraph3.Text = StringRS.GetString(StringID.ID_STRING5);
			PRGraph3.ListPtr = LeftPanel.GetImages(StringID.ID_STRING5);
			PRGraph4.Text = StringRS.GetString(StringID.ID_STRING6);
			PRGraph4.ListPtr = LeftPanel.GetImages(StringID.ID_STRING6);
			if(CSH.bStressSweeperHomeEdition) {
				PR_HRRegPW.Text = StringRS.GetString(StringID.ID_STRING355);
			} else {
				PR_HRRegPW.Text = StringRS.GetString(StringID.ID_STRING7);
			}
			PR_HRRegPW.ListPtr = LeftPanel.GetImages(StringID.ID_STRING7);
			PR_HRRegPW.Click    += new System.EventHandler(this.PR_HRRegPW_Click);
			PR_ScoreBands.Text = StringRS.GetString(StringID.ID_STRING6);
			PR_ScoreBands.ListPtr = LeftPanel.GetImages(StringID.ID_STRING6);
			GoBack.Text = StringRS.GetString(StringID.ID_STRING8);
			GoBack.ListPtr = LeftPanel.GetImages(StringID.ID_STRING8);
			SelectOnline.Text = StringRS.GetString(StringID.ID_STRING9);
			// The Online, Preview, Review and Progress groups each have their own Select, View and
			// Commands top items carrying the same three captions; the page builders decide which
			// group is on the bar.
			SelectOnline.bTop = true;
			SelectPreview.Text = StringRS.GetString(StringID.ID_STRING9);
			SelectPreview.bTop = true;
			SelectReview.Text = StringRS.GetString(StringID.ID_STRING9);
			SelectReview.bTop = true;
			SelectProgress.Text = StringRS.GetString(StringID.ID_STRING9);
			SelectProgress.bTop = true;
			ViewOnline.Text = StringRS.GetString(StringID.ID_STRING10);
			ViewOnline.bTop = true;
			ViewPreview.Text = StringRS.GetString(StringID.ID_STRING10);
			ViewPreview.bTop = true;
			ViewReview.Text = StringRS.GetString(StringID.ID_STRING10);
			ViewReview.bTop = true;
			ViewProgress.Text = StringRS.GetString(StringID.ID_STRING10);
			ViewProgress.bTop = true;
			CommandsOnline.Text = StringRS.GetString(StringID.ID_STRING11);
			CommandsOnline.bTop = true;
			CommandsPreview.Text = StringRS.GetString(StringID.ID_STRING11);
			CommandsPreview.bTop = true;
			CommandsReview.Text = StringRS.GetString(StringID.ID_STRING11);
			CommandsReview.bTop = true;
			CommandsProgress.Text = StringRS.GetString(StringID.ID_STRING11);
			CommandsProgress.bTop = true;

				// A ToolStripItem can belong to only one drop-down, so adding an item that already
				// sits elsewhere moves it: HRGraph1 to HRGraph4 end up under SelectReview, and
				// ToggleControl keeps moving with each AddRange. This is why the page builders
				// re-add shared items every time they build a menu.
				SelectOnline.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, HRGraph1, HRGraph2});
				SelectPreview.DropDownItems.AddRange (new ToolStripMenuItem[] {HRGraph1, HRGraph2, HRGraph3, HRGraph4});
				SelectReview.DropDownItems.AddRange (new ToolStripMenuItem[] {HRGraph1, HRGraph2, HRGraph3, HRGraph4, Comments});
				SelectProgress.DropDownItems.AddRange (new ToolStripMenuItem[] {PRGraph1, PRGraph2, PRGraph3, PRGraph4});
 
			// View HR Score (Online Session) sub-menu.
			HRGraph1.Text = StringRS.GetString(StringID.ID_STRING12);
			HRGraph1.ListPtr = LeftPanel.GetImages(StringID.ID_STRING12);
			HRGraph2.Text = StringRS.GetString(StringID.ID_STRING13);
			HRGraph2.ListPtr = LeftPanel.GetImages(StringID.ID_STRING13);
			HRGraph3.Text = StringRS.GetString(StringID.ID_STRING14);
			HRGraph3.ListPtr = LeftPanel.GetImages(StringID.ID_STRING14);
			HRGraph4.Text = StringRS.GetString(StringID.ID_STRING6);
			HRGraph4.ListPtr = LeftPanel.GetImages(StringID.ID_STRING6);
			Comments.Text = StringRS.GetString(StringID.ID_STRING15);
			Comments.ListPtr = LeftPanel.GetImages(StringID.ID_STRING15);
			// View Progress sub-menu.
			PRGraph1.Text = StringRS.GetString(StringID.ID_STRING3);
			PRGraph2.Text = StringRS.GetString(StringID.ID_STRING4);
			PRGraph3.Text = StringRS.GetString(StringID.ID_STRING5);
			PRGraph4.Text = StringRS.GetString(StringID.ID_STRING5);
			// View HR Scores (Online Session) sub-menu.
			ViewScore.Text = StringRS.GetString(StringID.ID_STRING14);
			ViewScore.ListPtr = LeftPanel.GetImages(StringID.ID_STRING14);
			ViewSpectrum.Text = StringRS.GetString(StringID.ID_STRING17);
			ViewSpectrum.ListPtr = LeftPanel.GetImages(StringID.ID_STRING17);
			ViewBands.Text = StringRS.GetString(StringID.ID_STRING6);
			ViewBands.ListPtr = LeftPanel.GetImages(StringID.ID_STRING17);
			// Preview sub-menu.
			SessionSummary.Text = StringRS.GetString(StringID.ID_STRING18);
			SessionSummary.ListPtr = LeftPanel.GetImages(StringID.ID_STRING18);
			SessionSummary.Click    += new System.EventHandler(this.SessionSummary_Click);
			PrintReport.Text = StringRS.GetString(StringID.ID_STRING19);
			PrintReport.ListPtr = LeftPanel.GetImages(StringID.ID_STRING19);
			PrintReport.Click   += new System.EventHandler(this.PrintReport_Click);
			Print.Text = StringRS.GetString(StringID.ID_STRING96);
			Print.ListPtr = LeftPanel.GetImages(StringID.ID_STRING19);
			Print.Click   += new System.EventHandler(this.Print_Click);
			HRScore.Text = StringRS.GetString(StringID.ID_STRING20);
			HRScore.ListPtr = LeftPanel.GetImages(StringID.ID_STRING20);
			HRScore.Click   += new System.EventHandler(this.HRScore_Click);
			// Create a new Database in the Administrator Databases Modes.
			CreateNew.Text = StringRS.GetString(StringID.ID_STRING284);
			CreateNew.ListPtr = LeftPanel.GetImages(StringID.ID_STRING284);
			CreateNew.Click    += new System.EventHandler(this.CreateNew_Click);
			Delete.Text = StringRS.GetString(StringID.ID_STRING285);
			Delete.ListPtr = LeftPanel.GetImages(StringID.ID_STRING285);
			Delete.Click    += new System.EventHandler(this.Delete_Click);
			Settings.Text = StringRS.GetString(StringID.ID_STRING286);
			Settings.ListPtr = LeftPanel.GetImages(StringID.ID_STRING286);
			Settings.Click    += new System.EventHandler(this.Settings_Click);
			SelectAll.Text = StringRS.GetString(StringID.ID_STRING287);
			SelectAll.ListPtr = LeftPanel.GetImages(StringID.ID_STRING287);
			SelectAll.Click    += new System.EventHandler(this.SelectAll_Click);
			MOpen.Text = StringRS.GetString(StringID.ID_STRING288);
			MOpen.ListPtr = LeftPanel.GetImages(StringID.ID_STRING288);
			MOpen.Click    += new System.EventHandler(this.Open_Click);
			Export.Text = StringRS.GetString(StringID.ID_STRING289);
			Export.ListPtr = LeftPanel.GetImages(StringID.ID_STRING289);
			Export.Click    += new System.EventHandler(this.Export_Click);
			Rename.Text = StringRS.GetString(StringID.ID_STRING290);
			Rename.ListPtr = LeftPanel.GetImages(StringID.ID_STRING213);
			Rename.Click    += new System.EventHandler(this.Rename_Click);
			Backup.Text = StringRS.GetString(StringID.ID_STRING291);
			Backup.ListPtr = LeftPanel.GetImages(StringID.ID_STRING291);
			Backup.Click    += new System.EventHandler(this.Backup_Click);
			Restore.Text = StringRS.GetString(StringID.ID_STRING292);
			Restore.ListPtr = LeftPanel.GetImages(StringID.ID_STRING292);
			Restore.Click    += new System.EventHandler(this.Restore_Click);
			Compact.Text = StringRS.GetString(StringID.ID_STRING293);
			Compact.ListPtr = LeftPanel.GetImages(StringID.ID_STRING293);
			Compact.Click    += new System.EventHandler(this.Compact_Click);
			BackupHE.Text = StringRS.GetString(StringID.ID_STRING291);
			BackupHE.ListPtr = LeftPanel.GetImages(StringID.ID_STRING291);
			BackupHE.Click    += new System.EventHandler(this.BackupHE_Click);
			RestoreHE.Text = StringRS.GetString(StringID.ID_STRING292);
			RestoreHE.ListPtr = LeftPanel.GetImages(StringID.ID_STRING292);
			RestoreHE.Click    += new System.EventHandler(this.RestoreHE_Click);
			CompactHE.Text = StringRS.GetString(StringID.ID_STRING293);
			CompactHE.ListPtr = LeftPanel.GetImages(StringID.ID_STRING293);
			CompactHE.Click    += new System.EventHandler(this.CompactHE_Click);
			StartRecord.Text = StringRS.GetString(StringID.ID_STRING21);
			StartRecord.ListPtr = LeftPanel.GetImages(StringID.ID_STRING21);
			StartRecord.Click    += new System.EventHandler(this.StartRecord_Click);
			RestartSession.Text = StringRS.GetString(StringID.ID_STRING22);
			RestartSession.ListPtr = LeftPanel.GetImages(StringID.ID_STRING22);
			RestartSession.Click    += new System.EventHandler(this.RestartSession_Click);
			AbortSession.Text = StringRS.GetString(StringID.ID_STRING23);
			AbortSession.ListPtr = LeftPanel.GetImages(StringID.ID_STRING23);
			AbortSession.Click    += new System.EventHandler(this.AbortSession_Click);
			PacerAudio.Text = StringRS.GetString(StringID.ID_STRING24);
			PacerAudio.ListPtr = LeftPanel.GetImages(StringID.ID_STRING24);
			PacerAudio.Click    += new System.EventHandler(this.PacerAudio_Click);
			// The leading & makes the first character of the text the item's Alt-key mnemonic in a
			// ToolStrip menu.
			StopSession.Text = "&" + StringRS.GetString(StringID.ID_STRING281);
			StopSession.ListPtr = LeftPanel.GetImages(StringID.ID_STRING281);
			StopSession.Click    += new System.EventHandler(this.StopSession_Click);
			ScoreAudio.Text = StringRS.GetString(StringID.ID_STRING25);
			ScoreAudio.ListPtr = LeftPanel.GetImages(StringID.ID_STRING25);
			ScoreAudio.Click    += new System.EventHandler(this.ScoreAudio_Click);
			PacerIncr.Text = StringRS.GetString(StringID.ID_STRING26);
			PacerIncr.ListPtr = LeftPanel.GetImages(StringID.ID_STRING26);
			PacerIncr.Click    += new System.EventHandler(this.PacerIncr_Click);
			PacerDecr.Text = StringRS.GetString(StringID.ID_STRING27);
			PacerDecr.ListPtr = LeftPanel.GetImages(StringID.ID_STRING27);
			PacerDecr.Click    += new System.EventHandler(this.PacerDecr_Click);
			mAutoScale.Text = StringRS.GetString(StringID.ID_STRING28);
			mAutoScale.ListPtr = LeftPanel.GetImages(StringID.ID_STRING28);
			YScaleIncr.Text = StringRS.GetString(StringID.ID_STRING29);
			YScaleIncr.ListPtr = LeftPanel.GetImages(StringID.ID_STRING29);
			YScaleDecr.Text = StringRS.GetString(StringID.ID_STRING30);
			YScaleDecr.ListPtr = LeftPanel.GetImages(StringID.ID_STRING30);
			XScaleIncr.Text = StringRS.GetString(StringID.ID_STRING31);
			XScaleIncr.ListPtr = LeftPanel.GetImages(StringID.ID_STRING31);
			XScaleDecr.Text = StringRS.GetString(StringID.ID_STRING32);
			XScaleDecr.ListPtr = LeftPanel.GetImages(StringID.ID_STRING32);
			Zoom.Text = StringRS.GetString(StringID.ID_STRING33);
			Zoom.ListPtr = LeftPanel.GetImages(StringID.ID_STRING33);
			SaveSession.Text = StringRS.GetString(StringID.ID_STRING34);
			SaveSession.ListPtr = LeftPanel.GetImages(StringID.ID_STRING34);
			SaveSession.Click    += new System.EventHandler(this.SaveSession_Click);
			DontSaveSession.Text = StringRS.GetString(StringID.ID_STRING35);
			DontSaveSession.ListPtr = LeftPanel.GetImages(StringID.ID_STRING35);
			DontSaveSession.Click    += new System.EventHandler(this.DontSaveSession_Click);
			StartNewSession.Text = StringRS.GetString(StringID.ID_STRING36);
			StartNewSession.ListPtr = LeftPanel.GetImages(StringID.ID_STRING36);
			StartNewSession.Click    += new System.EventHandler(this.StartNewSession_Click);
			StartSession.Text = StringRS.GetString(StringID.ID_STRING79);
			StartSession.ListPtr = LeftPanel.GetImages(StringID.ID_STRING79);
			StartSession.Click    += new System.EventHandler(this.StartSession_Click);
			PrintView.Text = StringRS.GetString(StringID.ID_STRING37);
			PrintView.ListPtr = LeftPanel.GetImages(StringID.ID_STRING37);
			PrintReport.ListPtr = LeftPanel.GetImages(StringID.ID_STRING38);
			SelSession.Text = StringRS.GetString(StringID.ID_STRING9);
			SelSession.ListPtr = LeftPanel.GetImages(StringID.ID_STRING9);
			SelSession.Click    += new System.EventHandler(this.SelSession_Click);
			RunSession.Text = StringRS.GetString(StringID.ID_STRING40);
			RunSession.ListPtr = LeftPanel.GetImages(StringID.ID_STRING40);
			RunSession.Click    += new System.EventHandler(this.RunSession_Click);
			ViewSelected.Text = StringRS.GetString(StringID.ID_STRING41);
			ViewSelected.ListPtr = LeftPanel.GetImages(StringID.ID_STRING41);
			ViewSelected.Click    += new System.EventHandler(this.ViewSelected_Click);
			ViewHistory.Text = StringRS.GetString(StringID.ID_STRING42);
			ViewHistory.ListPtr = LeftPanel.GetImages(StringID.ID_STRING42);
			ViewHistory.Click    += new System.EventHandler(this.ViewHistory_Click);
			SavePatient.Text = StringRS.GetString(StringID.ID_STRING34);
			SavePatient.ListPtr = LeftPanel.GetImages(StringID.ID_STRING34);
			SavePatient.Click    += new System.EventHandler(this.SavePatient_Click);
			DiscardPatient.Text = StringRS.GetString(StringID.ID_STRING43);
			DiscardPatient.ListPtr = LeftPanel.GetImages(StringID.ID_STRING43);
			DiscardPatient.Click    += new System.EventHandler(this.DiscardPatient_Click);
			ClearPatient.Text = StringRS.GetString(StringID.ID_STRING44);
			ClearPatient.ListPtr = LeftPanel.GetImages(StringID.ID_STRING44);
			ClearPatient.Click    += new System.EventHandler(this.ClearPatient_Click);
			ChangeUserID.Text = StringRS.GetString(StringID.ID_STRING45);
			ChangeUserID.ListPtr = LeftPanel.GetImages(StringID.ID_STRING45);
			ChangeUserID.Click    += new System.EventHandler(this.ChangeUserID_Click);
			ChangePW.Text = StringRS.GetString(StringID.ID_STRING46);
			ChangePW.ListPtr = LeftPanel.GetImages(StringID.ID_STRING46);
			ChangePW.Click    += new System.EventHandler(this.ChangePW_Click);
			SelectMenu.Text = StringRS.GetString(StringID.ID_STRING9);
			SelectMenu.bTop = true;
			SelectMenu.Texture = Texture.Image;

			CommandMenu2.Text = StringRS.GetString(StringID.ID_STRING47);
			CommandMenu2.bTop = true;
			CommandMenu2.Texture = Texture.Image;

			ModeMenu.Text = StringRS.GetString(StringID.ID_STRING48);
			ModeMenu.bTop = true;
			ModeMenu.Texture = Texture.Image;

			HelpMenu.Text = StringRS.GetString(StringID.ID_STRING49);
			HelpMenu.bTop = true;
			HelpMenu.bLast = true;
			HelpMenu.Texture = Texture.Image;

			ViewMenu.Text = StringRS.GetString(StringID.ID_STRING10);
			ViewMenu.bTop = true;
			CommandMenu.Text = StringRS.GetString(StringID.ID_STRING11);
			CommandMenu.bTop = true;
			Help.Text = StringRS.GetString(StringID.ID_STRING50);
			Help.ListPtr = LeftPanel.GetImages(StringID.ID_STRING50);
			Help.Click += new System.EventHandler(this.Help_Click);
			WebSite.Text = StringRS.GetString(StringID.ID_STRING51);
			WebSite.ListPtr = LeftPanel.GetImages(StringID.ID_STRING51);
			WebSite.Click += new System.EventHandler(this.WebSite_Click);
			About.Text = StringRS.GetString(StringID.ID_STRING52) + StringRS.GetString(StringID.ID_STRING1);
			About.ListPtr = LeftPanel.GetImages(StringID.ID_STRING52);
			About.Click += new System.EventHandler(this.About_Click);
			ReadUpdate.Text = StringRS.GetString(StringID.ID_STRING400);
			ReadUpdate.ListPtr = LeftPanel.GetImages(StringID.ID_STRING400);
			ReadUpdate.Click += new System.EventHandler(this.ReadUpdate_Click);
			ShowDevices.Text = StringRS.GetString(StringID.ID_STRING515);
			ShowDevices.ListPtr = LeftPanel.GetImages(StringID.ID_STRING515);
			ShowDevices.Click += new System.EventHandler(this.ShowDevices_Click);
			// FullConfig has a fixed English caption that UpdateMenu does not change, and it
			// borrows ShowDevices' icon key.
			FullConfig.Text = "Main Config";
			FullConfig.ListPtr = LeftPanel.GetImages(StringID.ID_STRING515);
			FullConfig.Click += new System.EventHandler(this.FullConfig_Click);
			
			Disclaimer.Text = StringRS.GetString(StringID.ID_STRING407);
			Disclaimer.ListPtr = LeftPanel.GetImages(StringID.ID_STRING407);
			Disclaimer.Click += new System.EventHandler(this.Disclaimer_Click);
			UserManual.Text = StringRS.GetString(StringID.ID_STRING408);
			UserManual.ListPtr = LeftPanel.GetImages(StringID.ID_STRING408);
			UserManual.Click += new System.EventHandler(this.UserManual_Click);
			Coaching.Text = StringRS.GetString(StringID.ID_STRING539);
			Coaching.ListPtr = LeftPanel.GetImages(StringID.ID_STRING409);
			Coaching.Click += new System.EventHandler(this.Coaching_Click);
			
			AskQuestion.Text = StringRS.GetString(StringID.ID_STRING410);
			AskQuestion.ListPtr = LeftPanel.GetImages(StringID.ID_STRING410);
			AskQuestion.Click += new System.EventHandler(this.AskQuestion_Click);
			OtherProducts.Text = StringRS.GetString(StringID.ID_STRING411);
			OtherProducts.ListPtr = LeftPanel.GetImages(StringID.ID_STRING411);
			OtherProducts.Click += new System.EventHandler(this.OtherProducts_Click);
			
			Edit.Text = StringRS.GetString(StringID.ID_STRING53);
			Edit.ListPtr = LeftPanel.GetImages(StringID.ID_STRING53);
			Edit.Click += new System.EventHandler(this.Edit_Click);
			EditAdmin.Text = StringRS.GetString(StringID.ID_STRING357);
			EditAdmin.ListPtr = LeftPanel.GetImages(StringID.ID_STRING357);
			EditAdmin.Click += new System.EventHandler(this.EditAdmin_Click);
			SelClient.Text = StringRS.GetString(StringID.ID_STRING9);
			SelClient.ListPtr = LeftPanel.GetImages(StringID.ID_STRING9);
			SelClient.Click += new System.EventHandler(this.SelClient_Click);
			Exit.Text = StringRS.GetString(StringID.ID_STRING55);
			Exit.Click += new System.EventHandler(this.Exit_Click);
			Exit.ListPtr = LeftPanel.GetImages(StringID.ID_STRING55);
			Divider.Text = "";
			Divider2.Text = "";

			Client.Text = StringRS.GetString(StringID.ID_STRING54);
			Client.ListPtr = LeftPanel.GetImages(StringID.ID_STRING54);
			Client.Click    += new System.EventHandler(this.Client_Click);

			Session.Text = StringRS.GetString(StringID.ID_STRING39);
			Session.ListPtr = LeftPanel.GetImages(StringID.ID_STRING39);
			Session.Click    += new System.EventHandler(this.Session_Click);

			Database.Text = StringRS.GetString(StringID.ID_STRING56);
			Database.ListPtr = LeftPanel.GetImages(StringID.ID_STRING56);
			Database.Click    += new System.EventHandler(this.Database_Click);

			Administrators.Text = StringRS.GetString(StringID.ID_STRING226);
			Administrators.ListPtr = LeftPanel.GetImages(StringID.ID_STRING226);
			Administrators.Click    += new System.EventHandler(this.Administrators_Click);

			ConfigMenu.Text = StringRS.GetString(StringID.ID_STRING380);
			ConfigMenu.ListPtr = LeftPanel.GetImages(StringID.ID_STRING380);
			ConfigMenu.Click    += new System.EventHandler(this.Config_Click);

			SwitchClient.Text = StringRS.GetString(StringID.ID_STRING57);
			SwitchClient.ListPtr = LeftPanel.GetImages(StringID.ID_STRING57);
			SwitchClient.Click    += new System.EventHandler(this.SwitchClient_Click);

			ToggleControl.Text = StringRS.GetString(StringID.ID_STRING58);
			ToggleControl.Click    += new System.EventHandler(this.ToggleControl_Click);
			Training.Text = StringRS.GetString(StringID.ID_STRING349);
			Training.ListPtr = LeftPanel.GetImages(StringID.ID_STRING349);
			Training.Click    += new System.EventHandler(this.Training_Click);
			TrainingSummary.Text = StringRS.GetString(StringID.ID_STRING337);
			TrainingSummary.ListPtr = LeftPanel.GetImages(StringID.ID_STRING337);
			TrainingSummary.Click += new System.EventHandler(this.TrainingSummary_Click);
			SaveAs.Text = StringRS.GetString(StringID.ID_STRING59);
			SaveAs.ListPtr = LeftPanel.GetImages(StringID.ID_STRING59);
			SaveAs.Click    += new System.EventHandler(this.SaveAs_Click);

			DontSave.Text = StringRS.GetString(StringID.ID_STRING35);
			DontSave.ListPtr = LeftPanel.GetImages(StringID.ID_STRING35);
			DontSave.Click    += new System.EventHandler(this.DontSave_Click);

			ResetDefaults.Text = StringRS.GetString(StringID.ID_STRING60);
			ResetDefaults.ListPtr = LeftPanel.GetImages(StringID.ID_STRING60);
			ResetDefaults.Click    += new System.EventHandler(this.ResetDefaults_Click);

			Pacer.Text = StringRS.GetString(StringID.ID_STRING61);
			Pacer.ListPtr = LeftPanel.GetImages(StringID.ID_STRING61);
			Pacer.Click    += new System.EventHandler(this.Pacer_Click);

			Clear        = new MyMenuItem(Texture.Image, this);
			Clear.Text = "";
			Clear.bTop = true;
			Clear.bLast = true;
			Clear.Texture = Texture.Image;

			#region link the commands together
				// Link the commands together.
				if(CSH.bHomeEdition) {
					// Initial View drop-downs per edition. Home BioBalance builds keep only
					// ToggleControl in Preview and Review, other home builds add SessionSummary
					// and PrintReport, non-home builds also add HRScore, and only non-home builds
					// get PR_ScoreBands in Progress.
					ViewOnline.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, ViewScore, ViewBands});
				} else {
					ViewOnline.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, ViewScore, ViewSpectrum, ViewBands});
				}

				if(CSH.bStressSweeperHomeEdition) {
					if(CSH.bBioBalance) {
						ViewPreview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
					} else {
						ViewPreview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, SessionSummary, PrintReport});
					}
				} else {
					ViewPreview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, SessionSummary, PrintReport, HRScore});
				}

				if(CSH.bStressSweeperHomeEdition) {
					if(CSH.bBioBalance) {
						ViewReview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
					} else {
						ViewReview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, SessionSummary, PrintReport});
					}
				} else {
					ViewReview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, SessionSummary, PrintReport, HRScore});
				}

				if(CSH.bStressSweeperHomeEdition) {
					ViewProgress.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, PR_HRRegPW, PrintReport});
				} else {
					ViewProgress.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, PR_HRRegPW, PR_ScoreBands, PrintReport});
				}
			#endregion
		}
		/// <summary>
		/// Open prepares the dialog before ShowDialog blocks until the user closes it.
		/// </summary>
		private void FullConfig_Click(object sender, System.EventArgs e) {
			FullConfigScreen frm = new FullConfigScreen();
			frm.Open();
			frm.ShowDialog();
		}
		/// <summary>
		/// Starts the command needed to Exit.
		/// </summary>
		private void Exit_Click(object sender, System.EventArgs e) 
		{
			CloseWindow();
		}
		/// <summary>
		/// Displays an about dialogue/page.
		/// </summary>
		private void About_Click(object sender, System.EventArgs e) 
		{
			AboutHT();
		}
		public void SetRegion() {
		}
		private void List_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Set up the class.
		/// </summary>
		private void InitializeMyComponent() 
		{
			LogFile.Append("Start IMC0");
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			myTimer = new System.Windows.Forms.Timer();
			// Add Tick Event Handler.
			myTimer.Tick += new EventHandler(TimerEventProcessor);
			// Sets the timer interval to 1 seconds.
			myTimer.Interval = 1000;
			// Enable the timer.
			myTimer.Enabled = true;

			// The tool bar starts 40 pixels high at the top left; RecalcLayout later moves it
			// under the menu and sets its height to 50, or hides it.
			BottomToolBar = new MyToolBar(0, 0);
			BottomToolBar.Name = "BottomToolBar";
			BottomToolBar.Location = new System.Drawing.Point(0, 0);
			BottomToolBar.Size = new System.Drawing.Size(Size.Width, 40);
			BottomToolBar.TabIndex = 0;
			BottomToolBar.TabStop = false;
			BottomToolBar.Visible = true;
			BottomToolBar.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add( this.BottomToolBar );

			// Sets up the status bar.
			StatusBar = new MyStatusBar(0, 0);
			// Placed against the bottom of the client area and STBH high; RecalcLayout places it
			// again on every resize.
			StatusBar.Name = "StatusBar";
			StatusBar.Location = new System.Drawing.Point(0, this.ClientRectangle.Bottom - STBH);
			StatusBar.Size = new System.Drawing.Size(Size.Width, STBH);
			StatusBar.TabIndex = 0;
			StatusBar.TabStop = false;
			StatusBar.Visible = true;
			StatusBar.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add( this.StatusBar );

			// This object is setup to host the different display modes.
			this.tabControl1 = new MyTab();
			this.tabControl1.ForeColor = System.Drawing.Color.FromArgb(0xE4, 0xF2, 0xE4);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.SParent = this;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SetSelectedIndex(0, 0);
			// Initially fills the client area minus the tool bar's 40 pixels; RecalcLayout
			// recomputes both position and size later.
			this.tabControl1.Size = new System.Drawing.Size(this.ClientRectangle.Width, this.ClientRectangle.Height - this.BottomToolBar.Size.Height);
			this.tabControl1.TabIndex = 4;
			this.Controls.Add( this.tabControl1 );
			LogFile.Append("Start IMC1");
			// SetToolBar reads bAdmin and bUserDataAccess, still at their defaults of false and
			// true here, so the first bar is the non-administrator set.
			SetToolBar();
			LogFile.Append("Start IMC2");
			ClearFont();
			LogFile.Append("Start IMC3");
			// Unlike SetPage, startup calls ChangeService and Open directly, without Close or
			// SetLeftPanel, so no menu builder runs before CreateMenu has created the items.
			ChangeService((int)tScreen.MAIN_PAGE);
			LogFile.Append("Start IMC4");
			Open((int)tScreen.MAIN_PAGE);
			LogFile.Append("Start IMC5");
		}
		public void TimerEventProcessor(Object myObject,
											EventArgs myEventArgs) 
		{
		}
		/// <summary>
		/// The first command that must be used to display a window.
		/// It takes a parameter so that it can be shared between the different clients. 
		/// </summary>
		/// <param name="Srv">The Type of Screen to display.</param>
		public void ChangeService(int Srv) 
		{
			// Recorded first, before the new screen exists, so CurrentSrv changes even if building
			// the screen fails.
			CurrentSrv = Srv;
			// Wait cursor and hidden tab control during the swap; the tab control is made visible
			// again at the end whether or not the build succeeded.
			this.Cursor  = Cursors.WaitCursor;
			this.tabControl1.Visible = false;
			this.tabControl1.ClearPage();
			// The previous page is detached from its screen and disposed, and a new MyTabPage is
			// built below, so tabControl1 holds at most one page at a time.
			if(ArrPages != null)
			{
				ArrPages.Child = null;
				ArrPages.Dispose();
			}
			ArrPages = null;

			// CShift is the menu bar height; both the page and the screen inside it are moved down
			// by it.
			int CShift = 0;
			if(MainMenuStrip != null)
				CShift = MainMenuStrip.Size.Height;

			// The old screen form is disposed before the new one is created.
			if(ArrScreen != null) {
				((Form)ArrScreen).Dispose();
				ArrScreen = null;
			}
			try
			{
				ArrPages = new MyTabPage();
				// i stays 0, so the page is always named Page1 with the text Page 1.
				int i = 0;
				this.tabControl1.Controls.Add(ArrPages);
				ArrPages.Location = new System.Drawing.Point(0, CShift);
				ArrPages.Name = "Page" + Convert.ToString(i+1);
				// The height is the client height minus the tool bar and menu heights, e.g. 692 -
				// 40 - 24 = 628 with the initial 40-pixel tool bar and a 24-pixel menu.
				ArrPages.Size = new System.Drawing.Size(this.ClientRectangle.Width, this.ClientRectangle.Height - this.BottomToolBar.Size.Height - CShift);
				ArrPages.TabIndex = i;
				ArrPages.Text = "Page " + Convert.ToString(i+1);
				ArrPages.ScreenIndex = i;
				ArrPages.Service = i;
				ArrPages.BackColor = System.Drawing.Color.Transparent;
				this.tabControl1.Set();
		
				// Each case creates the screen for the requested tScreen and points its GParent at
				// this form; several also set page flags, mostly only when bCompactForm is set. A
				// value with no case leaves ArrScreen null, so the first cast below throws and the
				// catch ends the build with an empty page.
				switch((tScreen)Srv)
				{
					// The main page has no left bar, and layout is recomputed at once so the tab
					// control takes the full width.
					case tScreen.MAIN_PAGE:
						bLeftBar = false;
						LeftPanel.Visible = false;
						RecalcLayout();
						ArrScreen = new Main();
						((Main)ArrScreen).GParent = this;
						break;
					// The home edition uses the compact trainee screen with no page flags; other
					// builds use Trainee and centre it only in compact mode.
					case tScreen.NEWPATIENT_PAGE:
						if(CSH.bStressSweeperHomeEdition) {
							ArrScreen = new TraineeCompact();
							((TraineeCompact)ArrScreen).GParent = this;
						} else {
							if(bCompactForm) {
								ArrPages.bCenter      = true;
								ArrPages.bNoResize    = false;
								ArrPages.bReport      = true;
							}
							ArrScreen = new Trainee();
							((Trainee)ArrScreen).GParent = this;
						}
						break;
					case tScreen.CONFIG_PAGE:
							ArrScreen = new ConfigScreen();
							((ConfigScreen)ArrScreen).GParent = this;
						break;
					case tScreen.PRINTKEY_PAGE:
						ArrPages.bNoResize    = false;
						ArrPages.bReport      = true;
						ArrScreen = new PrintKey();
						((PrintKey)ArrScreen).GParent = this;
						break;
					case tScreen.GETREMOTEDB_PAGE:
						ArrScreen = new GetRemoteDB();
						((GetRemoteDB)ArrScreen).GParent = this;
						break;
					case tScreen.UPDATEKEY_PAGE:
						ArrScreen = new UpdateKey();
						((UpdateKey)ArrScreen).GParent = this;
						break;
					case tScreen.GETKEY_PAGE:
						ArrScreen = new GetAccessKey();
						((GetAccessKey)ArrScreen).GParent = this;
						break;
					case tScreen.EXPORT_PAGE:
						if(bCompactForm) {
							ArrPages.bCenter      = true;
							ArrPages.bNoResize    = false;
							ArrPages.bReport      = true;
						}
						ArrScreen = new Export();
						((Export)ArrScreen).GParent = this;
						break;
					case tScreen.PACER_MODEL:
						if(!CSH.bBioBalance) {
							if(bCompactForm) {
								ArrPages.bCenter      = true;
								ArrPages.bNoResize    = false; 
								ArrPages.bReport      = true;
							}
							ArrScreen = new PacerModelSSH();
							((PacerModelSSH)ArrScreen).GParent = this;
						} else {
							if(bCompactForm) {
								ArrPages.bCenter      = true;
								ArrPages.bNoResize    = false;
								ArrPages.bReport      = true;
							}
							ArrScreen = new PacerModel();
							((PacerModel)ArrScreen).GParent = this;
						}

						break;
					case tScreen.USER_PAGE:
						if(CSH.bStressSweeperHomeEdition) {
							ArrScreen = new UserCompact();
							((UserCompact)ArrScreen).GParent = this;
						} else {
							if(bCompactForm) {
								ArrPages.bCenter      = true;
								ArrPages.bNoResize    = false;
								ArrPages.bReport      = true;
							}
							ArrScreen = new User();
							((User)ArrScreen).GParent = this;
						}
						break;
					// When UserInfo() holds (a non-administrator in the home edition with a client
					// selected) the client's TraineeInfo screen opens; otherwise the StartMenu
					// screen.
					case tScreen.STARTMENU_PAGE:
						if(!UserInfo()) {
							ArrPages.bNoResize = false;
							ArrScreen = new StartMenu();
							((StartMenu)ArrScreen).GParent = this;
						} else {
							if(bCompactForm) {
								ArrPages.bCenter      = true;
								ArrPages.bNoResize    = false; 
								ArrPages.bReport      = true;
							}
							ArrScreen = new TraineeInfo();
							((TraineeInfo)ArrScreen).GParent = this;
						}
						break;
					case tScreen.USERS_PAGE:
						ArrPages.bNoResize = false;
						if(bCompactForm) {
							ArrPages.bCenter      = true;
							ArrPages.bNoResize    = false;
							ArrPages.bReport      = true;
						}
						ArrScreen = new UserList();
						((UserList)ArrScreen).GParent = this;
						break;
					case tScreen.DATABASE_PAGE:
						ArrPages.bNoResize = false;
						ArrScreen = new DataBaseList();
						((DataBaseList)ArrScreen).GParent = this;
						break;
					case tScreen.MODIFYSETT_PAGE:
						if(bCompactForm) {
							ArrPages.bCenter      = true;
							ArrPages.bNoResize    = false;
							ArrPages.bReport      = true;
						}
						ArrScreen = new ModifySettings();
						((ModifySettings)ArrScreen).GParent = this;
						break;
					case tScreen.STARTTRAINING_PAGE:
						if(bCompactForm) {
							ArrPages.bCenter      = true;
							ArrPages.bNoResize    = false;
							ArrPages.bReport      = true;
						}
						ArrScreen = new StartTraining();
						((StartTraining)ArrScreen).GParent = this;
						break;
					case tScreen.SELECTSESSION_PAGE:
						ArrPages.bNoResize = false;
						ArrScreen = new SelectSession();
						((SelectSession)ArrScreen).GParent = this;
						break;
					// A temporary user gets the status bar back on entering training, using the
					// same bStatusBarEnabled value as the constructor.
					case tScreen.TRAINING_PAGE:
						if(bTemporaryUser) {
							bStatusBar = bStatusBarEnabled;
							RecalcLayout();
							BottomToolBar.Update();
							BottomToolBar.Invalidate();
						}
						// The pacer menu items and the left panel's pacer control are enabled again on
						// every entry to training; LockPacer disables them.
						UnLockPacer();
						ArrPages.bNoResize = false;
						ArrScreen = new Training();
						((Training)ArrScreen).GParent = this;
						break;
					case tScreen.PREVIEW_PAGE:
						// The home edition uses the SSH summary unless CSH.bDratemex is set.
						if((CSH.bStressSweeperHomeEdition) && (!CSH.bDratemex)) {
							ArrPages.bNoResize = false;
							ArrScreen = new SessionSummarySSH();
							((SessionSummarySSH)ArrScreen).bPreview = true;
							((SessionSummarySSH)ArrScreen).GParent = this;
						} else {
							ArrPages.bNoResize = false;
							ArrScreen = new SessionSummary();
							((SessionSummary)ArrScreen).bPreview = true;
							((SessionSummary)ArrScreen).GParent = this;
						}
						break;
					// REVIEW_PAGE2 and PREVIEW_PAGE2 share SessionSummary2 and differ only in
					// bPreview.
					case tScreen.REVIEW_PAGE2:
						ArrPages.bNoResize = false;
						ArrScreen = new SessionSummary2();
						((SessionSummary2)ArrScreen).GParent = this;
						break;
					case tScreen.PREVIEW_PAGE2:
						ArrPages.bNoResize = false;
						ArrScreen = new SessionSummary2();
						((SessionSummary2)ArrScreen).bPreview = true;
						((SessionSummary2)ArrScreen).GParent = this;
						break;
					// Same home-edition choice as PREVIEW_PAGE, here leaving bPreview unset on the
					// SSH summary and setting it false on the other summary.
					case tScreen.REVIEW_PAGE:
						if((CSH.bStressSweeperHomeEdition) && (!CSH.bDratemex)) {
							ArrPages.bNoResize = false;
							ArrScreen = new SessionSummarySSH();
							((SessionSummarySSH)ArrScreen).GParent = this;
						} else {
							ArrPages.bNoResize = false;
							ArrScreen = new SessionSummary();
							((SessionSummary)ArrScreen).bPreview = false;
							((SessionSummary)ArrScreen).GParent = this;
						}
						break;
					// Report-style pages set bReport on the page; VIEWHISTORY_PAGE does so only in
					// the home edition.
					case tScreen.VIEWHISTORY_PAGE:
						ArrPages.bNoResize = false;
						if(CSH.bStressSweeperHomeEdition) {
							ArrPages.bReport = true;
							ArrScreen = new ViewHistorySSH();
							((ViewHistorySSH)ArrScreen).GParent = this;
						} else {
							ArrScreen = new ViewHistory();
							((ViewHistory)ArrScreen).GParent = this;
						}
						break;
					case tScreen.REVIEWREPORT_PAGE:
						ArrPages.bNoResize = false;
						ArrPages.bReport = true;
						if(CSH.bStressSweeperHomeEdition) {
							ArrScreen = new SessionReportSSH();
							((SessionReportSSH)ArrScreen).GParent = this;
						} else {
							ArrScreen = new SessionReport();
							((SessionReport)ArrScreen).GParent = this;
						}
						break;
					case tScreen.VIEWHISTORYREPORT_PAGE:
						ArrPages.bNoResize = false;
						ArrPages.bReport = true;
						if(CSH.bStressSweeperHomeEdition) {
							ArrScreen = new ViewReportSSH();
							((ViewReportSSH)ArrScreen).GParent = this;
						} else {
							ArrScreen = new ViewReport();
							((ViewReport)ArrScreen).GParent = this;
						}
						break;
					case tScreen.VIEWHISTORY2_PAGE:
						ArrPages.bNoResize = false;
						ArrScreen = new ViewHistory2();
						((ViewHistory2)ArrScreen).GParent = this;
						break;
					case tScreen.SWITCHCLIENT_PAGE:
						ArrScreen = new SwitchClient();
						((SwitchClient)ArrScreen).GParent = this;
						break;
					case tScreen.PREVIEWREPORT_PAGE:
						ArrPages.bNoResize = false;
						ArrPages.bReport = true;
						if(CSH.bStressSweeperHomeEdition) {
							ArrScreen = new SessionReportSSH();
							((SessionReportSSH)ArrScreen).bPreview = true;
							((SessionReportSSH)ArrScreen).GParent = this;
						} else {
							ArrScreen = new SessionReport();
							((SessionReport)ArrScreen).bPreview = true;
							((SessionReport)ArrScreen).GParent = this;
						}
						break;
				}
				((Form)ArrScreen).Visible = false;
				((Form)ArrScreen).SuspendLayout();
				((Form)ArrScreen).TopLevel = false;
				((Form)ArrScreen).Parent = ArrPages;
				((Form)ArrScreen).Location = new System.Drawing.Point(0, CShift);
				((Form)ArrScreen).Name = Convert.ToString(i);
				((Form)ArrScreen).ResumeLayout(false);
				// Child is cleared and then set to the new screen, which must already be
				// non-top-level and parented to the page so Show draws it inside the page.
				ArrPages.Child = null;
				ArrPages.Child = (BaseForm)ArrScreen;
				this.Cursor  = Cursors.Default;
				((Form)ArrScreen).Visible = true;
				((Form)ArrScreen).Show();
				// Placed after Show, which under Mono scales the screen.
				ArrPages.SetForm();
			}
			catch(Exception e)
			{
				// Any exception while building or showing the screen ends the build here; the tab
				// control is still made visible below.
				e.ToString();
			}
			this.tabControl1.Visible = true;
		}
		/// <summary>
		/// Sets the appropriate left panel for the specific page.
		/// </summary>
		/// <param name="Page">The Current Screen.</param>
		/// <param name="ID">Maybe the ID of the current session or client.</param>
		private void SetLeftPanel(tScreen Page, int ID)
		{
			// Each case highlights the matching tool-bar button where there is one, switches the
			// left panel's content and rebuilds the menu bar; tScreen values without a case leave
			// both unchanged, and the panel is updated in every case.
			switch(Page)
			{
				case tScreen.DATABASE_PAGE:
					BottomToolBar.SetSelected(tCommands.ID_DATABASE, true);
					LeftPanel.SetDataBaseMenu();
					CreateDBMenu();
					break;
				case tScreen.USERS_PAGE:
					BottomToolBar.SetSelected(tCommands.ID_USERS, true);
					LeftPanel.SetUsersMenu();
					CreateUserMenu();
					break;
				case tScreen.CONFIG_PAGE:
						LeftPanel.Config();
					break;
				case tScreen.PRINTKEY_PAGE:
					LeftPanel.PrintKey();
					break;
				case tScreen.GETREMOTEDB_PAGE:
					LeftPanel.GetRemoteDatabase();
					break;
				case tScreen.UPDATEKEY_PAGE:
					LeftPanel.UpdateKey();
					break;
				case tScreen.GETKEY_PAGE:
					LeftPanel.GetAccessKey();
					break;
				case tScreen.EXPORT_PAGE:
					LeftPanel.SetExport(ID);
					break;
				case tScreen.PACER_MODEL:
					LeftPanel.PacerModel();
					break;
				case tScreen.USER_PAGE:
					LeftPanel.SetEditUser();
					CreateMenuPatient();
					break;
				case tScreen.MAIN_PAGE:
					CreateMenuMain();
					break;
				case tScreen.NEWPATIENT_PAGE:
					// Passes true only when no ID was given, as from SetPage(Page) or the
					// temporary-user path that found no record.
					LeftPanel.SetEditPatient(ID == 0);
					CreateMenuPatient();
					break;
				case tScreen.STARTMENU_PAGE:
					BottomToolBar.SetSelected(tCommands.ID_CLIENT, true);
					LeftPanel.SetMainMenu();
					CreateClient();
					break;
				case tScreen.MODIFYSETT_PAGE:
					LeftPanel.ModifySettings();
					CreateMenuStart();
					break;
				// The home edition highlights the Run button here, other builds the Sessions
				// button.
				case tScreen.STARTTRAINING_PAGE:
					if(CSH.bStressSweeperHomeEdition) {
						BottomToolBar.SetSelected(tCommands.ID_RUN_NEW, true);
					} else {
						BottomToolBar.SetSelected(tCommands.ID_SESSION, true);
					}
					LeftPanel.RunNewSession();
					CreateMenuStartTraining();
					break;
				case tScreen.SELECTSESSION_PAGE:
					BottomToolBar.SetSelected(tCommands.ID_SESSION, true);
					LeftPanel.SetSession();
					CreateMenuSession();
					break;
				case tScreen.TRAINING_PAGE:
					if(CSH.bStressSweeperHomeEdition) {
						BottomToolBar.SetSelected(tCommands.ID_RUN_NEW, true);
					}
					MainPacer.Set();
					// The first flag is true only when nTrainingLen is exactly 14400; the second
					// passes bShowPacer straight through.
					LeftPanel.Training(CSH.MainConfig.stSettings.nTrainingLen == 14400, CSH.MainConfig.stSettings.bShowPacer);
					CreateMenuTraining();
					break;
				case tScreen.PREVIEWREPORT_PAGE:
					LeftPanel.Preview(true);
					CreateMenuPreview();
					break;
				case tScreen.PREVIEW_PAGE2:
					BottomToolBar.SetSelected(tCommands.ID_SESSION, true);
					LeftPanel.Preview(false);
					CreateMenuPreview();
					break;
				case tScreen.PREVIEW_PAGE:
					BottomToolBar.SetSelected(tCommands.ID_SESSION, true);
					LeftPanel.Preview(false);
					CreateMenuPreview();
					break;
				// The three review pages differ only in the flags given to ViewSession: (true,
				// true, false) for the report, (false, false, false) for REVIEW_PAGE2 and (false,
				// true, true) for REVIEW_PAGE.
				case tScreen.REVIEWREPORT_PAGE:
					LeftPanel.ViewSession(ID, true, true, false);
					CreateMenuReview();
					break;
				case tScreen.REVIEW_PAGE2:
					LeftPanel.ViewSession(ID, false, false, false);
					CreateMenuReview();
					break;
				case tScreen.REVIEW_PAGE:
					LeftPanel.ViewSession(ID, false, true, true);
					CreateMenuReview();
					break;
				// With bNoGoBack set, SetNoGoBack hides the tool bar, left panel and menu;
				// otherwise the switch-client button is highlighted as usual. The menu builder
				// runs either way but does nothing once HideMenu has set bNoMenu.
				case tScreen.SWITCHCLIENT_PAGE:
					if(bNoGoBack) {
						SetNoGoBack();
					} else {
						BottomToolBar.SetSelected(tCommands.ID_SWITCH_CLIENT, true);
						LeftPanel.SwitchClient();
					}
					CreateMenuSwitchClient();
					break;
				case tScreen.VIEWHISTORYREPORT_PAGE:
					LeftPanel.ViewHistory(false);
					CreateMenuHistory();
					break;
				// VIEWHISTORY_PAGE and VIEWHISTORY2_PAGE share one panel mode and menu; the
				// history report page passes false instead.
				case tScreen.VIEWHISTORY_PAGE:
				case tScreen.VIEWHISTORY2_PAGE:
					LeftPanel.ViewHistory(true);
					CreateMenuHistory();
					break;
			}
			LeftPanel.Update();
		}
		/// <summary>
		/// This function opens a page.
		/// </summary>
		/// <param name="Ind">The index of the page to be opened.</param>
		/// <remarks>This calls the function <i>Open</i> on the Screen.</remarks>
		public void Open(int Ind)
		{
			// Ind is not used: the call goes to whatever screen ChangeService last built, by
			// looking up a public method named Open and invoking it with no arguments. A screen
			// without one is skipped, and any exception, including an ambiguous match among
			// overloads, is ignored.
			if(ArrScreen != null) {
				try {
					MethodInfo MI = ArrScreen.GetType().GetMethod("Open");
					if(MI != null) {
						MI.Invoke(ArrScreen, null);
					}
				}
				catch {
				}
			}
		}
		/// <summary>
		/// This function starts the page as well as passing a parameter. 
		/// </summary>
		/// <param name="Ind">The index of the page to be opened.</param>
		/// <param name="Par">The parameter to be passed.</param>
		/// <remarks>This calls the function <i>OpenPar</i> on the Screen.</remarks>
		public void OpenPar(int Ind, int Par)
		{
			// Same lookup for OpenPar, passing Par boxed as an int in a one-element array; Ind is
			// again not used.
			if(ArrScreen != null) {
				try {
					MethodInfo MI = ArrScreen.GetType().GetMethod("OpenPar");
					object[] mPar = new object[1];
					mPar[0] = Par;
					if(MI != null) {
						MI.Invoke(ArrScreen, mPar);
					}
				}
				catch {
				}
			}
		}
		/// <summary>
		/// This function closes a page.
		/// </summary>
		/// <param name="Ind">The page to close.</param>
		/// <returns>Returns the result of whether the page closed or not.</returns>
		/// <remarks>This calls the function <i>CloseForm</i> on the Screen.</remarks>
		public bool Close(int Ind)
		{
			// The default answer is true, so a screen without CloseForm, or one that throws, lets
			// navigation go on.
			bool bClose = true;
			if(ArrScreen != null) {
				try {
					MethodInfo MI = ArrScreen.GetType().GetMethod("CloseForm");
					object[] mPar = new object[1];
					// bClose goes in as the only argument; when CloseForm declares it ref or out,
					// reflection writes the screen's answer back into mPar[0]. A screen that sets
					// it false makes SetPage, SetPreviousPage and ChangeLanguage keep the current
					// page.
					mPar[0] = bClose;
					if(MI != null) {
						MI.Invoke(ArrScreen, mPar);
						bClose = (bool)mPar[0];
					}
				}
				catch {
				}
			}
			return bClose;
		}
		/// <summary>
		/// Closes the current page and opens the previous page.
		/// </summary>
		public void SetPreviousPage() 
		{
			// Only one step of history: PreviousPage and PreviousPageID are left as they are, so a
			// second call reopens the same page again.
			int OldSrv = CurrentSrv;
			if(Close(OldSrv))
			{
				// Panel and menu first, then the screen, then its Open or OpenPar, the same order
				// SetPage uses.
				SetLeftPanel((tScreen)PreviousPage, PreviousPageID);
				ChangeService(PreviousPage);
				CurrentPage = PreviousPage;
				CurrentID   = PreviousPageID;
				// An ID of 0 marks a page that was opened without a parameter, so Open is used;
				// otherwise OpenPar gets the saved ID.
				if(PreviousPageID == 0) {
					Open(PreviousPage);
				} else {
					OpenPar(PreviousPage, PreviousPageID);
				}
			}
		}
		/// <summary>
		/// Closes the current page and opens the specified page.
		/// </summary>
		public void SetPage(tScreen Page) 
		{
			// For a non-administrator home-edition user with a client selected, the start menu is
			// reopened through the overload that passes the client ID, so ChangeService builds
			// TraineeInfo and OpenPar receives the ID.
			if(Page == tScreen.STARTMENU_PAGE && UserInfo()) {
				SetPage(Page, (int)Current_Client.tClient.ClientID);
				return;
			}
			// Nothing changes when the current screen refuses to close; the history pair is
			// updated only after it agrees.
			if(Close(CurrentSrv)) 
			{
				PreviousPageID = CurrentID;
				PreviousPage   = CurrentSrv;

				// Displays the left panel for the given page.
				SetLeftPanel(Page, 0);
				// Sets up the page.
				ChangeService((int)Page);
				// Current Page.
				CurrentPage = (int)Page;
				// CurrentID 0 marks a page opened without a parameter, which SetPreviousPage
				// relies on to choose Open.
				CurrentID   = 0;
				// Calls the open page event.
				Open((int)Page);
			}

		}
		/// <summary>
		/// Closes the current page and opens the specified page.
		/// </summary>
		public void SetPage(tScreen Page, int ID) 
		{
			// Same sequence as SetPage(Page) without the start-menu redirect, passing ID to
			// SetLeftPanel and to the screen's OpenPar.
			if(Close(CurrentSrv)) 
			{
				PreviousPageID = CurrentID;
				PreviousPage   = CurrentSrv;

				// Displays the left panel for the given page.
				SetLeftPanel(Page, ID);
				// Sets up the page.
				ChangeService((int)Page);
				// Current Page.
				CurrentPage = (int)Page;
				CurrentID   = ID;
				// Calls the open page event.
				OpenPar((int)Page, ID);
			}
		}
		/// <summary>
		/// Recalculates the layout of the controls.
		/// </summary>
		protected override void OnResize(System.EventArgs e)
		{
			// Every resize, including the maximize at startup, repositions the bars, the left
			// panel and the tab control.
			base.OnResize(e);
			RecalcLayout();
		}
		/// <summary>
		/// Recalculates the layout of the controls.
		/// </summary>
		public void RecalcLayout() 
		{
			// Layout from the top: menu of height CShift, tool bar TBH high, then the left panel
			// beside the tab control, and the status bar STBH high at the bottom. Example with a
			// 960x692 client area, a 24-pixel menu, both bars and the full left bar in English:
			// the left panel sits at (0,74), 250 wide and 692-50-37-24 = 581 high; the tab control
			// sits at (250,50), 710 wide and 692-50-37 = 605 high.
			int PWidth = 0;
			int TBH = 50;
			int CShift = 0;
			if(MainMenuStrip != null)
				CShift = MainMenuStrip.Size.Height;

			int OS = 0;
			int TBHO = 0;

			// 700 pixels is the compact threshold: a 692-pixel client area counts as compact, 701
			// does not.
			if(this.ClientSize.Height <=  700)
			{
				bCompactForm = true;
			}
			else
			{
				bCompactForm = false;
			}
 
			if(StatusBar != null) {
				try {
					// OS is the height reserved for the status bar, 0 while it is hidden.
					if(bStatusBar) {
						StatusBar.Location = new System.Drawing.Point(0, this.ClientRectangle.Bottom - STBH);
						StatusBar.Size     = new System.Drawing.Size(Size.Width, STBH);
						StatusBar.Visible  = true;
						OS  = STBH;
					} else {
						StatusBar.Visible  = false;
					}
				} catch {
				}
			}
			
			if(LeftPanel != null) {
				int VSC = STBH;
				if(!bStatusBar)
					VSC = 0;

				// Without the tool bar TBH drops to 0, so the left panel moves up directly under
				// the menu.
				if(!bToolBar)
					TBH = 0;

				// The expanded panel shows its close control and hides its open control; the
				// collapsed 10-pixel strip does the opposite.
				if(bLeftBar) {
					PWidth = 250;
					// Any language other than English widens the panel from 250 to 300 pixels.
					if(CSH.MainConfig.ComSettings.Language != tLanguage.LANG_ENGLISH)
						PWidth = 300;
					LeftPanel.Location = new System.Drawing.Point(0, TBH + CShift);
					LeftPanel.Size     = new System.Drawing.Size(PWidth, this.ClientRectangle.Height - TBH - VSC - CShift);
					LeftPanel.Visible  = true;
					LeftPanel.mClose.Visible = true;
					LeftPanel.mOpen.Visible = false;
					LeftPanel.Invalidate();
					LeftPanel.Update();
				} else {
					PWidth = 10;
					LeftPanel.Location = new System.Drawing.Point(0, TBH + CShift);
					LeftPanel.Size     = new System.Drawing.Size(PWidth, this.ClientRectangle.Height - TBH - STBH - CShift);
					LeftPanel.mClose.Visible = false;
					LeftPanel.mOpen.Visible = true;
					LeftPanel.Invalidate();
					LeftPanel.Update();
				}
				// A hidden panel takes no width, so the tab control starts at x = 0.
				if(!LeftPanel.Visible)
					PWidth = 0;
			}
			if(BottomToolBar != null) {
				try {
					// TBHO is the tool bar height the tab control is offset by, 0 while the bar is
					// hidden.
					if(bToolBar) {
						BottomToolBar.Location = new System.Drawing.Point(0, CShift);
						BottomToolBar.Size     = new System.Drawing.Size(Size.Width, TBH);
						BottomToolBar.Visible  = true;
						TBHO = TBH;
					} else {
						BottomToolBar.Visible  = false;
					}
				} catch {
				}
			}
			if(tabControl1 != null) {
				try {
						// The tab control's y is TBHO alone; the menu height is added inside by
						// ChangeService, which offsets the page and the screen by CShift.
						tabControl1.Location = new System.Drawing.Point(PWidth, TBHO);
						tabControl1.Size = new System.Drawing.Size(this.ClientRectangle.Width - PWidth, this.ClientRectangle.Height - TBHO - OS);

						tabControl1.Update();
				} catch {
				}
			}
			// Repaints the whole form only when ST.ViewMenu() is true and the menu is enabled.
			if(ST.ViewMenu() && bEnableMenu) {
				this.Invalidate();
			}
		}


		/// <summary>
		/// Sends a command to the current dialogue/page.
		/// </summary>
		public void SendCommand(tCommands Command) 
		{
			// ID_MCOMPACT and ID_EDIT_ADMIN are handled here and, since none of the else-if
			// branches below matches them, are then also passed on to the current screen.
			if(Command == tCommands.ID_MCOMPACT)
				CompactDB();
			if(Command == tCommands.ID_EDIT_ADMIN) {
				Edit_Admin();
			}
			// ID_CONFIG has no return, so after CONFIG_PAGE opens the command is also forwarded to
			// the newly built config screen.
			if(Command == tCommands.ID_CONFIG) {
				SetPage(tScreen.CONFIG_PAGE);
			} else
			if(Command == tCommands.ID_LEFTPANEL_OPENCLOSE) {
				// Switches between the full and the collapsed left panel; nothing is forwarded.
				bLeftBar = !bLeftBar;
				RecalcLayout();
				return;
			} else
			if(Command == tCommands.ID_DATABASE) {
				SetPage(tScreen.DATABASE_PAGE);
				return;
			} else
			if(Command == tCommands.ID_USERS) {
				SetPage(tScreen.USERS_PAGE);
				return;
			} else
			if(Command == tCommands.ID_SESSION) {
				// The session list opens only with a client selected (ID above 0) and not for a
				// temporary user. A cloud client has no settings in a local database.
				bool IsSelected = (Current_Client.tClient.ClientID > 0);
				if(IsSelected && !bTemporaryUser) {
					SettingsDB.stSettings stSett = new SettingsDB.stSettings();
					if(!CSH.MainConfig.stSettings.bAWS)
						StartTraining.GetUserSettings(ref stSett);
					SetPage(tScreen.SELECTSESSION_PAGE);
				}
				return;
			} else
			if(Command == tCommands.ID_HELP) {
				HelpOnSite();
				return;
			} else
			if(Command == tCommands.ID_TEMPORARY_USER) {
				TemporaryUser();
				return;
			} else
			if(Command == tCommands.ID_CLIENT) {
				// BioBalance builds ignore the command until a client is selected; personal builds
				// send a temporary user to the switch-client page instead of the start menu.
				if(CSH.bBioBalance && !Current_Client.IsSelected())
					return;
				if(CSH.bPersonal && bTemporaryUser)
					SetPage(tScreen.SWITCHCLIENT_PAGE);
				else
					SetPage(tScreen.STARTMENU_PAGE);
				return;
			} else
			if(Command == tCommands.ID_RUN_NEW) {
				// Acts only with a client selected, CSH.MainConfig.stSettings.bAWS false and
				// CurrentPage not 5. If bit 0x20 of the client's settings Mask is clear and the
				// build is not personal, the start-training page opens first; otherwise training
				// starts directly. For example, a Mask of 0x21 goes straight to TRAINING_PAGE.
				bool IsSelected = Current_Client.IsSelected();
				if(IsSelected && !CSH.MainConfig.stSettings.bAWS && CurrentPage != 5) {
					SettingsDB.stSettings stSett = new SettingsDB.stSettings();
					StartTraining.GetUserSettings(ref stSett);
					if((stSett.Mask & 0x20) == 0 && !CSH.bPersonal)
						SetPage(tScreen.STARTTRAINING_PAGE);
					else
						SetPage(tScreen.TRAINING_PAGE);
				}
				return;
			} else
			if(Command == tCommands.ID_START_SESSION) {
				// Starting a session is ignored while bAWS is set.
				if(!CSH.MainConfig.stSettings.bAWS)
					SetPage(tScreen.TRAINING_PAGE);
				return;
			} else
			if(Command == tCommands.ID_SWITCH_CLIENT) {
				SetPage(tScreen.SWITCHCLIENT_PAGE);
				return;
			} else
			if(Command == tCommands.ID_EXIT) {
				// Exit closes the window only when the current screen agrees through CloseForm.
				if(Close(CurrentPage))
						CloseWindow();
				return;
			}
			// Every other command goes to the current screen's public SendCommand method. When the
			// screen has none, or its handler throws, the exception's message is shown in a
			// message box.
			if(ArrScreen != null) {
				try {
					MethodInfo M = ArrScreen.GetType().GetMethod("SendCommand");
					object[] mPar = new object[1];
					mPar[0] = Command;
					M.Invoke(ArrScreen, mPar);
				} catch(Exception e) {
					MessageBox.Show(e.Message);
				}
			}
		}
		/// <summary>
		/// Sets up the tool bar for the current mode.
		/// </summary>
		public void SetToolBar() 
		{
			// Buttons are rebuilt from scratch in a fixed order, each with an image list, caption,
			// command and pixel width. Example: a home-edition non-administrator, not temporary
			// and not personal, gets Client, Run, Sessions, Help and Exit; a non-home
			// administrator gets Client, Sessions, Databases, Administrators, Switch client and
			// Exit.
			if(BottomToolBar != null) {
				BottomToolBar.Clear();
				if(CSH.bStressSweeperHomeEdition) {
					BottomToolBar.AddElement(Clients.Images, StringRS.GetString(StringID.ID_STRING62), tCommands.ID_CLIENT, 180);
					if(!bAdmin || bUserDataAccess)
						BottomToolBar.AddElement(TraininigIms.Images, StringRS.GetString(StringID.ID_STRING74), tCommands.ID_RUN_NEW, 180);
				} else {
					BottomToolBar.AddElement(Clients.Images, StringRS.GetString(StringID.ID_STRING62), tCommands.ID_CLIENT, 180);
				}

				// Sessions is left out for temporary users, and in the home edition for an
				// administrator without data access.
				if(!bAdmin || bUserDataAccess || !CSH.bStressSweeperHomeEdition) {
					if(!bTemporaryUser)
						BottomToolBar.AddElement(Sessions.Images, StringRS.GetString(StringID.ID_STRING63), tCommands.ID_SESSION, 137);
				}
				if(bAdmin && !CSH.bStressSweeperHomeEdition) {
					BottomToolBar.AddElement(Databases.Images, StringRS.GetString(StringID.ID_STRING225), tCommands.ID_DATABASE, 147);
					BottomToolBar.AddElement(Administrator.Images, StringRS.GetString(StringID.ID_STRING226), tCommands.ID_USERS, 188);
				}
				if(!CSH.bStressSweeperHomeEdition) 
					BottomToolBar.AddElement(SwitchClients.Images, StringRS.GetString(StringID.ID_STRING64), tCommands.ID_SWITCH_CLIENT, 240);
				if(CSH.bStressSweeperHomeEdition && !CSH.bPersonal)
					BottomToolBar.AddElement(HelpIms.Images, StringRS.GetString(StringID.ID_STRING381), tCommands.ID_HELP, 141);
				BottomToolBar.AddElement(LogOuts.Images, StringRS.GetString(StringID.ID_STRING65), tCommands.ID_EXIT, 132);
			}
		}

		private void LeftPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
		/// <summary>
		/// Calls Draws.GTC, then creates and at once disposes a 14-pixel Verdana font through
		/// FontManager; any exception is ignored.
		/// </summary>
		public void ClearFont() {
			try {
				Draws.GTC();
				using(Font f = FontManager.CreateFont("Verdana", 14, FontStyle.Regular, GraphicsUnit.Pixel, 0xcc)) {
				}
			}
			catch {
			}
		}
		/// <summary>
		/// Modal dialog: OpenDlg before ShowDialog and CloseDlg after it, then Dispose; any
		/// exception is ignored.
		/// </summary>
		public void ScoreAudioDlg() {
			try {
				Draws.GTC();
				ScoreAudio dialog = new ScoreAudio();
				dialog.OpenDlg();
				dialog.ShowDialog();
				dialog.CloseDlg();
				dialog.Dispose();
			}
			catch {
			}
		}
		/// <summary>
		/// Same pattern as ScoreAudioDlg, without a CloseDlg call.
		/// </summary>
		public void PacerAudioDlg() {
			try {
				Draws.GTC();
				PacerAudio dialog = new PacerAudio();
				dialog.OpenDlg();
				dialog.ShowDialog();
				dialog.Dispose();
			}
			catch {
			}
		}
		/// <summary>
		/// Command to move the client menu.
		/// </summary>
		private void Client_Click(System.Object sender,System.EventArgs E)
		{
			// The Mode menu items route through SendCommand, so the menu and the tool bar share
			// one navigation path.
			SendCommand(tCommands.ID_CLIENT);
		}
		/// <summary>
		/// Command to move the session menu.
		/// </summary>
		private void Session_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_SESSION);
		}
		/// <summary>
		/// Command to move the database menu.
		/// </summary>
		private void Database_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_DATABASE);
		}
		/// <summary>
		/// Command to switch the client.
		/// </summary>
		private void SwitchClient_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_SWITCH_CLIENT);
		}
		/// <summary>
		/// Command to toggle the controls on and off.
		/// </summary>
		private void ToggleControl_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_LEFTPANEL_OPENCLOSE);
		}
		/// <summary>
		/// Command to save the configuration information.
		/// </summary>
		private void SaveAs_Click(System.Object sender,System.EventArgs E)
		{
			// SaveAs, DontSave and ResetDefaults are forwarded to the current screen, which
			// decides what saving or resetting means there.
			SendCommand(tCommands.ID_SAVE_AS_DEFAULTS);
		}
		/// <summary>
		/// Command to close the configuration information and setup.
		/// </summary>
		private void DontSave_Click(System.Object sender,System.EventArgs E)
		{
			// DontSave and DiscardPatient both send ID_DISCARD; the current screen decides what is
			// discarded.
			SendCommand(tCommands.ID_DISCARD);
		}
		/// <summary>
		/// Command to create the default setup.
		/// </summary>
		private void ResetDefaults_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_RESET_DEFAULTS);
		}
		private void Pacer_Click(System.Object sender,System.EventArgs E)
		{

		}
		private void HelpOnSite() {
			// SiteName is trimmed in place in ST. The home edition opens it only when non-empty;
			// other builds open ST.UserManual without such a check.
			ST.SiteName = ST.SiteName.Trim();
			if(CSH.bStressSweeperHomeEdition && ST.SiteName.Length > 0) {
				Draws.Internet(ST.SiteName);
			}
			if(!CSH.bStressSweeperHomeEdition) {
				Draws.Internet(ST.UserManual);
			}
		}
		private void Help_Click(System.Object sender,System.EventArgs E)
		{
		}
		/// <summary>
		/// Opens the StressSweeper web site.
		/// </summary>
		private void WebSite_Click(System.Object sender,System.EventArgs E)
		{
			// Opens ST.SiteName as stored, with no trim or empty check.
			Draws.Internet(ST.SiteName);
		}
		/// <summary>
		/// Opens the Edit Patient dialogue.
		/// </summary>
		private void Edit_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_EDIT_PATIENT);
		}
		/// <summary>
		/// Selects the first client.
		/// </summary>
		private void SelClient_Click(System.Object sender,System.EventArgs E)
		{
			// SelClient and SelSession both send ID_SELECT_FIRST to the current screen.
			SendCommand(tCommands.ID_SELECT_FIRST);
		}
		private void CreateModeMenu() {
			// Three layouts: a non-home administrator also gets Database and Administrators;
			// otherwise Session is included unless this is a home build without data access. For
			// example, a home administrator without data access gets Client, Switch client, the
			// separator and Exit.
			ModeMenu.DropDownItems.Clear();
			if(bAdmin && !CSH.bStressSweeperHomeEdition) {
				ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, Session, Database, Administrators, SwitchClient, Divider2, Exit});
			} else {
				if(bUserDataAccess || !CSH.bStressSweeperHomeEdition)
					ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, Session, SwitchClient, Divider2, Exit});
				else
					ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, SwitchClient, Divider2, Exit});
			}
		}
		/// <summary>
		/// Sets up the command menu for the start page.
		/// </summary>
		private void CreateMenuStart() {
			// The page builders share one shape: stop while bNoMenu is set, clear the bar, add the
			// top items for the page, then clear and refill the drop-downs it uses.
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewMenu, CommandMenu, Languages, HelpMenu});
			ViewMenu.DropDownItems.Clear();
			ViewMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
			CreateModeMenu();
			CommandMenu.DropDownItems.Clear();
			CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {SaveAs, DontSave, ResetDefaults});
			Invalidate();
		}
		/// <summary>
		/// Sets up the command menu for the start training page.
		/// </summary>
		private void CreateMenuStartTraining() {
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewMenu, CommandMenu, Languages, HelpMenu});
			ViewMenu.DropDownItems.Clear();
			ViewMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
			CreateModeMenu();
			CommandMenu.DropDownItems.Clear();
			// StartSession sends ID_START_SESSION, which SendCommand turns into TRAINING_PAGE when
			// bAWS is false.
			CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {StartSession, ResetDefaults, SaveAs});
			Invalidate();
		}
		/// <summary>
		/// Sets up the command menu for the browse history page.
		/// </summary>
		private void CreateMenuHistory() {
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			// Home builds leave SelectProgress off the bar and PR_ScoreBands out of the View
			// drop-down.
			if(CSH.bStressSweeperHomeEdition) {
				mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewProgress, CommandsProgress, Languages, HelpMenu});
				ViewProgress.DropDownItems.Clear();
				ViewProgress.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, PR_HRRegPW, PrintReport});
			} else {
				mainMenu1.Items.Clear();
				mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, SelectProgress, ViewProgress, CommandsProgress, Languages, HelpMenu});
				ViewProgress.DropDownItems.Clear();
				ViewProgress.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, PR_HRRegPW, PR_ScoreBands, PrintReport});
			}
			CommandsProgress.DropDownItems.Clear();
			CommandsProgress.DropDownItems.AddRange (new ToolStripMenuItem[] {Print});
			CreateModeMenu();
		}
		private void CreateUserMenu()
		{
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewMenu, CommandMenu, Languages, HelpMenu});
			ViewMenu.DropDownItems.Clear();
			ViewMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
			ModeMenu.DropDownItems.Clear();
			CommandMenu.DropDownItems.Clear();
			// Both branches give the same command list; only the mode menu differs by bAdmin and
			// edition.
			if(bAdmin && !CSH.bStressSweeperHomeEdition) {
				ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, Session, Database, Administrators, SwitchClient, Divider2, Exit});
				CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {CreateNew, Edit, Delete});
			} else {
				ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, Session, SwitchClient, Divider2, Exit});
				CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {CreateNew, Edit, Delete});
			}
		}
		/// <summary>
		/// Sets up the command menu for the database page.
		/// </summary>
		private void CreateDBMenu()
		{
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewMenu, CommandMenu, Languages, HelpMenu});
			ViewMenu.DropDownItems.Clear();
			ViewMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
			ModeMenu.DropDownItems.Clear();
			CommandMenu.DropDownItems.Clear();
			// Non-home administrators also get CreateNew and MOpen; everyone else keeps rename,
			// backup, restore, compact and delete.
			if(bAdmin && !CSH.bStressSweeperHomeEdition) {
				ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, Session, Database, Administrators, SwitchClient, Divider2, Exit});
				CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {CreateNew, MOpen, Rename, Backup, Restore, Compact, Delete});
			} else {
				ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, Session, SwitchClient, Divider2, Exit});
				CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {Rename, Backup, Restore, Compact, Delete});
			}
		}
		/// <summary>
		/// Sets up the command menu for the session page.
		/// </summary>
		private void CreateMenuSession()
		{
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			if(CSH.bStressSweeperHomeEdition) {
				mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewMenu, CommandMenu, Languages, HelpMenu});
			} else {
				mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewMenu, CommandMenu, Languages, HelpMenu});
			}
			ViewMenu.DropDownItems.Clear();
			ViewMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
			ModeMenu.DropDownItems.Clear();
			CommandMenu.DropDownItems.Clear();
			// Only non-home administrators get Export among the session commands.
			if(bAdmin && !CSH.bStressSweeperHomeEdition) {
				ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, Session, Database, Administrators, SwitchClient, Divider2, Exit});
				CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {RunSession, ViewSelected, ViewHistory, Delete, Export, SelectAll});
			} else {
				ModeMenu.DropDownItems.AddRange (new ToolStripItem[] {Client, Session, SwitchClient, Divider2, Exit});
				CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {RunSession, ViewSelected, ViewHistory, Delete, SelectAll});
			}
		}
		/// <summary>
		/// Sets up the command menu for the online session page.
		/// </summary>
		private void CreateMenuTraining()
		{
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			CommandsOnline.DropDownItems.Clear();
			CommandsOnline.DropDownItems.AddRange (new ToolStripMenuItem[] {StartRecord, RestartSession, StopSession, AbortSession, PacerAudio, ScoreAudio, PacerIncr, PacerDecr});
			// The training bar has no Languages menu, and the View drop-down depends on flags
			// checked in the order bHomeEdition, then bStressSweeperHomeEdition.
			mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewOnline, CommandsOnline, HelpMenu});
			ViewOnline.DropDownItems.Clear();
			if(CSH.bHomeEdition) {
				ViewOnline.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, ViewScore, ViewBands});
			} else if(CSH.bStressSweeperHomeEdition) {
				ViewOnline.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
			} else {
				ViewOnline.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, ViewScore, ViewSpectrum, ViewBands});
			}
			CreateModeMenu();
			// StopSession starts disabled each time the training menu is built.
			StopSession.Enabled = false;
		}
		/// <summary>
		/// Sets up the command menu for the preview page.
		/// </summary>
		private void CreateMenuPreview()
		{
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			ViewPreview.DropDownItems.Clear();
			CommandsPreview.DropDownItems.Clear();
			// Preview commands: Print, save, discard and start new, all forwarded to the preview
			// screen through SendCommand.
			CommandsPreview.DropDownItems.AddRange (new ToolStripMenuItem[] {Print, SaveSession, DontSaveSession, StartNewSession});
			if(CSH.bStressSweeperHomeEdition) {
				if(CSH.bBioBalance) {
					ViewPreview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
				} else {
					ViewPreview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, SessionSummary, PrintReport});
				}
				mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewPreview, CommandsPreview, Languages, HelpMenu});
			} else {
				ViewPreview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, SessionSummary, PrintReport, HRScore});
				mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewPreview, CommandsPreview, Languages, HelpMenu});
			}
			CreateModeMenu();
		}
		private void CreateMenuReview()
		{
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			ViewReview.DropDownItems.Clear();
			CommandsReview.DropDownItems.Clear();
			// Review pages offer only Print as a command; the View items follow the same edition
			// rules as the preview menu.
			CommandsReview.DropDownItems.AddRange (new ToolStripMenuItem[] {Print});
			if(CSH.bStressSweeperHomeEdition) {
				if(CSH.bBioBalance) {
					ViewReview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
				} else {
					ViewReview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, SessionSummary, PrintReport});
				}
				mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewReview, CommandsReview, Languages, HelpMenu});
			} else {
				ViewReview.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl, SessionSummary, PrintReport, HRScore});
				mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewReview, CommandsReview, Languages, HelpMenu});
			}
			CreateModeMenu();
		}
		private void CreateMenuSwitchClient()
		{
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			// The switch-client bar has no View or Command menu.
			mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, Languages, HelpMenu});
			CreateModeMenu();
		}

		private void CreateMenuMain()
		{
			if(bNoMenu)
				return;
			// The main page bar has only Mode, Languages and Help, with Exit as the only mode
			// item; CommandMenu is refilled although it is not on this bar.
			mainMenu1.Items.Clear();
			mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, Languages, HelpMenu});
			ModeMenu.DropDownItems.Clear();
			ModeMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {Exit});
			CommandMenu.DropDownItems.Clear();
			CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {Edit});
		}
		/// <summary>
		/// Sets up the command menu for the Patient.
		/// </summary>
		private void CreateMenuPatient()
		{
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewMenu, CommandMenu, Languages, HelpMenu});
			ViewMenu.DropDownItems.Clear();
			ViewMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
			CreateModeMenu();
			CommandMenu.DropDownItems.Clear();
			// BioBalance builds leave out ChangeUserID and ChangePW.
			if(CSH.bBioBalance) {
				CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {SavePatient, DiscardPatient, ClearPatient});
			} else {
				CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {SavePatient, DiscardPatient, ClearPatient, ChangeUserID, ChangePW});
			}
		}
		/// <summary>
		/// Sets up the command menu for the Client.
		/// </summary>
		private void CreateClient()
		{
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewMenu, CommandMenu, Languages, HelpMenu});
			ViewMenu.DropDownItems.Clear();
			ViewMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
			CreateModeMenu();
			CommandMenu.DropDownItems.Clear();
			// Commands by role: home administrators with data access get the full list with
			// EditAdmin, ConfigMenu and the HE backup, restore and compact items between
			// separators; without data access CreateNew, Edit and Settings are left out; non-home
			// administrators get five client items; non-administrators only Edit and Settings.
			if(bAdmin) {
				if(CSH.bStressSweeperHomeEdition) {
					if(bUserDataAccess) {
						CommandMenu.DropDownItems.AddRange (new ToolStripItem[] {CreateNew, Edit, Delete, Settings, SelectAll, Divider, EditAdmin, ConfigMenu, Divider2, BackupHE, RestoreHE, CompactHE});
					} else {
						CommandMenu.DropDownItems.AddRange (new ToolStripItem[] {Delete, SelectAll, Divider, EditAdmin, ConfigMenu, Divider2, BackupHE, RestoreHE, CompactHE});
					}
				} else {
					CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {CreateNew, Edit, Delete, Settings, SelectAll});
				}
			} else {
				CommandMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {Edit, Settings});
			}
		}
		/// <summary>
		/// Sets up the command menu for the session page.
		/// </summary>
		private void CreateSession()
		{
			// Puts Mode, View, Command, Languages and Help on the bar with only ToggleControl
			// under View; CommandMenu keeps whatever items it already had.
			if(bNoMenu)
				return;
			mainMenu1.Items.Clear();
			mainMenu1.Items.AddRange (new ToolStripItem[] {ModeMenu, ViewMenu, CommandMenu, Languages, HelpMenu});
			ViewMenu.DropDownItems.Clear();
			ViewMenu.DropDownItems.AddRange (new ToolStripMenuItem[] {ToggleControl});
			CreateModeMenu();
		}
		private void SavePatient_Click(System.Object sender,System.EventArgs E)
		{
			// SavePatient and SaveSession both send ID_SAVE; its effect depends on the current
			// screen.
			SendCommand(tCommands.ID_SAVE);
		}
		private void DiscardPatient_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_DISCARD);
		}
		private void ClearPatient_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_CLEAR);
		}
		private void ChangeUserID_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_CHANGE_USER_ID);
		}
		private void ChangePW_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_CHANGE_PASSWORD);
		}
		private void RunSession_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_RUN_NEW);
		}
		private void ViewSelected_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_VIEW_SELECTED);
		}
		private void ViewHistory_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_VIEW_HISTORY);
		}
		private void SelSession_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_SELECT_FIRST);
		}
        // Set of checks performed in the Client (Splash) Dialogue at client startup. 
		public static bool SCheckAllTables()
		{
			// Upgrades the database files, checks every table, loads the configuration and clears
			// GIF files from the current directory. Returns true if any CheckTable call returned
			// true.
			DataBaseType.UpgradeAllDataBasesToSQLCompct40();
			bool created = false;
			// A failure to read the language database is ignored and the checks go on.
			try {
				Util.ReadLanguageDB();
			} catch {
			}

			UserDB UE = new UserDB();
			if(UE.CheckTable())
				created = true;
			// UserDB and PacerSndDB get FirstFill after their check, whether or not the table was
			// just created.
			UE.FirstFill();

			ScoreSndDB SS = new ScoreSndDB();
			if(SS.CheckTable())
				created = true;

			ConfigDB CD = new ConfigDB();
			if(CD.CheckTable())
				created = true;

			// OpenConfig runs once the ConfigDB table has been checked, since it reads the
			// configuration rows from it.
			OpenConfig();

			PacerSndDB PS = new PacerSndDB();
			if(PS.CheckTable())
				created = true;
			PS.FirstFill();

			ClientDB CLTD = new ClientDB();
			if(CLTD.CheckTable())
				created = true;

			DataDB DD = new DataDB();
			if(DD.CheckTable())
				created = true;

			SettingsDB SS1 = new SettingsDB();
			if(SS1.CheckTable())
				created = true;

			EventDB ED = new EventDB();
			if(ED.CheckTable())
				created = true;

			PeriodDB PDB = new PeriodDB();
			if(PDB.CheckTable())
				created = true;


			// Every *.gif file in the process's current directory is deleted; any I/O error stops
			// the loop without a message and the result is still returned.
			try {
				string D = Directory.GetCurrentDirectory();
				String Stm="*.gif";
				string [] fileEntries = Directory.GetFiles(D, Stm);
				// GetLongLength(0) is the array's length, so j covers every file found.
				for(int j = 0; j < fileEntries.GetLongLength(0); j++)
					File.Delete(fileEntries[j]);
			}
			catch {
			}
			return created;
		}
		public bool CheckAllTables()
		{
			// Same check with the wait cursor shown on this form while it runs.
			Cursor = Cursors.WaitCursor;
			bool created = SCheckAllTables();
			Cursor = Cursors.Default;
			return created;
		}
		/// <summary>
		/// This function makes sure the windows title contains all the privilege data that the current logon has.
		/// </summary>
		public void UpdateTitle() {
			// The title is rebuilt from scratch: base text, database name, client name or *** when
			// blank, then the administrator name and role tag when bAdmin is set. For example,
			// DB_Name C:\data\main.sdf with a blank client name gives the base text followed by -
			// main.sdf - ***.
			Text = StringRS.GetString(StringID.ID_STRING1);
			string UN = Current_Client.tClient.GetName();
			string AN = Current_User.tClient.GetName();
			string DBName = CSH.MainConfig.stSettings.DB_Name;
			// UserName keeps the untrimmed client name.
			UserName = UN;
			// Only the part after the last backslash is shown; a name with no backslash adds
			// nothing to the title.
			if(!CSH.MainConfig.stSettings.bAWS) {
				int Pos = DBName.LastIndexOf("\\");
				if(Pos >= 0) {
					DBName = DBName.Substring(Pos+1);
					DBName = DBName.Trim();
					if(DBName.Length > 0) {
						Text = Text + " - ";
						Text = Text + DBName;
					}
				}
			} else {
				DBName = "AWS remote database";
				Text = Text + " - ";
				Text = Text + DBName;
			}
			UN = UN.Trim();
			if(UN.Length > 0) {
				Text = Text + " - ";
				Text = Text + UN;
			} else {
				Text = Text + " - ";
				Text = Text + "***";
			}
			// The administrator part appears only when the name is not blank.
			if(bAdmin) {
				AN = AN.Trim();
				if(AN.Length > 0) {
					Text = Text + " - ";
					Text = Text + AN;
					Text = Text + " (" + StringRS.GetString(StringID.ID_STRING228) + ")";
				}
			}

			if(bAdmin) {
				SendEmail =  Current_User.tClient.SEmail;
			} else {
				SendEmail =  Current_Client.tClient.SEmail;
			}

		}
		/// <summary>
		/// This function changes the state of the left panel.  Whether it is displayed or not
		/// depends on whether or not an administor is signed on.
		/// </summary>
		/// <param name="bAdm">If True the left panel is displayed - otherwise only the current user
		/// is displayed.</param>
		public void SetAdmin(bool bAdm, bool bDataAccess) {
			// Flags first, then the tool bar and title that read them.
			bUserDataAccess = bDataAccess;
			bAdmin = bAdm;
			SetToolBar();
			UpdateTitle();
		}

		public void AboutHT()
		{
			// Modal About dialog, disposed after it closes.
			About dialog = new About();
			dialog.ShowDialog();
			dialog.Dispose();
		}
		private void SessionSummary_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_SESSION_SUMMARY);
		}
		private void PrintReport_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_PRINTABLE_REPORT);
		}
		private void HRScore_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_HR_SCORE_GRAPHS);
		}
		private void Print_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_PRINT_REPORT);
		}
		private void CreateNew_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_CREATE_NEW_PATIENT);
		}
		private void Delete_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_DELETE_PATIENT);
		}
		private void Settings_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_SETTINGS_PATIENT);
		}
		private void SelectAll_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_SELECT_ALL);
		}
		private void Open_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_OPEN);
		}
		private void Export_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_EXPORT_SESSION);
		}
		private void Rename_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_RENAME);
		}
		private void Backup_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_BACKUP);
		}
		private void Restore_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_RESTORE);
		}
		private void Compact_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_COMPACT);
		}
		public void ChangeLanguage() {
			// Commands
			tScreen CurPage = (tScreen)CurrentPage;
			// Closes and rebuilds the current page with its current ID so its texts come out in
			// the new language; OpenPar is used here even when the ID is 0.
			int ID = CurrentID;
			if(Close(CurrentSrv))
			{
				SetLeftPanel(CurPage, ID);
				ChangeService((int)CurPage);
				OpenPar((int)CurPage, ID);
			}
			// Tool-bar captions and menu texts are refreshed whether or not the screen agreed to
			// close.
			SetToolBar();
			UpdateMenu();
		}
		private void English_Click(System.Object sender,System.EventArgs E)
		{
			// The language is stored in the shared configuration first; ChangeLanguage then
			// fetches every text again from StringRS.
			CSH.MainConfig.ComSettings.Language = tLanguage.LANG_ENGLISH;
			ChangeLanguage();
		}
		private void French_Click(System.Object sender,System.EventArgs E)
		{
			CSH.MainConfig.ComSettings.Language = tLanguage.LANG_FRENCH;
			ChangeLanguage();
		}
		private void Spain_Click(System.Object sender,System.EventArgs E)
		{
			CSH.MainConfig.ComSettings.Language = tLanguage.LANG_SPAIN;
			ChangeLanguage();
		}
		/// <summary>
		/// Updates the menu based on a new language.
		/// </summary>
		private void UpdateMenu()
		{
			// Fetches the item captions from StringRS again; skipped entirely while bNoMenu is
			// set.
			if(bNoMenu)
				return;
			// Left Panel.
			PRGraph1.Text = StringRS.GetString(StringID.ID_STRING3);
			PRGraph2.Text = StringRS.GetString(StringID.ID_STRING4);
			PRGraph3.Text = StringRS.GetString(StringID.ID_STRING5);
			PRGraph4.Text = StringRS.GetString(StringID.ID_STRING6);
			if(CSH.bStressSweeperHomeEdition) {
				PR_HRRegPW.Text = StringRS.GetString(StringID.ID_STRING355);
			} else {
				PR_HRRegPW.Text = StringRS.GetString(StringID.ID_STRING7);
			}
			PR_ScoreBands.Text = StringRS.GetString(StringID.ID_STRING6);
			GoBack.Text = StringRS.GetString(StringID.ID_STRING8);
			SelectOnline.Text = StringRS.GetString(StringID.ID_STRING9);
			SelectPreview.Text = StringRS.GetString(StringID.ID_STRING9);
			SelectReview.Text = StringRS.GetString(StringID.ID_STRING9);
			SelectProgress.Text = StringRS.GetString(StringID.ID_STRING9);
			ViewOnline.Text = StringRS.GetString(StringID.ID_STRING10);
			ViewPreview.Text = StringRS.GetString(StringID.ID_STRING10);
			ViewReview.Text = StringRS.GetString(StringID.ID_STRING10);
			ViewProgress.Text = StringRS.GetString(StringID.ID_STRING10);
			CommandsOnline.Text = StringRS.GetString(StringID.ID_STRING11);
			CommandsPreview.Text = StringRS.GetString(StringID.ID_STRING11);
			CommandsReview.Text = StringRS.GetString(StringID.ID_STRING11);
			CommandsProgress.Text = StringRS.GetString(StringID.ID_STRING11);

			HRGraph1.Text = StringRS.GetString(StringID.ID_STRING12);
			HRGraph2.Text = StringRS.GetString(StringID.ID_STRING13);
			HRGraph3.Text = StringRS.GetString(StringID.ID_STRING14);
			HRGraph4.Text = StringRS.GetString(StringID.ID_STRING6);
			Comments.Text = StringRS.GetString(StringID.ID_STRING15);
			PRGraph1.Text = StringRS.GetString(StringID.ID_STRING3);
			PRGraph2.Text = StringRS.GetString(StringID.ID_STRING4);
			PRGraph3.Text = StringRS.GetString(StringID.ID_STRING5);
			PRGraph4.Text = StringRS.GetString(StringID.ID_STRING5);
			ViewScore.Text = StringRS.GetString(StringID.ID_STRING14);
			ViewSpectrum.Text = StringRS.GetString(StringID.ID_STRING17);
			ViewBands.Text = StringRS.GetString(StringID.ID_STRING6);

			SessionSummary.Text = StringRS.GetString(StringID.ID_STRING18);
			PrintReport.Text = StringRS.GetString(StringID.ID_STRING19);
			Print.Text = StringRS.GetString(StringID.ID_STRING96);
			HRScore.Text = StringRS.GetString(StringID.ID_STRING20);
			CreateNew.Text = StringRS.GetString(StringID.ID_STRING284);
			Delete.Text = StringRS.GetString(StringID.ID_STRING285);
			Settings.Text = StringRS.GetString(StringID.ID_STRING286);
			SelectAll.Text = StringRS.GetString(StringID.ID_STRING287);
			MOpen.Text = StringRS.GetString(StringID.ID_STRING288);
			Export.Text = StringRS.GetString(StringID.ID_STRING289);
			Rename.Text = StringRS.GetString(StringID.ID_STRING290);
			Backup.Text = StringRS.GetString(StringID.ID_STRING291);
			Restore.Text = StringRS.GetString(StringID.ID_STRING292);
			Compact.Text = StringRS.GetString(StringID.ID_STRING293);
			StartRecord.Text = StringRS.GetString(StringID.ID_STRING21);
			RestartSession.Text = StringRS.GetString(StringID.ID_STRING22);
			AbortSession.Text = StringRS.GetString(StringID.ID_STRING23);
			PacerAudio.Text = StringRS.GetString(StringID.ID_STRING24);
			ScoreAudio.Text = StringRS.GetString(StringID.ID_STRING25);
			PacerIncr.Text = StringRS.GetString(StringID.ID_STRING26);
			PacerDecr.Text = StringRS.GetString(StringID.ID_STRING27);
			mAutoScale.Text = StringRS.GetString(StringID.ID_STRING28);
			YScaleIncr.Text = StringRS.GetString(StringID.ID_STRING29);
			YScaleDecr.Text = StringRS.GetString(StringID.ID_STRING30);
			XScaleIncr.Text = StringRS.GetString(StringID.ID_STRING31);
			XScaleDecr.Text = StringRS.GetString(StringID.ID_STRING32);
			Zoom.Text = StringRS.GetString(StringID.ID_STRING33);
			SaveSession.Text = StringRS.GetString(StringID.ID_STRING34);
			DontSaveSession.Text = StringRS.GetString(StringID.ID_STRING35);
			StartNewSession.Text = StringRS.GetString(StringID.ID_STRING36);
			PrintView.Text = StringRS.GetString(StringID.ID_STRING37);
			SelSession.Text = StringRS.GetString(StringID.ID_STRING9);
			RunSession.Text = StringRS.GetString(StringID.ID_STRING40);
			ViewSelected.Text = StringRS.GetString(StringID.ID_STRING41);
			ViewHistory.Text = StringRS.GetString(StringID.ID_STRING42);
			SavePatient.Text = StringRS.GetString(StringID.ID_STRING34);
			DiscardPatient.Text = StringRS.GetString(StringID.ID_STRING43);
			ClearPatient.Text = StringRS.GetString(StringID.ID_STRING44);
			ChangeUserID.Text = StringRS.GetString(StringID.ID_STRING45);
			ChangePW.Text = StringRS.GetString(StringID.ID_STRING46);

			// Menus
			SelectMenu.Text = StringRS.GetString(StringID.ID_STRING9);
			CommandMenu2.Text = StringRS.GetString(StringID.ID_STRING47);
			ModeMenu.Text = StringRS.GetString(StringID.ID_STRING48);
			HelpMenu.Text = StringRS.GetString(StringID.ID_STRING49);
			ViewMenu.Text = StringRS.GetString(StringID.ID_STRING10);
			CommandMenu.Text = StringRS.GetString(StringID.ID_STRING11);
			Help.Text = StringRS.GetString(StringID.ID_STRING50);
			WebSite.Text = StringRS.GetString(StringID.ID_STRING51);
			About.Text = About.Text = StringRS.GetString(StringID.ID_STRING52) + StringRS.GetString(StringID.ID_STRING1);
			Edit.Text = StringRS.GetString(StringID.ID_STRING53);
			// Edit is the only item whose icon is refreshed as well.
			Edit.ListPtr = LeftPanel.GetImages(StringID.ID_STRING53);
			SelClient.Text = StringRS.GetString(StringID.ID_STRING9);
			Exit.Text = StringRS.GetString(StringID.ID_STRING55);
			Divider.Text = "W";
			Divider2.Text = "W";

			// Modes.
			Client.Text = StringRS.GetString(StringID.ID_STRING54);
			Session.Text = StringRS.GetString(StringID.ID_STRING39);
			Database.Text = StringRS.GetString(StringID.ID_STRING56);
			SwitchClient.Text = StringRS.GetString(StringID.ID_STRING57);
			ToggleControl.Text = StringRS.GetString(StringID.ID_STRING58);
			SaveAs.Text = StringRS.GetString(StringID.ID_STRING59);
			DontSave.Text = StringRS.GetString(StringID.ID_STRING35);
			ResetDefaults.Text = StringRS.GetString(StringID.ID_STRING60);
			Pacer.Text = StringRS.GetString(StringID.ID_STRING61);
			Clear.Text = "";
			Languages.Text = StringRS.GetString(StringID.ID_STRING301);
			English.Text = StringRS.GetString(StringID.ID_STRING302);
			French.Text = StringRS.GetString(StringID.ID_STRING303);
			Spain.Text = StringRS.GetString(StringID.ID_STRING339);
			German.Text = StringRS.GetString(StringID.ID_STRING412);
			Disclaimer.Text = StringRS.GetString(StringID.ID_STRING407);
			ReadUpdate.Text = StringRS.GetString(StringID.ID_STRING400);
			UserManual.Text = StringRS.GetString(StringID.ID_STRING408);

			Invalidate();
		}
		private void PacerIncr_Click(System.Object sender,System.EventArgs E)
		{
			// Pacer steps go straight to the left panel rather than through SendCommand; LockPacer
			// disables both items.
			LeftPanel.PacerIncr();
		}
		private void PacerDecr_Click(System.Object sender,System.EventArgs E)
		{
			LeftPanel.PacerDecr();
		}
		protected override void OnClosed(EventArgs e) {
			// Same shutdown as CloseWindow; because Kill ends the process, base.OnClosed is
			// reached only when bStopProcess was already false.
			if(bStopProcess) {
				bStopProcess = false;
					Draws.Disconnect();
					CSH.MainConfig.Write();
					Application.ExitThread();
					Application.Exit();
					System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
			base.OnClosed(e);
		}
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
			// Any close first lets a running training screen close through CheckClose, then shuts
			// the process down if bStopProcess is still set.
			CheckClose((tScreen)CurrentPage);
			if(bStopProcess) {
				bStopProcess = false;
					Draws.Disconnect();
					CSH.MainConfig.Write();
					Application.ExitThread();
					Application.Exit();
					System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
			base.OnClosing(e);
		}
		private void CheckClose(tScreen Page) {
			// Only TRAINING_PAGE gets a CloseForm call when the window closes; the answer is not
			// used, and the close is not cancelled.
			switch(Page) {
				case tScreen.TRAINING_PAGE:
					int OldSrv = CurrentSrv;
					Close(OldSrv);
					break;
			}
		}
		/// <summary>
		/// This function switches the left panel to administrators.
		/// </summary>
		private void Administrators_Click(System.Object sender,System.EventArgs E) {
			SendCommand(tCommands.ID_USERS);
		}
		/// <summary>
		/// This function changes the mode to EditLogin against the current user.
		/// </summary>
		private void Edit_Admin() {
			// Needs a logged-in user record with an ID above 0, then opens USER_PAGE for that ID.
			if(Current_User.tClient.ClientID > 0) {
				SetPage(tScreen.USER_PAGE, (int)Current_User.tClient.ClientID);
			}
		}
		private void EditAdmin_Click(System.Object sender,System.EventArgs E) {
			Edit_Admin();
		}
		private void BackupHE_Click(System.Object sender,System.EventArgs E)
		{
			// Backup and compact in the home edition act on DB_Default directly, not on a
			// selection.
			DataBaseList.Backup(CSH.MainConfig.stSettings.DB_Default);
		}
		private void RestoreHE_Click(System.Object sender,System.EventArgs E)
		{
			DataBaseList.Restore();
			// After a restore the current screen is told to reread its data and reopen.
			SendCommand(tCommands.ID_READALL);
			SendCommand(tCommands.ID_OPEN);
		}
		private void CompactDB()
		{
			// Shared by CompactHE_Click and the ID_MCOMPACT command.
			DataBaseList.Compact(CSH.MainConfig.stSettings.DB_Default);
		}
		private void CompactHE_Click(System.Object sender,System.EventArgs E)
		{
			CompactDB();
		}
		private void TrainingSummary_Click(System.Object sender,System.EventArgs E)
		{
			SendCommand(tCommands.ID_TRAINING_SUMMARY);
		}
		
		private void Training_Click(System.Object sender, System.EventArgs E)
		{
			SendCommand(tCommands.ID_TRAINING);
		}
		private void PR_HRRegPW_Click(System.Object sender, System.EventArgs e)
		{
			SendCommand(tCommands.ID_VIEW_HISTORY);
		}
		private void StartRecord_Click(System.Object sender, System.EventArgs e)
		{
			SendCommand(tCommands.ID_START_RECORD);
		}
		private void RestartSession_Click(System.Object sender, System.EventArgs e)
		{
			SendCommand(tCommands.ID_RESTART_SESSION);
		}
		private void AbortSession_Click(System.Object sender, System.EventArgs e)
		{
			SendCommand(tCommands.ID_ABORT_SESSION);
		}
		private void PacerAudio_Click(System.Object sender, System.EventArgs e)
		{
	        SendCommand(tCommands.ID_PACER_AUDIO);
		}
		private void ScoreAudio_Click(System.Object sender, System.EventArgs e)
		{
			SendCommand(tCommands.ID_SCORE_AUDIO);
		}
		private void SaveSession_Click(System.Object sender, System.EventArgs e)
		{
			SendCommand(tCommands.ID_SAVE);
		}
		private void DontSaveSession_Click(System.Object sender, System.EventArgs e)
		{
			SendCommand(tCommands.ID_DONT_SAVE);
		}
		private void StartNewSession_Click(System.Object sender, System.EventArgs e)
		{
			SendCommand(tCommands.ID_START_NEW);
		}
		public void WizardOn(int W, int H, string B1, string Info)
		{
			// Shows the status bar's wizard controls only while bWizard is set.
			if(bWizard) {
				StatusBar.ViewControls1(W, H, B1, Info);
			}
		}
		public void WizardOff()
		{
			if(bWizard) {
				StatusBar.ViewControlsAll(false);
			}
		}
		private void DebugForms()
		{
		}
		private void StopSession_Click(System.Object sender, System.EventArgs e)
		{
	        SendCommand(tCommands.ID_STOP_SESSION);
		}
		private void Config_Click(System.Object sender, System.EventArgs e)
		{
			SendCommand(tCommands.ID_CONFIG);
		}
		/// <summary>
		/// Loads the stored configuration into ST, then derives edition flags, the default language
		/// and the capture device from it; SCheckAllTables calls it after the config table check.
		/// </summary>
		public static void OpenConfig() {
			int Count;
			ConfigDB DD = new ConfigDB();
			System.Collections.ArrayList Lst = new System.Collections.ArrayList();
			DD.GetList(ref Lst);
			Count = Lst.Count;
			// With no rows ST keeps its previous value.
			if(Count > 0) {
				ST = (ConfigDB.stConfig)Lst[0];
			}
			CSH.bDratemex = ST.DratemexEdition();

			// Default language precedence is French, then Spanish, then German, else English; the
			// first flag that holds wins.
			tLanguage Lang = tLanguage.LANG_ENGLISH;
			if(ST.DefaultFrench()) {
				Lang = tLanguage.LANG_FRENCH;
			} else if(ST.DefaultSpain()) {
				Lang = tLanguage.LANG_SPAIN;
			} else if(ST.DefaultGerman()) {
				Lang = tLanguage.LANG_GERMAN;
			}
			CSH.MainConfig.SetDefaultLanguage(Lang);

			// Non-home builds test the device flags in a fixed order and call Draws.InitDevice
			// with the first match's number, falling back to 0; only the ECG branch can turn
			// breathing on, and only when ST.RespSensor() is true.
			if(!CSH.bStressSweeperHomeEdition) {
				if(ST.BerryBLE()) {
					Draws.InitDevice(11);
					bUseBreath = false;
				} else if(ST.PPG7U()) {
					Draws.InitDevice(9);
					bUseBreath = false;
				} else if(ST.BTECG()) {
					Draws.InitDevice(4);
					// For the two branches that take an address, the registration utility's stored
					// address wins; a null becomes empty, and an empty one falls back to
					// ST.HardwareMarker. With both empty no address is set.
					BTAddr = Com.ProdReg.BInit.BInitUtils.GetCurrentDeviceAddress(RegisterCode);
					if(BTAddr == null)
						BTAddr = "";
					if(BTAddr.Length > 0) {
						Draws.SetDevAddr(BTAddr);
					} else if(ST.HardwareMarker.Length > 0) {
						BTAddr = ST.HardwareMarker;
						Draws.SetDevAddr(BTAddr);
					}
					bUseBreath = false;
				} else if(ST.BTPPG()) {
					BTAddr = Com.ProdReg.BInit.BInitUtils.GetCurrentDeviceAddress(RegisterCode);
					Draws.InitDevice(3);
					if(BTAddr == null)
						BTAddr = "";
					if(BTAddr.Length > 0) {
						Draws.SetDevAddr(BTAddr);
					} else if(ST.HardwareMarker.Length > 0) {
						BTAddr = ST.HardwareMarker;
						Draws.SetDevAddr(BTAddr);
					}
					bUseBreath = false;
				} else if(ST.PCPPG()) {
					Draws.InitDevice(2);
					bUseBreath = false;
				} else if(ST.ECG()) {
					Draws.InitDevice(1);
					if(ST.RespSensor()) {
						bUseBreath = true;
					} else {
						bUseBreath = false;
					}
				} else {
					Draws.InitDevice(0);
					bUseBreath = false;
				}
				// bUseRaw is set to true for every non-home device choice.
				bUseRaw = true;
			} else {
				// Home builds check only the two Berry flags, read the edition and score flags
				// from ST, and always turn breathing off.
				if(ST.BerryBLE()) {
					Draws.InitDevice(11);
				} else if(ST.Berry()) {
					Draws.InitDevice(10);
				} else {
					Draws.InitDevice(0);
				}
				bUseBreath = false;
				CSH.bPersonal = ST.PersonalEdition();
				CSH.bBioBalance = ST.BioBalanceEdition();
				bAccumulatedScore = ST.AccumulatedScore();
				if(!bAccumulatedScore)
					Draws.SetAccumulationOff();
			}
			Lst = null;
			if(MainWindow != null)
				MainWindow.Text = StringRS.GetString(StringID.ID_STRING1);
		}
		/// <summary>
		/// Screen DPI, 96 until GetDPI runs in the constructor.
		/// </summary>
		public static int DPI = 96;
		private void GetDPI() {
			Graphics GG = CreateGraphics();
			DPI = (int)GG.DpiX;
			GG.Dispose();
		}
		public static float GetPX(float Pt) {
			// Multiplies by a fixed 1.2 without reading DPI: 10 becomes 12.
			return Pt * 1.2f;
		}

		public void HideMenu() {
			// Items stay on the bar but are hidden, and bNoMenu stops the builders from replacing
			// them.
			for(int i=0; i<mainMenu1.Items.Count; i++)
				mainMenu1.Items[i].Visible = false;
			bNoMenu = true;
		}
		public void ShowMenu() {
			// Only the items currently on the bar are shown again.
			if(!bEnableMenu)
				return;
			for(int i=0; i<mainMenu1.Items.Count; i++)
				mainMenu1.Items[i].Visible = true;
			bNoMenu = false;
		}
		public void SetNoGoBack() {
			bNoGoBack = true;
			// Saves the left-bar and menu state, then hides the tool bar, left panel and menu and
			// lays out again, so the page fills the window.
			bOldLeftBar = bLeftBar;
			bOldNoMenu  = bNoMenu;
			bToolBar    = false;
			bLeftBar    = false;
			HideMenu();
			LeftPanel.Visible = false;
			RecalcLayout();
		}
		public void RestoreAfterNoGoBack() {
			// Does nothing unless SetNoGoBack ran. The tool bar is turned on whatever its earlier
			// state, the left bar gets its saved value, and the menu is shown again only if it was
			// visible before.
			if(bNoGoBack) {
				bNoGoBack = false;
				bToolBar    = true;
				bLeftBar    = bOldLeftBar;
				LeftPanel.Visible = true;
				if(!bOldNoMenu) 
					ShowMenu();
				RecalcLayout();
			}
		}
		public void TemporaryUser() {
			// Marks a temporary non-administrator session and rebuilds the tool bar, then tries to
			// select a temporary client, adding a first temporary user and retrying if that fails.
			// Non-personal builds open NEWPATIENT_PAGE with the client ID, or without one and with
			// bNewTempUser set when no client could be selected; personal builds send ID_RUN_NEW
			// in every case.
			long lClientID = 0;
			bTemporaryUser = true;
			bAdmin = false;
			SetToolBar();
			if(!CSH.bPersonal) {
				if(Current_Client.SetTemoraryUser(this, ref lClientID)) {
					SetPage(tScreen.NEWPATIENT_PAGE, (int)lClientID);
				} else {
					lClientID = 0;
					// lClientID is reset to 0 before AddFirstTempUser fills it, and
					// Current_Client.GetList refreshes the list so the new record can be selected.
					if(TraineeCompact.AddFirstTempUser(ref lClientID)) {
						Current_Client.GetList();
						if(Current_Client.SetTemoraryUser(this, ref lClientID)) {
							SetPage(tScreen.NEWPATIENT_PAGE, (int)lClientID);
						} else {
							bNewTempUser = true;
							SetPage(tScreen.NEWPATIENT_PAGE);
						}
					} else {
						bNewTempUser = true;
						SetPage(tScreen.NEWPATIENT_PAGE);
					}
				}
			} else {
				if(Current_Client.SetTemoraryUser(this, ref lClientID)) {
					SendCommand(tCommands.ID_RUN_NEW);
				} else {
					lClientID = 0;
					if(TraineeCompact.AddFirstTempUser(ref lClientID)) {
						Current_Client.GetList();
						if(Current_Client.SetTemoraryUser(this, ref lClientID)) {
							SendCommand(tCommands.ID_RUN_NEW);
						} else {
							bNewTempUser = true;
							SendCommand(tCommands.ID_RUN_NEW);
						}
					} else {
						bNewTempUser = true;
						SendCommand(tCommands.ID_RUN_NEW);
					}
				}


			}
		}
		public void SetTemporaryUser() {
			long lClientID = 0;
			// On success the history points at the start menu for that client, so SetPreviousPage
			// opens it through OpenPar; the tool bar is rebuilt too.
			if(Current_Client.SetTemoraryUser(this, ref lClientID)) {
				PreviousPage = (int)tScreen.STARTMENU_PAGE;
				PreviousPageID = (int)lClientID;
				SetToolBar();
			}
		}
		public bool UserInfo() {
			// True only for a non-administrator in the home edition with a client ID above 0;
			// SetPage and ChangeService use it to show the client's info page instead of the start
			// menu.
			return(!bAdmin && CSH.bStressSweeperHomeEdition && Current_Client.tClient.ClientID > 0);
		}
		public bool TestPWHint(string Qu, string Resp, Rectangle R) {
			// Returns false unless the dialog runs and sets bCheck; the dialog is centred on R
			// first, and any exception also gives false.
			bool Res = false;
			try {
				Draws.GTC();
				PWHint dialog = new PWHint(Qu, Resp);
				dialog.ReCenter(R);
				dialog.ShowDialog();
				Res = dialog.bCheck;
				dialog.Dispose();
			}
			catch {
			}
			return Res;
		}
		protected override void OnMove(EventArgs e) {
			base.OnMove(e);
		}
		private void ReadUpdate_Click(System.Object sender, System.EventArgs e) {
			// Starts the external program named below with an edition argument and a trailing 1; a
			// missing program or a failed start is ignored.
			try {
				System.Diagnostics.Process P = new System.Diagnostics.Process();
				P.StartInfo.FileName = "aws.exe";
				if(CSH.bStressSweeperHomeEdition) {
					P.StartInfo.Arguments = "stresssweeperhome 1";
				} else {
					P.StartInfo.Arguments = "stresssweeperpro 1";
				}
				P.Start();
			} catch {
			}
		}
		public void LockPacer() {
			// Disables both pacer menu items and the left panel's pacer control; UnLockPacer
			// reverses all three.
			PacerIncr.Enabled = false;
			PacerDecr.Enabled = false;
			LeftPanel.PacerLock();
		}
		public void UnLockPacer() {
			PacerIncr.Enabled = true;
			PacerDecr.Enabled = true;
			LeftPanel.PacerUnlock();
		}
		public void SetUser(string User, string PW) {
			// Acts only on valid credentials. The bars are switched on before RecalcLayout, the
			// user is marked non-admin with data access, and the start menu opens.
			// RestoreAfterNoGoBack runs before it, so the start menu builds its menu bar.
			if(Current_Client.CheckAndSet(User, PW, this)) {
				bLeftBar    = true;
				bToolBar    = true;
				bStatusBar  = bStatusBarEnabled;
				BottomToolBar.Visible = true;
				RecalcLayout();
				SetAdmin(false, true);
				RestoreAfterNoGoBack();
				SetPage(tScreen.STARTMENU_PAGE);
			}
		}
		private void Disclaimer_Click(System.Object sender,System.EventArgs E)
		{
			// The link is trimmed in place and opened only in the home edition when non-empty;
			// UserManual, AskQuestion and OtherProducts follow the same rule.
			ST.Disclaimer = ST.Disclaimer.Trim();
			if(CSH.bStressSweeperHomeEdition && ST.Disclaimer.Length > 0) {
				Draws.Internet(ST.Disclaimer);
			}
		}
		private void UserManual_Click(System.Object sender,System.EventArgs E)
		{
			ST.UserManual = ST.UserManual.Trim();
			if(CSH.bStressSweeperHomeEdition && ST.UserManual.Length > 0) {
				Draws.Internet(ST.UserManual);
			}
		}
		private void Coaching_Click(System.Object sender,System.EventArgs E)
		{
			// Copies the current log to the same path with i appended and mails the copy; a null
			// log path does nothing, and any error is shown in a message box.
			string tlog = HeartTracker.Logger.LogFile("");
			if(tlog != null) {
				try {
					string tlog1 = tlog + "i";
					// Any earlier copy is deleted first because File.Copy without overwrite throws
					// when the target exists.
					if(File.Exists(tlog1))
						File.Delete(tlog1);
					File.Copy(tlog, tlog1);
					// Success is reported only when SendMAPI4 returns true; a false result shows
					// nothing.
					if(lanvavik.SendEmail.SendMAPI4(fennelinEmail, tlog1))
						MessageBox.Show("Heart Tracker log files sent successfully!");
				}
				catch(Exception E0) {
					MessageBox.Show(E0.Message);
				}
			}
		}
		private void AskQuestion_Click(System.Object sender,System.EventArgs E)
		{
			ST.AsqQuestions = ST.AsqQuestions.Trim();
			if(CSH.bStressSweeperHomeEdition && ST.AsqQuestions.Length > 0) {
				Draws.Internet(ST.AsqQuestions);
			}
		}
		private void OtherProducts_Click(System.Object sender,System.EventArgs E)
		{
			ST.OtherProducts = ST.OtherProducts.Trim();
			if(CSH.bStressSweeperHomeEdition && ST.OtherProducts.Length > 0) {
				Draws.Internet(ST.OtherProducts);
			}
		}
		private void German_Click(System.Object sender,System.EventArgs E)
		{
			CSH.MainConfig.ComSettings.Language = tLanguage.LANG_GERMAN;
			ChangeLanguage();
		}
		private void StartSession_Click(System.Object sender, System.EventArgs e)
		{
	        SendCommand(tCommands.ID_START_SESSION);
		}
		public static System.Drawing.Icon GetIcon() {
			// Loads an edition-specific icon from the resources embedded next to this form's type,
			// and returns null while MainWindow is unset.
			if(MainWindow != null) 
				if(!CSH.bStressSweeperHomeEdition)
					return new System.Drawing.Icon(MainWindow.GetType(),"Stress Sweeper Professional.ico");
				else
					return new System.Drawing.Icon(MainWindow.GetType(),"Stress Sweeper Home.ico");
			else
				return null;
		}
		private void ShowDevices_Click(System.Object sender, System.EventArgs e) {
			try {
				// Opens the registration utility's registered-devices dialog with the stored
				// RegisterCode; errors are ignored.
				Com.ProdReg.BInit.BInitUtils.OpenDlgRegisteredDevices(RegisterCode);
			} catch {
			}
		}
		/// <summary>
		/// Loads the Database upgrade screen if the database needs to be updated.
		/// </summary>
		public static void UpdateDatabase()
		{
			// Only when an update is needed: the form is shown modelessly and painted at once with
			// Update before UpdateAll runs in the same call.
			if(UpdateDB.NeedSQLUpdate()) {
				UpdateDB m = new UpdateDB();
				m.Show();
				m.Update();
				m.Invalidate();
				m.UpdateAll();
			}
		}

		public static bool IsAdmin() {
			// Sets the domain's principal policy, then checks the current Windows identity for the
			// built-in Administrators role; under UAC a process that is not elevated usually
			// reports false.
			AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
			return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
		}


		internal static void setWMPplayers() {
			// Nothing is loaded while Draws.bUseWmp is set. Otherwise the min5Audio and min10Audio
			// names, or their Fr variants when the language is French, are trimmed, prefixed with
			// the sound folder and passed to channels 1 and 2.
			if(Draws.bUseWmp)
				return;
			string Nm = CSH.MainConfig.stSettings.min5Audio;
			if(CSH.MainConfig.ComSettings.Language == tLanguage.LANG_FRENCH)
				Nm = CSH.MainConfig.stSettings.min5AudioFr;
			Nm = Nm.Trim();
			if(Nm.Length > 0)
				Nm = "sound" + "\\" + Nm;
			_LoadWMPFile(1, Nm, 0);

			Nm = CSH.MainConfig.stSettings.min10Audio;
			if(CSH.MainConfig.ComSettings.Language == tLanguage.LANG_FRENCH)
				Nm = CSH.MainConfig.stSettings.min10AudioFr;
			Nm = Nm.Trim();
			if(Nm.Length > 0)
				Nm = "sound" + "\\" + Nm;
			_LoadWMPFile(2, Nm, 0);
		}
		public static void _LoadWMPFile(int Chan, string Nm, int Volume) {
			try {
				if(MainWindow != null) {
					// The name is joined onto MainWindow's workDirectory, e.g. sound\a.wav becomes
					// workDirectory\sound\a.wav; a missing file is reported in a message box.
					Nm = MainWindow.workDirectory + "\\" + Nm;
					if(File.Exists(Nm)) {
						if(Chan == 2) {
						}
					} else {
						MessageBox.Show(string.Format("File {0} does not exist!", Nm));
					}
				}
			} catch {
			}
		}
		public static void SetWMPFile(int Chan, int Volume) {
			try {
				if(MainWindow != null) {
				}
			} catch {
			}
		}
		public static void StopWMPFile(int Chan, int Continue) {
			try {
				if(MainWindow != null) {
					if(Chan == 1) {
					}
					if(Chan == 2) {
					}
				}
			} catch {
			}
		}
		public static void PlayWMPFile(int Chan, int Volume) {
			try {
				if(MainWindow != null) {
				}
			} catch {
			}
		}
		public static int CheckWMP() {
			try {
				return 1;
			} catch {
				return 0;
			}
		}
		public static void SetVolumeWMP(int Chan, int Vol) {
			try {
				if(MainWindow != null) {
				}
			} catch {
			}
		}

		/// <summary>
		/// Instance field initializers run before the constructor body, so this is already true
		/// when the constructor copies it into bStatusBar.
		/// </summary>
		private bool bStatusBarEnabled = true;
		private void mainMenu1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
		}
		private static StaticLog LogE = new StaticLog("Form1 Elem E");

		/// <summary>
		/// The colours below, except Plot_BgColor, use alpha 0x40, that is 64 of 255, about a
		/// quarter opaque.
		/// </summary>
		private static int Alpha      = 0x40;
		private static Color ScaleColor      = Color.FromArgb(0x40, Color.FromArgb(0x00, 0xA4, 0x52));
		private static Color GreenZoneColor  = Color.FromArgb(0x40, Color.FromArgb(0x8D, 0xC8, 0x9D));
		private static Color NameColor       = Color.FromArgb(0x40, Color.FromArgb(0x17, 0x56, 0x9F));
		private static Color GridColor       = Color.FromArgb(0x40, Color.FromArgb(0xEE, 0x9B, 0xA0));
		private static Color Image_BgColor   = Color.FromArgb(0x40, Color.FromArgb(0xE9, 0xEE, 0xFF));
		private static Color Caption_Color   = Color.FromArgb(0x40, Color.FromArgb(0xA8, 0xC1, 0xFF));
		private static Color Plot_BgColor    = Color.Transparent;
		private static StaticLog Log2 = new StaticLog("Form1 Elem 21");
		private static SolidBrush CaptionBrush = new SolidBrush(Caption_Color);
		private static SolidBrush brushName = new SolidBrush(Color.White);
		private static SolidBrush brushSelectedName = new SolidBrush(Color.White);
		private static StaticLog Log3 = new StaticLog("Form1 Elem 22");
		private static StaticLog Log4 = new StaticLog("Form1 Elem 23");
		private static StaticLog Log444 = new StaticLog("Form1 Elem 23 A");
		private static StaticLog Log5 = new StaticLog("Form1 Elem 24");
		/// <summary>
		/// GBrush is built during type initialization from LGBRect, a 100 by 50 rectangle, blending
		/// GColor1 into GColor2 vertically; static initializers run in textual order, so both
		/// colours must be declared above it.
		/// </summary>
		static Rectangle LGBRect = new Rectangle(0, 0, 100, 50);
		static Color GColor1 = Color.FromArgb(0x40, Color.FromArgb(0x00, 0x00, 0xFF));
		static Color GColor2 = Color.FromArgb(0x40, Color.FromArgb(0x00, 0xFF, 0x00));
		static System.Drawing.Drawing2D.LinearGradientBrush GBrush = new System.Drawing.Drawing2D.LinearGradientBrush(LGBRect, GColor1, GColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
		private static StaticLog Log6 = new StaticLog("Form1 Elem 25");
		/// <summary>
		/// Set by UpdateTitle to the current client's untrimmed name.
		/// </summary>
		public  static string UserName = "";
		private static StaticLog LogEE = new StaticLog("Form1 Static End");
	}
}
