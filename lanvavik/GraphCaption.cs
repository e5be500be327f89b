/*
 * Paints a graph's caption strip. It has a 23-pixel gradient title bar holding the name, up to
 * three chained readouts and a colour legend, with a row of image buttons at the right edge.
 * AddButtons turns a flag mask into MyPB child controls named "GrButton". OnResize then lines
 * those children up right to left, limits text to the left of them through RightIconX, and calls
 * LegendRect to fit the legend between the first readout and the buttons. All drawing goes through
 * DrawScale into a bitmap that OnPaint or DrawCaption copies to the screen in one step. Callers
 * set the public readout strings and flags, then repaint.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace lanvavik
{
	public class GraphCaption : Panel 
	{
		/// <summary>
		/// When true, DrawScale advances past the first and second readouts by the measured width
		/// of MaxReadOut and MaxReadOut2 rather than by the drawn text, so following text keeps a
		/// fixed position as values change.
		/// </summary>
		public bool bMaxRO=false;
		public bool bDrawLine=true;
		public bool bLeftText=true;
		/// <summary>
		/// Readout texts. Each is drawn only when its bReadOut flag is set, and the second and
		/// third only when bReadOut is also set.
		/// </summary>
		public string ReadOut="";
		public string ReadOut2="";
		public string ReadOut3="";
		public bool bReadOut=false;
		public bool bReadOut2=false;
		public bool bReadOut3=false;
		/// <summary>
		/// Sample widest values: DrawScale measures MaxReadOut and MaxReadOut2 for bMaxRO, and
		/// DrawCaption measures MaxReadOut2 and MaxReadOut3.
		/// </summary>
		public string MaxReadOut="";
		public string MaxReadOut2="9999";
		public string MaxReadOut3="9999";

		public bool bSelected=false;

		/// <summary>
		/// Title bar height, used for button centring, readout rectangles and legend cells.
		/// DrawScale also uses a literal 23 for the image area and the centred name, matching this
		/// value.
		/// </summary>
		private int NameRectHeight=23;
		/// <summary>
		/// Right limit for name and readout text. OnResize sets it to the client right edge, then
		/// to the X of the leftmost repositioned button.
		/// </summary>
		private int RightIconX=100;

		/// <summary>
		/// Left inset set once by the constructor. The name text, readout chain and bottom line
		/// start this far in.
		/// </summary>
		private int SHX;
		private System.Windows.Forms.ImageList CommandIm;

		private IContainer components;
		/// <summary>
		/// Right inset set once by the constructor. It only shortens the bottom line.
		/// </summary>
		private int TX;
		public string GraphName="";
		public string GraphName2="";
		public string GraphName3="";

		public bool bReadOutOnly=false;
		/// <summary>
		/// Image sets loaded from resources; AddButton takes the four state images of a button from
		/// one of these.
		/// </summary>
		private ImageRes M_AutoScale;
		private ImageRes M_YDecr;
		private ImageRes M_YIncr;
		private ImageRes M_XIncr;
		private ImageRes M_XDecr;
		private ImageRes M_Zoom;
		private ImageRes M_PacerAudio;
		/// <summary>
		/// Handed to each new button except zoom and audio buttons.
		/// </summary>
		public object BParent;

		/// <summary>
		/// SHX and TX are assigned only here, so they stay fixed for the control's life.
		/// </summary>
		public GraphCaption(int _SHX,int _TX)
		{
			SHX=_SHX;
			TX=_TX;
			InitializeComponent();
		}

		/// <summary>
		/// clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// required method for designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GraphCaption));
			this.CommandIm = new System.Windows.Forms.ImageList(this.components);
            this.M_AutoScale = new lanvavik.ImageRes();
            this.M_YDecr = new lanvavik.ImageRes();
            this.M_YIncr = new lanvavik.ImageRes();
            this.M_XIncr = new lanvavik.ImageRes();
            this.M_XDecr = new lanvavik.ImageRes();
            this.M_Zoom = new lanvavik.ImageRes();
            this.M_PacerAudio = new lanvavik.ImageRes();
            // 
            // CommandIm
            // 
            this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.CommandIm.ImageSize = new System.Drawing.Size(16, 16);
            this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
            this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // M_AutoScale
            // 
            this.M_AutoScale.Image1 = ((System.Drawing.Image)(resources.GetObject("M_AutoScale.Image1")));
            this.M_AutoScale.Image2 = ((System.Drawing.Image)(resources.GetObject("M_AutoScale.Image2")));
            this.M_AutoScale.Image3 = ((System.Drawing.Image)(resources.GetObject("M_AutoScale.Image3")));
            this.M_AutoScale.Image4 = ((System.Drawing.Image)(resources.GetObject("M_AutoScale.Image4")));
            this.M_AutoScale.Location = new System.Drawing.Point(83, 152);
            this.M_AutoScale.Name = "M_AutoScale";
            this.M_AutoScale.Size = new System.Drawing.Size(120, 32);
            this.M_AutoScale.TabIndex = 45;
            // 
            // M_YDecr
            // 
            this.M_YDecr.Image1 = ((System.Drawing.Image)(resources.GetObject("M_YDecr.Image1")));
            this.M_YDecr.Image2 = ((System.Drawing.Image)(resources.GetObject("M_YDecr.Image2")));
            this.M_YDecr.Image3 = ((System.Drawing.Image)(resources.GetObject("M_YDecr.Image3")));
            this.M_YDecr.Image4 = ((System.Drawing.Image)(resources.GetObject("M_YDecr.Image4")));
            this.M_YDecr.Location = new System.Drawing.Point(385, 237);
            this.M_YDecr.Name = "M_YDecr";
            this.M_YDecr.Size = new System.Drawing.Size(120, 32);
            this.M_YDecr.TabIndex = 45;
            // 
            // M_YIncr
            // 
            this.M_YIncr.Image1 = ((System.Drawing.Image)(resources.GetObject("M_YIncr.Image1")));
            this.M_YIncr.Image2 = ((System.Drawing.Image)(resources.GetObject("M_YIncr.Image2")));
            this.M_YIncr.Image3 = ((System.Drawing.Image)(resources.GetObject("M_YIncr.Image3")));
            this.M_YIncr.Image4 = ((System.Drawing.Image)(resources.GetObject("M_YIncr.Image4")));
            this.M_YIncr.Location = new System.Drawing.Point(481, 237);
            this.M_YIncr.Name = "M_YIncr";
            this.M_YIncr.Size = new System.Drawing.Size(120, 32);
            this.M_YIncr.TabIndex = 45;
            // 
            // M_XIncr
            // 
            this.M_XIncr.Image1 = ((System.Drawing.Image)(resources.GetObject("M_XIncr.Image1")));
            this.M_XIncr.Image2 = ((System.Drawing.Image)(resources.GetObject("M_XIncr.Image2")));
            this.M_XIncr.Image3 = ((System.Drawing.Image)(resources.GetObject("M_XIncr.Image3")));
            this.M_XIncr.Image4 = ((System.Drawing.Image)(resources.GetObject("M_XIncr.Image4")));
            this.M_XIncr.Location = new System.Drawing.Point(582, 237);
            this.M_XIncr.Name = "M_XIncr";
            this.M_XIncr.Size = new System.Drawing.Size(120, 32);
            this.M_XIncr.TabIndex = 45;
            // 
            // M_XDecr
            // 
            this.M_XDecr.Image1 = ((System.Drawing.Image)(resources.GetObject("M_XDecr.Image1")));
            this.M_XDecr.Image2 = ((System.Drawing.Image)(resources.GetObject("M_XDecr.Image2")));
            this.M_XDecr.Image3 = ((System.Drawing.Image)(resources.GetObject("M_XDecr.Image3")));
            this.M_XDecr.Image4 = ((System.Drawing.Image)(resources.GetObject("M_XDecr.Image4")));
            this.M_XDecr.Location = new System.Drawing.Point(679, 237);
            this.M_XDecr.Name = "M_XDecr";
            this.M_XDecr.Size = new System.Drawing.Size(120, 32);
            this.M_XDecr.TabIndex = 45;
            // 
            // M_Zoom
            // 
            this.M_Zoom.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Zoom.Image1")));
            this.M_Zoom.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Zoom.Image2")));
            this.M_Zoom.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Zoom.Image3")));
            this.M_Zoom.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Zoom.Image4")));
            this.M_Zoom.Location = new System.Drawing.Point(17, 274);
            this.M_Zoom.Name = "M_Zoom";
            this.M_Zoom.Size = new System.Drawing.Size(120, 32);
            this.M_Zoom.TabIndex = 45;
            // 
            // M_PacerAudio
            // 
            this.M_PacerAudio.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image1")));
            this.M_PacerAudio.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image2")));
            this.M_PacerAudio.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image3")));
            this.M_PacerAudio.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image4")));
            this.M_PacerAudio.Location = new System.Drawing.Point(675, 348);
            this.M_PacerAudio.Name = "M_PacerAudio";
            this.M_PacerAudio.Size = new System.Drawing.Size(120, 32);
            this.M_PacerAudio.TabIndex = 20;
            // 
            // GraphCaption
            // 
            this.Size = new System.Drawing.Size(424, 150);

        }
		#endregion


		/// <summary>
		/// Creates one MyPB button and places it left of the existing children. Width is Image1's
		/// width plus 2, capped at 22, and height is capped at 20; bSizeImage is set if either cap
		/// applies. X = width − W × (child count + 1), so on a 424-wide panel with two 22-wide
		/// children already present, X = 424 − 66 = 358. Does nothing when the image set or its
		/// Image1 is null.
		/// </summary>
		public void AddButton(ImageRes Ima,tCommands Command,GraphsID ID)
		{
			if (Ima!=null)
			{
				if (Ima.Image1!=null)
				{
					int W=Ima.Image1.Width+2;
					int H=Ima.Image1.Height;

					bool bSizeImage=false;
					if (W>22)
					{
						W=22;
						bSizeImage=true;
					}
					if (H>20)
					{
						H=20;
						bSizeImage=true;
					}

					int X=Size.Width-W*this.Controls.Count-W;
					// Centres the button in the title bar: a 16-high image gives (23 − 16) / 2 =
					// 3.
					int Y=(NameRectHeight-H)/2;

					MyPB M=new MyPB();
					M.Location=new Point(X,Y);
					M.Size=new Size(W,H);

					M.Name="GrButton";
					// Taken before Controls.Add, so buttons are numbered 0, 1, 2 in the order they
					// are added.
					M.TabIndex=Controls.Count;
					M.ID=ID;
					M.bOnePhase=false;
				
					M.Image=Ima.Image4;
					M.ImageOver=Ima.Image3;
					M.ImagePress=Ima.Image2;
					M.ImageSelected=Ima.Image1;
					M.Header="";
					M.Command=Command;
					M.bLeft=false;
                    M.bSizeImage = bSizeImage;
					M.UpdateImage();

					M.BringToFront();

					// Zoom and audio buttons get no BParent; every other command gets it.
					if (Command!=tCommands.ID_ZOOM && Command!=tCommands.ID_PACER_AUDIO && Command!=tCommands.ID_SCORE_AUDIO)
					{
						M.BParent=BParent;
					}

					// The "GrButton" name set above is how OnResize, LegendRect and Audio pick
					// these children out of Controls.
					Controls.Add(M);
				}
			}
		}

		/// <summary>
		/// Adds one button per flag set in Types, testing X-decrease first and score audio last.
		/// Because each new button goes left of the earlier ones, the X-decrease button ends
		/// rightmost. Bits outside the eight defined flags are ignored.
		/// </summary>
		public void AddButtons(int Types,GraphsID ID)
		{
			if ((Types&GrButtonType.XSCALE_DECR_BT)>0)AddButton(GrButton.XSCALE_DECR_BT,ID);
			if ((Types&GrButtonType.XSCALE_INCR_BT)>0)AddButton(GrButton.XSCALE_INCR_BT,ID);
			if ((Types&GrButtonType.YSCALE_DECR_BT)>0)AddButton(GrButton.YSCALE_DECR_BT,ID);
			if ((Types&GrButtonType.YSCALE_INCR_BT)>0)AddButton(GrButton.YSCALE_INCR_BT,ID);
			if ((Types&GrButtonType.AUTOSCALE_BT)>0)AddButton(GrButton.AUTOSCALE_BT,ID);
			if ((Types&GrButtonType.ZOOM_BT)>0)AddButton(GrButton.ZOOM_BT,ID);
			if ((Types&GrButtonType.PACER_AUDIO)>0)AddButton(GrButton.PACERAUDIO_BT,ID);
			if ((Types&GrButtonType.SCORE_AUDIO)>0)AddButton(GrButton.SCOREAUDIO_BT,ID);
		}
		
		/// <summary>
		/// Maps a GrButton value to its command and image set. An unmatched value leaves ima null,
		/// so nothing is added.
		/// </summary>
		public void AddButton(GrButton Type,GraphsID ID)
		{
			tCommands comm=tCommands.ID_AUTOSCALE_BT;
			ImageRes ima=null;

			switch(Type)
			{
				case GrButton.AUTOSCALE_BT:
					comm=tCommands.ID_AUTOSCALE_BT;
					ima=M_AutoScale;
					break;
				case GrButton.YSCALE_INCR_BT:
					comm=tCommands.ID_YSCALE_INCR_BT;
					ima=M_YIncr;
					break;
				case GrButton.YSCALE_DECR_BT:
					comm=tCommands.ID_YSCALE_DECR_BT;
					ima=M_YDecr;
					break;
				case GrButton.XSCALE_INCR_BT:
					comm=tCommands.ID_XSCALE_INCR_BT;
					ima=M_XIncr;
					break;
				case GrButton.XSCALE_DECR_BT:
					comm=tCommands.ID_XSCALE_DECR_BT;
					ima=M_XDecr;
					break;
				case GrButton.ZOOM_BT:
					comm=tCommands.ID_ZOOM;
					ima=M_Zoom;
					break;
				case GrButton.PACERAUDIO_BT:
					comm=tCommands.ID_PACER_AUDIO;
					ima=M_PacerAudio;
					break;
				case GrButton.SCOREAUDIO_BT:
					comm=tCommands.ID_SCORE_AUDIO;
					ima=M_PacerAudio;
					break;
			}
			if (ima!=null)
			{
				AddButton(ima,comm,ID);
			}
		}
	

		/// <summary>
		/// One legend entry: label, swatch colour and the cell LegendRect computes for it. bDraw
		/// stays false until LegendRect assigns Rect.
		/// </summary>
		public struct tLegend
		{
			public string Name;
			public Color Color1;
			public Rectangle Rect;
			public bool bDraw;
		}


		/// <summary>
		/// Holds boxed tLegend structs. An update must copy an entry out, change it, and store it
		/// back at the same index, as LegendRect does.
		/// </summary>
		ArrayList LegendArr=new ArrayList();

		public void ClearLegend()
		{
			LegendArr.Clear();
		}

		/// <summary>
		/// Appends without layout, so the entry is not drawn until LegendRect runs. Duplicate names
		/// become separate entries.
		/// </summary>
		public void AddLegend(string Name,Color Col)
		{
			tLegend n=new tLegend();
			n.Name=Name;
			n.Color1=Col;
            n.bDraw = false;
			LegendArr.Add(n);
		}

		/// <summary>
		/// LegendIcon1 is the square swatch size and LegendIcon2 the width reserved for it before
		/// the label, leaving (20 − 10) / 2 = 5 pixels on each side of the swatch.
		/// </summary>
		int LegendIcon1=10;
		int LegendIcon2=20;
		/// <summary>
		/// Draws text left-aligned and vertically centred in R, and returns the pixel width used,
		/// which callers add to X to place the next piece. If the text is not strictly narrower
		/// than R, it drops trailing characters one at a time and appends "..." until the result
		/// fits. If even one character plus "..." is too wide, nothing is drawn and 0 is returned.
		/// </summary>
		public static int DrawLeftStr(Graphics g,Rectangle R,string str,Font font,Brush brush)
		{
			g.TextRenderingHint=TextRenderingHint.AntiAlias;
			Size s=g.MeasureString(str,font).ToSize();
			// Vertical centring, e.g. R.Top 0, height 23 and text height 14 give 0 + 11 − 7 = 4.
			int y=R.Top+R.Height/2-s.Height/2;

			if (s.Width<R.Width)
			{
				BkgDrawString(g,str,font,brush,GraphProperties.InfoBrushShadow,R.Left,y,new StringFormat());
			}
			else
			{
				for(int i=str.Length-1;i>0;i--)
				{
					string st=str.Substring(0,i)+"...";
					Size s1=g.MeasureString(st,font).ToSize();
                    int y1 = R.Top + R.Height / 2 - s1.Height / 2;
                    if (s1.Width<R.Width)
                    {
                        BkgDrawString(g,st,font,GraphProperties.InfoBrush,GraphProperties.InfoBrushShadow,R.Left,y1,new StringFormat());
						return s1.Width;
					}
				}
				return 0;
			}
			return s.Width;
		}

        /// <summary>
        /// Fills R with a vertical white-to-blue gradient. The brush rectangle sits at the origin
        /// with R's height, which lines up with R when R.Top is 0, as in DrawScale.
        /// </summary>
        private void DrawGrad(Graphics g, Rectangle R)
        {
            Rectangle CR = new Rectangle(0, 0, 10, R.Height);
            Color C2 = Color.FromArgb(101, 122, 180);
            Color C1 = Color.FromArgb(255, 255, 255);

            LinearGradientBrush GB = null;
            GB = new LinearGradientBrush(CR, C1, C2, LinearGradientMode.Vertical);

            g.FillRectangle(GB, R);
            GB.Dispose();
            GB = null;
        }
        /// <summary>
        /// Draws the text in BackBrush one pixel left, right, up and down, then in br on top,
        /// giving a one-pixel outline around the glyphs.
        /// </summary>
        public static void BkgDrawString(Graphics g, string str, Font font, Brush br, Brush BackBrush, int x, int y, StringFormat Sf)
        {
            g.DrawString(str, font, BackBrush, x - 1, y, Sf);
            g.DrawString(str, font, BackBrush, x + 1, y, Sf);
            g.DrawString(str, font, BackBrush, x, y - 1, Sf);
            g.DrawString(str, font, BackBrush, x, y + 1, Sf);
            g.DrawString(str, font, br, x, y, Sf);
        }
        /// <summary>
        /// Centres the text both ways in R with the same outline. Unlike DrawLeftStr it never
        /// shortens the text.
        /// </summary>
        private void DrawMedStr(Graphics g, Rectangle R, string str, Font font, Brush br)
        {
            Size s = g.MeasureString(str, font).ToSize();
            int y = R.Top + R.Height / 2 - s.Height / 2;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            BkgDrawString(g, str, font, br, GraphProperties.InfoBrushShadow, R.Left + R.Width / 2 - s.Width / 2, y, new StringFormat());
        }
		/// <summary>
		/// Paints the whole caption into g: the gradient bar, the image-brush fill below it, the
		/// name, the readouts, the legend and an optional bottom line. Each text piece starts where
		/// the previous one ended (X += L) and is clipped at RightIconX, so text is cut with "..."
		/// before reaching the buttons.
		/// </summary>
		private void DrawScale(Graphics g,Rectangle OutRect)
		{
			string Cst=GraphName;
			// The separator is added only when a readout follows the name.
			if (bReadOut)Cst+=" : ";
			
			Size Csz=g.MeasureString(Cst,GraphProperties.fontCaption).ToSize();
			Size Fsize=g.MeasureString(MaxReadOut,GraphProperties.fontCaption).ToSize();
			Size Fsize2=g.MeasureString(MaxReadOut2,GraphProperties.fontCaption).ToSize();

			Rectangle NameRect=new Rectangle(OutRect.Left,OutRect.Top,OutRect.Width,NameRectHeight);
			Rectangle ImageRect=new Rectangle(OutRect.Left,OutRect.Top+23,OutRect.Width,OutRect.Height-23);

			DrawGrad(g,NameRect);
			g.FillRectangle(GraphProperties.ImageBrush,ImageRect);

			int X=OutRect.Left+SHX;

			// If RightIconX is at or left of X, this width is zero or negative and DrawLeftStr
			// draws nothing.
			Rectangle NameLeft=new Rectangle(X,NameRect.Top,RightIconX-X,NameRect.Height);

			int L=0;

            if (bLeftText)
            {
                if (bSelected)
                {
                    L = DrawLeftStr(g, NameLeft, Cst, GraphProperties.fontCaption, GraphProperties.InfoBrush2);
                }
                else
                {
                    L = DrawLeftStr(g, NameLeft, Cst, GraphProperties.fontCaption, GraphProperties.InfoBrush2);
                }
            }
            else
            {
                // The centred name spans the full client width instead of stopping at RightIconX.
                // L stays 0 here, so a first readout would start at SHX.
                Rectangle NameMid = OutRect;
                NameMid.Size = new Size(this.ClientRectangle.Width, 23);
                if (bSelected)
                {
                    DrawMedStr(g, NameMid, Cst, GraphProperties.fontCaption, GraphProperties.InfoBrush2);
                }
                else
                {
                    DrawMedStr(g, NameMid, Cst, GraphProperties.fontCaption, GraphProperties.InfoBrush2);
                }
            }

			if (bReadOut)
			{
				X+=L;

				Rectangle ReadoutRect=new Rectangle(X,NameRect.Top,RightIconX-X,NameRect.Height);
				if (bSelected)
				{
					L=DrawLeftStr(g,ReadoutRect,ReadOut,GraphProperties.fontCaption,GraphProperties.brushReadOut);
				}
				else
				{
					L=DrawLeftStr(g,ReadoutRect,ReadOut,GraphProperties.fontCaption,GraphProperties.brushReadOut);
				}

				// With bMaxRO, a readout changing from "8" to "120" does not move the text after
				// it, since the step is MaxReadOut's width.
				if (bMaxRO)
				{
					L=Fsize.Width;
				}

				if (bReadOut2)
				{
					X+=L;
					Rectangle ReadoutName2Rect=new Rectangle(X,NameRect.Top,RightIconX-X,NameRect.Height);
					if (bSelected)
					{
						L=DrawLeftStr(g,ReadoutName2Rect,GraphName2,GraphProperties.fontCaption,GraphProperties.InfoBrush2);
					}
					else
					{
						L=DrawLeftStr(g,ReadoutName2Rect,GraphName2,GraphProperties.fontCaption,GraphProperties.InfoBrush2);
					}
					X+=L;
					Rectangle ReadoutRect2=new Rectangle(X,NameRect.Top,RightIconX-X,NameRect.Height);
					if (bSelected)
					{
						L=DrawLeftStr(g,ReadoutRect2,ReadOut2,GraphProperties.fontCaption,GraphProperties.brushReadOut);
					}
					else
					{
						L=DrawLeftStr(g,ReadoutRect2,ReadOut2,GraphProperties.fontCaption,GraphProperties.brushReadOut);
					}

					if (bMaxRO)
					{
						L=Fsize2.Width;
					}
				}

				if (bReadOut3)
				{
					X+=L;
					Rectangle ReadoutName3Rect=new Rectangle(X,NameRect.Top,RightIconX-X,NameRect.Height);
					if (bSelected)
					{
						L=DrawLeftStr(g,ReadoutName3Rect,GraphName3,GraphProperties.fontCaption,GraphProperties.InfoBrush2);
					}
					else
					{
						L=DrawLeftStr(g,ReadoutName3Rect,GraphName3,GraphProperties.fontCaption,GraphProperties.InfoBrush2);
					}
					X+=L;
					Rectangle ReadoutRect3=new Rectangle(X,NameRect.Top,RightIconX-X,NameRect.Height);
					if (bSelected)
					{
						L=DrawLeftStr(g,ReadoutRect3,ReadOut3,GraphProperties.fontCaption,GraphProperties.brushReadOut);
					}
					else
					{
						L=DrawLeftStr(g,ReadoutRect3,ReadOut3,GraphProperties.fontCaption,GraphProperties.brushReadOut);
					}
				}

			}

			// Drawn after the readouts, so a legend cell overlapping text paints over it.
			DrawLegend(g);
			if (bDrawLine)
			{
				// Line two pixels above the bottom, from SHX to TX short of the right edge.
				g.DrawLine(GraphProperties.GridPen,OutRect.Left+SHX,OutRect.Bottom-2,OutRect.Right-TX,OutRect.Bottom-2);
			}
        }
		/// <summary>
		/// Renders into a bitmap the size of the client area and copies it with one DrawImage call,
		/// so the caption changes at once rather than piece by piece. The bitmap takes its
		/// resolution from e.Graphics.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Bitmap Ptr=new Bitmap(this.ClientRectangle.Width,this.ClientRectangle.Height,e.Graphics);
			Graphics g=Graphics.FromImage(Ptr);

			Rectangle OutRect=new Rectangle(0,0,this.ClientRectangle.Width,this.ClientRectangle.Height);

			DrawScale(g,OutRect);

			e.Graphics.DrawImage(Ptr,this.ClientRectangle);
            g.Dispose();
            Ptr.Dispose();
        }
		/// <summary>
		/// Redraws at once outside the paint cycle, through CreateGraphics, using the same full
		/// DrawScale bitmap path as OnPaint.
		/// </summary>
		public void DrawCaption()
		{
			string Cst=GraphName+" : ";
			
			Graphics g=this.CreateGraphics();

			Size Csz=g.MeasureString(Cst,GraphProperties.fontCaption).ToSize();
			Size Fsize=g.MeasureString("999",GraphProperties.fontCaption).ToSize();

			int X1=0;
			if (bReadOut2)
			{
				Size Fsize2=g.MeasureString(" "+GraphName2+": "+MaxReadOut2,GraphProperties.fontCaption).ToSize();
				X1=Fsize2.Width;
			}
			if (bReadOut3)
			{
				Size Fsize3=g.MeasureString(" "+GraphName3+": "+MaxReadOut3,GraphProperties.fontCaption).ToSize();
				X1+=Fsize3.Width;
			}

			Rectangle NameRect=new Rectangle(this.ClientRectangle.Left+SHX+Csz.Width,this.ClientRectangle.Top,Fsize.Width+X1,NameRectHeight);

			Bitmap Ptr=new Bitmap(this.ClientRectangle.Width,this.ClientRectangle.Height,g);
			Graphics g1=Graphics.FromImage(Ptr);

			Rectangle OutRect=new Rectangle(0,0,this.ClientRectangle.Width,this.ClientRectangle.Height);
			DrawScale(g1,OutRect);

			g.DrawImage(Ptr,this.ClientRectangle);

			g1.Dispose();
			Ptr.Dispose();
			g.Dispose();
		}
		/// <summary>
		/// Invalidates only the "999"-wide readout just past the name plus a 20-pixel-wide strip, so
		/// only the first readout is repainted.
		/// </summary>
		public void DrawCaptionCore()
		{
			string Cst=GraphName+" : ";
			
			Graphics g=this.CreateGraphics();

			Size Csz=g.MeasureString(Cst,GraphProperties.fontCaption).ToSize();
			Size Fsize=g.MeasureString("999",GraphProperties.fontCaption).ToSize();

			g.Dispose();

			// The region starts at SHX plus the width of the name and " : ", and is as wide as
			// "999" plus 20. For example, SHX 40, name part 60 and "999" width 21 give X from 100
			// to 141, 23 high. Invalidate only queues the repaint; OnPaint still renders the full
			// bitmap, but drawing is clipped to this region.
			Rectangle R=new Rectangle(this.ClientRectangle.Left+SHX+Csz.Width,this.ClientRectangle.Top,Fsize.Width+20,NameRectHeight);

			Invalidate(R);
		}
		/// <summary>
		/// Draws only entries LegendRect has laid out, each as a swatch and its label truncated by
		/// DrawLeftStr. A cell at (300, 0, 80, 23) gives a swatch at (305, 6, 10, 10) and a label
		/// area of (320, 0, 60, 23).
		/// </summary>
		public void DrawLegend(Graphics g)
		{
			for(int i=0;i<LegendArr.Count;i++)
			{
				tLegend t=(tLegend)LegendArr[i];
				if (t.bDraw)
				{
					SolidBrush SB=new SolidBrush(t.Color1);

					Rectangle R=t.Rect;
					Rectangle R1=new Rectangle(R.Left+(LegendIcon2-LegendIcon1)/2,R.Top+(R.Height-LegendIcon1)/2,LegendIcon1,LegendIcon1);
					Rectangle R2=new Rectangle(R.Left+LegendIcon2,R.Top,R.Width-LegendIcon2,R.Height);

					g.FillRectangle(SB,R1);
					DrawLeftStr(g,R2,t.Name,GraphProperties.fontCaption,GraphProperties.InfoBrush2);
					SB.Dispose();
					SB=null;
				}
			}
		}
		/// <summary>
		/// Lays legend cells out right to left, ending just left of the buttons, and marks them
		/// drawable. Each cell is label width + LegendIcon2 + 8 wide. L is where the name plus a
		/// "999"-wide readout ends. Does nothing without entries.
		/// </summary>
		public void LegendRect()
		{
			if (LegendArr.Count>0)
			{
				int R=this.Size.Width;
				int T=0;

				for(int i=0;i<this.Controls.Count;i++)
				{
					if (this.Controls[i].Name=="GrButton")
					{
						int W=this.Controls[i].Size.Width;
						// Same position OnResize gives the leftmost button; three 22-wide buttons
						// on a 424-wide panel give R = 424 − 66 − 5 = 353. With no buttons R stays
						// the panel width.
						R=Size.Width-W*(T+1)-W/4;
						T++;
					}
				}

				string Cst=GraphName+" : ";
			
				Graphics g=this.CreateGraphics();

				Size Csz=g.MeasureString(Cst,GraphProperties.fontCaption).ToSize();
				Size Fsize=g.MeasureString("999",GraphProperties.fontCaption).ToSize();

				int L=ClientRectangle.Left+SHX+Csz.Width+Fsize.Width;

				Rectangle NameRect=new Rectangle(L,this.ClientRectangle.Top,R-L+1,NameRectHeight);

				int C=R;
				int T1=0;
				// Walks backwards so the last-added entry sits rightmost, each cell placed
				// directly left of the previous one.
				for(int i=LegendArr.Count-1;i>=0;i--)
				{
					string Cst1=((tLegend)LegendArr[i]).Name;
					Size Csz1=g.MeasureString(Cst1,GraphProperties.fontCaption).ToSize();
					int BW=Csz1.Width+LegendIcon2+8;
					T1+=BW;
					Rectangle R1=new Rectangle(C-BW,ClientRectangle.Top,BW,NameRectHeight);
					tLegend t=(tLegend)LegendArr[i];
					t.Rect=R1;
					t.bDraw=true;
					LegendArr[i]=t;
					C-=BW;
				}

				// When the cells need more than R − L, all are scaled by ps = free / needed. For
				// example, 150 needed and 100 free give ps ≈ 0.667, so a 60-wide cell becomes 40.
				// With no free space ps is 0 and every cell gets zero width.
				if (T1>(R-L))
				{
					float ps=(float)Math.Max(R-L,0)/T1;

					C=R;
					T1=0;
					for(int i=LegendArr.Count-1;i>=0;i--)
					{
						string Cst1=((tLegend)LegendArr[i]).Name;
						Size Csz1=g.MeasureString(Cst1,GraphProperties.fontCaption).ToSize();
						int BW=(int)((Csz1.Width+LegendIcon2+8)*ps);
						T1+=BW;
						Rectangle R1=new Rectangle(C-BW,ClientRectangle.Top,BW,NameRectHeight);
						tLegend t=(tLegend)LegendArr[i];
						t.Rect=R1;
						t.bDraw=true;
						LegendArr[i]=t;
						C-=BW;
					}
				}

				g.Dispose();
			}
		}
		/// <summary>
		/// Moves each "GrButton" child, keeping its Y, to X = width − W × (index + 1) − W / 4;
		/// 22-wide buttons on 424 land at 397, 375 and 353. RightIconX ends at the leftmost
		/// button's X, or at the client right edge when there are no buttons. LegendRect runs last
		/// so it sees the same positions.
		/// </summary>
		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);

			Rectangle OutRect=new Rectangle(0,0,this.Size.Width,this.Size.Height);
			RightIconX=ClientRectangle.Right;

			int T=0;
			for(int i=0;i<this.Controls.Count;i++)
			{
				if (this.Controls[i].Name=="GrButton")
				{
					int W=this.Controls[i].Size.Width;
					int X=Size.Width-W*(T+1)-W/4;
					int Y=this.Controls[i].Location.Y;
					this.Controls[i].Location=new Point(X,Y);
					RightIconX=X;
					T++;
				}
			}

			LegendRect();
		}
		/// <summary>
		/// Sets bNonSelected to the inverse of bAudio on every pacer or score audio button and
		/// redraws each; other buttons are untouched. The cast holds because AddButton creates
		/// every child named "GrButton" as a MyPB.
		/// </summary>
		public void Audio(bool bAudio)
		{
			for(int i=0;i<this.Controls.Count;i++)
			{
				if (this.Controls[i].Name=="GrButton")
				{
					MyPB P1=(MyPB)this.Controls[i];
					if (P1.Command==tCommands.ID_PACER_AUDIO || P1.Command==tCommands.ID_SCORE_AUDIO)
					{
						P1.bNonSelected=!bAudio;
						P1.Update();
						P1.Invalidate();
					}
				}
			}

		}
	}
}
