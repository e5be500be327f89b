/*
 * Draws the vertical value axis of a graph as a panel. On every paint it fills the background,
 * draws a line along its right edge and writes GridY+1 evenly spaced labels, from Beg at the
 * bottom to Beg+Gain at the top. GraphObject keeps Beg and Gain in step with the plot and
 * invalidates this panel to refresh it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace lanvavik
{
    public class GraphScale : Panel
    {
        /// <summary>
        /// Beg is the bottom value and Gain the span, so the defaults show 40 to 140.
        /// </summary>
        public Single Gain = 100;
        public Single Beg = 40 ;

        /// <summary>
        /// Число делений сетки
        /// </summary>
        public Int32 GridY = 4;


        System.ComponentModel.Container components = null;


        public GraphScale()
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
            // 
            // GraphScale
            // 
            this.Name ="GraphScale";

        }



        #endregion

  
        /// <summary>
        /// Перевести координату y в пиксели
        /// </summary>
        Int32 YScaling(Single Val, Int32 by, Int32 dy, Single Beg, Single Gain)
        {
            // Maps Beg to the bottom edge and Beg+Gain to the top, clamping values outside the
            // range to the edges; with by 0, dy 137, Beg 40 and Gain 100, value 90 gives 68.
            Int32 ly = (Int32)(by + dy - (Val - Beg) * dy / Gain);
            if (ly > by + dy) ly = by + dy;
            if (ly < by) ly = by;
            return ly;
        }


        public void DrawScale(Graphics g)
        {
            Rectangle ClientRect = this.ClientRectangle;

            Int32 gt = ClientRect.Top;
            Int32 gh = ClientRect.Height;
            Int32 gw = ClientRect.Left + ClientRect.Width / 2;

          
         g.FillRectangle(GraphProperties.ImageBrush, ClientRect);
            g.DrawLine(GraphProperties.GridPen, this.ClientRectangle.Right - 1, this.ClientRectangle.Top, this.ClientRectangle.Right - 1, this.ClientRectangle.Bottom);

            // A GridY of zero or less draws no labels, which also avoids dividing by it.
            if (GridY > 0)
            {
                // The defaults give labels 40, 65, 90, 115 and 140. The bottom label is lifted
                // fully above its line and the top one hangs below it, so both stay inside the
                // panel. The others are centred vertically, and all are centred horizontally on
                // the middle of the panel.
                for (var y = 0; y <= GridY; y++)
                {
                    Single Val = Beg + y * Gain / GridY;
                    Int32 py = YScaling(Val, gt, gh, Beg, Gain);

                    String str = Val.ToString();
                    str.Trim();
                    Size Zzz = g.MeasureString(str, GraphProperties.font).ToSize();
                    Int32 Py = py - Zzz.Height/2;
                    if (y == 0) Py = py - Zzz.Height;
                    if (y == GridY) Py = py;
                    
                    g.DrawString(str, GraphProperties.font, GraphProperties.ScaleNumberBrush, gw - Zzz.Width/2, Py);
                }
            }

        }



        protected override void OnPaint(PaintEventArgs e)
        {
            DrawScale(e.Graphics);
        }
    }
}
