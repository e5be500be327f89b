using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace lanvavik
{
    /// <summary>
    /// Feedback panel: the feedback image FImage drawn at an opacity that follows the score, with
    /// the subliminal image and text flashed over it for a short time.
    /// </summary>
    public class DrawPanel : Panel
    {
        private System.ComponentModel.IContainer components;

        public Image FImage;
        private Image SImage;
        public bool bImage;
        public bool bText;
        /// <summary>
        /// Size of the form around the panel; the text is fitted to it.
        /// </summary>
        public Size ExtSize = new Size(0, 0);

        private string Text2 = "";
        private Font TextFont;
        private float Opacity = 1.0f;
        private bool bFlashText;
        private int FlashAlpha = 255;
        private Color FlashColor = Color.White;

        public DrawPanel(IContainer container)
        {
            container.Add(this);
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
            this.components = new System.ComponentModel.Container();
            this.Name = "DrawPanel";
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        #endregion

        static Image LoadImage(string Name)
        {
            try
            {
                return Image.FromFile(Path.Combine(Directory.GetCurrentDirectory(), "images", Name));
            }
            catch
            {
                return null;
            }
        }

        public void SetImage(string Name)
        {
            FImage = LoadImage(Name);
            bImage = FImage != null;
            Invalidate();
        }

        public void SetSubliminalImage(string Name)
        {
            SImage = LoadImage(Name);
        }

        /// <summary>
        /// The subliminal text: the personal text when bPersonal is set, else Str.
        /// </summary>
        public void SetText(string Str, bool bPersonal, string PersonalText)
        {
            if (bPersonal) Text2 = PersonalText;
            else Text2 = Str;
            if (Text2 == null) Text2 = "";
            bText = Text2.Length > 0;
        }

        /// <summary>
        /// Finds the largest font, from 72 pixels down, with which the text fits the width of
        /// ExtSize (or of the panel when ExtSize is not set).
        /// </summary>
        public void ResizeFont(bool bFit)
        {
            int W = ExtSize.Width;
            if (W <= 0) W = Width;
            if (Text2.Length == 0 || W <= 0)
                return;
            Graphics g = CreateGraphics();
            int px = 72;
            for (; px > 8 && bFit; px -= 2)
            {
                Font F = FontManager.CreateFont(Font.FontFamily.Name, px, FontStyle.Bold, GraphicsUnit.Pixel);
                float TW = g.MeasureString(Text2, F).Width;
                F.Dispose();
                if (TW < W * 0.9f)
                    break;
            }
            g.Dispose();
            TextFont = FontManager.CreateFont(Font.FontFamily.Name, px, FontStyle.Bold, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Opacity of the feedback image, from 0 to 1.
        /// </summary>
        public void UpdateInternalOpacity(float Op)
        {
            if (Op < 0) Op = 0;
            if (Op > 1) Op = 1;
            Opacity = Op;
            Invalidate();
        }

        /// <summary>
        /// Shows the subliminal image over the feedback image for Duration milliseconds.
        /// </summary>
        public void SubliminalImage(int Duration)
        {
            if (SImage == null)
                return;
            Graphics g = CreateGraphics();
            g.DrawImage(SImage, (Width - SImage.Width) / 2, (Height - SImage.Height) / 2, SImage.Width, SImage.Height);
            g.Dispose();
            Thread.Sleep(Duration);
            Refresh();
        }

        /// <summary>
        /// Waits Delay milliseconds, then shows the subliminal text (when bShowText) in Col at
        /// Alpha for Duration milliseconds. Called from a timer thread: the drawing is passed to
        /// the panel's own thread and only the waits happen here.
        /// </summary>
        public void SubliminalText2(int Duration, int Alpha, Color Col, bool bShowText, int Delay)
        {
            if (!bShowText || Text2.Length == 0 || !IsHandleCreated)
                return;
            if (Delay > 0)
                Thread.Sleep(Delay);
            if (Alpha > 255) Alpha = 255;
            if (Alpha < 0) Alpha = 0;
            FlashAlpha = Alpha;
            FlashColor = Col;
            bFlashText = true;
            ShowNow();
            Thread.Sleep(Duration);
            bFlashText = false;
            ShowNow();
        }

        void ShowNow()
        {
            try
            {
                if (InvokeRequired)
                    Invoke(new MethodInvoker(Refresh));
                else
                    Refresh();
            }
            catch { }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (bImage && FImage != null)
            {
                ColorMatrix CM = new ColorMatrix();
                CM.Matrix33 = Opacity;
                ImageAttributes IA = new ImageAttributes();
                IA.SetColorMatrix(CM);
                g.DrawImage(FImage, new Rectangle(0, 0, FImage.Width, FImage.Height), 0, 0, FImage.Width, FImage.Height, GraphicsUnit.Pixel, IA);
                IA.Dispose();
            }
            if (bFlashText)
            {
                Font F = TextFont;
                if (F == null) F = Font;
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                SolidBrush Br = new SolidBrush(Color.FromArgb(FlashAlpha, FlashColor));
                g.DrawString(Text2, F, Br, new RectangleF(0, 0, Width, Height), sf);
                Br.Dispose();
            }
        }
    }
}
