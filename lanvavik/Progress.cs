/*
 * A panel that paints a horizontal session progress bar into an off-screen bitmap and then copies
 * that bitmap to the screen. The bar has a scale image stretched to the panel width, coloured
 * period segments with elapsed and remaining time shown in boxes at either end, and a pointer
 * image placed by SessionPart. OnPaint and Tick both go through DrawTimeScale, which rebuilds the
 * bitmap on each call from the current size and the period manager's state. OnResize updates the
 * drawing size fields through RecalcLayout and Set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace lanvavik
{
	public class Progress : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Off-screen buffer rebuilt on every DrawTimeScale call; the previous buffer is disposed
		/// first there and in Dispose.
		/// </summary>
		private System.Drawing.Bitmap Fone;
		
		public System.Drawing.Image PtrImage;
		public System.Drawing.Image ScaleImage;
		private System.Windows.Forms.PictureBox ProgressPtrIm;
		private System.Windows.Forms.PictureBox ProgressScaleIm;

		private static int Alpha = 255; 

		private static int HorBar = 4;
		private static int HorBar2 = 4;
		private static Rectangle LGBRect = new Rectangle(0,0,100, HorBar);
		private static Rectangle LGBRect2 = new Rectangle(0,0,100, HorBar2);

		private static Color GColor1 = Color.FromArgb(Alpha, Color.FromArgb(255, 255, 255));
		private static Color GColor2 = Color.FromArgb(Alpha, Color.FromArgb(56, 101, 107));
		private static Color MainColor = Color.FromArgb(Alpha, Color.FromArgb(112, 202, 214));

		private static Color _GColor1 = Color.FromArgb(Alpha, Color.FromArgb(150, 174, 190));
		private static Color _GColor2 = Color.FromArgb(Alpha, Color.FromArgb(121, 137, 146));
		private static Color _MainColor = Color.FromArgb(Alpha, Color.FromArgb(169, 191, 204));

		private static LinearGradientBrush GBrushDn = new LinearGradientBrush(LGBRect, 
			GColor1, GraphProperties.Caption_Color, LinearGradientMode.Vertical);
		private static LinearGradientBrush GBrushUp = new LinearGradientBrush(LGBRect2, 
			GraphProperties.Caption_Color, GColor2, LinearGradientMode.Vertical);
		private static SolidBrush MainBrush = new SolidBrush(_MainColor);

		public static Font MarkerFont = FontManager.CreateFont("Verdana", Form1.GetPX(6), 
													FontStyle.Bold, GraphicsUnit.Pixel);
		
		public static SolidBrush MarkerPenBrush = new SolidBrush(Color.FromArgb(Alpha, Color.FromArgb(17, 25, 35)));
		public static SolidBrush MarkerBrush = new SolidBrush(Color.FromArgb(Alpha, Color.FromArgb(255, 255, 255)));

		/// <summary>
		/// Fraction of the pointer's travel between the two time boxes: 0 puts the pointer at the
		/// left end and 1 at the right end.
		/// </summary>
		public float SessionPart = 0.5f;

		/// <summary>
		/// Origin and size of the drawing area in pixels. They start at 10×10 and follow the client
		/// size once the panel is large enough.
		/// </summary>
		private int BX = 10;
		private int BY = 10;
		private int DX = 10;
		private int DY = 10;
		
		private StringFormat SF = new StringFormat();
		
		public int PrevX;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public int SessionTime;
		/// <summary>
		/// Width of each time box at the ends of the bar; the period bar and the pointer travel
		/// both exclude twice this width.
		/// </summary>
		private int MarkerWidth = 80;
		private bool bUsePeriodColors;
		private PeriodManager pmPeriodManager;

		public Progress()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The pointer and scale images come from two hidden picture boxes whose images are
			// loaded from the form's resources.
			PtrImage = ProgressPtrIm.Image;
			ScaleImage = ProgressScaleIm.Image;
			SetPeriodManager(Form1.PeriodManager);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				if(Fone != null)
				{
					Fone.Dispose();
					Fone = null;
				}

			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Progress));
			this.ProgressPtrIm = new System.Windows.Forms.PictureBox();
			this.ProgressScaleIm = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.ProgressPtrIm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ProgressScaleIm)).BeginInit();
			this.SuspendLayout();
			// 
			// ProgressPtrIm
			// 
			this.ProgressPtrIm.BackColor = System.Drawing.Color.Transparent;
			this.ProgressPtrIm.Image = ((System.Drawing.Image)(resources.GetObject("ProgressPtrIm.Image")));
			this.ProgressPtrIm.Location = new System.Drawing.Point(151, 17);
			this.ProgressPtrIm.Name = "ProgressPtrIm";
			this.ProgressPtrIm.Size = new System.Drawing.Size(100, 50);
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
			this.ProgressScaleIm.Size = new System.Drawing.Size(100, 50);
			this.ProgressScaleIm.TabIndex = 0;
			this.ProgressScaleIm.TabStop = false;
			this.ProgressScaleIm.Visible = false;
			// 
			// Progress
			// 
			this.Size = new System.Drawing.Size(584, 40);
			((System.ComponentModel.ISupportInitialize)(this.ProgressPtrIm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProgressScaleIm)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		internal void SetPeriodManager(PeriodManager _pmPeriodManager)
		{
			pmPeriodManager = _pmPeriodManager;
			bUsePeriodColors = true;
		}
		

		/// <summary>
		/// Returns a blank DX by DY bitmap; the caller owns it and must dispose it.
		/// </summary>
		public Bitmap SetBitmap(int Start)
		{
			Bitmap bmp = new Bitmap(DX, DY);
			Graphics g = Graphics.FromImage(bmp);			
			g.FillRectangle(Brushes.Transparent, new Rectangle(BX, BY, DX, DY));
			g.Dispose();
			
			return bmp;
		}
		
		/// <summary>
		/// Moves the drawing origin to 0,0, adopts the client size, and replaces the buffer with a
		/// blank one of that size.
		/// </summary>
		public void Set(Rectangle ClientRectangle)
		{
			BY = 0;
			BX = 0;
			
			DY = ClientRectangle.Height;
			DX = ClientRectangle.Width;

			Fone = null;
			Fone = SetBitmap(0);
		}

		/// <summary>
		/// Draws the text four times in white, shifted one pixel left, right, up and down, then
		/// once in br at the original position, which gives the text a white outline.
		/// </summary>
		public void BkgDrawString(Graphics g, string str, Font font, Brush br, Rectangle R, StringFormat Sf)
		{
			R.Offset(-1, 0);
			g.DrawString(str, font, Brushes.White, R, Sf);
			R.Offset(2, 0);
			g.DrawString(str, font, Brushes.White, R, Sf);
			R.Offset(-1, -1);
			g.DrawString(str, font, Brushes.White, R, Sf);
			R.Offset(0, 2);
			g.DrawString(str, font, Brushes.White, R, Sf);
			R.Offset(0, -1);
			g.DrawString(str, font, br, R, Sf);
		}

		/// <summary>
		/// Centres str both ways in R with the marker font and an outline. Nothing is drawn while
		/// MarkerFont is null.
		/// </summary>
		private void DrawMedStr(Graphics g, string str, Rectangle R)
		{
			if(MarkerFont != null)
			{
				Size szM = g.MeasureString(str, MarkerFont).ToSize();

				int W = R.Left;
				int W2 = R.Height/2;
				int H = R.Top + (W2 - szM.Height/2);

				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				SF.Alignment = StringAlignment.Center;
				SF.LineAlignment = StringAlignment.Center;
				BkgDrawString(g, str, MarkerFont, MarkerPenBrush, R, SF);
			}
		}

		/// <summary>
		/// Time is formatted as H:MM:SS. Time/60 gives total minutes, Time%60 gives the seconds,
		/// and the minutes are then split into hours and minutes. Example: 3725 gives 62 minutes
		/// and 5 seconds, shown as "1:02:05".
		/// </summary>
		void DrawSessionTime(Graphics g, Rectangle CR, int Time)
		{
			int iSec = Time/60;
			int iMin = Time%60;
			int iHor = iSec/60;
			string sTxt = "";

			iSec = iSec%60;

			sTxt = string.Format("{0}:{1:00}:{2:00}", iHor, iSec, iMin);

			g.FillRectangle(MarkerBrush, CR);
			DrawMedStr(g, sTxt, CR);
		}

		/// <summary>
		/// Draws an 8-pixel-high bar centred vertically between two MarkerWidth boxes that show the
		/// manager's current time and time to finish. The bar is split into one coloured segment
		/// per period, and pmPeriodManager must be set.
		/// </summary>
		void DrawPeriods(Graphics g, Image Panel, Rectangle CR)
		{
			if(Panel != null)
			{
				int scaleHeight = 8;
				
				Point ptDiagr = new Point(CR.Left + MarkerWidth, CR.Top + CR.Height/2 - scaleHeight /2);
				Size szDiagr = new Size(ClientRectangle.Width - MarkerWidth * 2, scaleHeight);
				Rectangle diagrRect = new Rectangle(ptDiagr, szDiagr);

				Point ptLeft = new Point(CR.Left, ptDiagr.Y);
				Size szLeft = new Size(MarkerWidth, scaleHeight);

				Point ptRight = new Point(diagrRect.Right, ptDiagr.Y);
				Size szRight = new Size(MarkerWidth, scaleHeight);

				Rectangle leftRect = new Rectangle(ptLeft, szLeft);
				Rectangle rightRect = new Rectangle(ptRight, szRight);

				g.SmoothingMode = SmoothingMode.AntiAlias;
				
				int iX1 = diagrRect.Left;
				int iY = diagrRect.Top;
				int iWidth = diagrRect.Height;

				for(int i = 0; i < pmPeriodManager.Arr.Count; i++)
				{
					PeriodDB.stPeriod stP =  pmPeriodManager.Arr[i];
					int iX = iX1;
					// Each segment is its SessionPart share of the bar width. The last segment
					// instead runs to one pixel before the bar's right edge so that rounding
					// leaves no gap. The first segment is filled one pixel narrower while the next
					// segment still starts at its unadjusted offset. Example: a width of 400 from
					// x=80 with part 0.25 fills 80–178, and the next segment starts at 180.
					int iPW = (int)(diagrRect.Width*stP.SessionPart);
					if(i == pmPeriodManager.Arr.Count -1)
						iPW = diagrRect.Right - iX1 - 1;
					if(i == 0)
					{
						iX1++;					
						iPW--;
					}
					iX1+=iPW;
					
					using(SolidBrush br = new SolidBrush(Color.FromArgb(stP.PeriodColor)))
					{
						g.FillRectangle(br, iX, iY, iPW, iWidth);
					}
				}
	
				DrawSessionTime(g, leftRect, pmPeriodManager.CurrentTime);
				DrawSessionTime(g, rightRect, pmPeriodManager.TimeToFinish);
			}
		}

		/// <summary>
		/// Stretches Panel across the client width, centred vertically. Only the middle of the
		/// image is stretched; its 3-pixel left and right edges are copied unscaled onto the ends
		/// so they are not distorted.
		/// </summary>
		void Draw(Graphics g, Image Panel, Rectangle CR)
		{
			if(Panel != null)
			{
				Point pt = new Point(CR.Left, CR.Top + CR.Height/2 - Panel.Height/2);
				Size sz = new Size(ClientRectangle.Width, Panel.Height);
				Rectangle DR = new Rectangle(pt, sz);

				g.SmoothingMode = SmoothingMode.AntiAlias;
				System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
				imageAttributes.SetGamma(1.0f);

				
				int iWcut = 3;
				
				Rectangle DRL = new Rectangle(pt.X, pt.Y, iWcut, Panel.Height);
				Rectangle DRR = new Rectangle(DR.Right - iWcut, pt.Y, iWcut, Panel.Height);
				
				g.DrawImage(Panel, DR, iWcut, 0, Panel.Width - iWcut*2, Panel.Height, GraphicsUnit.Pixel, imageAttributes);
				g.DrawImage(Panel, DRL, 0, 0, iWcut, Panel.Height, GraphicsUnit.Pixel, imageAttributes);
				g.DrawImage(Panel, DRR, Panel.Width - iWcut, 0, iWcut, Panel.Height, GraphicsUnit.Pixel, imageAttributes);
			}
		}

		/// <summary>
		/// Rebuilds the buffer in order: scale image, then period segments and times when enabled,
		/// then the pointer on top. It then copies the buffer to g at 0,0.
		/// </summary>
		public void DrawTimeScale(Graphics g)
		{
			if(Fone != null)
			{
				Fone.Dispose();
				Fone = null;		
			}

			// A panel narrower than 50 or shorter than 20 keeps the previous drawing size instead
			// of shrinking the buffer.
			if(ClientRectangle.Width >= 50)
			{
				if(ClientRectangle.Height >= (10 + 10))
				{
					DY = ClientRectangle.Height;
					DX = ClientRectangle.Width;
				}
			}

			Fone = SetBitmap(0);
			Graphics gFone = Graphics.FromImage(Fone);

			Rectangle Rct = ClientRectangle;
			int CenterY = BY + DY/2;
			int CenterX = BX + DX/2;

			Rectangle RectU3 = new Rectangle(BX, BY, DX, CenterY - HorBar - BY);
			Rectangle RectD3 = new Rectangle(BX, CenterY + HorBar, DX, BY + DY - CenterY + HorBar);
			
			if(ScaleImage != null)
			{
				int iScH = ScaleImage.Height;
				int iScW = ScaleImage.Width;
				int ClW = ClientRectangle.Width;

				Rectangle ImgRct = new Rectangle(CenterX - iScW/2, CenterY - iScH/2, iScW, iScH);

				if(bUsePeriodColors)
				{
					Draw(gFone, ScaleImage, Rct);
					DrawPeriods(gFone, ScaleImage, Rct);
				}
				else
				{
					Draw(gFone, ScaleImage, Rct);
				}

				if(PtrImage != null)
				{	
	
					// X is the pointer's travel in pixels. Example: client width 584 and a pointer
					// 20 wide give 584−20−4−160=400 pixels; SessionPart 0.5 gives
					// X1=0+2+200+80=282.
					int X = ClW - PtrImage.Width - 4 - MarkerWidth*2;
					int X1 = (int)(BX + 2 + SessionPart*X + MarkerWidth);
					gFone.DrawImage(PtrImage, X1, this.Size.Height/2 - PtrImage.Height/2, PtrImage.Width, PtrImage.Height);
					PrevX = X1;
				}
			}
			
			gFone.Dispose();
			g.DrawImage(Fone, 0, 0);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawTimeScale(e.Graphics);
		}

		/// <summary>
		/// Repaints at once through a temporary Graphics, without waiting for a paint message.
		/// </summary>
		public void Tick()
		{
			Graphics g = CreateGraphics();
			DrawTimeScale(g);
			
			g.Dispose();
			g = null;
		}

		/// <summary>
		/// Adopts the new client size only when it is wider than 50 and taller than 20; smaller
		/// panels keep their previous size.
		/// </summary>
		public void RecalcLayout()
		{
			if(this.ClientRectangle.Width > 50)
			{
				if(this.ClientRectangle.Height > (10 + 10))
				{
					Set(ClientRectangle);
				}
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize (eventargs);
			RecalcLayout();
		}

		public void UpdateImage()
		{
		}
	}
}
