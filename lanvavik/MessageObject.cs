/*
 * A panel acting as a clickable text item with an optional image, painting Header right of the
 * image in white, royal blue while hovered or violet while pressed. Mouse events set the hover and
 * press flags and invalidate the panel, so OnPaint redraws it through DrawScale. A button release
 * following a press on the panel sends Command to the main window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
    {
    /// <summary>
    /// Summary description for ChoiceElem.
    /// </summary>
    public class MessageObject : Panel
    {
        private System.ComponentModel.Container components;
        static StaticLog Log = new StaticLog("MessageObject 1");

        /// <summary>
        /// These fonts are static, so all instances share them; the hover and pressed fonts are
        /// underlined, the normal one is regular.
        /// </summary>
        static System.Drawing.Font font = FontManager.CreateFont("Verdana",
            Form1.GetPX(12), FontStyle.Regular, GraphicsUnit.Pixel, (byte)0xCC);
        static System.Drawing.Font fontDn = FontManager.CreateFont("Verdana",
            Form1.GetPX(12), FontStyle.Underline, GraphicsUnit.Pixel, (byte)0xCC);
        static System.Drawing.Font fontIn = FontManager.CreateFont("Verdana",
            Form1.GetPX(12), FontStyle.Underline, GraphicsUnit.Pixel, (byte)0xCC);

        static StaticLog LogE = new StaticLog("MessageObject E");
        public System.Drawing.Image Im = null;
        public string Header;

        private bool bMouseIn = false;
        private bool bMouseDn = false;

        /// <summary>
        /// This is the command sent on click; it stays ID_CLEAR unless a caller sets it.
        /// </summary>
        public tCommands Command = tCommands.ID_CLEAR;

        public MessageObject()
        {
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

        private void InitializeComponent()
        {

            Name = "ChoiceElem";

        }

        public void DrawScale(Graphics g)
        {
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            Rectangle ImR = this.ClientRectangle;
            Rectangle TextR = this.ClientRectangle;

            if (Im != null)
            {
                ImR.Width = Im.Width;
                ImR.Height = Im.Height;


                // This centres the image vertically; for example, a panel 40 high and an image 24
                // high give an offset of 8.
                ImR.Offset(0, (TextR.Height - ImR.Height) / 2);


                TextR.Offset(ImR.Width, 0);

                TextR.Width = TextR.Width - ImR.Width;

                g.DrawImage(Im, ImR);

                // The text is pushed a further width of "W", measured in the panel's own Font
                // rather than the static fonts, leaving about one character's gap after the image.
                System.Drawing.Size SW = g.MeasureString("W", this.Font).ToSize();
                TextR.Offset(SW.Width, 0);

            }

            // Press is checked before hover, so a pressed item draws violet even while the pointer
            // is inside.
            if (bMouseDn == true)
            {
                Brush bDn = Brushes.Violet;
                g.DrawString(Header, fontDn, bDn, TextR);
                return;
            }
            if (bMouseIn == true)
            {
                Brush bIn = Brushes.RoyalBlue;
                g.DrawString(Header, fontIn, bIn, TextR);
                return;
            }

            Brush b = Brushes.White;
            g.DrawString(Header, font, b, TextR);


        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawScale(e.Graphics);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            bMouseIn = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            bMouseIn = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The command goes out only after a press on this panel; clearing the flag afterwards
            // keeps a later release from sending it again.
            if (bMouseDn == true)
            {
                Form1.MainWindow.SendCommand(Command);
            }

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

    }
}
