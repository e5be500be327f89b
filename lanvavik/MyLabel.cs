/*
 * A label that paints its own text in TextColor with a one-pixel shadow outline, after optionally
 * filling the client area with FillColor. OnPaint uses only the horizontal part of TextAlign to
 * choose centered, right or left drawing, and all three center the text vertically. Left and right
 * drawing shorten text that does not fit and add "...". Setting bDefaultPaint hands the text back
 * to the base Label after the optional fill. The designer properties set the matching field and
 * call Invalidate so the change repaints at once.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Summary description for MyLabel.
	/// </summary>
	public class MyLabel : System.Windows.Forms.Label
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Takes the colour of GraphProperties.InfoBrush once, when the label is constructed.
		/// </summary>
		public Color				TextColor = GraphProperties.InfoBrush.Color;
		public Color				FillColor = Color.LightGray;
		public bool					bFillColor = false;
		public bool					bDefaultPaint = false;
		public MyLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			//
			// MyLabel
			//
			this.Name = "MyLabel";
		}
		#endregion

		/// <summary>
		/// Draws the string four times in BackBrush, shifted one pixel left, right, up and down,
		/// then once in br at (x, y) on top, which gives a one-pixel outline.
		/// </summary>
		public void BkgDrawString(Graphics g, string str, Font font, Brush br, Brush BackBrush, int x, int y, StringFormat Sf)
		{

			g.DrawString(str, font, BackBrush, x-1, y, Sf);
			g.DrawString(str, font, BackBrush, x+1, y, Sf);
			g.DrawString(str, font, BackBrush, x, y-1, Sf);
			g.DrawString(str, font, BackBrush, x, y+1, Sf);
			g.DrawString(str, font, br, x, y, Sf);
			return;

		}
		/// <summary>
		/// Centers the text vertically at YLoc = Top + Height/2 - textHeight/2; for example, top 0,
		/// height 20 and text height 14 give 3. When the text is strictly narrower than R, it is
		/// drawn at R.Left and its width is returned. Otherwise characters are dropped from the end
		/// and "..." is added until the result fits, and that width is returned. If even one
		/// character plus "..." is too wide, nothing is drawn and 0 is returned.
		/// </summary>
		public int DrawLeftStr(Graphics g, Rectangle R, string str, Font font, Brush brush)
		{
			Size					sz = g.MeasureString(str, font).ToSize();
			int						YLoc = R.Top + R.Height/2 - sz.Height/2;
			if(sz.Width < R.Width)
			{
				BkgDrawString(g, str, font, brush, GraphProperties.InfoBrushShadow, R.Left, YLoc, new StringFormat());
			}
			else
			{
				for(int i = str.Length-1; i>0; --i)
				{
					string			tstr = str.Substring(0, i) + "...";
					Size			tsz = g.MeasureString(tstr, font).ToSize();
					int				lYLoc = R.Top + R.Height/2 - tsz.Height/2;
					if(tsz.Width < R.Width)
					{
						BkgDrawString(g, tstr, font, brush, GraphProperties.InfoBrushShadow, R.Left, lYLoc, new StringFormat());
						return tsz.Width;
					}
				}
				return 0;
			}
			return sz.Width;
		}
		/// <summary>
		/// Same fitting and shortening as DrawLeftStr, but the text ends at R.Right; for example,
		/// right 200 and width 50 put x at 150.
		/// </summary>
		public int DrawRightStr(Graphics g, Rectangle R, string str, Font font, Brush brush)
		{
			Size					sz = g.MeasureString(str, font).ToSize();
			int						YLoc = R.Top + R.Height/2 - sz.Height/2;
			if(sz.Width < R.Width)
			{
				BkgDrawString(g, str, font, brush, GraphProperties.InfoBrushShadow, R.Right-sz.Width, YLoc, new StringFormat());
			}
			else
			{
				for(int i = str.Length-1; i>0; --i)
				{
					string			tstr = str.Substring(0, i) + "...";
					Size			tsz = g.MeasureString(tstr, font).ToSize();
					int				lYLoc = R.Top + R.Height/2 - tsz.Height/2;
					if(tsz.Width < R.Width)
					{
						BkgDrawString(g, tstr, font, brush, GraphProperties.InfoBrushShadow, R.Right-tsz.Width, lYLoc, new StringFormat());
						return tsz.Width;
					}
				}
				return 0;
			}
			return sz.Width;
		}
		/// <summary>
		/// Centers horizontally and never shortens the text, so text that is too wide spills past
		/// both sides.
		/// </summary>
		private void DrawMedStr(Graphics g, Rectangle R, string str, Font font, Brush br)
		{
			Size					sz = g.MeasureString(str, font).ToSize();
			int						YLoc = R.Top + R.Height/2 - sz.Height/2;
			BkgDrawString(g, str, font, br, GraphProperties.InfoBrushShadow, R.Left + R.Width/2-sz.Width/2, YLoc, new StringFormat());
		
			return;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			
			// Fill Client Area
			if(bFillColor)
			{
				Brush				bkb = new SolidBrush(FillColor);
				pe.Graphics.FillRectangle(bkb, ClientRectangle);
				bkb.Dispose();
				bkb = null;
			}
			if(bDefaultPaint)
			{
				base.OnPaint(pe);
				return;
			}

			Rectangle				R = ClientRectangle;
			Brush					Br = new SolidBrush(TextColor);
			switch(TextAlign)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					DrawMedStr(pe.Graphics, R, Text, Font, Br);
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					DrawRightStr(pe.Graphics, R, Text, Font, Br);
					break;
				// Left alignments and any other value fall through to left drawing.
				default:
					DrawLeftStr(pe.Graphics, R, Text, Font, Br);
					break;
			}
			Br.Dispose();
			Br = null;
		}

		[Category("Design"), Description("Get/Set Fill")]
		public bool FillClientRectangle
		{
			get {return bFillColor;}
			set
			{
				bFillColor = value;
				Invalidate();
			}
		}
		[Category("Design"), Description("Get/Set Default Paint")]
		public bool DefaultPaint
		{
			get {return bDefaultPaint;}
			set
			{
				bDefaultPaint = value;
				Invalidate();
			}
		}
		[Category("Design"), Description("Get/Set Text Color")]
		public Color Text_Color
		{
			get {return TextColor;}
			set
			{
				TextColor = value;
				Invalidate();
			}
		}
		[Category("Design"), Description("Get/Set Fill Color")]
		public Color Fill_Color
		{
			get {return FillColor;}
			set
			{
				FillColor = value;
				Invalidate();
			}
		}
	}
}
