/*
 * Shows a session's progress history as two stacked graphs on a borderless form. The upper graph
 * plots each progress entry's RSA and Consistancy values as two series, and the lower graph plots
 * each entry's Low, Med and High values as a banded diagram. InitializeMyComponent builds both
 * graphs from the form size. Open loads the first 50 entries of the shared
 * Form1.Current_Session.ProgressArr, and Shift reloads a 50-entry window that starts at a scroll
 * position. SendCommand routes zoom, scroll and page commands from the host form, and RecalcLayout
 * switches between the split view and one enlarged graph.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Collections;

namespace lanvavik
{
	public class ViewHistory2 : BaseForm
	{
        /// <summary>
        /// Host form that receives page changes; while it is null, SendCommand ignores every
        /// command, including zoom and scroll.
        /// </summary>
        public Form1 GParent;
        private System.Windows.Forms.ImageList CommandIm;
        private System.ComponentModel.IContainer components;

        
        private static StaticLog   Log = new StaticLog("ViewHistory2  1");
        /// <summary>
        /// These four band colors, from low to superb, go to the lower graph's SetTick in both Open
        /// and Shift.
        /// </summary>
        private static Color LowRSAColor    = Color.FromArgb(255, 127, 127);
        private static Color MedRSAColor    = Color.FromArgb(255, 127, 0);
        private static Color HighRSAColor   = Color.FromArgb(255, 255, 127);
        private static Color SuperbRSAColor = Color.FromArgb(127, 255, 127);

		public ViewHistory2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Form1.Current_Session must already hold a session when this form is built, because
            // InitializeMyComponent reads its ProgressArr count to decide whether to attach a
            // scroller.
            InitializeMyComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container, which owns CommandIm, is released only on an explicit
			// dispose; a finalizer call goes straight to the base.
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
        /// Builds both graphs as children of this form. SX and SY are already 20 here because field
        /// initializers run before the constructor body. With the 776x552 designer size and no
        /// border, the upper graph sits at (20, 20) and is 736 wide and 552/2 - 40 = 236 tall.
        /// </summary>
        private void InitializeMyComponent()
        {

            ResourceManager resources = new ResourceManager(typeof(Form1));

            GraphRaw = new GraphObject();
            GraphScore = new GraphObject();

            SuspendLayout();

            // raw graph

            // initialize and add control
            GraphRaw.Initialize(SX, SY, Size.Width - SX * 2, Size.Height / 2 - SY * 2, this);
            // The GraphsID passed with the buttons is the value that RecalcLayout's zoom branch
            // compares ZoomID against.
            GraphRaw.AddButtons(GrButtonType.ZOOM_BT | GrButtonType.YSCALE_DECR_BT | GrButtonType.YSCALE_INCR_BT, GraphsID.ID_RAW);

            // caption params
            GraphRaw.Caption.bReadOut = true;
            GraphRaw.SetCaption2(StringRS.GetString(StringID.IDS_CAPABILITY));
            GraphRaw.SetCaption(StringRS.GetString(StringID.IDS_HEARTRATE), true);

            // scale
            GraphRaw.SetScale(0, 100, true, 200, 20);
            GraphRaw.SetTimeScale(0, 50, true, 5, 300);

            // The trend holds 50 points, which matches the 50-unit time scale and the 50-entry cap
            // in Open and Shift, so these values must change together.
            GraphRaw.Plot.GraphTrend.ChangeSize(50);

            GraphRaw.Plot.GridX = 5;
            GraphRaw.TimeScale.GridX = 5;

            GraphRaw.TimeScale.bUsualScale = false;


            // progress graph
            GraphRaw.Plot.GraphType = tGraphType.PROGRESS2_GRAPH;
            // These legend colors match the series colors that Open and Shift pass to SetTick for
            // the upper graph.
            GraphRaw.Caption.AddLegend(StringRS.GetString(StringID.IDS_RSA), Color.Violet);
            GraphRaw.Caption.AddLegend(StringRS.GetString(StringID.IDS_CAPABILITY), Color.Turquoise);


            // score
            GraphScore.Initialize(SX, Size.Height / 2 + SY, Size.Width - SX * 2, Size.Height / 2 - SY * 2, this);
            // The lower graph starts at 552/2 + 20 = 296 and has the same size as the upper graph,
            // with only a zoom button.
            GraphScore.AddButtons(GrButtonType.ZOOM_BT, GraphsID.ID_SCORE);

            GraphScore.Caption.bReadOut = true;
            GraphScore.SetCaption(StringRS.GetString(StringID.IDS_RSA_SCORE), true);

            GraphScore.SetScale(0, 100, true, 100, 20);
            GraphScore.SetTimeScale(0, 50, true, 5, 300);

            GraphScore.Plot.GraphTrend.ChangeSize(50);

            GraphScore.Plot.GridX = 5;
            GraphScore.TimeScale.GridX = 5;

            GraphScore.TimeScale.bUsualScale = false;

            // progress graph
            GraphScore.Plot.GraphType = tGraphType.PROGRESS_GRAPH;
            // The caption lists the bands from superb down to low, while the plot legends below go
            // from low up to superb.
            GraphScore.Caption.AddLegend(StringRS.GetString(StringID.IDS_SUPERB), GraphSingle.SuperbRSAColor);
            GraphScore.Caption.AddLegend(StringRS.GetString(StringID.IDS_HIGH), GraphSingle.HighRSAColor);
            GraphScore.Caption.AddLegend(StringRS.GetString(StringID.IDS_MED), GraphSingle.MedRSAColor);
            GraphScore.Caption.AddLegend(StringRS.GetString(StringID.IDS_LOW), GraphSingle.LowRSAColor);

            GraphScore.Plot.AddLegend(StringRS.GetString(StringID.IDS_LOW));
            GraphScore.Plot.AddLegend(StringRS.GetString(StringID.IDS_MED));
            GraphScore.Plot.AddLegend(StringRS.GetString(StringID.IDS_HIGH));
            GraphScore.Plot.AddLegend(StringRS.GetString(StringID.IDS_SUPERB));

            // The scroller is attached to the lower graph only when the session already has
            // entries at construction, and its range runs from 0 to the entry count.
            int intSessionSize = Form1.Current_Session.ProgressArr.Count;
            if (intSessionSize > 0)
            {
                GraphScore.AddScroll(this, 0, intSessionSize);
            }
            ResumeLayout(false);
        }

        #endregion

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Returns to the previous page through the host, and does nothing when there is no host.
        /// </summary>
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
            if (GParent == null)
            {
                return;
            }
            switch (Command)
            {                
                case tCommands.ID_ZOOM:
                    // Form1.ID says which graph's zoom button was pressed; a second zoom command
                    // flips bZoom back and restores the split layout.
                    ZoomID = Form1.ID;
                    bZoom = !bZoom;
                    RecalcLayout();
                break;
                case tCommands.ID_SCROLL:
                    // Form1.Position is the index of the first entry to show.
                    Shift(Form1.Position);
                break;
                case tCommands.ID_VIEW_HISTORY:
                    GParent.SetPage(tScreen.VIEWHISTORY_PAGE);
                break;
                case tCommands.ID_VIEW_HISTORY_REPORT:
                    GParent.SetPage(tScreen.VIEWHISTORYREPORT_PAGE);
                break;
                case tCommands.ID_GO_BACK:
                    {
                        GParent.SetPage(tScreen.SELECTSESSION_PAGE);
                        break;
                    }
                case tCommands.ID_VIEW_HISTORY2:
                    {
                        // This page is already showing, so nothing happens.
                        break;
                    }

            }
        }
        private void RecalcLayout()
        {
            // In split mode each graph gets half the form height; in zoom mode only the graph that
            // matches ZoomID is resized to fill the form, less the margins.
            if (bZoom == false)
            {
                // The null checks matter because setting ClientSize in InitializeComponent can
                // raise OnResize before InitializeMyComponent has created the graphs.
                if (GraphRaw != null)
                {
                    GraphRaw.RecalcLayout(SX, SY,
                    Size.Width - SX * 2, Size.Height / 2 - SY * 2);
                }

                
                if (GraphScore != null)
                {
                    // Here the lower graph is placed at Height/2, without the SY offset used when
                    // it was created.
                    GraphScore.RecalcLayout(SX, Size.Height / 2, Size.Width - SX * 2, Size.Height / 2 - SY * 2);
                }

                if (GraphRaw != null)
                {
                    GraphRaw.SetView(true);
                }

                
                if (GraphScore != null)
                {
                    GraphScore.SetView(true);
                }

            }
            else
            {

                // This branch has no null checks; it is reached only after a zoom command, and by
                // then both graphs exist.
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

                }

                // SetView gets true only for the zoomed graph.
                GraphRaw.SetView(ZoomID == GraphsID.ID_RAW);
                GraphScore.SetView(ZoomID == GraphsID.ID_SCORE);
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            Rectangle rc = new Rectangle(0, 0, Size.Width, Size.Height);

            // Every resize lays out the graphs again in the current mode, split or zoomed.
            RecalcLayout();
        }
        /// <summary>
        /// Loads at most the first 50 entries. Each entry gives one RSA/Consistancy pair to the
        /// upper graph and one Low/Med/High triple to the lower graph. With 120 entries, 50 are
        /// shown and the slider is enabled because 120 &gt; 50; with 30 entries, all 30 are shown
        /// and it is not.
        /// </summary>
        public void Open()
        {
            ArrayList TrTemp = new ArrayList();
            tProgress2 data = new tProgress2();

            ArrayList Trd = new ArrayList();
            tProgressDiagr datad = new tProgressDiagr();

            // Resetting both trends first keeps a reopened page from appending to the previous
            // points.
            GraphRaw.Plot.GraphTrend.Reset();
            GraphScore.Plot.GraphTrend.Reset();

            for (int i = 0; i < Form1.Current_Session.ProgressArr.Count && i < 50; i++)
            {
                tProgress tp = (tProgress)Form1.Current_Session.ProgressArr[i];

                data.V1 = tp.RSA;
                data.V2 = tp.Consistancy;
                TrTemp.Add(data);

                datad.V1 = tp.Low;
                datad.V2 = tp.Med;
                datad.V3 = tp.High;
                Trd.Add(datad);
            }

            // The whole list goes to the plot in one SetTick call, and Tick then renders it.
            GraphRaw.Plot.SetTick(tGraphType.PROGRESS2_GRAPH, 50, 5, System.Drawing.Color.Violet, 4, System.Drawing.Color.Turquoise, TrTemp);
            GraphRaw.Plot.Tick();

            GraphScore.Plot.SetTick(tGraphType.PROGRESSDIAGR_GRAPH, 50, LowRSAColor, MedRSAColor, HighRSAColor, SuperbRSAColor, Trd);
            GraphScore.Plot.Tick();

            GraphScore.UpdateSlider(Form1.Current_Session.ProgressArr.Count > 50);

            TrTemp = null;
            Trd = null;

        }
		/// <summary>
		/// Shows up to 50 entries, starting at ShiftPos. With 120 entries, Shift(100) shows entries
		/// 100 to 119, and a ShiftPos at or past the count leaves both graphs empty. The slider
		/// state stays as Open set it.
		/// </summary>
		public void Shift(int ShiftPos)
		{
            ArrayList TrTemp = new ArrayList();
            tProgress2 data = new tProgress2();

            ArrayList Trd = new ArrayList();
            tProgressDiagr datad = new tProgressDiagr();

            GraphRaw.Plot.GraphTrend.Reset();
            GraphScore.Plot.GraphTrend.Reset();

            for (int i = ShiftPos, j = 0; i < Form1.Current_Session.ProgressArr.Count && j < 50; i++, j++)
            {
                tProgress tp = (tProgress)Form1.Current_Session.ProgressArr[i];

                data.V1 = tp.RSA;
                data.V2 = tp.Consistancy;
                TrTemp.Add(data);

                datad.V1 = tp.Low;
                datad.V2 = tp.Med;
                datad.V3 = tp.High;
                Trd.Add(datad);
            }

            GraphRaw.Plot.SetTick(tGraphType.PROGRESS2_GRAPH, 50, 5, System.Drawing.Color.Violet, 4, System.Drawing.Color.Turquoise, TrTemp);
            GraphRaw.Plot.Tick();
            GraphScore.Plot.SetTick(tGraphType.PROGRESSDIAGR_GRAPH, 50, LowRSAColor, MedRSAColor, HighRSAColor, SuperbRSAColor, Trd);
            GraphScore.Plot.Tick();

            TrTemp = null;
            Trd = null;
		}
        public void CloseForm(ref bool bRet)
        {
		}
        #region Graph
        private GraphObject GraphRaw;
        private GraphObject GraphScore;

        /// <summary>
        /// ZoomID is read only while bZoom is true.
        /// </summary>
        public GraphsID ZoomID;         // zoommed graph
        public bool bZoom;              // modes - zoom or squad

        /// <summary>
        /// Pixel margins around each graph, used for both placement and sizing.
        /// </summary>
        private int SX = 20;
        private int SY = 20;

#endregion
		private void ViewHistory_Load(object sender, System.EventArgs e)
		{
		}


		
	}
}
