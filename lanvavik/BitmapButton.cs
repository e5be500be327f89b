/*
 * Draws a Windows Forms button from one strip image that holds four equal-width frames side by
 * side, picks the frame from the mouse and enabled state, and can draw outlined text on top.
 * Setting BitMapImages or AutoHorizontalResize, or resizing the control, runs UpdateImage. It
 * copies the strip into m_ButtonImages, stretching each frame to the control width when
 * auto-resize is on, and sets m_imageWidth to a quarter of the strip's width. The mouse, click and
 * enable handlers change enmState and invalidate. OnPaint then calls an OnDraw* helper that only
 * sets m_xOffset to the chosen frame's left edge, and copies that frame onto the control. Without
 * an image the standard button paint is used.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace lanvavik
{
	public class BitmapButton : System.Windows.Forms.Button
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Strip that OnPaint draws from, rebuilt from m_OriginalBitmap by UpdateImage; when it is
		/// null, OnPaint falls back to the standard button paint.
		/// </summary>
		public Image m_ButtonImages;
		public bool m_bAutoHorizontalResize;
		/// <summary>
		/// Width of one frame, a quarter of m_ButtonImages' width; the OnDraw* helpers multiply it
		/// to find the left edge of each frame.
		/// </summary>
		protected int m_imageWidth;
		protected int imageHeight;
		/// <summary>
		/// Left edge of the current frame inside m_ButtonImages, set during OnPaint just before the
		/// image is copied; m_yOffset is set to zero but is not read in this class.
		/// </summary>
		protected int m_xOffset;
		protected int m_yOffset;
		protected bool m_bBitBlt;
		/// <summary>
		/// Used only when m_bTextAlignmentCentered is false, as the left inset of the text
		/// rectangle.
		/// </summary>
		protected int m_nTextShift = 20; //! distance from text to left control corner for more then textalignmentcentered
		protected int m_BtnID = -1;
		protected int m_nBorderWidth;
		protected Color m_BorderColor = Color.Black;
		protected bool m_bTextAlignmentCentered; //! text alogned centered or at left side

		public enum ControlState
		{
			Normal,
				Hover,
				Pressed,
				Default,
				Disabled
		}

		/// <summary>
		/// Image as supplied through BitMapImages, kept unchanged so that each resize stretches
		/// from the original and not from an already stretched copy.
		/// </summary>
		protected Image m_OriginalBitmap;

		/// <summary>
		/// Only Normal, Hover and Pressed are assigned in this class; the disabled frame is chosen
		/// in OnPaint from Enabled instead.
		/// </summary>
		private ControlState enmState;
		/// <summary>
		/// Set while a left press is held with the pointer over the button; OnMouseMove uses it so
		/// that dragging out and back in switches between Pressed and Hover only once each way.
		/// </summary>
		private bool bCanClick;

		public BitmapButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		} // BitmapButton


		~BitmapButton()
		{
		} // ~BitmapButton


		/// <summary>
		/// The stretched frames depend on Width, so the strip is rebuilt before the repaint.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdateImage( );
			Invalidate();
		} // OnSizeChanged


		[Category("Button image"), Description("Get/Set Text shift from")]
		public int TextShift
		{
			get
			{
				return m_nTextShift;
			}
			set
			{
				m_nTextShift = value;
				this.Invalidate();
			}
		}


		/// <summary>
		/// Rebuilds m_ButtonImages from m_OriginalBitmap and refreshes the frame width; with a null
		/// original it keeps whatever strip already exists.
		/// </summary>
		private void UpdateImage( )
		{
			if ( m_OriginalBitmap != null )
			{
				if( m_bAutoHorizontalResize )
				{
					// Amount each frame must grow to match the control width.
					int iResizeWidth = this.Width - m_OriginalBitmap.Width/4;
					// Half a frame; subtracting it from the strip width puts the first stretch
					// point in the middle of the last frame.
					int stretchX = m_OriginalBitmap.Width/8;
					int srcStretchX = m_OriginalBitmap.Width - stretchX;

					Image dstImage = ImageStretcher.HorStretchImage( m_OriginalBitmap, m_OriginalBitmap.Width + iResizeWidth, srcStretchX );
					// Each pass moves one frame to the left and widens again, so the frames
					// widened earlier only shift right. For a 400-pixel strip (100-pixel frames)
					// on a 150-pixel button: iResizeWidth is 50, the stretch points are 350, 250,
					// 150 and 50, and the widths become 450, 500, 550 and 600, so every frame ends
					// up 150 wide.
					for( int i = 0; i < 3; i++ )
					{
						srcStretchX -= 2 * stretchX;
						dstImage = ImageStretcher.HorStretchImage( dstImage, dstImage.Width + iResizeWidth, srcStretchX );
					}
					if( m_ButtonImages != null )
						m_ButtonImages.Dispose();						
					// Clones before disposing dstImage so that m_ButtonImages holds its own image.
					m_ButtonImages = (Image)dstImage.Clone();
					dstImage.Dispose();
				}
				else
					m_ButtonImages = (Image)m_OriginalBitmap.Clone();
			}

			if ( m_ButtonImages != null )
			{
				// Frames are taken to be of equal width, so one quarter of the strip gives the
				// width of each.
				m_imageWidth = m_ButtonImages.Width/4;
				imageHeight = m_ButtonImages.Height;
			}
		} // UpdateImage


		/// <summary>
		/// Gets or sets the NormalImage, HoverImage, PressedImage and DisabledImage property.
		/// </summary> 
		[Category("Button image"), Description("This image contains 4 subimages for each button stage")]
		public Image BitMapImages
		{
			get
			{
				return m_OriginalBitmap;
			}
			set
			{
				m_OriginalBitmap = value;
				UpdateImage();
				// A transparent back color lets the parent's background show through the
				// transparent pixels of the frame.
				if ( m_ButtonImages != null )
				{
					this.BackColor = Color.Transparent;
				}
				this.Invalidate();
			}
		} // BitMapImages


		public int ButtonID
		{
			get
			{
				return m_BtnID;
			}
			set
			{
				m_BtnID = value;
			}
		} // ButtonID


		public int TextBorderWidth 
		{
			get
			{
				return m_nBorderWidth;
			}
			set
			{
				m_nBorderWidth = value;
			}
		} // TextBorderWidth


		public Color TextBorderColor
		{
			get
			{
				return m_BorderColor;
			}
			set
			{
				m_BorderColor = value;
			}
		} // TextBorderColor


		/// <summary>
		/// Draws Text over the frame with an alpha chosen from enmState. It first draws the text
		/// four times, offset diagonally by TextBorderWidth in TextBorderColor, so the foreground
		/// copy on top looks outlined.
		/// </summary>
		private void DrawButtonText( Graphics gr )
		{
			gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			byte nTransparency = 0;
			// The same alpha is used for the text and its outline: fully opaque when pressed,
			// slightly faded in the other states.
			switch( enmState )
			{
				case ControlState.Normal:
					nTransparency = 220;
					break;
				case ControlState.Disabled:
					nTransparency = 50;
					break;
				case ControlState.Hover:
					nTransparency = 240;
					break;
				case ControlState.Pressed:
					nTransparency = 255;
					break;
				default:
					nTransparency = 100;
					break;
			} // switch

			StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Center;
			strFormat.LineAlignment = StringAlignment.Center;

			Color foreClr = Color.FromArgb(nTransparency,ForeColor.R,ForeColor.G,ForeColor.B);
			Color borderClr = Color.FromArgb(nTransparency,m_BorderColor.R,m_BorderColor.G,m_BorderColor.B);
			int borderWdt = m_nBorderWidth;
			Rectangle rectText = this.ClientRectangle;
			// Left-aligned text starts TextShift pixels from the left edge; for example, a shift
			// of 20 on a 150-wide button gives a text box starting at x=20 that is 130 wide.
			if ( !m_bTextAlignmentCentered )
			{
				rectText.X = m_nTextShift;
				rectText.Width -= m_nTextShift;
				strFormat.Alignment = StringAlignment.Near;
			} // if

			// A zero or negative width skips the outline, and only the foreground text is drawn.
			if( borderWdt > 0 )
			{
				RectangleF rectBorder = rectText;
				Brush borderBrush = new SolidBrush( borderClr );
				rectBorder.X -= borderWdt;
				rectBorder.Y -= borderWdt;
				gr.DrawString(this.Text, this.Font, borderBrush, rectBorder, strFormat);
				
				rectBorder = rectText;
				rectBorder.X += borderWdt;
				rectBorder.Y -= borderWdt;
				gr.DrawString(this.Text, this.Font, borderBrush, rectBorder, strFormat);
				
				rectBorder = rectText;
				rectBorder.X += borderWdt;
				rectBorder.Y += borderWdt;
				gr.DrawString(this.Text, this.Font, borderBrush, rectBorder, strFormat);
			
				rectBorder = rectText;
				rectBorder.X -= borderWdt;
				rectBorder.Y += borderWdt;
				gr.DrawString(this.Text, this.Font, borderBrush, rectBorder, strFormat);
				
				borderBrush.Dispose();
			} // if

			Brush foreBrush = new SolidBrush( foreClr );
			gr.DrawString(this.Text, this.Font, foreBrush, rectText, strFormat);
			foreBrush.Dispose();			
		} // DrawButtonText


		/// <summary>
		/// Setting this rebuilds the strip at once; the change shows on the next repaint.
		/// </summary>
		public bool AutoHorizontalResize
		{
			get
			{
				return m_bAutoHorizontalResize;
			}
			set
			{
				m_bAutoHorizontalResize = value;
				UpdateImage();
			}
		} // AutoHorizontalResize


		/// <summary>
		/// Read by DrawButtonText on each paint.
		/// </summary>
		public bool TextAlignmentCentered
		{
			get
			{
				return m_bTextAlignmentCentered;
			}
			set
			{
				m_bTextAlignmentCentered = value;
			}
		} // TextAlignmentCentered


		/// <summary>
		/// Releases mouse capture, ends the press, and picks Hover or Normal from the pointer's
		/// current screen position, all before raising Click.
		/// </summary>
		protected override void OnClick(EventArgs ea)
		{
			Capture = false;
			bCanClick = false;
			if(ClientRectangle.Contains(PointToClient(Control.MousePosition)))
			{
				enmState = ControlState.Hover;
			} // if 
			else
			{
				enmState = ControlState.Normal;
			} // if
			Invalidate();
			base.OnClick(ea);
		} // OnClick


		protected override void OnMouseEnter(EventArgs ea)
		{
			base.OnMouseEnter(ea);
			enmState = ControlState.Hover;
			Invalidate();
		} // OnMouseEnter


		/// <summary>
		/// Only the left button arms a click and shows the pressed frame.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs mea)
		{
			base.OnMouseDown (mea);
			if (mea.Button==MouseButtons.Left)
			{
				bCanClick=true;
				enmState = ControlState.Pressed;
				Invalidate();
			} // if
		} // OnMouseDown


		protected override void OnMouseMove(MouseEventArgs mea)
		{
			base.OnMouseMove(mea);

			// While a press is held, dragging out shows the hover frame, and dragging back in with
			// Capture still set restores the pressed frame.
			if ( this.ClientRectangle.Contains( mea.X, mea.Y ) )
			{
				if( (enmState == ControlState.Hover) && this.Capture && !bCanClick)
				{
					bCanClick = true;
					enmState = ControlState.Pressed;
					Invalidate();
				} // if
			} // if
			else
			{
				if ( enmState == ControlState.Pressed )
				{
					bCanClick = false;
					enmState = ControlState.Hover;
					Invalidate();
				} // if
			} // else
		} // OnMouseMove


		protected override void OnMouseLeave(EventArgs ea)
		{
			base.OnMouseLeave (ea);
			enmState = ControlState.Normal;
			Invalidate();
		} // OnMouseLeave

      
		/// <summary>
		/// Paints the background first, then runs the switch, whose OnDraw* helpers only choose
		/// m_xOffset for the frame to copy; enmState Normal with Enabled false selects the disabled
		/// frame.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pea)
		{
			this.OnPaintBackground(pea);

			switch(enmState)
			{
				case ControlState.Normal:
					if (Enabled)
					{
						if ( Focused || IsDefault )
						{
							OnDrawDefault(pea.Graphics);
						} // if
						else
						{
							OnDrawNormal(pea.Graphics);
						} // else
					} // if
					else
					{
						OnDrawDisabled(pea.Graphics);
					} // else
					break;
				case ControlState.Hover:
					OnDrawHover(pea.Graphics);
					break;
				case ControlState.Pressed:
					OnDrawPressed(pea.Graphics);
					break;
			} // switch

			if ( m_ButtonImages != null )
			{
				// Get destination rectangle.
				Rectangle destRectangle = pea.ClipRectangle;

				// With auto-resize the whole frame is scaled into the full client area; otherwise
				// the frame is copied at its own size, starting from the clip's left edge.
				if( m_bAutoHorizontalResize )
					destRectangle = new Rectangle(0, 0, Width, Height);
                
				// Paints only when the invalid area starts inside the first frame width; a region
				// further right gets no image.
				if(pea.ClipRectangle.X<m_imageWidth)
				{
					if(!m_bAutoHorizontalResize)
						destRectangle.Width=m_imageWidth-pea.ClipRectangle.X;

					// Get source rectangle.
					Rectangle sourceRectangle;

					// Without auto-resize the source starts as far into the frame as the clip
					// starts into the control, so partial repaints line up.
					if( !m_bAutoHorizontalResize )
						sourceRectangle = new Rectangle(m_xOffset+pea.ClipRectangle.X, 0, destRectangle.Width, m_ButtonImages.Height);
					else
						sourceRectangle = new Rectangle(m_xOffset, 0, m_imageWidth, m_ButtonImages.Height);

					// Draw image.
					GraphicsUnit gru = GraphicsUnit.Pixel;
					pea.Graphics.DrawImage(m_ButtonImages, destRectangle, sourceRectangle, gru);
				} // if

				// Text is drawn here only over an image; for plain buttons the base paint below
				// draws the text.
				if ( this.Text != null && this.Text != string.Empty )
					DrawButtonText( pea.Graphics );
			} // if
			else
			{
				base.OnPaint( pea );
			} // else
		} // OnPaint


		/// <summary>
		/// Any change of Enabled resets the state to Normal; OnPaint then shows either the normal
		/// frame or the disabled frame.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs ea)
		{
			base.OnEnabledChanged (ea);
			enmState = ControlState.Normal;
			Invalidate();
		} // OnEnabledChanged


		/// <summary>
		/// Frame 0, the left-most, serves both the normal state and the default or focused state.
		/// </summary>
		private void DrawNormalButton( Graphics g )
		{
			m_xOffset = 0; 
			m_yOffset = 0;
		} // DrawNormalButton
		

		private void OnDrawDefault(Graphics g)
		{
			DrawNormalButton(g);
		} // OnDrawDefault


		private void OnDrawNormal( Graphics g )
		{
			DrawNormalButton(g);
		} // OnDrawNormal

		/// <summary>
		/// Hover uses the third frame from the left, pressed the second and disabled the fourth.
		/// </summary>
		private void OnDrawHover( Graphics g )
		{
			m_xOffset = m_imageWidth*2;
			m_yOffset = 0;
		} // OnDrawHover


		private void OnDrawPressed( Graphics g )
		{
			m_xOffset = m_imageWidth;
			m_yOffset = 0;

		} // OnDrawPressed


		private void OnDrawDisabled(Graphics g)
		{
			m_xOffset = m_imageWidth*3;
			m_yOffset = 0;
		} // OnDrawDisabled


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
			this.components = new System.ComponentModel.Container();
		}
		#endregion


	} // BitmapButton
} // namespace
