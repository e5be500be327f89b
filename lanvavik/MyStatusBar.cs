/*
 * A status-bar Panel that hosts a Progress control, a GraphSingle plot, a MessageObject and a
 * wizard button, and paints its own background from a resource image. The constructor loads
 * PictureBoxes from resources, which act as image sources, then builds the child controls from
 * those images. Later resizes reposition the children through RecalcLayout. All children start
 * hidden, and callers choose what is shown with ViewControlsAll, ViewControlsOnline or
 * ViewControls1. The background is drawn as a three-slice strip: a stretched middle with unscaled
 * three-pixel ends.
 */
using System;
using System.Security.Cryptography;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace lanvavik
{
    public class MyStatusBar : System.Windows.Forms.Panel
    {
        private static int Alpha = 255;

        /// <summary>
        /// HorBar is the top and bottom margin in pixels around the message area and the initial
        /// progress area.
        /// </summary>
        private static int HorBar = 8;
        private static int HorBar2 = 8;

        /// <summary>
        /// SHGR pads the plot horizontally and SHPR pads the progress and message areas;
        /// RecalcLayout shows their effect.
        /// </summary>
        private static int SHGR = 8;
        private static int SHPR = 15;

        private static StaticLog Log = new StaticLog("MyStatusBar 1");

        private static Rectangle LGBRect = new Rectangle(0, 0, 100, HorBar);
        private static Rectangle LGBRect2 = new Rectangle(0, 0, 100, HorBar2);

        private static Color GColor2 = System.Drawing.Color.FromArgb(Alpha, Color.FromArgb(255, 255, 255));
        private static Color GColor1 = System.Drawing.Color.FromArgb(Alpha, Color.FromArgb(56, 101, 107));
        private static Color MainColor = System.Drawing.Color.FromArgb(Alpha, Color.FromArgb(112, 202, 214));

        private static System.Drawing.Drawing2D.LinearGradientBrush GBrushUp =
                    new System.Drawing.Drawing2D.LinearGradientBrush(LGBRect, GraphProperties.Caption_Color, GColor1, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

        private static System.Drawing.Drawing2D.LinearGradientBrush GBrushDn =
                    new System.Drawing.Drawing2D.LinearGradientBrush(LGBRect2, GColor2, GraphProperties.Caption_Color, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

        private static SolidBrush MainBrush = new SolidBrush(MainColor);

        public float BegTime = 0F;

        public int LeftPanelWidth;

        /// <summary>
        /// Progress Control
        /// </summary>
        public Progress SessionProgress;

        System.Drawing.Brush FoneBrush;

        /// <summary>
        /// GraphSingle Beat Control
        /// </summary>
        public GraphSingle Plot;

        /// <summary>
        /// Message
        /// </summary>
        public MessageObject MessageObj;

        private int SHX;

        public int GridX = 4;

        private PictureBox ProgressPtrIm;
        private PictureBox ProgressScaleIm;
        private PictureBox BackGroundIm;

        private int TX;

        public float SweepTime = 60F;
        private PictureBox InfoIm;
        private PictureBox PPGPlotIm;

        public bool bUsualScale = true;

        public bool bDrawScale = true;
        private BitmapButton Wizard1;
        private BitmapButton Wizard2;

        /// <summary>
        /// Order matters. InitializeComponent must run first, because the texture brush and
        /// InitializeMyComponent read the images it loads from resources. The children are first
        /// sized from the panel's size at construction time and only get their final layout when a
        /// resize calls RecalcLayout.
        /// </summary>
        public MyStatusBar(int _SHX, int _TX)
        {
            SHX = _SHX;
            TX = _TX;
            InitializeComponent();
            FoneBrush = new TextureBrush(BackGroundIm.Image);

            InitializeMyComponent();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MyStatusBar));
            this.ProgressPtrIm = new System.Windows.Forms.PictureBox();
            this.ProgressScaleIm = new System.Windows.Forms.PictureBox();
            this.BackGroundIm = new System.Windows.Forms.PictureBox();
            this.InfoIm = new System.Windows.Forms.PictureBox();
            this.PPGPlotIm = new System.Windows.Forms.PictureBox();
            this.Wizard1 = new lanvavik.BitmapButton();
            this.Wizard2 = new lanvavik.BitmapButton();
            this.SuspendLayout();
            // 
            // ProgressPtrIm
            // 
            this.ProgressPtrIm.BackColor = System.Drawing.Color.Transparent;
            this.ProgressPtrIm.Image = ((System.Drawing.Image)(resources.GetObject("ProgressPtrIm.Image")));
            this.ProgressPtrIm.Location = new System.Drawing.Point(151, 17);
            this.ProgressPtrIm.Name = "ProgressPtrIm";
            this.ProgressPtrIm.TabIndex = 0;
            this.ProgressPtrIm.TabStop = false;
            this.ProgressPtrIm.Visible = false;
            // 
            // ProgressScaleIm
            // 
            this.ProgressScaleIm.BackColor = System.Drawing.Color.Transparent;
            this.ProgressScaleIm.Image = ((System.Drawing.Image)(resources.GetObject("ProgressScaleIm.Image")));
            this.ProgressScaleIm.Location = new System.Drawing.Point(17, 17);
            this.ProgressScaleIm.Name = "ProgressScaleIm";
            this.ProgressScaleIm.TabIndex = 0;
            this.ProgressScaleIm.TabStop = false;
            this.ProgressScaleIm.Visible = false;
            this.ProgressScaleIm.Click += new System.EventHandler(this.ProgressScaleIm_Click);
            // 
            // BackGroundIm
            // 
            this.BackGroundIm.Image = ((System.Drawing.Image)(resources.GetObject("BackGroundIm.Image")));
            this.BackGroundIm.Location = new System.Drawing.Point(288, 17);
            this.BackGroundIm.Name = "BackGroundIm";
            this.BackGroundIm.TabIndex = 0;
            this.BackGroundIm.TabStop = false;
            // 
            // InfoIm
            // 
            this.InfoIm.Image = ((System.Drawing.Image)(resources.GetObject("InfoIm.Image")));
            this.InfoIm.Location = new System.Drawing.Point(413, 17);
            this.InfoIm.Name = "InfoIm";
            this.InfoIm.TabIndex = 0;
            this.InfoIm.TabStop = false;
            // 
            // PPGPlotIm
            // 
            this.PPGPlotIm.Image = ((System.Drawing.Image)(resources.GetObject("PPGPlotIm.Image")));
            this.PPGPlotIm.Location = new System.Drawing.Point(498, 17);
            this.PPGPlotIm.Name = "PPGPlotIm";
            this.PPGPlotIm.TabIndex = 0;
            this.PPGPlotIm.TabStop = false;
            // 
            // Wizard1
            // 
            this.Wizard1.AutoHorizontalResize = true;
            this.Wizard1.BackColor = System.Drawing.Color.Transparent;
            this.Wizard1.BitMapImages = ((System.Drawing.Image)(resources.GetObject("Wizard1.BitMapImages")));
            this.Wizard1.ButtonID = -1;
            this.Wizard1.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Wizard1.ForeColor = System.Drawing.Color.Black;
            this.Wizard1.Location = new System.Drawing.Point(602, 17);
            this.Wizard1.Name = "Wizard1";
            this.Wizard1.Size = new System.Drawing.Size(104, 34);
            this.Wizard1.TabIndex = 2;
            this.Wizard1.Text = "Enter";
            this.Wizard1.TextAlignmentCentered = true;
            this.Wizard1.TextBorderColor = System.Drawing.Color.Black;
            this.Wizard1.TextBorderWidth = 0;
            this.Wizard1.TextShift = 20;
            this.Wizard1.Visible = false;
            // 
            // Wizard2
            // 
            this.Wizard2.AutoHorizontalResize = false;
            this.Wizard2.BitMapImages = null;
            this.Wizard2.ButtonID = -1;
            this.Wizard2.Font = lanvavik.FontManager.CreateFont("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.Wizard2.Location = new System.Drawing.Point(17, 54);
            this.Wizard2.Name = "Wizard2";
            this.Wizard2.TabIndex = 0;
            this.Wizard2.TextAlignmentCentered = false;
            this.Wizard2.TextBorderColor = System.Drawing.Color.Black;
            this.Wizard2.TextBorderWidth = 0;
            this.Wizard2.TextShift = 20;
            // 
            // MyStatusBar
            // 
            this.Controls.Add(this.Wizard1);
            this.Controls.Add(this.Wizard2);
            this.ResumeLayout(false);

        }

        private void RoundPanel(ref GraphSingle Contr)
        {
        }

        /// <summary>
        /// Gives the left sixth of the width to the message, the next two sixths to the plot and
        /// the right half to the progress bar, and right-aligns the wizard button. For a 1200x60
        /// bar: message at (15, 8), sized 170x44; plot at x = 208, width 384, centred vertically at
        /// its own height; progress at (615, 20), sized 555x20; a 104x34 button at (1076, 13).
        /// </summary>
        private void RecalcLayout()
        {
            Rectangle R = ClientRectangle;
            int Top = R.Top;
            int Left = R.Left;
            int Height = R.Height;
            int Width = R.Width;

            // Unless the bar is wider than 400 and taller than 20 pixels, nothing moves, and the
            // children keep their previous positions and sizes.
            if (Width > 400 && Height > 20)
            {

                if (SessionProgress != null)
                {
                    int yy = 20;
                    SessionProgress.Location = new System.Drawing.Point(Left + Width / 2 + SHPR, Top + (Height - yy) / 2);
                    SessionProgress.Size = new Size(Width / 2 - SHPR * 3, yy);
                    SessionProgress.RecalcLayout();
                }

                if (Plot != null)
                {
                    Plot.bGetParentBkg = true;
                    // The plot keeps its current height; only its position and width follow the
                    // panel.
                    Plot.Location = new System.Drawing.Point(Left + Width / 6 + SHGR, Top + Height / 2 - Plot.Size.Height / 2);
                    Plot.Size = new Size(Width / 3 - SHGR * 2, Plot.Size.Height);
                }

                if (MessageObj != null)
                {
                    MessageObj.Location = new System.Drawing.Point(Left + SHPR, Top + HorBar);
                    MessageObj.Size = new Size(Width / 6 - SHPR * 2, Height - HorBar * 2);
                }

                if (Wizard1 != null)
                {
                    int W = Wizard1.Size.Width;
                    int H = Wizard1.Size.Height;
                    // The button's right edge sits one fifth of its own width in from the panel's
                    // right edge. py is clamped to 0 when the button is taller than the panel.
                    int px = ClientRectangle.Right - W - W / 5;
                    int py = (ClientRectangle.Height - H) / 2;
                    if (py < 0) py = 0;
                    Wizard1.Location = new Point(px, py);
                }
            }
        }

        /// <summary>
        /// Creates the progress bar, plot and message object in the same width fractions
        /// RecalcLayout uses. The plot's height is the PPGPlotIm texture height plus one pixel.
        /// </summary>
        private void InitializeMyComponent()
        {
            Rectangle R = ClientRectangle;
            int Top = R.Top;
            int Left = R.Left;
            int Height = R.Height;
            int Width = R.Width;


            SessionProgress = new Progress();
            SessionProgress.Location = new System.Drawing.Point(Left + Width / 2 + SHPR, Top + HorBar);
            SessionProgress.Size = new Size(Width / 2 - SHPR * 3, Height - HorBar * 2);
            SessionProgress.RecalcLayout();
            SessionProgress.Name = "panel";
            SessionProgress.TabIndex = Controls.Count;
            SessionProgress.PtrImage = ProgressPtrIm.Image;
            SessionProgress.ScaleImage = ProgressScaleIm.Image;
            Controls.Add(SessionProgress);


            Plot = new GraphSingle(2);
            Plot.Location = new System.Drawing.Point(Left + Width / 6 + SHGR, Top + Height / 2 - PPGPlotIm.Image.Height / 2);
            Plot.Size = new Size(Width / 3 - SHGR * 2, PPGPlotIm.Image.Height + 1);
            Plot.Name = "Graph2";
            Plot.TabIndex = 0;
            Plot.TabStop = true;
            Plot.Text = "Graph";

            Plot.bGrid = false;
            Plot.BackColor = System.Drawing.Color.Transparent;
            Plot.Beg = 80;
            Plot.Gain = 20;
            Plot.bEdge = false;
            Plot.GraphTrend.bAutoScale = true;
            Plot.Texture = PPGPlotIm.Image;
            Plot.bTextureFone = true;

            Plot.GraphTrend.MinBeg = -10000;
            Plot.SDY = 2;
            Plot.bSmoothing = false;
            Plot.SetScale(20000, 1);

            Plot.GraphTrend.bCheckLimits = false;
            Plot.GraphTrend.bRoundScale = false;
            Plot.GraphTrend.MinGain = 1f;
            Plot.GraphTrend.AutoGainStep = 1.5f;
            Plot.GraphTrend.ChangeSweep(120f);
            RoundPanel(ref Plot);

            Controls.Add(Plot);

            MessageObj = new MessageObject();
            MessageObj.Location = new System.Drawing.Point(Left + SHPR, Top + HorBar);
            MessageObj.Size = new Size(Width / 6 - SHPR * 2, Height - HorBar * 2);
            MessageObj.Name = "message";
            MessageObj.TabIndex = Controls.Count;
            MessageObj.Im = InfoIm.Image;
            MessageObj.Header = "";
            Controls.Add(MessageObj);

            // Every child starts hidden, including Wizard1 and Wizard2, until one of the View
            // methods is called.
            ViewControlsAll(false);
        }

        /// <summary>
        /// Draws Panel across the full client width, centred vertically in CR. First the source
        /// minus its W-pixel ends is stretched over the whole width; then the left and right
        /// W-pixel columns are drawn unscaled over the two ends. For a 50-pixel image on an
        /// 800-pixel bar, source columns 3 to 46 fill 0 to 799, then columns 0 to 2 land at 0 to 2
        /// and columns 47 to 49 at 797 to 799.
        /// </summary>
        private void Draw(Graphics g, Image Panel, Rectangle CR)
        {
            if (Panel != null)
            {
                Point Pres = new Point(CR.Left, CR.Top + CR.Height / 2 - Panel.Height / 2);
                Size Sres = new Size(ClientRectangle.Width, Panel.Height);
                Rectangle Rres = new Rectangle(Pres, Sres);
                int W = 3;

                Rectangle rr = new Rectangle(Pres.X, Pres.Y, W, Panel.Height);
                Rectangle rr1 = new Rectangle(Rres.Right - W, Pres.Y, W, Panel.Height);

                ImageAttributes ImAttr = new ImageAttributes();
                ImAttr.SetGamma(1.0F);

                g.SmoothingMode = SmoothingMode.AntiAlias;

                g.DrawImage(Panel, Rres,
                     W, 0, Panel.Width - 2 * W, (int)Panel.Height,
                     GraphicsUnit.Pixel, ImAttr);

                g.DrawImage(Panel, rr,
                        0, 0, W, (int)Panel.Height,
                        GraphicsUnit.Pixel, ImAttr);

                g.DrawImage(Panel, rr1,
                            Panel.Width - W, 0, W, (int)Panel.Height,
                            GraphicsUnit.Pixel, ImAttr);


            }
        }

        /// <summary>
        /// When the background image is missing, nothing is drawn, not even the white line along
        /// the top edge.
        /// </summary>
        public void DrawTimeScale(Graphics g)
        {
            if (BackGroundIm.Image != null)
            {
                Draw(g, BackGroundIm.Image, ClientRectangle);

                g.DrawLine(Pens.White, ClientRectangle.Left, ClientRectangle.Top, ClientRectangle.Right, ClientRectangle.Top);
            }
        }

        /// <summary>
        /// base.OnPaint is not called, so handlers attached to this panel's Paint event are not
        /// raised.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            DrawTimeScale(e.Graphics);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            RecalcLayout();
        }

        /// <summary>
        /// Sets Visible on every child. Update then forces any pending paint to run now, and
        /// Invalidate schedules a full repaint of the bar.
        /// </summary>
        public void ViewControlsAll(bool bView)
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].Visible = bView;
            }
            Update();
            Invalidate();
        }

        /// <summary>
        /// Hides everything, then shows InfoIm, the plot and the progress bar; the wizard button
        /// and message stay hidden.
        /// </summary>
        public void ViewControlsOnline()
        {
            ViewControlsAll(false);
            InfoIm.Visible = true;
            Plot.Visible = true;
            SessionProgress.Visible = true;

            Update();
            Invalidate();
        }

        /// <summary>
        /// Shows only the wizard button, sized W by H and labelled Text, and the message object
        /// with IText as its header. The button is placed with the same right-aligned formula as
        /// RecalcLayout, so later resizes keep it in the same spot.
        /// </summary>
        public void ViewControls1(int W, int H, String Text, String IText)
        {
            ViewControlsAll(false);
            int px = ClientRectangle.Right - W - W / 5;
            int py = (ClientRectangle.Height - H) / 2;
            if (py < 0) py = 0;
            Wizard1.Location = new Point(px, py);
            Wizard1.Size = new Size(W, H);
            Wizard1.Text = Text;
            Wizard1.Visible = true;
            MessageObj.Header = IText;
            MessageObj.Visible = true;
            Update();
            Invalidate();
            Wizard1.Invalidate();
        }

        private void ProgressScaleIm_Click(object sender, EventArgs e)
        {

        }
    }
}
