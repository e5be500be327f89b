/*
 * Paints a horizontal time axis on a Windows Forms panel. It fills the client area, then draws
 * GridX+1 centred labels across the width left between the left margin SHX and the right margin
 * TX, plus a line along the top. Labels show either m:ss or plain numbers. MoveScale slides the
 * window so it ends at a given time and redraws at once; it also switches to moving mode, where
 * labels snap to whole multiples of the grid step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
    public class GraphTimeScale : System.Windows.Forms.Panel
    {
        private System.ComponentModel.Container components;
        /// <summary>
        /// Left and right pixel margins that are excluded from the scale width; only the
        /// constructor sets them.
        /// </summary>
        private int SHX;
        private int TX;
        public  int GridX = 4;
        public  float SweepTime = 60;
        public  float BegTime;
        /// <summary>
        /// Fractional offset, in grid steps, added to each label index in the normal mode;
        /// MoveScale resets it to zero.
        /// </summary>
        public  float Delta;
        public  bool bUsualScale = true;
        public  bool bMovingScale;

        public  bool bDrawScale = true;
        public  bool bTimeScale = true;

        public GraphTimeScale(int _SHX, int _TX)
        {
            SHX=_SHX;
            TX=_TX;
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "GraphTimeScale";
        }
        #endregion
    

        /// <summary>
        /// Maps Val from the window Beg..Beg+Wnd onto the pixels bx..bx+dx, e.g. bx=10, dx=400,
        /// Beg=0, Wnd=60, Val=30 gives 210. A result past bx+dx+3 is clamped to bx+dx-1 and one
        /// left of bx is clamped to bx, and either case sets Over.
        /// </summary>
        private int XScaling(float Val, int bx, int dx, float Beg, float Wnd, ref bool Over)
        {
            Over=false;
            int m=(int)((float)bx+((Val-Beg)*dx)/Wnd);
            if (m>bx+dx+3) 
            {
                m = bx+dx-1;
                Over = true;
            }
            if(m<bx) 
            {
                m = bx;
                Over=true;
            }
                    
            return m;
        }

        public void DrawTimeScale(System.Drawing.Graphics g) 
        { 
            Rectangle R = this.ClientRectangle;
            int y=R.Top;
            int x=R.Left+SHX;
            int dx=R.Width-SHX-TX;
            
            g.FillRectangle(GraphProperties.ImageBrush,R);
            if (bDrawScale)
            {
                for(int i=0;i<=GridX;i++) 
                {
                    float T = BegTime+SweepTime*(i+Delta)/GridX;
                    int gx=(int)(x+(i+Delta)*dx*1.0/GridX);
                    bool Over = false;

                    if (bMovingScale) 
                    {
                        // sx is the grid step in whole seconds, and bs is the first step index at
                        // or after BegTime (rounded up). For example, SweepTime=60, GridX=4 and
                        // BegTime=37 give sx=15 and bs=3, so the labels are 45, 60, 75 and so on.
                        int sx=((int)SweepTime)/GridX;
                        int bt=(int)BegTime;
                        int bs=bt/sx;
                        if (bt%sx>0) bs++;

                        T=bs*sx+i*sx;
                        gx=XScaling(T,x,dx,BegTime,SweepTime,ref Over);
                    }
                    // In moving mode, a label outside the window is dropped instead of being
                    // pinned to an edge.
                    if (bMovingScale && Over) 
                        continue;

                    // Keeps the tick inside the drawable span so its label stays near the axis.
                    if (gx<=x) 
                        gx=x;
                    if(gx>=x+dx-1)
                        gx=x+dx-1;

                    string Number = "";

                    if (bTimeScale)
                    {
                        if (bUsualScale) 
                        {
                            // T=125 gives m=2 and s=5, so the seconds are zero-padded to "2:05".
                            int m = (int)T/60;
                            int s = (int)T%60;
                            string S = ":";
                            if (s<10) 
                                S +="0";
                            S += Convert.ToString(s);
                            Number = Convert.ToString(m)+S;
                        }
                        else Number = Convert.ToString(T);
                    }
                    else Number = Convert.ToString(T);

                    Size sm = g.MeasureString(Number,GraphProperties.font).ToSize();
                    // Centres the text horizontally on the tick position.
                    int gx1 = gx-sm.Width/2;

                    g.DrawString(Number,GraphProperties.font,GraphProperties.ScaleNumberBrush,gx1,y);
                }

                g.DrawLine(GraphProperties.GridPen,
                        (int)this.ClientRectangle.Left+SHX,
                        (int)this.ClientRectangle.Top,
                        (int)this.ClientRectangle.Right-TX,
                        (int)this.ClientRectangle.Top);
            }
        }

        protected override void OnPaint(PaintEventArgs e) 
        {
            DrawTimeScale(e.Graphics);
        }

        protected override void OnResize(EventArgs eventargs) 
        {
            base.OnResize(eventargs);
        }

        public void   MoveScale(float Time) 
        {
            // The window ends at Time and never starts below zero, e.g. Time=100 with SweepTime=60
            // gives BegTime=40. Nothing is redrawn when the start is unchanged.
            float MT = Time - SweepTime;
            if (MT<0) 
                MT = 0;
            if (MT != BegTime)
            {
                bMovingScale = true;
                BegTime = MT;
                Delta = 0;
                // Draws straight onto the control instead of waiting for a paint message.
                System.Drawing.Graphics g = this.CreateGraphics();
                DrawTimeScale(g);
                g.Dispose();
                g = null;
            }
        }
    } // End Class GraphTimeScale Public
}
