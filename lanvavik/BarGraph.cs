using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace lanvavik
{
    /// <summary>
    /// The breathing pacer bar: a column filled up to Val in the range Beg to Beg + Gain, with a
    /// ball on top that carries the phase text TextC. Its colour follows the score band in Phase
    /// (-1 for none). Tick draws at once, so the pacer thread can move it.
    /// </summary>
    public class BarGraph : Panel
    {
        System.ComponentModel.Container components = null;

        public float Val = 0;
        public float Beg = 0;
        public float Gain = 1;
        public int Phase = -1;
        /// <summary>
        /// Phase texts (inhale, pause, exhale, pause) and the one shown now.
        /// </summary>
        public string TextC = "";
        public string TextC1 = "";
        public string TextC2 = "";
        public string TextC3 = "";
        public string TextC4 = "";
        public bool bNeedRedraw;
        public bool bGrid = true;
        public bool bGetParentBkg = true;

        protected Bitmap Bm;
        protected object DrawLock = new object();

        public BarGraph()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Name = "BarGraph";
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
                ControlStyles.SupportsTransparentBackColor, true);
        }

        #endregion

        protected int YScaling(float V, int by, int dy)
        {
            int y = (int)(by + dy - (V - Beg) * dy / Gain);
            if (y > by + dy) y = by + dy;
            if (y < by) y = by;
            return y;
        }

        /// <summary>
        /// Solid colour of the score band in Phase; the pacer colour when there is none.
        /// </summary>
        protected Color PhaseColor()
        {
            switch (Phase)
            {
                case 0: return Color.FromArgb(255, GraphSingle.LowRSAColor);
                case 1: return Color.FromArgb(255, GraphSingle.MedRSAColor);
                case 2: return Color.FromArgb(255, GraphSingle.HighRSAColor);
                case 3: return Color.FromArgb(255, GraphSingle.SuperbRSAColor);
            }
            return GraphProperties.Pacer_Color;
        }

        protected void DrawBar(Graphics g, Rectangle R, Font font)
        {
            int w = R.Width / 3;
            if (w > R.Height / 8) w = R.Height / 8;
            if (w < 4) w = 4;
            int d = w * 3 / 2;
            // The ball's half height is kept free at both ends so it never leaves the area.
            int top = R.Top + d / 2;
            int dy = R.Height - d;
            if (dy < 1) dy = 1;
            int x = R.Left + (R.Width - w) / 2;
            int y = YScaling(Val, top, dy);

            if (bGrid)
            {
                for (int i = 1; i < 4; i++)
                {
                    int gy = top + i * dy / 4;
                    g.DrawLine(GraphProperties.GridPen, R.Left, gy, R.Right, gy);
                }
            }

            SolidBrush Br = new SolidBrush(PhaseColor());
            g.FillRectangle(GraphProperties.CaptionBrush, x, top, w, dy);
            g.FillRectangle(Br, x, y, w, top + dy - y);
            g.DrawRectangle(GraphProperties.GridPen, x, top, w, dy);

            int bx = R.Left + (R.Width - d) / 2;
            g.FillEllipse(Br, bx, y - d / 2, d, d);
            g.DrawEllipse(Pens.White, bx, y - d / 2, d, d);
            Br.Dispose();

            if (TextC != null && TextC.Length > 0)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                RectangleF RF = new RectangleF(R.Left, y - d / 2, R.Width, d);
                // Light text on the dark pacer colour, dark text on the light band colours.
                Brush TB = GraphProperties.InfoBrush2;
                if (Phase < 0 || Phase > 3) TB = GraphProperties.brushName;
                g.DrawString(TextC, font, TB, RF, sf);
            }
        }

        protected virtual void DrawContents(Graphics g, Rectangle R)
        {
            DrawBar(g, R, GraphProperties.fontInfo);
        }

        /// <summary>
        /// Draws into the bitmap, then copies it out in one go so the moving pacer does not
        /// flicker; the bitmap is made again after a layout change (bGetParentBkg).
        /// </summary>
        public void DrawScale(Graphics g)
        {
            Rectangle R = ClientRectangle;
            if (R.Width < 1 || R.Height < 1)
                return;
            if (Bm == null || bGetParentBkg || Bm.Width != R.Width || Bm.Height != R.Height)
            {
                if (Bm != null) Bm.Dispose();
                Bm = new Bitmap(R.Width, R.Height);
                bGetParentBkg = false;
            }
            Graphics gB = Graphics.FromImage(Bm);
            gB.SmoothingMode = SmoothingMode.AntiAlias;
            gB.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            gB.FillRectangle(GraphProperties.ImageBrush, 0, 0, R.Width, R.Height);
            DrawContents(gB, new Rectangle(0, 0, R.Width, R.Height));
            gB.Dispose();
            g.DrawImage(Bm, R.Left, R.Top);
        }

        /// <summary>
        /// Draws at once, without waiting for a paint. A call from another thread (the pacer
        /// thread) is passed to the control's own thread; a draw still pending or running makes
        /// this one skip.
        /// </summary>
        public void Tick()
        {
            try
            {
                if (!IsHandleCreated || !Visible)
                    return;
                if (InvokeRequired)
                {
                    if (!bPending)
                    {
                        bPending = true;
                        BeginInvoke(new MethodInvoker(DrawNow));
                    }
                    return;
                }
                DrawNow();
            }
            catch { }
        }

        private volatile bool bPending;

        void DrawNow()
        {
            bPending = false;
            if (!Monitor.TryEnter(DrawLock))
                return;
            try
            {
                if (IsHandleCreated && Visible)
                {
                    Graphics g = this.CreateGraphics();
                    DrawScale(g);
                    g.Dispose();
                }
            }
            catch { }
            Monitor.Exit(DrawLock);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Monitor.TryEnter(DrawLock))
                return;
            try
            {
                DrawScale(e.Graphics);
            }
            catch { }
            Monitor.Exit(DrawLock);
        }
    }
}
