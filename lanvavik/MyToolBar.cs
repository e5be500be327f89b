/*
 * Draws a toolbar strip and lays out MyPB buttons along it. AddElement appends each button at the
 * right edge of the previous one, vertically centered, sized from its caption and given stretched
 * normal, hover and pressed images; OnResize re-centers them. Painting fills a flat background and
 * stretches the FoneIm resource image across the width while keeping its end caps. SetSelected and
 * SetEnable find buttons by their tCommands value.
 */
namespace lanvavik
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	/// <summary>
	/// Summary description for MyToolBar.
	/// </summary>
	public class MyToolBar : System.Windows.Forms.Panel
	{
		static StaticLog Log = new StaticLog("MyToolBar 1");
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private PictureBox FoneIm;
		public int LeftPanelWidth = 0;
		public int GridX = 4;
		
		public float SweepTime = 60;
		public float BegTime   = 0;
		public bool bUsualScale = true;
		public bool bDrawScale  = true;
		
		/// <summary>
		/// These static colours and brushes are shared by every toolbar; Alpha 255 keeps the
		/// colours opaque and HorBar sets the gradient rectangle height.
		/// </summary>
		static int Alpha=255;
		static int HorBar = 8;
		static int HorBar2 = 8;
		static Rectangle LGBRect = new Rectangle(0,0,100,HorBar);
		static Rectangle LGBRect2 = new Rectangle(0,0,100,HorBar2);

		int ButtonHeight = 30;
		static Color GColor1 = Color.FromArgb(Alpha,Color.FromArgb(255,255,255));
		static Color GColor2 = Color.FromArgb(Alpha, Color.FromArgb(56,101,107));
		static Color MainColor = Color.FromArgb(Alpha, Color.FromArgb(238,237,238));
		static LinearGradientBrush GBrushDn = new LinearGradientBrush(LGBRect, GColor1,GraphProperties.Caption_Color,LinearGradientMode.Vertical);
		static LinearGradientBrush GBrushUp = new LinearGradientBrush(LGBRect2,GraphProperties.Caption_Color,GColor2,LinearGradientMode.Vertical);
		static SolidBrush MainBrush = new SolidBrush(MainColor);

		private int SHX;
		private int TX;
		public MyToolBar(int _SHX, int _TX)
		{
			SHX = _SHX;
			TX = _TX;
			InitializeComponent();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MyToolBar));
			this.FoneIm = new System.Windows.Forms.PictureBox();
			this.FoneIm.Image = ((System.Drawing.Image)(resources.GetObject("FoneIm.Image")));
			this.FoneIm.Location = new System.Drawing.Point(17, 17);
			this.FoneIm.Name = "FoneIm";
			this.FoneIm.TabIndex = 0;
			this.FoneIm.TabStop = false;
			this.FoneIm.Click += new System.EventHandler(this.FoneIm_Click);
		}
        #endregion

		public void Clear()
		{
			SetHeight();
			// Disposing a child removes it from Controls, so the loop runs from the end to keep
			// the remaining indices valid.
			for (int i = Controls.Count - 1; i >= 0; i--) 
			{
				Controls[i].Dispose();
			}
		}

		public void SetHeight()
		{
		}
		public void AddElement(ImageList.ImageCollection Images, string Str, tCommands Command, int Width)
		{
			int X = 10;
			if (Controls.Count > 0)
			{
				// Buttons are packed with no gap: X is the previous control's right edge, or 10
				// for the first.
				X = Controls[Controls.Count-1].Location.X + Controls[Controls.Count-1].Size.Width;
			}
			int Y = (Size.Height - ButtonHeight)/2;
			MyPB MPB = new MyPB();
			MPB.Location = new Point(X,Y);
			MPB.Name = "panel";
			MPB.TabIndex = Controls.Count;
			MPB.bToolbar = true;
			MPB.Header = Str;
			// The Width argument is replaced: each button is its caption width plus 28 pixels, and
			// its images are stretched to that width.
			Width = MPB.CaptionWidth() + 28;
			MPB.Size = new Size(Width,ButtonHeight);

			// With fewer than four images the button gets none; index 3 is normal, 0 hover and 2
			// pressed.
			if (Images.Count >= 4) 
			{
				MPB.Image = ImageStretcher.HorStretchImage(Images[3], Width);
				MPB.ImageOver = ImageStretcher.HorStretchImage(Images[0], Width);
				MPB.ImagePress = ImageStretcher.HorStretchImage(Images[2], Width);
			}

			MPB.Command = Command;
			MPB.bOnePhase = false;
			MPB.XST = 0;
			Controls.Add(MPB);
		}

		private void Draw(Graphics g, Image Panel, Rectangle CR)
		{
			if (Panel != null) 
			{
				Point P = new Point(CR.Left,CR.Top+CR.Height/2-Panel.Height/2);
				Size S = new Size(ClientRectangle.Width, Panel.Height);
				Rectangle R  = new Rectangle(P,S);

					// The outer DW pixels on each side are end caps: the image middle is stretched
					// across the full client width from CR.Left, then both caps are drawn unscaled
					// on top. A 50-pixel image on a 300-pixel bar stretches its central 44 columns
					// to 300 and keeps 3-pixel ends.
					int DW = 3;
					Rectangle LFSrc = new Rectangle(P.X,P.Y,DW,Panel.Height);
					Rectangle RFSrc = new Rectangle(R.Right-DW,P.Y,DW,Panel.Height);
					ImageAttributes Ima = new ImageAttributes();
					Ima.SetGamma(1.0f);
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.DrawImage(Panel, R, DW, 0, Panel.Width-2*DW, Panel.Height, GraphicsUnit.Pixel, Ima);
					g.DrawImage(Panel, LFSrc, 0, 0, DW, Panel.Height, GraphicsUnit.Pixel, Ima);
					g.DrawImage(Panel, RFSrc, Panel.Width-DW, 0, DW, Panel.Height, GraphicsUnit.Pixel, Ima);
			}
		}

		public void DrawTimeScale(Graphics g)
		{
			Rectangle R     = ClientRectangle;
 			g.FillRectangle(MainBrush, R);
			if (FoneIm.Image != null) 
			{
				Draw(g, FoneIm.Image, R);
			}
			return;
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			DrawTimeScale(e.Graphics);
		}
		private void RecalcLayout()
		{
			for (int i = 0; i < Controls.Count; i++) 
			{
				// Only Y changes, so the left-to-right order from AddElement stays.
				int Y = (ClientRectangle.Height - Controls[i].Size.Height)/2;
				Controls[i].Location = new Point(Controls[i].Location.X, Y);
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize (eventargs);
			RecalcLayout();
		}

		public void SetSelected(tCommands ID,bool bSelected)
		{
			for (int i = 0; i < Controls.Count; i++) 
			{
				try 
				{
					// Controls that are not MyPB throw on the cast and are skipped by the empty
					// catch.
					MyPB MPB = (MyPB)Controls[i];
					if (MPB.Command == ID) 
					{
						MPB.bSelected = bSelected;
						MPB.Invalidate();
					}
					else
					{
						// Every other selected button is cleared, so selection acts like a radio
						// group keyed by command; only changed buttons are invalidated.
						if (MPB.bSelected) 
						{
							MPB.bSelected = false;
							MPB.Invalidate();
						}
					}
				}
				catch{}
			}
		}

		public void SetEnable(tCommands ID, bool bDisable)
		{
			for (int i = 0; i < Controls.Count; i++) 
			{
				try 
				{
					MyPB MPB = (MyPB)Controls[i];
					if (MPB.Command == ID) 
					{
						// bDisable true disables the matching button; the toolbar is invalidated
						// once after the loop.
						MPB.bDisable = bDisable;
					}
				}
				catch{}
			}
			Invalidate();
		}

		public void ChangeLanguage()
		{
		}

		private void FoneIm_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
