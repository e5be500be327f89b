/*
 * Builds and lays out a composite graph panel made of six child controls on a host form: a top
 * caption, a bottom caption, a time scale along the bottom of the plot, a bar on each side, and
 * the central plot. Initialize must run first. It derives the plot's inner rectangle from an outer
 * box minus the fixed margins, creates the controls, adds them to the form and records the overall
 * bounds in Rect. RecalcLayout repeats the same geometry on resize. The remaining methods forward
 * values, scale, caption text and visibility to the child controls.
 */
namespace lanvavik
{
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using Color = System.Drawing.Color;
using Graphics = System.Drawing.Graphics;
using PointF = System.Drawing.PointF;
using Size = System.Drawing.Size;

    public class PacerObject
    {
        /// <summary>
        /// Holds a placeholder 10x10 box until Initialize or RecalcLayout runs; after that it spans
        /// from the top of Caption to the bottom of CaptionDn.
        /// </summary>
        public Rectangle Rect = new Rectangle(0, 0, 10, 10);
        /// <summary>
        /// Top status/control
        /// </summary>
        public GraphCaption Caption;
        /// <summary>
        /// Bottom status
        /// </summary>
        public GraphCaption CaptionDn;
        /// <summary>
        /// One axis
        /// </summary>
        private GraphTimeScale TimeScale;
        /// <summary>
        /// Other axis
        /// </summary>
        private GraphBar Scale;
        /// <summary>
        /// Other axis icon
        /// </summary>
        private GraphBar Bar;
        /// <summary>
        /// Middle
        /// </summary>
        public PacerGraph Plot;
        /// <summary>
        /// Indentation from left
        /// </summary>
        private int CX1 = 10;
        /// <summary>
        /// Indentation from right
        /// </summary>
        private int CX2 = 10;
        /// <summary>
        /// Indentation from top
        /// </summary>
        private int CY1 = 43;
        /// <summary>
        /// Indentation from bottom
        /// </summary>
        private int CY2 = 10;
        /// <summary>
        /// Indentation from bottom
        /// </summary>
        private int CY3 = 23;

        /// <summary>
        /// Set only at the end of Initialize, so RecalcLayout treats a null value as "not yet
        /// initialized".
        /// </summary>
        private Form Parent;

        public PacerObject()
        {
        }

        /// <summary>
        /// Worked example with x=0, y=0, dx=300, dy=200 gives x1=10, y1=43, dx1=280, dy1=124, so
        /// Plot sits at (10,43) with size 280x124. Every method except AddButtons and RecalcLayout
        /// dereferences the controls without a null check, so calling them before this throws.
        /// </summary>
        public void Initialize(int x, int y, int dx, int dy, Form Form)
        {
            int x1 = x + CX1;
            int y1 = y + CY1;
            int dx1 = dx - CX1 - CX2;
            // The plot height loses the top caption band (CY1), the bottom caption band (CY3) and
            // the time scale band (CY2).
            int dy1 = dy - CY1 - CY3 - CY2;
            //top and bottom
            Caption = new GraphCaption(CX1, CX2);
            // When the flag is off, the top caption's left text is disabled.
            if (!CSH.bStressSweeperHomeEdition)
            {
                Caption.bLeftText = false;
            }

            CaptionDn = new GraphCaption(CX1, CX2);
            //left and right, X and Y
            TimeScale = new GraphTimeScale(CX1, CX2);
            Scale = new GraphBar();
            Bar = new GraphBar();
            //graphs
            Plot = new PacerGraph();

            Caption.Location = new Point(x1 - CX1, y1 - CY1 + 2);
            Caption.Name = "Graph1";
            Caption.Size = new Size(dx1 + CX1 + CX2, CY1);
            Caption.TabIndex = 0;
            Caption.TabStop = true;
            Caption.Text = "Graph";
            Caption.BackColor = Color.Transparent;

            // Here the time scale starts CY2 above the plot's bottom edge and is 2*CY2 tall, so
            // its bottom lands at y1+dy1+CY2, which is 177 in the example.
            TimeScale.Location = new Point(x1 - CX1, y1 + dy1 - CY2);
            TimeScale.Name = "Graph1";
            TimeScale.Size = new Size(dx1 + CX1 + CX2, CY2 + CY2);
            TimeScale.TabIndex = 0;
            TimeScale.TabStop = true;
            TimeScale.Text = "Graph";
            TimeScale.bDrawScale = false;
            TimeScale.BackColor = Color.Transparent;

            Scale.Location = new Point(x1 - CX1, y1);
            Scale.Name = "Graph1";
            Scale.Size = new Size(CX1, dy1);
            Scale.TabIndex = 0;
            Scale.TabStop = true;
            Scale.Text = "Graph";
            Scale.bDrawScale = false;
            Scale.BackColor = Color.Transparent;

            Bar.Location = new Point(x1 + dx1, y1);
            Bar.Name = "Graph1";
            Bar.Size = new Size(CX2, dy1);
            Bar.TabIndex = 0;
            Bar.TabStop = true;
            Bar.Text = "Graph";
            Bar.bDrawScale = false;
            Bar.BackColor = Color.Transparent;

            Plot.Location = new Point(x1, y1);
            Plot.Name = "Graph2";
            Plot.Size = new Size(dx1, dy1);
            Plot.TabIndex = 0;
            Plot.TabStop = true;
            Plot.Text = "Graph";
            Plot.bGrid = false;
            Plot.BackColor = Color.Transparent;

            // Depends on TimeScale.Bottom, so TimeScale must be positioned first; in the example
            // CaptionDn spans y 177 to 200.
            CaptionDn.Location = new Point(x1 - CX1, TimeScale.Bottom);
            CaptionDn.Name = "Graph2";
            CaptionDn.bDrawLine = false;
            CaptionDn.bLeftText = false;
            CaptionDn.Size = new Size(dx1 + CX1 + CX2, CY3);
            CaptionDn.TabIndex = 0;
            CaptionDn.TabStop = true;
            CaptionDn.Text = "Graph";
            CaptionDn.BackColor = Color.Transparent;

            // Earlier-added controls sit in front of later ones in WinForms z-order, so Caption is
            // frontmost and CaptionDn is rearmost.
            Form.Controls.Add(Caption);
            Form.Controls.Add(Scale);
            Form.Controls.Add(TimeScale);
            Form.Controls.Add(Bar);
            Form.Controls.Add(Plot);
            Form.Controls.Add(CaptionDn);

            // In the example Rect becomes (0,2,300,198), because Caption starts 2 pixels below y.
            int dyy = CaptionDn.Bottom - Caption.Top;
            Rect = new Rectangle(Caption.Left, Caption.Top, Caption.Width, dyy);

            Parent = Form;
        }

