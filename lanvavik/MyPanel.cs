/*
 * A Panel that paints its own background as a vertical gradient whose colours depend on two flags,
 * Header and Group; setting either one repaints the panel. Group style gives a flat white fill
 * with a white outline and dark right and bottom edges. Header style fades from white to a
 * blue-grey, and the default fades from white to a light grey. A SizeChanged handler repaints on
 * every resize, so the gradient spans the current height.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	public class MyPanel : System.Windows.Forms.Panel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		public bool  bHeader;

        public bool bGroup;
        public bool RF1 = true;
        public bool RF2 = true;
        public bool RF3 = true;
        public bool RF4 = true;

        public Color RColor;
		
        public MyPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // The gradient brush is sized from the current height, so the whole panel is repainted
            // whenever its size changes.
            SizeChanged += new System.EventHandler(StartMenu_SizeChanged);
		}

        /// <summary>
        /// Copies the parent's back colour into RColor; does nothing while the panel has no parent.
        /// </summary>
        public void Set()
        {
            if (Parent != null)
            {
                RColor = Parent.BackColor;
            }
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
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "MyPanel";
		}
		#endregion

        public void RecalcLayout()
        {
        }

        private void StartMenu_SizeChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The brush rectangle is only 10 pixels wide, but a vertical gradient varies only
            // along y, so it tiles across any width. Its height is the full panel, so the fade
            // runs from top to bottom.
            Rectangle rLG = new Rectangle(0, 0, 10, Size.Height);

            Color T = Color.FromArgb(212, 216, 220);
            Color T1 = Color.FromArgb(101, 122, 180);
            Color T2 = Color.FromArgb(255, 255, 255);
            Color T3 = Color.FromArgb(255, 255, 255);
            Color T4 = Color.FromArgb(255, 255, 255);

             System.Drawing.Drawing2D.LinearGradientBrush LGBTemp = null;
            // Group takes precedence over Header when both are set. Its two colours are equal,
            // which gives a flat white fill.
            if (bGroup) LGBTemp = new System.Drawing.Drawing2D.LinearGradientBrush(rLG, T3, T4, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            else if (bHeader) LGBTemp = new System.Drawing.Drawing2D.LinearGradientBrush(rLG, T2, T1, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            else LGBTemp = new System.Drawing.Drawing2D.LinearGradientBrush(rLG, T2, T, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(LGBTemp, ClientRectangle);
            if (bGroup == true)
            {
                // GDI+ draws an outline one pixel past Width and Height, so only the top and left
                // white edges land inside the client area. The black lines at Right - 1 and Bottom
                // - 1 then form the visible right and bottom edges.
                e.Graphics.DrawRectangle(Pens.White, ClientRectangle);
                e.Graphics.DrawLine(Pens.Black, ClientRectangle.Right - 1, ClientRectangle.Top, ClientRectangle.Right - 1, ClientRectangle.Bottom - 1);
                e.Graphics.DrawLine(Pens.Black, ClientRectangle.Right - 1, ClientRectangle.Bottom - 1, ClientRectangle.Left - 1, ClientRectangle.Bottom - 1);
            }
            else
            {
                e.Graphics.DrawRectangle(Pens.White, ClientRectangle);
            }
            // A new brush is created on every paint, so it is disposed here.
            LGBTemp.Dispose();
            LGBTemp = null;
        }

        /// <summary>
        /// Category and Description list these flags in the designer's property grid; each setter
        /// repaints at once.
        /// </summary>
        [Category("Gradient"),
         Description("Gradient Type")
        ] 
        public bool Header
        {
            get
            {
                return bHeader;
            }
            set
            {
                bHeader = value;
                Invalidate();
            }
        }


        [Category("Gradient"),
         Description("Gradient Type")
        ]
        public bool Group
        {
            get
            {
                return bGroup;
            }
            set
            {
                bGroup = value;
                Invalidate();
            }
        }

    }
}
