/*
 * Builds one command group of the left panel as a panel that hosts child entry controls, an
 * optional session list and an optional three-part pacer rate control. The Add methods only create
 * and attach the children; RecalcLayout has to run afterwards to place them and set the group's
 * height, and OnPaint draws only the background, caption band and frame. The Set methods look up
 * an entry by its command and change one flag before repainting it. The pacer entries are kept
 * apart from the ordinary entries, and their clicks reach every group through the LeadPanel parent
 * unless the group is locked.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
    /// <summary>
    /// One command group of the left panel: a caption band with GraphName, then the entries top
    /// down, an optional session list and an optional pacer rate control. RecalcLayout stacks
    /// them and sets the group's height to fit; the width is the left panel's.
    /// </summary>
    public class ChoiceBar : Panel
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// Static, so every group shares the one font read from GraphProperties when the class is
        /// first used.
        /// </summary>
        static Font fontCaption = GraphProperties.fontCaption;

        public string GraphName = "";
        /// <summary>
        /// A pacer control was added (AddPacerCtrl); bHidePacerControl hides it all the same.
        /// </summary>
        public bool bPacer;
        public bool bHidePacerControl;

        /// <summary>
        /// Entries in the order they were added, which is both the layout order and the index used
        /// by ChangeImage. The pacer entries are not in it, so Find and the Set methods never reach
        /// them.
        /// </summary>
        private ArrayList ElemArr = new ArrayList();
        private MyList2 List;
        /// <summary>
        /// Session ID of the row to mark; bListAll overrides it and marks every row.
        /// </summary>
        private int ListID;
        private bool bListAll;

        private ChoiceElem PacerDecrElem;
        private ChoiceElem PacerRateElem;
        private ChoiceElem PacerIncrElem;
        /// <summary>
        /// Held apart from the entries, so a lock set before AddPacerCtrl still disables a pacer
        /// control created later.
        /// </summary>
        private bool bPacerLock;

        /// <summary>
        /// The content starts this far down, while DrawCaption paints the band 4 pixels shorter,
        /// which leaves a gap under the caption.
        /// </summary>
        private int CaptionHeight = 24;
        /// <summary>
        /// Left and right margin of every child; the width left for content is the client width
        /// minus twice this.
        /// </summary>
        private int SHX = 6;

        public ChoiceBar()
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
            Name = "ChoiceBar";
        }

        //-----------------------------------------------------------------------------
        public ChoiceElem AddElement(ImageRes Images, string Header, tCommands Command)
        {
            ChoiceElem Elem = new ChoiceElem();
            Elem.Im = Images;
            Elem.Header = Header;
            Elem.Command = Command;
            Elem.Name = "ChoiceElem";
            // The control count so far becomes the tab index, so the tab order follows the order
            // in which children were added.
            Elem.TabIndex = Controls.Count;
            Elem.BackColor = Color.Transparent;
            // An entry without text is a spacer and sends nothing.
            if (Header == null || Header.Length == 0)
                Elem.bShortcut = false;
            ElemArr.Add(Elem);
            Controls.Add(Elem);
            return Elem;
        }

        public ChoiceElem AddElement(ImageRes Images, string Header, tCommands Command, tCommands Command2)
        {
            // The entry is built by the other overload first; only Command2 is added on top.
            ChoiceElem Elem = AddElement(Images, Header, Command);
            Elem.Command2 = Command2;
            return Elem;
        }

        public ChoiceElem GetLast()
        {
            // Returns null when the group has no entries.
            if (ElemArr.Count < 1)
                return null;
            return (ChoiceElem)ElemArr[ElemArr.Count - 1];
        }

        /// <summary>
        /// Removes every entry, the session list and the pacer control.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < ElemArr.Count; i++)
            {
                ChoiceElem Elem = (ChoiceElem)ElemArr[i];
                // Each entry is detached before it is disposed, so the panel keeps no reference to
                // a disposed control.
                Controls.Remove(Elem);
                Elem.Dispose();
            }
            ElemArr.Clear();
            if (List != null)
            {
                Controls.Remove(List);
                List.Dispose();
                List = null;
            }
            // The pacer entries are not in ElemArr and need their own removal. bPacerLock is left
            // as it is, so a lock outlasts Clear.
            RemovePacerCtrl();
            bPacer = false;
        }

        /// <summary>
        /// The list of the sessions selected on the session page, one row per session with its
        /// date and time. With bAll every row is marked (they are all used, as by the export),
        /// otherwise the row of session ID. Picking a row makes that session the current one and
        /// sends Command.
        /// </summary>
        public void AddList(ref ImageRes Images, tCommands Command, int ID, bool bAll)
        {
            // A second AddList replaces the old list. The old handler goes with the disposed list,
            // so events never fire twice.
            if (List != null)
            {
                Controls.Remove(List);
                List.Dispose();
            }
            ListID = ID;
            bListAll = bAll;
            List = new MyList2();
            List.ImList = Images;
            List.Command = Command;
            List.BorderStyle = BorderStyle.None;
            List.BackColor = BackColor;
            List.Name = "SessionList";
            List.TabIndex = Controls.Count;
            // MultiSimple lets every row be marked at once in the bAll case.
            List.SelectionMode = bAll ? SelectionMode.MultiSimple : SelectionMode.One;

            DataDB DB = new DataDB();
            // Rows are added in the current session's selection order, so row i matches selection
            // i. List_SelectedIndexChanged relies on this when it passes the row index to
            // SetSelection.
            for (int i = 0; i < Form1.Current_Session.Selected(); i++)
            {
                int SID = Form1.Current_Session.GetSelection(i);
                DataDB.stData Data = new DataDB.stData(0);
                string Str = SID.ToString();
                // When the lookup fails or throws, the row keeps the bare session ID as its text.
                try
                {
                    if (DB.GetRecord(SID, ref Data))
                        Str = Data.DateCreate.ToShortDateString() + " " + Data.DateCreate.ToShortTimeString();
                }
                catch { }
                List.AddItem(Str, SID);
            }
            // Rows are marked before the handler is attached, so this first marking does not
            // change the session or send the command.
            MarkList();
            List.SelectedIndexChanged += new EventHandler(this.List_SelectedIndexChanged);
            Controls.Add(List);
        }

        void MarkList()
        {
            for (int i = 0; i < List.Items.Count; i++)
            {
                // Every row whose data equals ListID is marked, including duplicates.
                if (bListAll || List.GetItemData(i) == ListID)
                    List.SetSelected(i, true);
            }
        }

        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With all rows marked, clicks change nothing and send no command.
            if (bListAll)
                return;
            int Ind = List.SelectedIndex;
            if (Ind < 0)
                return;
            ListID = (int)List.GetItemData(Ind);
            // The command goes out only when the session accepts the new selection index.
            if (Form1.Current_Session.SetSelection(Ind))
                Form1.MainWindow.SendCommand(List.Command);
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Adds the pacer rate control: rate text between a decrease and an increase entry,
        /// which change the rate of every group through the left panel.
        /// </summary>
        public void AddPacerCtrl(tCommands Command)
        {
            // Calling this again replaces the existing pacer control instead of adding a second
            // one.
            RemovePacerCtrl();
            // The minus and plus entries carry no command; they act only through their MouseUp
            // handlers.
            PacerDecrElem = AddPacerElem("-", tCommands.ID_UNDEFINED);
            PacerRateElem = AddPacerElem("", Command);
            // The rate entry holds Command but, like the empty-header entries in AddElement, is
            // not marked as a shortcut.
            PacerRateElem.bShortcut = false;
            PacerIncrElem = AddPacerElem("+", tCommands.ID_UNDEFINED);
            PacerDecrElem.MouseUp += new MouseEventHandler(this.PacerDecr_MouseUp);
            PacerIncrElem.MouseUp += new MouseEventHandler(this.PacerIncr_MouseUp);
            bPacer = true;
            PacerUpdate();
            // Reapplies a lock that was set while no pacer control existed.
            if (bPacerLock) PacerLock();
        }

        /// <summary>
        /// These entries are neither added to ElemArr nor given a tab index.
        /// </summary>
        ChoiceElem AddPacerElem(string Header, tCommands Command)
        {
            ChoiceElem Elem = new ChoiceElem();
            Elem.Header = Header;
            Elem.Command = Command;
            Elem.Name = "PacerElem";
            Elem.BackColor = Color.Transparent;
            Controls.Add(Elem);
            return Elem;
        }

        void RemovePacerCtrl()
        {
            // Null slots are skipped, so this works when no pacer control exists.
            ChoiceElem[] Arr = new ChoiceElem[] { PacerDecrElem, PacerRateElem, PacerIncrElem };
            foreach (ChoiceElem Elem in Arr)
            {
                if (Elem != null)
                {
                    Controls.Remove(Elem);
                    Elem.Dispose();
                }
            }
            PacerDecrElem = null;
            PacerRateElem = null;
            PacerIncrElem = null;
        }

        private void PacerDecr_MouseUp(object sender, MouseEventArgs e)
        {
            // A click does anything only when the group sits directly in a LeadPanel and is not
            // locked.
            LeadPanel LP = Parent as LeadPanel;
            if (!bPacerLock && LP != null) LP.PacerDecr();
        }

        private void PacerIncr_MouseUp(object sender, MouseEventArgs e)
        {
            LeadPanel LP = Parent as LeadPanel;
            if (!bPacerLock && LP != null) LP.PacerIncr();
        }

        /// <summary>
        /// Shows the current pacer rate.
        /// </summary>
        public void PacerUpdate()
        {
            if (PacerRateElem != null)
            {
                PacerRateElem.Header = StringRS.GetString(StringID.ID_PACER_RATE) + ": " + Form1.MainPacer.GetPacerRate();
                PacerRateElem.Invalidate();
            }
        }

        /// <summary>
        /// The rate cannot be changed while locked (during a recording).
        /// </summary>
        public void PacerLock()
        {
            bPacerLock = true;
            // A disabled entry is greyed and sends nothing, as SetEnable describes.
            if (PacerDecrElem != null) PacerDecrElem.bDisable = true;
            if (PacerIncrElem != null) PacerIncrElem.bDisable = true;
            if (PacerDecrElem != null) PacerDecrElem.Invalidate();
            if (PacerIncrElem != null) PacerIncrElem.Invalidate();
        }

        public void PacerUnlock()
        {
            bPacerLock = false;
            if (PacerDecrElem != null) PacerDecrElem.bDisable = false;
            if (PacerIncrElem != null) PacerIncrElem.bDisable = false;
            if (PacerDecrElem != null) PacerDecrElem.Invalidate();
            if (PacerIncrElem != null) PacerIncrElem.Invalidate();
        }

        //-----------------------------------------------------------------------------
        ChoiceElem Find(tCommands Command)
        {
            // The first entry with the command wins; a later entry with the same command cannot be
            // reached by the Set methods.
            for (int i = 0; i < ElemArr.Count; i++)
            {
                ChoiceElem Elem = (ChoiceElem)ElemArr[i];
                if (Elem.Command == Command)
                    return Elem;
            }
            return null;
        }

        public void SetShortcut(tCommands Command, bool bFlag)
        {
            ChoiceElem Elem = Find(Command);
            if (Elem != null)
            {
                Elem.bShortcut = bFlag;
                Elem.Invalidate();
            }
        }

        public void SetText(tCommands Command, string Str)
        {
            ChoiceElem Elem = Find(Command);
            if (Elem != null)
            {
                Elem.Header = Str;
                Elem.Invalidate();
            }
        }

        public void SetSelected(tCommands Command, bool bFlag)
        {
            ChoiceElem Elem = Find(Command);
            if (Elem != null)
            {
                Elem.bSelected = bFlag;
                Elem.Invalidate();
            }
        }

        /// <summary>
        /// bDisable true disables the entry: it is greyed and sends nothing.
        /// </summary>
        public void SetEnable(tCommands Command, bool bDisable)
        {
            ChoiceElem Elem = Find(Command);
            if (Elem != null)
            {
                Elem.bDisable = bDisable;
                Elem.Invalidate();
            }
        }

        public void SetDisableSelected(tCommands Command, bool bFlag)
        {
            ChoiceElem Elem = Find(Command);
            if (Elem != null)
            {
                Elem.bDisableSelected = bFlag;
                Elem.Invalidate();
            }
        }

        /// <summary>
        /// Radio style: entry Ind gets the Sel images, every other entry the UnSel images.
        /// </summary>
        public void ChangeImage(int Ind, ImageRes Sel, ImageRes UnSel)
        {
            // When Ind is outside the range, every entry gets the UnSel images.
            for (int i = 0; i < ElemArr.Count; i++)
            {
                ChoiceElem Elem = (ChoiceElem)ElemArr[i];
                if (i == Ind) Elem.Im = Sel;
                else Elem.Im = UnSel;
                Elem.Invalidate();
            }
        }

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Stacks the caption, the session list, the entries and the pacer control, and sets the
        /// group's height to what they take.
        /// </summary>
        public void RecalcLayout()
        {
            // For example, a client width of 200 leaves W = 188 after the two 6-pixel margins.
            int W = ClientRectangle.Width - 2 * SHX;
            if (W < 1) W = 1;
            int Y = CaptionHeight;
            // Without a caption the content starts 4 pixels from the top instead of below the
            // band.
            if (GraphName == null || GraphName.Length == 0)
                Y = 4;

            if (List != null)
            {
                // Row height times row count plus 4, capped at 200 and never below one row. With
                // 18-pixel rows, 3 rows give 58 and 15 rows give 274, which is cut to 200.
                int H = List.GetHeight() * List.Items.Count + 4;
                if (H > 200) H = 200;
                if (H < List.GetHeight()) H = List.GetHeight();
                List.Location = new Point(SHX, Y);
                List.Size = new Size(W, H);
                Y += H + 2;
            }

            for (int i = 0; i < ElemArr.Count; i++)
            {
                ChoiceElem Elem = (ChoiceElem)ElemArr[i];
                int H = Elem.GetHeight();
                Elem.Location = new Point(SHX, Y);
                Elem.Size = new Size(W, H);
                Y += H;
            }

            // Hidden pacer entries are still positioned, but their height is added only when they
            // are shown.
            bool bShowPacer = bPacer && !bHidePacerControl && PacerRateElem != null;
            if (PacerRateElem != null)
            {
                int H = PacerRateElem.GetHeight();
                // The minus and plus entries are 1.5 times the row height wide. With H = 20 and W
                // = 188, PW = 30, the rate text is 128 wide and the plus entry starts at x = 164.
                int PW = H * 3 / 2;
                PacerDecrElem.Location = new Point(SHX, Y);
                PacerDecrElem.Size = new Size(PW, H);
                PacerRateElem.Location = new Point(SHX + PW, Y);
                // Kept at least 1 pixel wide when the group is too narrow.
                PacerRateElem.Size = new Size(W - 2 * PW > 1 ? W - 2 * PW : 1, H);
                PacerIncrElem.Location = new Point(SHX + W - PW, Y);
                PacerIncrElem.Size = new Size(PW, H);
                PacerDecrElem.Visible = bShowPacer;
                PacerRateElem.Visible = bShowPacer;
                PacerIncrElem.Visible = bShowPacer;
                if (bShowPacer)
                    Y += H;
            }

            // Only the height changes, to the stacked content plus a 6-pixel bottom margin; the
            // left panel controls the width.
            Size = new Size(Size.Width, Y + 6);
            Invalidate();
        }

        public void DrawCaption(Graphics g)
        {
            Rectangle R = ClientRectangle;
            using (SolidBrush Br = new SolidBrush(BackColor))
                g.FillRectangle(Br, R);
            if (GraphName != null && GraphName.Length > 0)
            {
                Rectangle CR = new Rectangle(R.Left, R.Top, R.Width, CaptionHeight - 4);
                g.FillRectangle(GraphProperties.ToolbarCaptionBrush, CR);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                // The caption text is inset by the same margin as the entries.
                CR.Offset(SHX, 0);
                CR.Width -= SHX;
                GraphCaption.DrawLeftStr(g, CR, GraphName, fontCaption, GraphProperties.brushName);
            }
            // Drawn one pixel short, so the right and bottom edges stay inside the client area.
            g.DrawRectangle(Pens.White, R.Left, R.Top, R.Width - 1, R.Height - 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the group's own background, caption and frame are drawn here; the children
            // paint themselves.
            DrawCaption(e.Graphics);
        }
    }
}