        /// <summary>
        /// Does nothing if Initialize has not yet created Caption.
        /// </summary>
        public void AddButtons(int Types, GraphsID ID)
        {
            if (Caption != null)
            {
                Caption.AddButtons(Types, ID);
            }
        }

        public void RecalcLayout(int x, int y, int dx, int dy)
        {
            if (Parent == null)
            {
                return;
            }

            int x1 = x + CX1;
            int y1 = y + CY1;
            int dx1 = dx - CX1 - CX2;
            int dy1 = dy - CY1 - CY3 - CY2;

            Caption.Location = new Point(x1 - CX1, y1 - CY1 + 2);
            Caption.Size = new Size(dx1 + CX1 + CX2, CY1);

            // On relayout the time scale sits just under the plot with height CY2. Its bottom is
            // still y1+dy1+CY2, so CaptionDn keeps the same position as in Initialize.
            TimeScale.Location = new Point(x1 - CX1, y1 + dy1);
            TimeScale.Size = new Size(dx1 + CX1 + CX2, CY2);

            CaptionDn.Location = new Point(x1 - CX1, TimeScale.Bottom);
            CaptionDn.Size = new Size(dx1 + CX1 + CX2, CY3);

            Scale.Location = new Point(x1 - CX1, y1);
            Scale.Size = new Size(CX1, dy1);

            Bar.Location = new Point(x1 + dx1, y1);
            Bar.Size = new Size(CX2, dy1);

            Plot.Location = new Point(x1, y1);
            Plot.Size = new Size(dx1, dy1);
            // Set on every relayout; Initialize leaves it at the control's default.
            Plot.bGetParentBkg = true;

            int dyy = CaptionDn.Bottom - Caption.Top;
            Rect = new Rectangle(Caption.Left, Caption.Top, Caption.Width, dyy);
        }

        /// <summary>
        /// Only assigns Plot.Val; nothing ticks until Draw is called.
        /// </summary>
        public void Add(float _Val)
        {
            Plot.Val = _Val;
        }

        public void Draw()
        {
            Plot.Tick();
        }

        /// <summary>
        /// Without bRedraw, the new name appears only on the caption's next repaint.
        /// </summary>
        public void SetCaption(string Name, bool bRedraw)
        {
            Caption.GraphName = Name;
            if (bRedraw)
            {
                Caption.Invalidate();
            }
        }

        /// <summary>
        /// Beg goes to Plot.Beg and Dim goes to Plot.Gain.
        /// </summary>
        public void SetScale(float Beg, float Dim, bool bRedraw)
        {
            Plot.Beg = Beg;
            Plot.Gain = Dim;
        }

        /// <summary>
        /// The cast truncates toward zero, so 72.9 shows "72" and -3.7 shows "-3". It then redraws
        /// the caption in read-out-only mode.
        /// </summary>
        public void SetReadOut()
        {
            Caption.bReadOut = true;
            Caption.bReadOutOnly = true;
            int Val = (int)Plot.Val;
            Caption.ReadOut = Val.ToString();
            Caption.DrawCaption();
        }

        /// <summary>
        /// Toggles all six child controls together so the panel never appears partly shown.
        /// </summary>
        public void SetView(bool bView)
        {
            Caption.Visible = bView;
            CaptionDn.Visible = bView;
            TimeScale.Visible = bView;
            Scale.Visible = bView;
            Bar.Visible = bView;
            Plot.Visible = bView;
        }

    }
}
