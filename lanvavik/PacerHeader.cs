/*
 * Draws a panel that shows a background image from the resources with two header strings, one in
 * each half, and displays only one half at a time, chosen by Status. DrawScale does all drawing
 * into a cached off-screen bitmap. It is reached both from OnPaint and directly from CheckStatus
 * when the status changes. Both callers take a non-blocking lock on m_Queue, so a draw that
 * overlaps another one is skipped rather than waited for. GetShape separately turns the Time
 * fraction into a pie-shaped path.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace lanvavik
{
    public class PacerHeader : System.Windows.Forms.Panel
    {


        private System.ComponentModel.Container components;

        /// <summary>
        /// Fraction of a full turn that GetShape sweeps; 0.25 gives a quarter pie.
        /// </summary>
        public float Time = 0f;
        public float OldTime = 0f;
        public bool bProcessTime = false;
        public float Position = 0.5f;
        /// <summary>
        /// Zero shows the left half of the composed bitmap; any other value shows the right half.
        /// </summary>
        public int Status = 0;

        static private StaticLog Log = new StaticLog("PacerHeader 1");

        private static Color ScaleColor1 = Color.FromArgb(169, 191, 241);
        private static Color ScaleColor2 = Color.FromArgb(189, 212, 244);
        private static Color ScaleColor3 = Color.FromArgb(208, 222, 249);


        private static Color FontColor2 = Color.FromArgb(0, 0, 0);
        private static Color FontColor1 = Color.FromArgb(0, 0, 0);

        private static Color ScaleRectColor = Color.FromArgb(255, 255, 255);

        private static Color ScaleDividerColor = Color.FromArgb(222, 229, 235);

        /// <summary>
        /// Static, so every instance shares these pens and brushes.
        /// </summary>
        private static Pen SRPen = new Pen(ScaleRectColor);
        private static Pen SRPenD = new Pen(ScaleDividerColor);
        private static SolidBrush SRBrush1 = new SolidBrush(ScaleColor1);
        private static SolidBrush SRBrush2 = new SolidBrush(ScaleColor2);
        private static SolidBrush SRBrush3 = new SolidBrush(ScaleColor3);
        private static SolidBrush ScaleBrush1 = new SolidBrush(FontColor1);
        private static SolidBrush ScaleBrush2 = new SolidBrush(FontColor2);
        /// <summary>
        /// White halo colour that BkgDrawString draws behind text.
        /// </summary>
        private static SolidBrush BackBrush = new SolidBrush(Color.White);


        public static Font font = FontManager.CreateFont("Verdana", Form1.GetPX(8), FontStyle.Bold, GraphicsUnit.Pixel);

        /// <summary>
        /// Used only as the lock object for OnPaint and CheckStatus.
        /// </summary>
        private Queue m_Queue = new Queue();

        public Image PacerPanel;
        public string Header1 = "BREATHE IN";
        public string Header2 = "BREATHE IN";

        private System.Windows.Forms.PictureBox PacerBackGround;
        private System.Drawing.Bitmap Bm;

        public PacerHeader()
        {
            InitializeComponent();
            this.BackColor = Color.Transparent;
            // The picture box is never added to Controls; it only serves to load the image that
            // DrawScale paints from.
            this.PacerPanel = this.PacerBackGround.Image;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.m_Queue = null;
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PacerHeader));

            this.PacerBackGround = new System.Windows.Forms.PictureBox();
            this.PacerBackGround.Image = ((System.Drawing.Image)(resources.GetObject("PacerBackGround.Image")));
            this.PacerBackGround.Location = new System.Drawing.Point(17, 17);
            this.PacerBackGround.Name = "PacerBackGround";
            this.PacerBackGround.TabIndex = 0;
            this.PacerBackGround.TabStop = false;

            Size = new Size(150, 488);
        }


        private int YScaling(float Val, int by, int dy, float Beg, float Gain)
        {
            // Maps Val linearly into [by, by+dy] with larger values higher on screen, then clamps.
            // Example: by=10, dy=100, Beg=0, Gain=50, Val=25 gives 110-50=60; Val=60 gives -10,
            // clamped to 10.
            int y = (int)(by + dy - (Val - Beg) * dy / Gain);
            if (y > by + dy)
                y = by + dy;
            if (y < by)
                y = by;
            return y;
        }

        public void BkgDrawString(Graphics g, string str, Font font, Brush br,
                                            int x, int y, StringFormat Sf)
        {
            // Four copies offset by one pixel in each direction form a white outline, so the text
            // stays readable on the image.
            g.DrawString(str, font, BackBrush, x - 1, y, Sf);
            g.DrawString(str, font, BackBrush, x + 1, y, Sf);
            g.DrawString(str, font, BackBrush, x, y - 1, Sf);
            g.DrawString(str, font, BackBrush, x, y + 1, Sf);
            g.DrawString(str, font, br, x, y, Sf);
        }

        /// <summary>
        /// Composes the background, Header1 and Header2 into the cached Bm, then paints only one half of it.
        /// Status 0 shows the left half; any other value shows the right half.
        /// </summary>
        public void DrawScale(Graphics eg, bool bAll)
        {

            if (PacerPanel != null)
            {

                Point origin = new Point(0, 0);
                Size size = new Size(PacerPanel.Width, PacerPanel.Height);
                Rectangle r1 = new Rectangle(origin, size);


                // The bitmap is created once and reused, so every call redraws the whole
                // background onto it before adding text.
                if (Bm == null)
                    Bm = this.SetBitmap(PacerPanel.Width, PacerPanel.Height);

                Graphics gP = Graphics.FromImage(Bm);


                gP.DrawImage(PacerPanel, r1, 0, 0, PacerPanel.Width, PacerPanel.Height, System.Drawing.GraphicsUnit.Pixel);

                Size Size1 = gP.MeasureString(Header1, font).ToSize();
                Size Size2 = gP.MeasureString(Header2, font).ToSize();



                // Header1 is centred at a quarter of the width and Header2 at three quarters, so
                // each sits in the middle of its half; for a 120-pixel image these are x=30 and
                // x=90.
                int top = r1.Left + r1.Width / 4;
                int top_begin = r1.Left;
                int top_end = (r1.Width * 3) / 4;

                int Center = r1.Top + r1.Height / 2 - Size1.Height / 2;
                StringFormat sf = new StringFormat(StringFormat.GenericDefault);
                sf.Alignment = StringAlignment.Center;
                sf.FormatFlags = StringFormatFlags.NoClip;


                BkgDrawString(gP, Header1, font, ScaleBrush1, top, Center, sf);
                BkgDrawString(gP, Header2, font, ScaleBrush2, top_end, Center, sf);

                gP.Dispose();

                r1.Width = r1.Width / 2;

                // Centres the half-width rectangle in the client area. For a 120x40 image in a
                // 150x488 panel, the offset is (75-30, 244-20) = (45, 224).
                r1.Offset(ClientRectangle.Left + ClientRectangle.Width / 2 - PacerPanel.Width / 4,
                         ClientRectangle.Top + ClientRectangle.Height / 2 - PacerPanel.Height / 2);

                if (this.Status == 0)
                    eg.DrawImage(Bm, r1, 0, 0, Bm.Width / 2, Bm.Height, System.Drawing.GraphicsUnit.Pixel);
                else
                    eg.DrawImage(Bm, r1, Bm.Width / 2, 0, Bm.Width / 2, Bm.Height, System.Drawing.GraphicsUnit.Pixel);


            }

        }

        public System.Drawing.Drawing2D.GraphicsPath GetShape(System.Drawing.Rectangle TR)
        {
            System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath();
            Rectangle cRect = TR;
            gPath.StartFigure();
            // GDI+ measures angles clockwise from the positive x-axis, so 270 starts the pie at
            // twelve o'clock.
            gPath.AddPie(cRect, 270.0f, Time * 360f);
            gPath.CloseFigure();
            return (gPath);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // If CheckStatus is drawing at this moment, this paint is dropped instead of blocking
            // the UI thread.
            if (!Monitor.TryEnter(m_Queue))
                return;
            try
            {
                DrawScale(e.Graphics, true);
                base.OnPaint(e);
            }
            catch { }
            Monitor.Exit(m_Queue);
        }

        public Bitmap SetBitmap(Int32 Image_Width, Int32 Image_Height)
        {
            // The Bitmap(int, int) constructor creates a 32bpp ARGB image.
            Bitmap Bm = new Bitmap(Image_Width, Image_Height);
            return Bm;
        }



        public void CheckStatus(int NewStatus)
        {

            if (NewStatus != Status)
            {
                // Status is stored before the lock attempt, so even if the immediate redraw is
                // skipped, the next OnPaint shows the new half.
                Status = NewStatus;

                if (!Monitor.TryEnter(m_Queue))
                {
                    return;
                }


                try
                {
                    // Draws straight onto the control instead of invalidating it, so the change
                    // appears without waiting for a paint message.
                    Graphics g = this.CreateGraphics();
                    this.DrawScale(g, true);
                    g.Dispose();
                    g = null;
                }
                catch { }
                Monitor.Exit(m_Queue);



            }

        }
    }
}
