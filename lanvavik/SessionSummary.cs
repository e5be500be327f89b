/*
 * Shows the results of one recorded session as four graphs (heart rate with optional respiration,
 * performance score, power spectrum and band-level diagram), plus a side panel of numeric results
 * and an editable note. A session comes either from the live Current_Session when bPreview is set
 * (LoadData()) or from a stored record fetched by ID from the local DataDB or the remote
 * DataService (LoadData(int)). In both paths the samples pass through the static Draws processor,
 * and the processed series are read back into the GraphObject instances. The constructor only
 * builds and styles the graphs, so the caller sets GParent and bPreview and then calls Open or
 * OpenPar before anything is drawn. Commands from the parent arrive through SendCommand, which
 * dispatches to zooming, scrolling, saving, deleting, printing and email export, while
 * RecalcLayout places the graphs whenever the form is resized or the zoom is toggled.
 */
using HTPlayer;
using SendGrid.Helpers.Mail;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace lanvavik
{
    /// <summary>
    /// Borderless, topmost form whose content is built in code by InitializeMyComponent and placed
    /// by RecalcLayout; BaseForm supplies the change-tracking members bNeedToSave, bCheckChanges,
    /// ChangedData and CheckSave used here.
    /// </summary>
    public class SessionSummary : BaseForm
    {
        /// <summary>
        /// Parent form used for page navigation; while it is null, SendCommand ignores every
        /// command and Cancel does nothing.
        /// </summary>
        public Form1 GParent;
        /// <summary>
        /// Captured once when the form is constructed, so every exported image file name carries
        /// that moment, not the time of the export.
        /// </summary>
        private DateTime Data = DateTime.Now;
        private ImageList CommandIm;
        private IContainer components;
        private GraphObject GraphRaw;
        private GraphObject GraphScore;
        private GraphObject GraphSpectrum;
        private GraphObject GraphScoreBands;
        /// <summary>
        /// SX and SY are the horizontal and vertical margins, in pixels, used in every layout
        /// computation below.
        /// </summary>
        private int SX = 20;
        private int SY = 30;
        /// <summary>
        /// Width reserved on the left for the results panel: PANELWIDTH normally, PANELWIDTH_W for
        /// non-English languages, and zero when CSH.bDratemex is off.
        /// </summary>
        private int PANELWIDTH = 200;
        private int PANELWIDTH_W = 260;
        private SSH_Panel ssH_Panel1;
        private TextBox Note;
        /// <summary>
        /// Record ID of the session on screen, set by LoadData(int); a value of 0 makes
        /// DeleteSelected return without asking.
        /// </summary>
        public int ClientID;
        /// <summary>
        /// ZoomID names the graph that fills the form while bZoom is true; both are read by
        /// RecalcLayout.
        /// </summary>
        public GraphsID ZoomID;
        /// <summary>
        /// When true, the form shows the session just recorded rather than a stored record, which
        /// changes loading, saving and page navigation.
        /// </summary>
        public bool bPreview;
        public bool bZoom;
        /// <summary>
        /// Random source for GenerateRandomCode, kept in a field so repeated calls during one
        /// export draw from a single sequence.
        /// </summary>
        private Random m_rnd = new Random();

        public SessionSummary()
        {
            InitializeComponent();
            InitializeMyComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup; the Note position and size set here are replaced by
        /// RecalcLayout as soon as the form is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionSummary));
            this.CommandIm = new System.Windows.Forms.ImageList(this.components);
            this.Note = new System.Windows.Forms.TextBox();
            this.ssH_Panel1 = new SSH_Panel();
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
            // Note
            // 
            this.Note.Location = new System.Drawing.Point(32, 240);
            this.Note.Multiline = true;
            this.Note.Name = "Note";
            this.Note.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Note.Size = new System.Drawing.Size(728, 32);
            this.Note.TabIndex = 0;
            this.Note.TextChanged += new System.EventHandler(this.Note_TextChanged);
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
            // SessionSummary
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(162)))), ((int)(((byte)(207)))));
            this.ClientSize = new System.Drawing.Size(776, 452);
            this.Controls.Add(this.Note);
            this.Controls.Add(this.ssH_Panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SessionSummary";
            this.Text = "Trainee";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Trainee_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Creates the four graphs and gives them a first stacked placement: raw on the upper half,
        /// the other three sharing the lower half. RecalcLayout later moves them into their final
        /// grid or zoomed positions.
        /// </summary>
        private void InitializeMyComponent()
        {
            ResourceManager resourceManager = new ResourceManager(typeof(Form1));
            int iPanelWidth = PANELWIDTH;
            // Chooses the panel width the same way RecalcLayout does, so both agree on where the
            // graphs start.
            if (CSH.bDratemex)
            {
                if (CSH.MainConfig.ComSettings.Language != tLanguage.tEnglish) iPanelWidth = PANELWIDTH_W;
            }
            else
            {
                iPanelWidth = 0;
            }
            GraphRaw = new GraphObject();
            GraphScore = new GraphObject();
            GraphSpectrum = new GraphObject();
            GraphScoreBands = new GraphObject();

            this.SuspendLayout();

            #region GraphRaw
            // Raw graph spans the top half inside the margins; for example, a form 776 wide gives
            // a graph 776 - 2*20 = 736 wide.
            GraphRaw.Initialize(SX, SY, this.Size.Width - SX * 2, Size.Height / 2 - SY * 2, this);
            // The respiration curve is a second trend on the raw plot, kept in full offline
            // storage and auto-scaled from a ±1000 starting range.
            if (Form1.bUseBreath)
            {
                GraphRaw.Plot.AddSecondSignal(32);
                GraphRaw.Plot.GraphTrend2.bAllTrendSave = true;
                GraphRaw.Plot.GraphTrend2.bOffline = true;
                GraphRaw.Plot.GraphTrend2.MaxGain = 1000.0f;
                GraphRaw.Plot.GraphTrend2.MinBeg = -1000.0f;
                GraphRaw.Plot.GraphTrend2.MaxValue = 1000.0f;
                GraphRaw.Plot.GraphTrend2.bAutoScale = true;
                GraphRaw.Plot.GraphTrend2.bRoundScale = false;
                GraphRaw.Plot.GraphTrend2.bOut = true;
                GraphRaw.Plot.SetGraphPen2(CSH.MainConfig.GetBrColor(), 2);
            }
            // Each graph registers its buttons with its own GraphsID; the same ID later comes back
            // through Form1.ID when the zoom command is handled.
            GraphRaw.AddButtons(
                GrButtonType.ZOOM_BT |
                GrButtonType.AUTOSCALE_BT |
                GrButtonType.XSCALE_DECR_BT |
                GrButtonType.XSCALE_INCR_BT |
                GrButtonType.YSCALE_DECR_BT |
                GrButtonType.YSCALE_INCR_BT,
                GraphsID.ID_RAW);

            GraphRaw.TimeScale.GridX = 5;
            GraphRaw.Plot.GridX = 5;
            GraphRaw.Plot.bDrawEvents = true;
            GraphRaw.Caption.bReadOut = true;

            // Caption lists heart rate and, when respiration is in use, appends its name after a
            // comma.
            String sTrendName = StringRS.GetString(StringID.TRENDLEGEND_HEARTRATE);
            if (Form1.bUseBreath) sTrendName += ", " + StringRS.GetString(StringID.RESPIRATION);
            GraphRaw.SetCaption(sTrendName, true);


            GraphRaw.SetScale(50.0f, 80.0f, true, 200.0f, 20.0f);
            GraphRaw.SetTimeScale(0.0f, 120.0f, true, 5.0f, 300.0f);
            GraphRaw.Plot.SetGraphPen(CSH.MainConfig.GetHRTColor(), 2);
            #endregion GraphRaw

            #region GraphScore
            // Score graph starts at the same vertical offset as the spectrum and band graphs; all
            // three overlap until the first RecalcLayout.
            GraphScore.Initialize(SX, Size.Height / 2 + SY, this.Size.Width - SX * 2, Size.Height / 2 - SY * 2, this);
            GraphScore.AddButtons(
                GrButtonType.ZOOM_BT |
                GrButtonType.AUTOSCALE_BT |
                GrButtonType.XSCALE_DECR_BT |
                GrButtonType.XSCALE_INCR_BT |
                GrButtonType.YSCALE_DECR_BT |
                GrButtonType.YSCALE_INCR_BT,
                GraphsID.ID_SCORE);
            GraphScore.TimeScale.GridX = 5;
            GraphScore.Plot.GridX = 5;
            GraphScore.Caption.bReadOut = true;
            GraphScore.SetCaption(StringRS.GetString(StringID.TRENDLEGEND_PERFORMANCE_SCORE), true);
            GraphScore.SetScale(0.0f, 100.0f, true, 100.0f, 20.0f);
            GraphScore.Plot.GraphTrend.MaxValue = 100;
            GraphScore.SetTimeScale(0.0f, 120.0f, true, 5.0f, 300.0f);
            GraphScore.Plot.SetGraphPen(Color.DarkBlue, 2);
            GraphScore.Plot.bIgnoreFirstZero = true;
            GraphScore.AddScroll(this, 0, 100);
            #endregion GraphScore

            #region GraphSpectrum
            GraphSpectrum.Initialize(SX, Size.Height / 2 + SY, this.Size.Width - SX * 2, Size.Height / 2 - SY * 2, this);
            GraphSpectrum.AddButtons(
                GrButtonType.ZOOM_BT |
                GrButtonType.AUTOSCALE_BT |
                GrButtonType.XSCALE_DECR_BT |
                GrButtonType.XSCALE_INCR_BT |
                GrButtonType.YSCALE_DECR_BT |
                GrButtonType.YSCALE_INCR_BT,
                GraphsID.ID_SPECTR);

            GraphSpectrum.SetCaption(StringRS.GetString(StringID.POWER_SPECTRUM), true);
            GraphSpectrum.SetScale(0.0f, 1000.0f, true, 2000000.0f, 0.0f);
            GraphSpectrum.SetTimeScale(0, 120, true, 0.1f, 0.5f);
            GraphSpectrum.TimeScale.bTimeScale = false;
            GraphSpectrum.TimeScale.SweepTime = 0.5f;
            GraphSpectrum.TimeScale.GridX = 10;
            // The spectrum view type follows the shared Form1.b3d flag, which the ID_SPECTR_2D and
            // ID_SPECTR_3D commands switch at run time.
            if (Form1.b3d)
            {
                GraphSpectrum.Plot.b3dGrid = true;
                GraphSpectrum.Plot.GraphType = tGraphType.SPECTR3D_GRAPH;
            }
            else
            {
                GraphSpectrum.Plot.GraphType = tGraphType.SPECTR_GRAPH;
            }
            GraphSpectrum.Plot.GridX = 10;
            // Home edition hides the spectrum; RecalcLayout keeps it hidden and widens the raw
            // graph into the freed space.
            GraphSpectrum.SetView(!CSH.bHomeEdition );
            #endregion GraphSpectrum

            #region GraphScoreBands
            if (CSH.bHomeEdition)
            {
                GraphScoreBands.Initialize(SX, Size.Height / 2 + SY, this.Size.Width - SX * 2, Size.Height / 2 - SY * 2, this);
            }
            else
            {
                GraphScoreBands.Initialize(SX, Size.Height / 2 + SY, this.Size.Width - SX * 2, Size.Height / 2 - SY * 2, this);
            }
            // Only a zoom button is added, since the band diagram has no time or value scaling to
            // adjust.
            GraphScoreBands.AddButtons(
                GrButtonType.ZOOM_BT,
                GraphsID.ID_BANDS);

            GraphScoreBands.SetCaption(StringRS.GetString(StringID.BANDS_LEVELS), true);
            GraphScoreBands.SetScale(0.0f, 100.0f, true, 100.0f, 20.0f);
            GraphScoreBands.SetTimeScale(0.0f, 100.0f, true, 5.0f, 300.0f);
            GraphScoreBands.Plot.GraphType = tGraphType.DIAGRAM_GRAPH;
            GraphScoreBands.Scale.GridY = 0;
            GraphScoreBands.TimeScale.bTimeScale = false;

            // Caption legends run from D down to A, each with its band colour, while the plot
            // legends below are added from A up to D.
            GraphScoreBands.Caption.AddLegend(StringRS.GetString(StringID.BAND_D),GraphSingle.SuperbRSAColor);
            GraphScoreBands.Caption.AddLegend(StringRS.GetString(StringID.BAND_C),GraphSingle.HighRSAColor);
            GraphScoreBands.Caption.AddLegend(StringRS.GetString(StringID.BAND_B),GraphSingle.MedRSAColor);
            GraphScoreBands.Caption.AddLegend(StringRS.GetString(StringID.BAND_A),GraphSingle.LowRSAColor);
            GraphScoreBands.Plot.AddLegend(StringRS.GetString(StringID.BAND_A));
            GraphScoreBands.Plot.AddLegend(StringRS.GetString(StringID.BAND_B));
            GraphScoreBands.Plot.AddLegend(StringRS.GetString(StringID.BAND_C));
            GraphScoreBands.Plot.AddLegend(StringRS.GetString(StringID.BAND_D));
            #endregion GraphScoreBands

            // Panel fills the height between the top and bottom margins, minus the note when
            // visible; a 452-high form with a 32-high note gives 452 - 30 - 30 - 32 = 360, and a
            // 200 panel width gives 200 - 40 = 160.
            if (CSH.bDratemex)
            {
                ssH_Panel1.Location = new Point(SX, SY);
                int iSizeY = this.Size.Height - SY;
                iSizeY -= SY;
                if (Note.Visible) iSizeY -= Note.Size.Height;
                ssH_Panel1.Size = new Size(iPanelWidth - SX * 2, iSizeY);
                ssH_Panel1.Visible = true;
            }
            else
            {
                ssH_Panel1.Visible = false;
            }
            this.ResumeLayout(false);
            return;
        }

        private void Trainee_Load(object sender, EventArgs e)
        {
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void Cancel()
        {
            if (GParent != null) GParent.SetPreviousPage();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Single entry point for toolbar and menu commands from the parent form; unknown commands
        /// fall through without effect.
        /// </summary>
        public void SendCommand(tCommands Command)
        {
            if (GParent == null) return;


            switch (Command)
            {
                case tCommands.ID_DELETE_SESSION:
                    DeleteSelected();
                    break;
                case tCommands.ID_EDIT_NOTE:
                    EditNotes();
                    break;
                case tCommands.ID_ZOOM:
                    // ZoomID is taken from Form1.ID before the toggle, so the same command zooms
                    // into that graph and, when repeated, returns to the grid.
                    ZoomID = Form1.ID;
                    bZoom = !bZoom;
                    RecalcLayout();
                    break;
                case tCommands.ID_AUTOSCALE:
                // Autoscale and sweep share one handler: both trend graphs re-check the linked
                // sweep setting, and each time axis start is copied from its trend so the labels
                // match the plotted data.
                case tCommands.ID_SWEEP:	// Sweep
                    GraphScore.CheckSweep(Form1.LinkedSweep);
                    GraphRaw.CheckSweep(Form1.LinkedSweep);
                    if (Form1.bUseBreath) if (GraphRaw.Plot.GraphTrend2.AutoScale()) GraphRaw.Plot.Tick();
                    GraphScore.UpdateSlider();
                    GraphRaw.TimeScale.BegTime = GraphRaw.Plot.GraphTrend.BegTime; GraphRaw.TimeScale.Invalidate();
                    GraphScore.TimeScale.BegTime = GraphScore.Plot.GraphTrend.BegTime; GraphScore.TimeScale.Invalidate();
                    break;
                case tCommands.ID_SCROLL:
                    // Both plots shift by the same Form1.Position, keeping heart rate and score
                    // aligned in time.
                    GraphScore.Plot.Shift((int)Form1.Position);
                    GraphRaw.Plot.Shift((int)Form1.Position);
                    GraphRaw.TimeScale.BegTime = GraphRaw.Plot.GraphTrend.BegTime; GraphRaw.TimeScale.Invalidate();
                    GraphScore.TimeScale.BegTime = GraphScore.Plot.GraphTrend.BegTime; GraphScore.TimeScale.Invalidate();
                    if (Form1.bUseBreath && GraphRaw.Plot.GraphTrend2.AutoScale()) GraphRaw.Plot.Tick();
                    break;
                case tCommands.ID_PRINT_REPORT:
                    Print();
                    break;
                case tCommands.ID_PRINTABLE_REPORT:
                    // Report and second-graph pages differ for preview and stored sessions; only
                    // the stored variant needs ClientID.
                    if (bPreview) GParent.SetPage(tScreen.PREVIEWREPORT_PAGE);
                    else GParent.SetPage(tScreen.REVIEWREPORT_PAGE, ClientID);
                    break;
                case tCommands.ID_HR_SCORE_GRAPHS:
                    if (bPreview) GParent.SetPage(tScreen.PREVIEW_PAGE2);
                    else GParent.SetPage(tScreen.REVIEW_PAGE2, ClientID);
                    break;
                case tCommands.ID_GO_BACK:
                    GParent.SetPage(tScreen.SELECTSESSION_PAGE);
					break;
                case tCommands.ID_SPECTR_2D:
                    Form1.b3d = false;
                    UpdateSpectr();
                    break;
                case tCommands.ID_SPECTR_3D:
                    Form1.b3d = true;
                    UpdateSpectr();
                    break;
                case tCommands.ID_SAVE:
                    // In preview the whole new session is saved with the note text and the view
                    // returns to session selection; for a stored record only the note is
                    // rewritten, by UpdateData.
                    if (bPreview)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        Form1.Current_Session.SaveData(Note.Text);
                        Cursor.Current = Cursors.Default;
                        GParent.SetPage(tScreen.SELECTSESSION_PAGE);

                    }
                    else UpdateData();
                    break;
                case tCommands.ID_DONT_SAVE:
                    GParent.SetPage(tScreen.SELECTSESSION_PAGE);
                    break;
                case tCommands.ID_START_NEW:
                    GParent.SetPage(tScreen.TRAINING_PAGE);
                    break;
                case tCommands.ID_SENDASEMAIL:	// email
                    EmailExport();
                    break;
            }
            return;
        }

        /// <summary>
        /// Without zoom, graphs form a two-by-two grid right of the panel; for a 776 by 452 form
        /// with a 200 panel, each cell is (776 - 200) / 2 - 40 = 248 wide and 452 / 2 - 60 = 166
        /// high, with columns at x 220 and 508.
        /// </summary>
        private void RecalcLayout()
        {
            int iOff = SY / 2;
            int iPanelWidth = PANELWIDTH;
            if (CSH.bDratemex)
            {
                if (CSH.MainConfig.ComSettings.Language != tLanguage.tEnglish) iPanelWidth = PANELWIDTH_W;
            }
            else
            {
                iPanelWidth = 0;
            }
            // Each graph is null-checked here because OnResize can call this before
            // InitializeMyComponent has created them.
            if (!bZoom)
            {
                if (GraphRaw != null)
                {
                    // In the home edition the spectrum cell is empty, so the raw graph takes the
                    // full width of both columns.
                    if (!CSH.bHomeEdition )
                    GraphRaw.RecalcLayout(SX + iPanelWidth, SY / 2, (Size.Width - iPanelWidth) / 2 - SX * 2,
                                          Size.Height / 2 - SY * 2);
                    else
                    GraphRaw.RecalcLayout(SX + iPanelWidth , SY / 2, Size.Width - iPanelWidth - SX * 2,
                                          Size.Height / 2 - SY * 2);

                }
                if (GraphScore != null)
                    GraphScore.RecalcLayout(SX + iPanelWidth, Size.Height / 2 - SY + iOff,
                                            (Size.Width - iPanelWidth) / 2 - SX * 2, Size.Height / 2 - SY * 2);
                if (GraphSpectrum != null && !CSH.bHomeEdition )
                    GraphSpectrum.RecalcLayout(SX + iPanelWidth + (Size.Width - iPanelWidth) / 2, SY / 2,
                                               (Size.Width - iPanelWidth) / 2 - SX * 2, Size.Height / 2 - SY * 2);
                if (GraphScoreBands != null)
                    GraphScoreBands.RecalcLayout(SX + iPanelWidth + (Size.Width - iPanelWidth) / 2, Size.Height / 2 - SY + iOff,
                                                 (Size.Width - iPanelWidth) / 2 - SX * 2, Size.Height / 2 - SY * 2);
                // Note stretches across the whole form width and sits SY / 2 above the bottom
                // edge, below both graph rows.
                if (Note != null)
                {
                    Note.Size = new Size(Size.Width - SX * 2, Note.Size.Height);
                    Note.Location = new Point(SX, Size.Height - Note.Size.Height - SY / 2);
                }
                if (Note != null) Note.Visible = true;
                if (GraphRaw != null) GraphRaw.SetView(true);
                if (GraphScore != null) GraphScore.SetView(true);
                if (GraphSpectrum != null) GraphSpectrum.SetView(!CSH.bHomeEdition);
                if (GraphScoreBands != null) GraphScoreBands.SetView(true);
            }
            else
            {
                // Zoomed branch gives the chosen graph the whole area beside the panel, hides the
                // note and hides every other graph through SetView.
                switch (ZoomID)
                {
                    case GraphsID.ID_RAW:
                        GraphRaw.RecalcLayout(SX + iPanelWidth, SY, Size.Width - SX * 2 - iPanelWidth, Size.Height - SY * 2);
                        break;
                    case GraphsID.ID_SCORE:
                        GraphScore.RecalcLayout(SX + iPanelWidth, SY, Size.Width - SX * 2 - iPanelWidth, Size.Height - SY * 2);
                        break;
                    case GraphsID.ID_SPECTR:
                        GraphSpectrum.RecalcLayout(SX + iPanelWidth, SY, Size.Width - SX * 2 - iPanelWidth, Size.Height - SY * 2);
                        break;
                    case GraphsID.ID_BANDS:
                        GraphScoreBands.RecalcLayout(SX + iPanelWidth, SY, Size.Width - SX * 2 - iPanelWidth, Size.Height - SY * 2);
                        break;
                }
                Note.Visible = false;
                GraphRaw.SetView(ZoomID == GraphsID.ID_RAW);
                GraphScore.SetView(ZoomID == GraphsID.ID_SCORE);
                GraphSpectrum.SetView(ZoomID == GraphsID.ID_SPECTR);
                GraphScoreBands.SetView(ZoomID == GraphsID.ID_BANDS);
            }
            // Panel height is the form height minus both margins, minus the note height only when
            // not zoomed, since the note is hidden in zoom.
            if (CSH.bDratemex)
            {
                // Recalc Panel Height
                if (bZoom && ZoomID != GraphsID.ID_SCORE)
                {
                    if (GraphRaw != null)
                    {
                        int iSizeY = this.Size.Height - SY;
                        iSizeY -= SY;
                        if (!bZoom) iSizeY -= Note.Size.Height;
                        ssH_Panel1.Size = new Size(iPanelWidth - SX * 2, iSizeY);
                    }
                }
                else
                {
                    if (GraphScore != null)
                    {
                        int iSizeY = this.Size.Height - SY;
                        iSizeY -= SY;
                        if (!bZoom) iSizeY -= Note.Size.Height;
                        ssH_Panel1.Size = new Size(iPanelWidth - SX * 2, iSizeY);
                    }
                }
            }
        }

        /// <summary>
        /// Every resize triggers a full relayout so the grid and the zoomed graph follow the form
        /// size.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            Rectangle r = new Rectangle(0, 0, Size.Width, Size.Height);
            RecalcLayout();
        }

        /// <summary>
        /// Replaces each character that is not a digit 0 to 9 with an underscore; for example
        /// "12:30" becomes "12_30", and an empty input gives an empty string.
        /// </summary>
        private string CorrectTM(string Str)
        {
            string sRet = "";
            char cTmp;

            for (int i = 0; i < Str.Length; i++)
            {
                cTmp = Str[i];
                if (cTmp < '0' || cTmp > '9') cTmp = '_';
                sRet += cTmp.ToString();
            }
            return sRet;


        }

        /// <summary>
        /// Band settings pass through to the score plot with fixed values 350 and 500 between the
        /// caller's AccTime and Level.
        /// </summary>
        public void SetBands(int AccTime, int Level)
        {
            int iTarget = 350;
            GraphScore.Plot.BandArr.SetBands(AccTime, iTarget, 500, Level);
        }

        /// <summary>
        /// Writes only the note of the stored session: to the remote service when bAWS is set,
        /// otherwise into the local record if GetRecord finds it.
        /// </summary>
        private void UpdateData()
        {
            DataDB Db = new DataDB();
            DataDB.stData st = new DataDB.stData(0);
            // A session shown from the remote data service has its note saved there.
            if (CSH.MainConfig.stSettings.bAWS) new DataService().SaveNote(ClientID, Note.Text);
            else if (Db.GetRecord(ClientID, ref st))
            {
                st.Note = Note.Text;
                Db.UpdateRecord(ref st);
            }
            Db = null;
            // Cleared after either branch, including when GetRecord finds no record, so the base
            // form no longer sees unsaved changes.
            bNeedToSave = false;
        }

        /// <summary>
        /// Loads a stored session and rebuilds all graphs from it; the order is reset, fetch, feed
        /// raw samples into Draws, recalculate, then read processed values back.
        /// </summary>
        private void LoadData(int ID)
        {
            // Placeholders go first so that a failed fetch leaves asterisks rather than the
            // previous session's values.
            ssH_Panel1.Duration.Parameter.Text = "**:**";
            ssH_Panel1.MeanHR.Parameter.Text = "***";
            ssH_Panel1.Score.Parameter.Text = "***";
            ssH_Panel1.Capability.Parameter.Text = "***";
            ssH_Panel1.Sustainability.Parameter.Text = "***";

            float tt = 0;
            float hrt = 0;
            float ba = 0;
            float br = 0;
            ClientID = ID;
            DataDB Dbs = new DataDB();
            DataDB.stData st = new DataDB.stData(0);
            DataService ds = new DataService();
            // Offline full-trend storage is enabled and every trend is reset before data arrives,
            // so points from an earlier session never mix in.
            GraphRaw.Plot.GraphTrend.bAllTrendSave = true;
            GraphRaw.Plot.GraphTrend.bOffline = true;
            GraphScore.Plot.GraphTrend.bAllTrendSave = true;
            GraphScore.Plot.GraphTrend.bOffline = true;
            GraphScore.Plot.GraphTrend.bAncor = true;
            GraphRaw.Plot.GraphTrend.Reset();
            if (Form1.bUseBreath) GraphRaw.Plot.GraphTrend2.Reset();
            GraphScore.Plot.GraphTrend.Reset();
            GraphSpectrum.Plot.GraphTrend.Reset();
            bool bret = false;
            // In preview no record is fetched and bret is forced true, so st keeps the values
            // given by its stData(0) constructor.
            if (!bPreview)
            {
                if (!CSH.MainConfig.stSettings.bAWS) bret = Dbs.GetRecord(ID, ref st);
                else
                    bret = ds.GetSession(ID, ref st);
            }
            else
            {
                bret = true;
            }
            // Assigning the note raises Note_TextChanged; OpenPar turns bCheckChanges off around
            // this call.
            Note.Text = st.Note;
            Dbs = null; ds = null;
            if (bret)
            {
                // Draws is prepared for offline processing with the configured filter before any
                // samples are sent; the samples must arrive before OfflineRecalc.
                Draws.SetHRTFiltr((CSH.MainConfig.stSettings.HRTFiltr) ? 1 : 0);
                Draws.InitOffline();
                SetBands(st.Window,st.PartType);
                GraphScore.Plot.SetTrendBackground();
                // RR intervals, the ECG array (sent through SendBR) and the QRS array (sent
                // through SendTm) go to Draws in stored order; an empty array sends nothing.
                for (int i = 0; i < st.RR.GetLongLength(0); i++)
                    Draws.SendRR((int)st.RR[i]);
                for (int i = 0; i < st.ECG.GetLongLength(0); i++)
                    Draws.SendBR(st.ECG[i]);
                for (int i = 0; i < st.QRS.GetLongLength(0); i++)
                    Draws.SendTm(st.QRS[i]);
                // Respiration is used only when enabled globally and the record both holds an
                // array and flags it as present.
                if (Form1.bUseBreath && st.Resp != null && st.bRespExist)
                {
                    // MedianFilter takes the array by ref, so st.Resp itself holds the filtered
                    // values afterwards.
                    Form1.Current_Session.MedianFilter(ref st.Resp);

                    for (int i = 0; i < st.Resp.GetLongLength(0); i++)
                        Draws.SendResp(st.Resp[i]);
                }

                // Recalculation uses the record's own window and difficulty, not the current
                // settings, so old sessions are scored as they were recorded.
                Draws.OfflineRecalc(st.Window, st.PartType);
                float fHRT = 0;
                float fScore = 0;
                float fBR = 0;
                // Both trend graphs get the same time span, derived from the session time by
                // RoundXScale with 30, so their axes line up.
                int iTime = GraphRaw.Plot.RoundXScale(30, Draws.GetSessionTime());
                GraphRaw.SetTimeScale(0, iTime, true, 5.0f, 300.0f);
                GraphScore.SetTimeScale(0, iTime, true, 5.0f, 300.0f);
                float BandSafety=0, bandcaution=0, bandoptimum=0;
                Draws.GetBandLevel(st.PartType, ref BandSafety, ref bandcaution, ref bandoptimum);
                GraphScore.Plot.SetBandScale(BandSafety, bandcaution, bandoptimum);
                // GetRRData is read from index 0 until it returns 0 or less; its first output is
                // plotted as heart rate and its third as score.
                for (int i = 0; Draws.GetRRData(i, ref fHRT, ref fBR, ref fScore) > 0; i++)
                {
                    GraphRaw.Add(fHRT);
                    GraphScore.Add(fScore);
                }

                // Avr(3) is applied once, after all heart-rate points are in the trend.
                GraphRaw.Plot.GraphTrend.Avr(3);
                if (Form1.bUseBreath && st.bRespExist)
                {

                    Form1.Current_Session.MedianFilter(ref st.Resp);

                    for (int i = 0; i < st.Resp.GetLongLength(0); i++)
                        GraphRaw.Plot.GraphTrend2.Add(st.Resp[i]);
                    GraphRaw.Plot.GraphTrend2.AutoScale();
                }
                // graph spectrum

                int iSpS = Form1.Current_Session.SpS;
                // Spectrum is filled only when the session holds spectrum bins; otherwise the
                // graph keeps the empty trend from the reset above.
                if (iSpS > 0)
                {
                    GraphSpectrum.SetTimeScale(0, 120, true, 0.1f, 0.5f);
                    GraphSpectrum.TimeScale.SweepTime = 0.5f;
                    GraphSpectrum.Plot.GraphTrend.Reset();
                    GraphSpectrum.Plot.GraphTrend.bAllTrendSave = true;
                    GraphSpectrum.Plot.GraphTrend.bOffline = true;
                    GraphSpectrum.Plot.GraphTrend.ChangeSize(iSpS);
                    for (int i = 0; i < iSpS; i++)
                    {
                        float f1 = Draws.GetSpectr3D(-1, i);
                        GraphSpectrum.Plot.GraphTrend.Add(f1);
                    }
                    GraphSpectrum.Plot.Spectr = Form1.Current_Session.Spectr;
                    GraphSpectrum.Plot.GraphTrend.bAncor = true;
                    GraphSpectrum.Plot.GraphTrend.bAutoScale = true;
                    float b1 = 0;
                    float b2 = 1;
                    // In 2D the plot scales itself; in 3D the range comes from the whole session
                    // spectrum, rounded by RoundScale, and is copied into Beg and Gain.
                    if (!Form1.b3d)
                    {
                        GraphSpectrum.Plot.AutoScale();
                        GraphSpectrum.Plot.GraphTrend.RoundScale(10, 4);
                    }
                    else
                    {
                        Form1.Current_Session.Spectr.AutoScale(ref b1, ref b2, true);
                        Form1.Current_Session.Spectr.RoundScale(10, 4, ref b1, ref b2);
                        GraphSpectrum.Plot.GraphTrend.Beg = b1;
                        GraphSpectrum.Plot.GraphTrend.Gain = b2;
                    }
                }
                // total graph
                GraphScore.Plot.IgnoreFirstZeroTime = Draws.GetSpectrWindow();
                // Band diagram is rebuilt with four times from GetTimes, added in the order they
                // are returned.
                GraphScoreBands.Plot.GraphTrend.Reset();
                GraphScoreBands.Plot.GraphTrend.ChangeSize(5);
                Draws.GetTimes(ref tt, ref hrt, ref ba, ref br);
                GraphScoreBands.Plot.GraphTrend.Add(tt);
                GraphScoreBands.Plot.GraphTrend.Add(hrt);
                GraphScoreBands.Plot.GraphTrend.Add(ba);
                GraphScoreBands.Plot.GraphTrend.Add(br);
                GraphSpectrum.UpdateScale(true);
                GraphSpectrum.Plot.LB = Draws.LowBin();
                GraphSpectrum.Plot.HB = Draws.HighBin();

                // Difficulty label uses the PartType of Current_Session, which OpenPar set from
                // the same ID just before this load.
                ssH_Panel1.Difficulty.Parameter.Text = Score.LevelName(Form1.Current_Session.tData.PartType);
                if (CSH.bDratemex)
                {
                    OutPanel(Form1.Current_Session.tData.PartType);
                }
            }
            else
            {
                // On a failed fetch the band diagram receives four zero values, so it draws
                // without stale bars.
                GraphScoreBands.Plot.GraphTrend.Add(tt);
                GraphScoreBands.Plot.GraphTrend.Add(hrt);
                GraphScoreBands.Plot.GraphTrend.Add(br);
                GraphScoreBands.Plot.GraphTrend.Add(ba);
            }
            // Every graph is redrawn on both outcomes, and the score slider is updated to the new
            // trend length.
            GraphRaw.Draw();
            GraphScore.Draw();
            GraphSpectrum.Draw();
            GraphScoreBands.Draw();
            GraphScore.UpdateSlider();
        }

        /// <summary>
        /// Preview variant: the samples are already in Draws from the live session, so there is no
        /// fetch or offline recalculation, only reading back the results.
        /// </summary>
        private void LoadData()
        {
            ssH_Panel1.Duration.Parameter.Text = "**:**";
            ssH_Panel1.MeanHR.Parameter.Text = "***";
            ssH_Panel1.Score.Parameter.Text = "***";
            ssH_Panel1.Capability.Parameter.Text = "***";
            ssH_Panel1.Sustainability.Parameter.Text = "***";

            #region GraphScoreBands
            // Bands come from the current settings, since a session not yet saved has no stored
            // window or level.
            SetBands(CSH.MainConfig.stSettings.AccTime,CSH.MainConfig.stSettings.PlayerLevel);
            GraphScore.Plot.SetTrendBackground();
            #endregion GraphScoreBands

            #region GraphRaw & GraphScore
            GraphRaw.Plot.GraphTrend.Reset();
            GraphScore.Plot.GraphTrend.Reset();
            float tHRT = 0;
            float ba = 0;
            float br = 0;
            int iTime = GraphRaw.Plot.RoundXScale(30, Draws.GetSessionTime());
            GraphScore.Plot.IgnoreFirstZeroTime = Draws.GetSpectrWindow();
            GraphRaw.SetTimeScale(0, iTime, true, 5.0f, 300.0f);
            GraphScore.SetTimeScale(0, iTime, true, 5.0f, 300.0f);
            GraphScore.Plot.GraphTrend.bAncor = true;

            // Same read-back loop as the stored path: the first output goes to heart rate and the
            // third to score.
            for (int i = 0; (Draws.GetRRData(i, ref tHRT, ref br, ref ba)) > 0; i++)
            {
                GraphRaw.Add(tHRT);
                GraphScore.Add(ba);
            }
            GraphRaw.Plot.GraphTrend.Avr(3);
            #endregion GraphRaw & GraphScore

            #region GraphSpectrum
            // Spectrum block matches LoadData(int), including the 2D and 3D scaling branches.
            int iSpS = Form1.Current_Session.SpS;
            if (iSpS > 0)
            {
                GraphSpectrum.SetTimeScale(0, 120, true, 0.1f, 0.5f);
                GraphSpectrum.TimeScale.SweepTime = 0.5f;
                GraphSpectrum.Plot.GraphTrend.Reset();
                GraphSpectrum.Plot.GraphTrend.bAllTrendSave = true;
                GraphSpectrum.Plot.GraphTrend.bOffline = true;
                GraphSpectrum.Plot.GraphTrend.ChangeSize(iSpS);
                for (int i = 0; i < iSpS; i++)
                {
                    float f1 = Draws.GetSpectr3D(-1, i);
                    GraphSpectrum.Plot.GraphTrend.Add(f1);
                }
                GraphSpectrum.Plot.Spectr = Form1.Current_Session.Spectr;
                GraphSpectrum.Plot.GraphTrend.bAncor = true;
                GraphSpectrum.Plot.GraphTrend.bAutoScale = true;
                float b1 = 0;
                float b2 = 1;
                if (!Form1.b3d)
                {
                    GraphSpectrum.Plot.AutoScale();
                    GraphSpectrum.Plot.GraphTrend.RoundScale(10, 4);
                }
                else
                {
                    Form1.Current_Session.Spectr.AutoScale(ref b1, ref b2, true);
                    Form1.Current_Session.Spectr.RoundScale(10, 4, ref b1, ref b2);
                    GraphSpectrum.Plot.GraphTrend.Beg = b1;
                    GraphSpectrum.Plot.GraphTrend.Gain = b2;
                }
            }
            #endregion GraphSpectrum

            #region GraphScoreBands
            GraphScoreBands.Plot.GraphTrend.Reset();
            GraphScoreBands.Plot.GraphTrend.ChangeSize(5);
            float t1 = 0, t2 = 0, t3 = 0, t4 = 0;
            Draws.GetTimes(ref t1, ref t2, ref t3, ref t4);
            GraphScoreBands.Plot.GraphTrend.Add(t1);
            GraphScoreBands.Plot.GraphTrend.Add(t2);
            GraphScoreBands.Plot.GraphTrend.Add(t3);
            GraphScoreBands.Plot.GraphTrend.Add(t4);
            #endregion GraphScoreBands

            #region GraphRaw2
            
            // Respiration is taken unfiltered from the live session data, since no MedianFilter
            // call appears on this path.
            if (Form1.bUseBreath && Form1.Current_Session.tData.bRespExist)
            {
                if (Form1.bUseBreath) GraphRaw.Plot.GraphTrend2.Reset();
                for (int i = 0; i < Form1.Current_Session.tData.Resp.GetLongLength(0); i++)
                    GraphRaw.Plot.GraphTrend2.Add(Form1.Current_Session.tData.Resp[i]);
                GraphRaw.Plot.GraphTrend2.AutoScale();
            }
            #endregion GraphRaw2

            // Panel grades come from the configured player level, while the difficulty label reads
            // the session's PartType.
            int iLevel = CSH.MainConfig.stSettings.PlayerLevel;
            if (CSH.bDratemex)
            {
                OutPanel(iLevel);
            }
            ssH_Panel1.Difficulty.Parameter.Text = Score.LevelName(Form1.Current_Session.tData.PartType);

            #region Draw All
            GraphRaw.Draw();
            GraphScore.Draw();
            GraphSpectrum.UpdateScale(true);
            GraphSpectrum.Plot.LB = Draws.LowBin();
            GraphSpectrum.Plot.HB = Draws.HighBin();

            GraphSpectrum.Draw();
            GraphScoreBands.Draw();
            #endregion Draw All
        }

        /// <summary>
        /// Acts only in preview; stored sessions are opened through OpenPar with an ID.
        /// </summary>
        public void Open()
        {
            if (bPreview)
            {
                Form1.Current_Session.SetCurrentSession(0, false);
                LoadData();
            }
        }

        /// <summary>
        /// Opens a session for display; any exception during loading is caught and ignored, leaving
        /// whatever was already drawn.
        /// </summary>
        public void OpenPar(int ID)
        {
            try
            {
                if (bPreview)
                {
                    Form1.Current_Session.SetCurrentSession(0, false);
                    LoadData();
                }
                else
                {
                    // Offers to save edits to the previous session first, then suspends change
                    // checking while the new record and its note are loaded.
                    if (bCheckChanges) CheckSave();
                    bCheckChanges = false;
                    Form1.Current_Session.SetCurrentSession(ID, false);
                    LoadData(ID);
                }
                // Re-enabled only after loading, so later note edits count as changes again.
                bCheckChanges = true;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Called through the base form's save check; writing the note always reports success.
        /// </summary>
        public override bool SaveAfterCheck()
        {
            UpdateData();
            return true;
        }

        /// <summary>
        /// Hands the note to Form1.CurrentNote before CheckSave, so the text stays available after
        /// this form closes.
        /// </summary>
        public void CloseForm(ref bool bRet)
        {
            Form1.CurrentNote = Note.Text;
            CheckSave();
        }

        private void Note_TextChanged(object sender, EventArgs e)
        {
            ChangedData();
        }

        /// <summary>
        /// Switching between 2D and 3D needs a full reload because the spectrum scale is computed
        /// differently for each type inside LoadData.
        /// </summary>
        private void UpdateSpectr()
        {
            this.GraphSpectrum.Plot.bGetParentBkg = true;
            GraphSpectrum.Plot.b3dGrid = Form1.b3d;
            if (Form1.b3d) GraphSpectrum.Plot.GraphType = tGraphType.SPECTR3D_GRAPH;
            else GraphSpectrum.Plot.GraphType = tGraphType.SPECTR_GRAPH;
            LoadData(ClientID);
            Invalidate();

        }

        /// <summary>
        /// Edits session notes in a separate dialog; on OK the session notes are refreshed and the
        /// raw graph, which draws events, is redrawn.
        /// </summary>
        private void EditNotes()
        {
            EditNoteDlg note = new EditNoteDlg();
            if (note.ShowDialog() == DialogResult.OK)
            {
                Form1.Current_Session.UpdateNotes();
                GraphRaw.Draw();
            }
        }

        /// <summary>
        /// Report reads the note through Form1.CurrentNote, so it is set before OpenPar loads the
        /// report.
        /// </summary>
        private void Print()
        {
            PrintSessionReport SR = new PrintSessionReport();
            SR.bPreview = bPreview;
            Form1.CurrentNote = Note.Text;
            SR.OpenPar(ClientID);
            SR.Print();

        }

        /// <summary>
        /// Deletes the displayed stored session after confirmation, removing it from the remote
        /// service or the local database to match where it was loaded from; errors are swallowed.
        /// </summary>
        public void DeleteSelected()
        {
            try
            {
                if (ClientID == 0) return;
                if (MessageBox.Show(StringRS.GetString(StringID.SESSION_DELETE_QUESTION), "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                    DialogResult.Yes)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    DataDB dbs = new DataDB();
                    // A session shown from the remote data service is deleted there.
                    if (CSH.MainConfig.stSettings.bAWS) new DataService().DeleteSession(ClientID);
                    else dbs.DeleteRecord(ClientID);
                    Cursor.Current = Cursors.Default;
                    // Returns to the previous page, since the deleted session can no longer be
                    // shown.
                    Cancel();
                }
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Positive values print as numbers; zero or negative shows the same "***" placeholder used
        /// before loading.
        /// </summary>
        private string OutputValue(int V)
        {
            if (V > 0) return V.ToString();
            else
                return "***";
        }

        /// <summary>
        /// Positive values become a zone name for the given level via Score.ZoneName; zero or
        /// negative gives "***".
        /// </summary>
        public static string OutputValue2(int Lev, int V)
        {
            if (V > 0) return Score.ZoneName(Lev, V);
            else
                return "***";
        }
        /// <summary>
        /// Fills the results panel from Draws; values are truncated to int, so a score of 73.8
        /// shows as 73.
        /// </summary>
        private void OutPanel(int Lev)
        {
            int iHRT = (int)Draws.MeanHRT();
            int iS = (int)Draws.Score();
            int iC = (int)Draws.Capability();
            int iSu = (int)Draws.Sustainability();
            int iST = (int)Draws.SessionTime();
            // Stored sessions show their recorded duration from tData.Time instead of the time
            // computed by Draws.
            if (!bPreview) iST = Form1.Current_Session.tData.Time;
            string TimeSt = Form1.Current_Session.GetSessionLength(iST, true);
            ssH_Panel1.Duration.Parameter.Text = TimeSt;
            ssH_Panel1.MeanHR.Parameter.Text = OutputValue(iHRT);
            ssH_Panel1.Score.Parameter.Text = OutputValue2(Lev, iS);
            // Both callers invoke this only when CSH.bDratemex is set, so each grade gets its
            // number on a second line, for example a zone name followed by "\n(73)".
            if (CSH.bDratemex) ssH_Panel1.Score.Parameter.Text += String.Format("\n({0:f0})", iS);
            ssH_Panel1.Capability.Parameter.Text = OutputValue2(Lev, iC);
            if (CSH.bDratemex) ssH_Panel1.Capability.Parameter.Text += String.Format("\n({0:f0})", iC);
            ssH_Panel1.Sustainability.Parameter.Text = OutputValue2(Lev, iSu);
            if (CSH.bDratemex) ssH_Panel1.Sustainability.Parameter.Text += String.Format("\n({0:f0})", iSu);

        }

        /// <summary>
        /// Makes text usable in a file name by replacing each listed symbol, and the double quote
        /// added below, with an underscore; for example "a b.c" becomes "a_b_c".
        /// </summary>
        private string DeleteSpecSymbols(string Str)
        {
            string sSymbols = @"/\. :*?!=,'+-@#$%^&()";
            sSymbols += '\x0022';
            string sRet = Str;
            for (int i = 0; i < sSymbols.Length; i++)
                sRet = sRet.Replace(sSymbols[i], '_');
            return sRet;
        }

        /// <summary>
        /// File.Delete takes one path, so Filtr is removed as a single file name, not matched as a
        /// pattern.
        /// </summary>
        private void DeleteOldFiles(string Filtr)
        {
            File.Delete(Filtr);
        }

        /// <summary>
        /// Builds a ten-character code of lowercase letters and digits; draws that produce 'o' are
        /// skipped and redrawn, so the loop counts only accepted characters.
        /// </summary>
        public string GenerateRandomCode()
        {
            string sRet = "";
            int iRand;
            int iCnt = 0;
            do
            {
                // Values 0 to 25 map to 'a' to 'z' and 26 to 34 map to '1' to '9'; for example 27
                // gives '1' + 1 = '2'.
                iRand = m_rnd.Next(35);
                if (iRand >= 26) iRand = '1' + (iRand - 26);
                else
                    iRand = 'a' + iRand;
                if (iRand == 'o' || iRand == '0') continue;
                sRet += ((char)iRand).ToString();
                iCnt++;
            }
            while (iCnt < 10);

            return sRet.ToLower();
        }

        // This will Export the panel and graphs as an Image (gif)

        public void EmailExport()
        {
            // Report image is 1024 by 1024 * 3 / 4 = 768 pixels.
            int Width = 1024;
            int Length = Width * 3 / 4;
            PrintSessionReport SR = new PrintSessionReport();
            bool bRet = false;

            // Date and time are taken from the Data field and the client's name is sanitized, so
            // the file name holds no path or wildcard characters.
            string sTemp = Data.ToShortDateString() + "_" + Data.ToShortTimeString();
            sTemp = DeleteSpecSymbols(sTemp);
            string sFileName = Form1.Current_Client.tClient.FirstName + "_" + Form1.Current_Client.tClient.LastName;
            sFileName = DeleteSpecSymbols(sFileName);
            string BMPFile = "HTHE" + "_" + sFileName + "_" + sTemp + "_" +
                             GenerateRandomCode() + ".gif";
            // Image is first written under a random-only name, then copied to the descriptive name
            // once saving has succeeded.
            string sNone = GenerateRandomCode() + ".gif";

            // Report is loaded with the same note and session as printing, then drawn into the
            // bitmap through a Graphics object that is disposed before saving.
            using (Bitmap bitmap0 = new Bitmap(Width, Length))
            {

                SR.bPreview = bPreview;
                Form1.CurrentNote = Note.Text;
                SR.OpenPar(ClientID);

                try
                {
                    Graphics g1 = Graphics.FromImage(bitmap0);
                    string path = Directory.GetCurrentDirectory();
                    Rectangle r1 = new Rectangle(0, 0, bitmap0.Width, Length);
                    SR.Draw(g1, r1, true);
                    g1.Dispose();
                    g1 = null;
                    try
                    {
                        // Relative file names place both images in the current working directory;
                        // bRet is set only when the GIF save succeeds.
                        bitmap0.Save(sNone, ImageFormat.Gif);
                        bRet = true;
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show("Err 10001: " + exc.Message + exc.Source + exc.StackTrace + exc.InnerException);
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Err 10002: " + exc.Message);
                }
            }
            SR = null;
            // Copy and mail run only if the temporary image exists and was saved in this call;
            // each stage reports its own numbered error message.
            if (File.Exists(sNone) & bRet)
            {
                try
                {
                    File.Copy(sNone, BMPFile, true);
                    File.Delete(sNone);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Err 10003: " + exc.Message);
                }
                try
                {
                    List<string> sFiles = new List<string>();
                    sFiles.Clear();
                    sFiles.Add(BMPFile);
                    MailDlg email_dlg = new MailDlg();
                    // Mail dialog is tied to a per-client file name and opened with a blank
                    // address set before its stored values are read back.
                    email_dlg.FileName = "email_sessionsummary_" + Form1.Current_Client.tClient.GetFileName() + ".dat";

                    strEmail email = new strEmail();
                    email.ToAddress = "";
                    email.ToName = "";
                    email.FromAddress = "";
                    email.FromName = "";

                    email_dlg.OpenDlg();
                    email = email_dlg.GetEmail();
                    // Subject is always set to the application short name and the session-results
                    // title, replacing whatever the dialog loaded.
                    email.Subject = StringRS.GetString(StringID.APPLICATION_SHORT_NAME) + " - " +
                                    StringRS.GetString(StringID.SESSION_RESULTS);
                    email_dlg.SetEmail(email);
                    email_dlg.SetDlg();
                    // Mail is sent over SMTP only when the user confirms, with the single exported
                    // GIF as the attachment list.
                    if (email_dlg.ShowDialog() == DialogResult.OK)
                    {
                        email = email_dlg.GetEmail();
                        SendEmail.SendSMTP(
                            email.ToAddress,
                            email.ToName,
                            email.FromAddress,
                            email.FromName,
                            email.Subject,
                            email.Body,
                            sFiles
                        );
                        email_dlg.CloseDlg();
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Err 10004: " + exc.Message);
                }
            }
            return;
        }	// end email
    }
}
