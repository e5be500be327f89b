using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace lanvavik
{
    /// <summary>
    /// The full-size pacer. As a standard pacer it is a large pacer bar; otherwise the inhale or
    /// exhale text (or the fading image) follows the pacer value Val: moving (Direction 0 up,
    /// 1 across), expanding (font size from MIN_EXP to MAX_EXP of MaxFontSize) or fading
    /// (opacity from MIN_TRS to MAX_TRS), in the centre or at a new random place each cycle.
    /// </summary>
    public class PacerGraph : BarGraph
    {
        public bool bStandardPacer = true;
        public bool bCenter;
        public bool bAlpha;
        public bool bRandom;
        public bool bFontChangeColor;
        public bool bNewCycle;
        public int Direction;
        public int FontColor = Color.Black.ToArgb();
        public int MaxFontSize = 10;
        public int MinFontSize = 10;
        public float MAX_EXP = 1.0f;
        public float MIN_EXP = 0.0f;
        public float MAX_TRS = 1.0f;
        public float MIN_TRS = 0.0f;

        private string TextIn = "";
        private string TextOut = "";
        private string TextM = "";
        private float FontK = 1.0f;
        private Font BallFont = GraphProperties.fontInfo;
        private Image BkImage;
        private Image FImage;
        private PointF RandomPos = new PointF(0.5f, 0.5f);
        private Random Rnd = new Random();

        public PacerGraph()
        {
            this.Name = "PacerGraph";
        }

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

        public void SetBKImage(string Name)
        {
            BkImage = LoadImage(Name);
            bGetParentBkg = true;
        }

        public void SetImage(string Name)
        {
            FImage = LoadImage(Name);
        }

        /// <summary>
        /// The texts of the text pacer: Inhale while breathing in, Exhale while breathing out.
        /// </summary>
        public void SetText(string Inhale, string Exhale)
        {
            TextIn = Inhale;
            TextOut = Exhale;
            TextM = TextIn;
        }

        /// <summary>
        /// 0 shows the inhale text, any other value the exhale text.
        /// </summary>
        public void UpdateText(int Ind)
        {
            if (Ind == 0) TextM = TextIn;
            else TextM = TextOut;
        }

        /// <summary>
        /// Sizes the ball text of the standard pacer to the height of the area.
        /// </summary>
        public void ResizeFont()
        {
            int px = ClientRectangle.Height / 20;
            if (px < 8) px = 8;
            BallFont = FontManager.CreateFont("Verdana", px, FontStyle.Bold, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Scale of the text pacer's font sizes.
        /// </summary>
        public void ResizeFont(float K)
        {
            FontK = K;
        }

        protected override void DrawContents(Graphics g, Rectangle R)
        {
            if (BkImage != null)
                g.DrawImage(BkImage, R);

            if (bStandardPacer)
            {
                DrawBar(g, R, BallFont);
                return;
            }

            float V = Val;
            if (Gain != 0) V = (Val - Beg) / Gain;
            if (V < 0) V = 0;
            if (V > 1) V = 1;

            if (bNewCycle)
            {
                bNewCycle = false;
                if (bRandom)
                    RandomPos = new PointF(0.2f + 0.6f * (float)Rnd.NextDouble(), 0.2f + 0.6f * (float)Rnd.NextDouble());
            }

            float Size = MaxFontSize * FontK;
            int Alpha = 255;
            if (bCenter && !bAlpha)
                Size = MaxFontSize * FontK * (MIN_EXP + (MAX_EXP - MIN_EXP) * V);
            if (bAlpha)
                Alpha = (int)(255 * (MIN_TRS + (MAX_TRS - MIN_TRS) * V));
            if (Alpha < 0) Alpha = 0;
            if (Alpha > 255) Alpha = 255;
            if (Size < 1) Size = 1;

            Color Col = Color.FromArgb(FontColor);
            if (bFontChangeColor && Phase >= 0)
                Col = PhaseColor();
            Col = Color.FromArgb(Alpha, Col);

            PointF C = new PointF(R.Left + R.Width / 2.0f, R.Top + R.Height / 2.0f);
            if (bRandom)
                C = new PointF(R.Left + R.Width * RandomPos.X, R.Top + R.Height * RandomPos.Y);

            if (bAlpha && FImage != null)
            {
                ColorMatrix CM = new ColorMatrix();
                CM.Matrix33 = Alpha / 255.0f;
                ImageAttributes IA = new ImageAttributes();
                IA.SetColorMatrix(CM);
                Rectangle IR = new Rectangle((int)C.X - FImage.Width / 2, (int)C.Y - FImage.Height / 2, FImage.Width, FImage.Height);
                g.DrawImage(FImage, IR, 0, 0, FImage.Width, FImage.Height, GraphicsUnit.Pixel, IA);
                IA.Dispose();
            }

            if (TextM == null || TextM.Length == 0)
                return;
            Font F = FontManager.CreateFont("Verdana", Form1.GetPX(Size), FontStyle.Bold, GraphicsUnit.Pixel);
            SizeF TS = g.MeasureString(TextM, F);
            if (!bCenter)
            {
                // The moving text rises from the bottom on the inhale (Direction 0) or runs from
                // left to right (Direction 1).
                if (Direction == 0)
                    C.Y = R.Bottom - TS.Height / 2 - V * (R.Height - TS.Height);
                else
                    C.X = R.Left + TS.Width / 2 + V * (R.Width - TS.Width);
            }
            SolidBrush Br = new SolidBrush(Col);
            g.DrawString(TextM, F, Br, C.X - TS.Width / 2, C.Y - TS.Height / 2);
            Br.Dispose();
            F.Dispose();
        }
    }
}
