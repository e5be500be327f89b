using System;
using System.Windows.Forms;
using System.Drawing;

namespace lanvavik
{
    /// <summary>
    /// Narrow strip beside a plot. With bDrawScale it draws the plot's edge line on its left
    /// side; without it it only fills the margin.
    /// </summary>
    public class GraphBar : Panel
    {
        public bool bDrawScale = true;

        System.ComponentModel.Container components = null;

        public GraphBar()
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
            this.Name = "GraphBar";
        }

        #endregion

        public void DrawScale(Graphics g)
        {
            Rectangle ClientRect = this.ClientRectangle;

            g.FillRectangle(GraphProperties.ImageBrush, ClientRect);
            if (bDrawScale)
            {
                g.DrawLine(GraphProperties.GridPen, ClientRect.Left, ClientRect.Top, ClientRect.Left, ClientRect.Bottom);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawScale(e.Graphics);
        }
    }
}
