/*
 * Draws one clickable choice row and turns a finished click into a command for Form1.MainWindow.
 * The mouse handlers set bMouseIn and bMouseDn and invalidate, so OnPaint calls DrawScale, which
 * picks the icon through CurrentImage and the text style from the same flags. DrawScale also
 * records Command2X, where the " >>" part of Header begins, and OnMouseUp compares the click's x
 * with it; the entry has to be painted once before a click can reach Command2.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
    /// <summary>
    /// One entry of a ChoiceBar: icon and Header text; a full click sends Command to the main
    /// window. Images: Image2 normal, Image1 hover, Image4 pressed or selected, Image3 disabled.
    /// </summary>
    public class ChoiceElem : Panel
    {
        private System.ComponentModel.Container components;

        static System.Drawing.Font font = FontManager.CreateFont("Verdana",
            Form1.GetPX(12), FontStyle.Regular, GraphicsUnit.Pixel, (byte)0xCC);
        static System.Drawing.Font fontDn = FontManager.CreateFont("Verdana",
            Form1.GetPX(12), FontStyle.Underline, GraphicsUnit.Pixel, (byte)0xCC);
        static System.Drawing.Font fontIn = FontManager.CreateFont("Verdana",
            Form1.GetPX(12), FontStyle.Underline, GraphicsUnit.Pixel, (byte)0xCC);

        public ImageRes Im = null;
        public string Header = "";
        public tCommands Command = tCommands.ID_CLEAR;
        /// <summary>
        /// Second command, sent by a click on the " >>" end of the text (the entry's dialog).
        /// </summary>
        public tCommands Command2 = tCommands.ID_UNDEFINED;
        /// <summary>
        /// Stays -1 until DrawScale finds "&gt;&gt;" past the start of Header; while it is -1 every
        /// click sends Command.
        /// </summary>
        private int Command2X = -1;
        /// <summary>
        /// Without a shortcut the entry is a plain label: no hover look, no command.
        /// </summary>
        public bool bShortcut = true;
        public bool bDisable;
        public bool bSelected;
        /// <summary>
        /// A disabled entry keeps showing its selected look.
        /// </summary>
        public bool bDisableSelected;

        private bool bMouseIn = false;
        private bool bMouseDn = false;

        public ChoiceElem()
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

        /// <summary>
        /// Row height: the taller of the icon and the text line.
        /// </summary>
        public int GetHeight()
        {
            Graphics g = CreateGraphics();
            // The text line is the height of "W" plus 4 pixels; the icon wins when its height plus
            // 2 is more, so a 15-pixel line with a 24-pixel icon gives a row of 26.
            int H = g.MeasureString("W", font).ToSize().Height + 4;
            g.Dispose();
            if (Im != null && Im.Image2 != null && Im.Image2.Height + 2 > H)
                H = Im.Image2.Height + 2;
            return H;
        }

        Image CurrentImage()
        {
            if (Im == null)
                return null;
            // The disabled look wins over the others unless bSelected and bDisableSelected are
            // both set; then the selected image below is used. Without Image3 the normal image is
            // drawn.
            if (bDisable && !(bSelected && bDisableSelected))
                return Im.Image3 != null ? Im.Image3 : Im.Image2;
            // Pressed or selected uses Image4 only if it exists; otherwise the hover and normal
            // checks run, so a selected entry without Image4 can still show Image1 under the
            // mouse.
            if ((bMouseDn || bSelected) && Im.Image4 != null)
                return Im.Image4;
            if (bMouseIn && bShortcut && Im.Image1 != null)
                return Im.Image1;
            return Im.Image2;
        }

        public void DrawScale(Graphics g)
        {
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            Rectangle ImR = this.ClientRectangle;
            Rectangle TextR = this.ClientRectangle;

            // The icon keeps its own size at the left edge, centred in height, and the text starts
            // right of it after a gap of half the width of "W"; a 24 by 24 icon in a 200 by 30
            // entry is drawn at y 3.
            Image I = CurrentImage();
            if (I != null)
            {
                ImR.Width = I.Width;
                ImR.Height = I.Height;
                ImR.Offset(0, (TextR.Height - ImR.Height) / 2);
                TextR.Offset(ImR.Width, 0);
                TextR.Width = TextR.Width - ImR.Width;
                g.DrawImage(I, ImR);
                System.Drawing.Size SW = g.MeasureString("W", font).ToSize();
                TextR.Offset(SW.Width / 2, 0);
            }

            if (Header == null || Header.Length == 0)
                return;
            Size TS = g.MeasureString(Header, font).ToSize();
            // Moves the text rectangle down by half the free height so a single line sits in the
            // middle.
            TextR.Offset(0, (TextR.Height - TS.Height) / 2);
            if (Command2 != tCommands.ID_UNDEFINED)
            {
                // Command2X becomes the text's left plus the width of Header before ">>"; for
                // "Sessions >>" that is the width of "Sessions ".
                int Ind = Header.LastIndexOf(">>");
                if (Ind > 0)
                    Command2X = TextR.Left + g.MeasureString(Header.Substring(0, Ind), font).ToSize().Width;
            }

            // The checks follow the same order as CurrentImage: disabled grey, then pressed or
            // selected violet, then hover royal blue; an entry without bShortcut skips both
            // underlined looks and stays black.
            if (bDisable && !(bSelected && bDisableSelected))
            {
                g.DrawString(Header, font, Brushes.Gray, TextR);
                return;
            }
            if (bShortcut && (bMouseDn || bSelected))
            {
                g.DrawString(Header, fontDn, Brushes.Violet, TextR);
                return;
            }
            if (bShortcut && bMouseIn)
            {
                g.DrawString(Header, fontIn, Brushes.RoyalBlue, TextR);
                return;
            }
            g.DrawString(Header, font, Brushes.Black, TextR);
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

        /// <summary>
        /// Sends Command (Command2 right of the text's " >>") when the press began on this entry,
        /// the entry is enabled and is a shortcut.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (bMouseDn && bShortcut && !bDisable)
            {
                if (Command2 != tCommands.ID_UNDEFINED && Command2X >= 0 && e.X >= Command2X)
                    Form1.MainWindow.SendCommand(Command2);
                else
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
