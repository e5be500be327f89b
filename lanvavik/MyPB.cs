/*
 * A PictureBox that works as a flat image-and-text button. It tracks hover and press state in its
 * own mouse overrides, repaints on each change, and on release sends a tCommands value either to a
 * parent object through reflection or to Form1.MainWindow. Images are assigned to the public image
 * fields, and UpdateImage then makes each one's background colour transparent. OnPaint has two
 * modes. One-phase mode highlights the box and draws a single image; two-phase mode swaps between
 * normal, hover, pressed and selected images. After either, the Header caption is drawn beside the
 * image in a colour that reflects the same state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;


namespace lanvavik
{
	public class MyPB : System.Windows.Forms.PictureBox
	{
        private static StaticLog Log = new StaticLog("MyPB 1");

        /// <summary>
        /// Left inset in pixels for the image in two-phase painting; one-phase painting uses a
        /// fixed inset of 5 instead.
        /// </summary>
        public int XST = 5;
		private System.ComponentModel.Container components;
		private Bitmap bm;
        private Bitmap bmOver;
        private Bitmap bmPress;

        /// <summary>
        /// These caption fonts are static, so every instance shares them. font is used for the
        /// normal caption and for every measurement, fontDn for the pressed or selected caption,
        /// and fontIn for the hover caption.
        /// </summary>
        static Font font = FontManager.CreateFont("Verdana", Form1.GetPX(12), FontStyle.Regular, GraphicsUnit.Pixel, (byte)204);
        static Font fontDn = FontManager.CreateFont("Verdana", Form1.GetPX(12), FontStyle.Underline, GraphicsUnit.Pixel, (byte)204);
        static Font fontIn = FontManager.CreateFont("Verdana", Form1.GetPX(12), FontStyle.Underline, GraphicsUnit.Pixel, (byte)204);

        public Image ImageOver;
        public Image ImagePress;
        public Image ImageSelected;
        public bool bToolbar;
        public bool bSizeImage;
        public bool bLeft = true;
        public bool bOnePhase = true;
        public tCommands Command = tCommands.ID_CLEAR;
        /// <summary>
        /// The mouse overrides set these flags and OnPaint reads them to pick the image and caption
        /// colour, so each change is followed by Invalidate.
        /// </summary>
        private bool bMouseIn;
        private bool bMouseDn;
        public string Header;
        public object BParent;
        public bool bSelected;
        public bool bDisable;
        public bool bNonSelected;
        public GraphsID ID;

		public MyPB()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        static StaticLog LogE = new StaticLog("MyPB E");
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


				if(bm !=null)
				{
					bm.Dispose();
					bm = null;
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
			this.Name = "MyPB";
		}
		#endregion

        /// <summary>
        /// Must run after the image fields are assigned, since it replaces each non-null one with
        /// an edited Bitmap copy. The colour of pixel (0,0) is taken as the background, and every
        /// pixel of exactly that colour becomes transparent, including matching pixels inside the
        /// picture. For example, a 32x32 icon costs 1024 GetPixel calls. A second call changes
        /// nothing visible, because the corner is then transparent and only transparent pixels
        /// match.
        /// </summary>
        public void UpdateImage()
        {
            if (Image != null)
            {
                bm = new Bitmap(Image);
                Color bg = bm.GetPixel(0, 0);
                for (int y = 0; y < bm.Height; y++)
                {
                    for (int x = 0; x < bm.Width; x++)
                    {
                        if (bg == bm.GetPixel(x, y)) bm.SetPixel(x, y, Color.Transparent);
                    }
                }
                Image = bm;
            }
            if (ImageOver != null)
            {
                bmOver = new Bitmap(ImageOver);
                Color bg = bmOver.GetPixel(0, 0);
                for (int y = 0; y < bmOver.Height; y++)
                {
                    for (int x = 0; x < bmOver.Width; x++)
                    {
                        if (bg == bmOver.GetPixel(x, y)) bmOver.SetPixel(x, y, System.Drawing.Color.Transparent);
                    }
                }
                ImageOver = bmOver;
            }
            if (ImagePress != null)
            {
                bmPress = new Bitmap(ImagePress);
                Color bg = bmPress.GetPixel(0, 0);
                for (int y = 0; y < bmPress.Height; y++)
                {
                    for (int x = 0; x < bmPress.Width; x++)
                    {
                        if (bg == bmPress.GetPixel(x, y)) bmPress.SetPixel(x, y, System.Drawing.Color.Transparent);
                    }
                }
                ImagePress = bmPress;
            }
            if (ImageSelected != null)
            {
                bmPress = new Bitmap(ImageSelected);
                Color bg = bmPress.GetPixel(0, 0);
                for (int y = 0; y < bmPress.Height; y++)
                {
                    for (int x = 0; x < bmPress.Width; x++)
                    {
                        if (bg == bmPress.GetPixel(x, y)) bmPress.SetPixel(x, y, System.Drawing.Color.Transparent);
                    }
                }
                ImageSelected = bmPress;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // One-phase mode: an optional hover highlight plus the single Image.
            if (bOnePhase)
            {
                if (bMouseIn == true)
                {
                    // Width - 1 and Height - 1 keep the outline inside the client area, because
                    // GDI+ draws rectangle outlines one pixel past the given size.
                    e.Graphics.FillRectangle(GraphProperties.CaptionBrush, 0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                    e.Graphics.DrawRectangle(GraphProperties.GridPen, 0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                }

                if (Image != null)
                {
                    Rectangle rbig = new Rectangle(0, 0, Image.Width, Image.Height);
                    // With bSizeImage the image is stretched over the whole control; otherwise it
                    // keeps its own size.
                    if (bSizeImage == true) rbig = new Rectangle(0, 0, Width, Height);

                    if (bLeft == true)
                    {
                        // Unstretched images are centred vertically. For example, a 16-pixel image
                        // in a 40-pixel box is drawn at y = 20 - 8 = 12. It sits at x = 5 when
                        // bLeft is set; otherwise it is centred horizontally as well.
                        if (bSizeImage == true) e.Graphics.DrawImage(Image, rbig);
                        else e.Graphics.DrawImage(Image, 5, Size.Height / 2 - rbig.Height / 2, rbig, System.Drawing.GraphicsUnit.Pixel);
                    }
                    else
                    {
                        if (bSizeImage == true) e.Graphics.DrawImage(Image, rbig);
                        else e.Graphics.DrawImage(Image, Size.Width / 2 - rbig.Width / 2, Size.Height / 2 - rbig.Height / 2, rbig, System.Drawing.GraphicsUnit.Pixel);
                    }
                }
            }
            else
            {
                // Two-phase mode picks exactly one state image, in this priority: non-selected,
                // then pressed or selected, then hover, then normal. If the chosen image is null,
                // nothing is drawn; there is no fallback to another image.
                Rectangle rbig = new Rectangle(0, 0, Image.Width, Image.Height);
                if (bSizeImage == true) rbig = new Rectangle(0, 0, Width, Height);

                if (bNonSelected == true)
                {
                    if (ImageSelected != null)
                    {
                        // Each state image is drawn at x = XST and centred vertically by its own
                        // height.
                        Rectangle r = new Rectangle(XST, Size.Height / 2 - ImageSelected.Height / 2, ImageSelected.Width, ImageSelected.Height);

                        if (bSizeImage == true)
                            e.Graphics.DrawImage(ImageSelected, rbig);
                        else
                            e.Graphics.DrawImage(ImageSelected, r);
                    }
                }
                else
                {
                    if ((bMouseDn == true) || (bSelected == true))
                    {
                        if (ImagePress != null)
                        {
                            Rectangle r = new Rectangle(XST, Size.Height / 2 - ImagePress.Height / 2, ImagePress.Width, ImagePress.Height);
                            if (bSizeImage == true)
                                e.Graphics.DrawImage(ImagePress, rbig);
                            else
                                e.Graphics.DrawImage(ImagePress, r);
                        }
                    }
                    else
                        if (bMouseIn == true)
                    {
                        if (ImageOver != null)
                        {
                            Rectangle r = new Rectangle(XST, Size.Height / 2 - ImageOver.Height / 2, ImageOver.Width, ImageOver.Height);

                            if (bSizeImage == true)
                                e.Graphics.DrawImage(ImageOver, rbig);
                            else
                                e.Graphics.DrawImage(ImageOver, r);
                        }
                    }
                    else
                    {
                        if (Image != null)
                        {
                            Rectangle r = new Rectangle(XST, Size.Height / 2 - Image.Height / 2, Image.Width, Image.Height);

                            if (bSizeImage == true)
                                e.Graphics.DrawImage(Image, rbig);
                            else
                                e.Graphics.DrawImage(Image, r);
                        }
                    }
                }
            }

            // The caption starts to the right of the image: 53 pixels in toolbar mode, otherwise
            // the image width plus 10. For example, a 24-pixel image starts the text at x = 34 and
            // narrows the rectangle by 34.
            if (Header != null)
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                Rectangle r = ClientRectangle;
                if (bToolbar == true)
                {
                    int m = 53;
                    r.Offset(m, 0);
                    r.Width -= m;
                }
                else
                if (Image != null)
                {
                    int m = Image.Width + 10;
                    r.Offset(m, 0);
                    r.Width -= m;
                }
                StringFormat drawFormat = new StringFormat(StringFormat.GenericDefault);
                drawFormat.Alignment = StringAlignment.Near;
                drawFormat.FormatFlags = StringFormatFlags.NoClip;
                // The rectangle is cut to the measured text height and centred. For example, text
                // 15 pixels high in a 40-pixel box is offset by (40 - 15) / 2 = 12.
                Size size = e.Graphics.MeasureString(Header, font).ToSize();
                r.Height = size.Height;
                r.Offset(0, (ClientRectangle.Height - size.Height) / 2);
                // Pressed or selected wins over hover. A disabled button skips both highlights and
                // always uses the black regular caption.
                if (((bMouseDn == true) || (bSelected == true)) && (bDisable == false))
                {
                    Brush b = Brushes.Violet;
                    e.Graphics.DrawString(Header, fontDn, b, r);
                }
                else
                if ((bMouseIn == true) && (bDisable == false))
                {
                    Brush btn = Brushes.RoyalBlue;
                    e.Graphics.DrawString(Header, fontIn, btn, r);
                }
                else
                {
                    Brush btn = Brushes.Black;
                    e.Graphics.DrawString(Header, font, btn, r);
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            bMouseIn = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            bMouseIn = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Calls a public method named SendCommand on BParent by reflection, passing the command as
        /// its only argument. Any exception is caught and ignored, so the click then does nothing.
        /// This covers a parent with no such method, one with several overloads, and an error
        /// raised inside the called method.
        /// </summary>
        public void SendCommand(tCommands Command)
        {
            if (BParent != null)
                try
                {
                    MethodInfo Met = BParent.GetType().GetMethod("SendCommand");
                    object[] oo = new object[1];
                    oo[0] = Command;
                    Met.Invoke(BParent, oo);
                }
                catch
                {
                }
        }

        /// <summary>
        /// A command fires only if a press on this control came first; a release without one just
        /// clears state and repaints. Any mouse button counts.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (bMouseDn)
            {
                // Form1.ID is written before dispatch, so it already holds this button's ID while
                // the command runs.
                Form1.ID = ID;
                if (BParent != null)
                    SendCommand(Command);
                else
                    Form1.MainWindow.SendCommand(Command);
            }

            // Cleared on every release, so a later release without a new press sends nothing.
            bMouseDn = false;

            this.Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            bMouseDn = true;
            this.Invalidate();
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Returns the caption width in pixels, measured with the regular font, plus the same
        /// 53-pixel toolbar offset that OnPaint applies. A Graphics object is created and disposed
        /// on each call.
        /// </summary>
        public int CaptionWidth()
        {
            Graphics G = CreateGraphics();
            Size size = G.MeasureString(Header, font).ToSize();
            G.Dispose();
            if (bToolbar)
                return 53 + size.Width;
            return size.Width;
        }
        private void MyPB_Load(object sender, EventArgs e)
        {
        }
	}
}
