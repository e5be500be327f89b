/*
 * A Windows Forms screen that lists the current client's recorded sessions in a four-column
 * details list (date/time, length, difficulty level, comments), with the session ID kept as a
 * fifth subitem that has no column. Open fills the list through FillDataList, which loads from a
 * local DataDB or from a DataService depending on CSH.MainConfig.stSettings.bAWS, then selects the
 * first row. The host Form1 (GParent) drives the screen through SendCommand, which maps selected
 * rows back to records in Arr by index to export, email, review or delete sessions. RecalcLayout
 * runs on every size change to stretch the nested panels and line the header labels up with the
 * list columns.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace lanvavik
{
    #region patient form

    public class SelectSession : BaseForm
    {
        /// <summary>
        /// Host form. When it is null, SendCommand returns at once, the menu and new-trainee clicks
        /// do nothing, and FillDataList skips repainting the host.
        /// </summary>
        public Form1 GParent = null;
        /// <summary>
        /// Holds the DataDB.stData records loaded by FillDataList, in the same order as the rows of
        /// ClientList. Selected row indices are used directly as indices into this list, so the two
        /// must be rebuilt together.
        /// </summary>
        ArrayList Arr = new ArrayList();

        private PictureBox Texture;
        private MyPanel HeadPanel;
        private ImageList MenuIm;
        private MyPanel DifPanel;
        private MyPanel panel4;
        private MyLabel myLabel2;
        private MyListView ClientList;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private IContainer components;

        public SelectSession()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            //
            DateTimeNm.Text = StringRS.GetString(StringID.IDS_DATE_TIME);
            LengthNm.Text = StringRS.GetString(StringID.IDS_LENGTH);
            CommentsNm.Text = StringRS.GetString(StringID.IDS_COMMENTS);
            DifficultyNm.Text = StringRS.GetString(StringID.IDS_DIFFICULTY_LEVEL);
            //
            columnHeader1.Width = this.ClientList.Size.Width / 4;
            columnHeader1.TextAlign = HorizontalAlignment.Center;
            columnHeader2.Width = this.ClientList.Size.Width / 4;
            columnHeader2.TextAlign = HorizontalAlignment.Center;
            columnHeader3.Width = this.ClientList.Size.Width / 4;
            columnHeader3.TextAlign = HorizontalAlignment.Center;
            // The fourth column takes whatever width is left, so integer-division remainders are
            // not lost. With the designer width of 630, columns one to three get 157 each and this
            // one gets 159.
            columnHeader4.Width = ClientList.Size.Width - columnHeader1.Width - columnHeader2.Width - columnHeader3.Width;
            columnHeader4.TextAlign = HorizontalAlignment.Left;
            //
            this.SizeChanged += new System.EventHandler(this.SelectSession_SizeChanged);
            HeadPanel.Set();
            DifPanel.Set();
            panel4.RF3 = false;
            panel4.RF4 = false;
            panel4.RColor = DifPanel.RColor;
            ClientList.SelectedIndexChanged += new System.EventHandler(ClientList_SelectedIndexChanged);
        }

        /// <summary>
        /// Disposes the designer container, and with it the ImageList created on it, only on an
        /// explicit dispose. It then lets the base form release the rest.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the designer layout. The positions and widths of the panels, list and header
        /// labels are starting values that RecalcLayout replaces whenever the form is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectSession));
            this.Texture = new System.Windows.Forms.PictureBox();
            this.MenuIm = new System.Windows.Forms.ImageList(this.components);
            this.HeadPanel = new lanvavik.MyPanel();
            this.DifPanel = new lanvavik.MyPanel();
            this.ClientList = new lanvavik.MyListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.panel4 = new lanvavik.MyPanel();
            this.CommentsNm = new lanvavik.MyLabel();
            this.DifficultyNm = new lanvavik.MyLabel();
            this.LengthNm = new lanvavik.MyLabel();
            this.DateTimeNm = new lanvavik.MyLabel();
            this.myLabel2 = new lanvavik.MyLabel();
            this.HeadPanel.SuspendLayout();
            this.DifPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // Texture
            // 
            this.Texture.Image = ((System.Drawing.Image)(resources.GetObject("Texture.Image")));
            this.Texture.Location = new System.Drawing.Point(688, 18);
            this.Texture.Name = "Texture";
            this.Texture.Size = new System.Drawing.Size(160, 24);
            this.Texture.TabIndex = 1;
            this.Texture.TabStop = false;
            this.Texture.Visible = false;
            // 
            // MenuIm
            // 
            this.MenuIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.MenuIm.ImageSize = new System.Drawing.Size(110, 55);
            this.MenuIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MenuIm.ImageStream")));
            this.MenuIm.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // HeadPanel
            // 
            this.HeadPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(202)))), ((int)(((byte)(214)))));
            this.HeadPanel.Controls.Add(this.DifPanel);
            this.HeadPanel.Group = false;
            this.HeadPanel.Header = false;
            this.HeadPanel.Location = new System.Drawing.Point(27, 20);
            this.HeadPanel.Name = "HeadPanel";
            this.HeadPanel.Size = new System.Drawing.Size(704, 518);
            this.HeadPanel.TabIndex = 10;
            this.HeadPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HeadPanel_Paint);
            // 
            // DifPanel
            // 
            this.DifPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.DifPanel.Controls.Add(this.ClientList);
            this.DifPanel.Controls.Add(this.panel4);
            this.DifPanel.Group = false;
            this.DifPanel.Header = false;
            this.DifPanel.Location = new System.Drawing.Point(20, 64);
            this.DifPanel.Name = "DifPanel";
            this.DifPanel.Size = new System.Drawing.Size(674, 440);
            this.DifPanel.TabIndex = 12;
            // 
            // ClientList
            // 
            this.ClientList.BackColor = System.Drawing.Color.White;
            this.ClientList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ClientList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.ClientList.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ClientList.ForeColor = System.Drawing.Color.Black;
            this.ClientList.FullRowSelect = true;
            this.ClientList.GridLines = true;
            this.ClientList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ClientList.HideSelection = false;
            this.ClientList.Location = new System.Drawing.Point(4, 36);
            this.ClientList.Name = "ClientList";
            this.ClientList.Size = new System.Drawing.Size(630, 392);
            this.ClientList.TabIndex = 1;
            this.ClientList.View = System.Windows.Forms.View.Details;
            this.ClientList.SelectedIndexChanged += new System.EventHandler(this.ClientList_SelectedIndexChanged);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(157)))), ((int)(((byte)(177)))));
            this.panel4.Controls.Add(this.CommentsNm);
            this.panel4.Controls.Add(this.DifficultyNm);
            this.panel4.Controls.Add(this.LengthNm);
            this.panel4.Controls.Add(this.DateTimeNm);
            this.panel4.Group = false;
            this.panel4.Header = true;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(690, 34);
            this.panel4.TabIndex = 0;
            this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
            // 
            // CommentsNm
            // 
            this.CommentsNm.BackColor = System.Drawing.Color.Transparent;
            this.CommentsNm.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.CommentsNm.ForeColor = System.Drawing.Color.White;
            this.CommentsNm.Location = new System.Drawing.Point(500, 1);
            this.CommentsNm.Name = "CommentsNm";
            this.CommentsNm.Size = new System.Drawing.Size(172, 30);
            this.CommentsNm.TabIndex = 3;
            this.CommentsNm.Text = "Comments";
            this.CommentsNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DifficultyNm
            // 
            this.DifficultyNm.BackColor = System.Drawing.Color.Transparent;
            this.DifficultyNm.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.DifficultyNm.ForeColor = System.Drawing.Color.White;
            this.DifficultyNm.Location = new System.Drawing.Point(306, 1);
            this.DifficultyNm.Name = "DifficultyNm";
            this.DifficultyNm.Size = new System.Drawing.Size(196, 30);
            this.DifficultyNm.TabIndex = 2;
            this.DifficultyNm.Text = "Difficulty Level";
            this.DifficultyNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LengthNm
            // 
            this.LengthNm.BackColor = System.Drawing.Color.Transparent;
            this.LengthNm.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LengthNm.ForeColor = System.Drawing.Color.White;
            this.LengthNm.Location = new System.Drawing.Point(182, 1);
            this.LengthNm.Name = "LengthNm";
            this.LengthNm.Size = new System.Drawing.Size(124, 30);
            this.LengthNm.TabIndex = 1;
            this.LengthNm.Text = "Length";
            this.LengthNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DateTimeNm
            // 
            this.DateTimeNm.BackColor = System.Drawing.Color.Transparent;
            this.DateTimeNm.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.DateTimeNm.ForeColor = System.Drawing.Color.White;
            this.DateTimeNm.Location = new System.Drawing.Point(2, 1);
            this.DateTimeNm.Name = "DateTimeNm";
            this.DateTimeNm.Size = new System.Drawing.Size(222, 30);
            this.DateTimeNm.TabIndex = 0;
            this.DateTimeNm.Text = "Date/Time";
            this.DateTimeNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myLabel2
            // 
            this.myLabel2.Location = new System.Drawing.Point(0, 0);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.TabIndex = 0;
            // 
            // SelectSession
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(166)))), ((int)(((byte)(183)))));
            this.ClientSize = new System.Drawing.Size(758, 552);
            this.Controls.Add(this.HeadPanel);
            this.Controls.Add(this.Texture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SelectSession";
            this.Text = "Trainee";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Trainee_Load);
            this.HeadPanel.ResumeLayout(false);
            this.DifPanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The header labels are declared here. The constructor gives them localized text, and
        /// RecalcLayout uses their widths to size the first three list columns.
        /// </summary>
        private MyLabel DifficultyNm;
        private MyLabel LengthNm;
        private MyLabel DateTimeNm;
        private MyLabel CommentsNm;
        private ColumnHeader columnHeader4;
        #endregion

        private void Trainee_Load(object sender, System.EventArgs e)
        {

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void Cancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the host back to the start menu page.
        /// </summary>
        private void Menu_Click(object sender, EventArgs e)
        {
            if (GParent != null)
            {
                GParent.SetPage(tScreen.STARTMENU_PAGE);
            }
        }

        private void StartSession_Click(object sender, EventArgs e)
        {
            Form1 P = GParent;

        }

        private void SetDefault_Click(object sender, EventArgs e)
        {
            Form1 P = GParent;

        }

        private void GetDefault_Click(object sender, EventArgs e)
        {
            Form1 P = GParent;

        }

        private void Help_Click(object sender, EventArgs e)
        {
            Form1 P = GParent;

        }

        /// <summary>
        /// Switches the host to the new-patient page.
        /// </summary>
        private void NewTrainee_Click(object sender, EventArgs e)
        {
            if (GParent != null)
            {
                GParent.SetPage(tScreen.NEWPATIENT_PAGE);
            }
        }

        private void DifPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Reloads Arr and rebuilds ClientList for the given client. Every index-based lookup in
        /// this class relies on the rows being added in Arr order.
        /// </summary>
        private void FillDataList(int ClientID)
        {
            // Update draws any regions of the host and its left panel that are already pending,
            // then Invalidate queues a full repaint. This happens before the load, which may
            // block.
            if (GParent != null)
            {
                GParent.Update();
                GParent.Invalidate();
                GParent.LeftPanel.Update();
                GParent.LeftPanel.Invalidate();
            }
            DataDB MyDB = new DataDB();
            DataService MyService = new DataService();
            // Arr is cleared first, so a ClientID of zero or less ends with an empty Arr and an
            // empty list.
            Arr.Clear();
            if (ClientID > 0)
            {
                // The same bAWS flag is checked again in DeleteSelected, so records are deleted
                // from the same store they were listed from. Both sources fill Arr by reference
                // with the same record type.
                if (!CSH.MainConfig.stSettings.bAWS)
                {
                    MyDB.GetList(ClientID, ref Arr, true);
                }
                else
                {
                    MyService.GetAllSessions(ClientID, ref Arr, true);
                }
            }
            DataDB.stData dt = new DataDB.stData(0);
            ClientList.Items.Clear();
            for (int i = 0; i < Arr.Count; i++)
            {
                dt = (DataDB.stData)Arr[i];
                // DateTime
                ListViewItem ItemLine = new ListViewItem();
                ItemLine.Text = dt.DateCreate.ToString();
                // Length
                ListViewItem.ListViewSubItem Item1 = new ListViewItem.ListViewSubItem();
                string stTemp = Form1.Current_Session.GetSessionLength(dt, true);
                Item1.Text = stTemp;
                ItemLine.SubItems.Add(Item1);
                // Difficulty
                ListViewItem.ListViewSubItem Item2 = new ListViewItem.ListViewSubItem();
                Item2.Text = Score.LevelName((int)dt.PartType);
                ItemLine.SubItems.Add(Item2);
                // Comments
                ListViewItem.ListViewSubItem Item3 = new ListViewItem.ListViewSubItem();
                Item3.Text = dt.Note;
                ItemLine.SubItems.Add(Item3);
                // SessionID
                ListViewItem.ListViewSubItem Item4 = new ListViewItem.ListViewSubItem();
                // The session ID is stored as text but is never read back here. Lookups go through
                // Arr instead.
                Item4.Text = dt.DataID.ToString();
                ItemLine.SubItems.Add(Item4);
                // Add
                ClientList.Items.Add(ItemLine);
            }
            MyDB = null;
            MyService = null;
        }


        private void panel4_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ClientList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void HeadPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ClientCB_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Entry point for commands from the host. Many commands are accepted and ignored, and
        /// nothing runs when there is no host.
        /// </summary>
        public void SendCommand(tCommands Command)
        {
            if (GParent == null)
                return;

            switch (Command)
            {
                case tCommands.ID_SAVE: break;
                case tCommands.ID_GO_BACK: break;
                case tCommands.ID_SENDASEMAIL:
                    {
                        this.EmailExport();
                    }
                    break;
                // Does nothing without a selection. Otherwise it rebuilds the shared session
                // selection from the selected rows' DataIDs, then opens the export page for the
                // current client.
                case tCommands.ID_EXPORT_SESSION: // Export selected sessions
                    {
                        if (ClientList.SelectedIndices.Count > 0)
                        {
                            Form1.Current_Session.ClearSelection();
                            for (int i = 0; i < ClientList.SelectedIndices.Count; i++)
                            {
                                // SelectedIndices are row positions, which match positions in Arr
                                // because FillDataList adds rows in Arr order.
                                int Index = ClientList.SelectedIndices[i];
                                if ((Index >= 0) && (Index <= Arr.Count))
                                {
                                    DataDB.stData dt = (DataDB.stData)Arr[Index];
                                    Form1.Current_Session.AddSelection((int)dt.DataID);
                                }
                            }
                            //
                            GParent.SetPage(tScreen.EXPORT_PAGE, (int)Form1.Current_Client.tClient.ClientID);
                        }
                    }
                    break;
                case tCommands.ID_IMPORT_SESSION: // Import data
                    {

                        ImportData.Import();
                    }
                    break;

                case tCommands.ID_DISCARD: break;
                // Only the first selected row is reviewed. Its DataID is passed to the review
                // page.
                case tCommands.ID_VIEW_SELECTED: // View review page
                    {
                        if (ClientList.SelectedIndices.Count <= 0)
                            return;
                        int Index = ClientList.SelectedIndices[0];
                        if ((Index < 0) || (Index > Arr.Count))
                            return;
                        DataDB.stData dt = (DataDB.stData)Arr[Index];
                        GParent.SetPage(tScreen.REVIEW_PAGE, (int)dt.DataID);
                    }
                    break;
                // Needs at least one listed session. Form2 is shown and painted at once as a
                // caption while GetProgress runs synchronously under a wait cursor. Form2 is then
                // disposed and the history page opened.
                case tCommands.ID_VIEW_HISTORY: // View progress page
                    {
                        if (ClientList.Items.Count <= 0)
                            return;
                        Form2 F2 = new Form2();
                        F2.Caption.Text = StringRS.GetString(StringID.IDS_TRAINEE_PROGRESS);
                        F2.Show();
                        F2.Update();
                        F2.Invalidate();
                        Cursor.Current = Cursors.WaitCursor;
                        Form1.Current_Session.GetProgress((int)Form1.Current_Client.tClient.ClientID, false);
                        Cursor.Current = Cursors.Default;
                        F2.Dispose();
                        GParent.SetPage(tScreen.VIEWHISTORY_PAGE);
                    }
                    break;
                // Deleting a patient and deleting a session both remove only the selected sessions
                // on this screen.
                case tCommands.ID_DELETE_PATIENT:
                case tCommands.ID_DELETE_SESSION: DeleteSelected(); break;
                case tCommands.ID_CLEAR: break;
                case tCommands.ID_CHANGE_USER_ID: break;
                case tCommands.ID_SELECT_ALL: SelectAll(); break;
                case tCommands.ID_SELECT_FIRST: SelectFirst(); break;
                case tCommands.ID_SETTINGS_PATIENT: break;
                case tCommands.ID_SWITCH_CLIENT: break;
                case tCommands.ID_PACER_AUDIO_DLG: break;
                case tCommands.ID_SCORE_AUDIO_DLG: break;
                default: break;
            };
        }

        /// <summary>
        /// Loads the current client's sessions, then selects the first row. The fill has to come
        /// first because SelectFirst works on the items that are present at the time.
        /// </summary>
        public void Open()
        {
            // Fill status data
            this.FillDataList((int)Form1.Current_Client.tClient.ClientID);
            // Select first
            this.SelectFirst();
            //
            this.Invalidate();
        }

        /// <summary>
        /// Ignores _ID and behaves exactly like Open.
        /// </summary>
        public void OpenPar(int _ID)
        {
            this.Open();
        }

        /// <summary>
        /// Leaves bRet unchanged.
        /// </summary>
        public void CloseForm(ref bool bRet)
        {
        }

        /// <summary>
        /// Sizes the panels to the form and lines the labels and columns up. The designer label
        /// widths 222+124+196+172 plus 3*10 give a minimum of 744. On a 758x552 form, HeadPanel
        /// becomes 738x532, DifPanel 718x512, and ClientList 710x478. The columns are then 222, 124
        /// and 196, and the fourth is 710-542=168.
        /// </summary>
        public void RecalcLayout()
        {

            int Des = 10;
            int DesY = 10;
            int letterType = 34;

            // When the form is narrower than this sum, the panels still use the sum. They then
            // reach past the form's edge instead of squeezing the labels.
            int width = DateTimeNm.Size.Width + LengthNm.Size.Width + DifficultyNm.Size.Width + 3 * Des + CommentsNm.Size.Width;

            int W = width;
            if (this.Size.Width > width)
                W = this.Size.Width;

            Update();
            //
            HeadPanel.Size = new System.Drawing.Size(W - Des * 2, this.Size.Height - DesY * 2);
            HeadPanel.Location = new System.Drawing.Point(Des, DesY);
            //           
            DifPanel.Size = new System.Drawing.Size(HeadPanel.Width - Des * 2, HeadPanel.Height - DesY * 2);
            DifPanel.Location = new System.Drawing.Point(Des, DesY);
            //
            panel4.Size = new System.Drawing.Size(DifPanel.Size.Width, letterType);
            //
            int DesX = 8;
            // letterType is the height given to panel4, so the list starts directly under the
            // header strip.
            ClientList.Size = new System.Drawing.Size(DifPanel.Size.Width - DesX, DifPanel.Size.Height - letterType);
            ClientList.Location = new System.Drawing.Point(DesX / 2, letterType);
            //
            int left = 1;
            // The labels are placed edge to edge from x=1, so each label's span equals the width
            // later given to its column.
            DateTimeNm.Location = new System.Drawing.Point(left, 1);
            left += DateTimeNm.Size.Width;
            LengthNm.Location = new System.Drawing.Point(left, 1);
            left += LengthNm.Size.Width;
            DifficultyNm.Location = new System.Drawing.Point(left, 1);
            left += DifficultyNm.Size.Width;
            CommentsNm.Location = new System.Drawing.Point(left, 1);
            // Adjust size of column
            columnHeader1.Width = DateTimeNm.Size.Width;
            columnHeader2.Width = LengthNm.Size.Width;
            columnHeader3.Width = DifficultyNm.Size.Width;

            int TotalWidth = ClientList.Size.Width;
            int width4 = TotalWidth - columnHeader2.Width - columnHeader3.Width - columnHeader1.Width;
            columnHeader4.Width = width4;
        }

        private void SelectSession_SizeChanged(object sender, System.EventArgs e)
        {
            // Reruns the layout on every size change, including resizes made by the host.
            this.RecalcLayout();
        }

        public void SelectAll()
        {
            // Focuses the list, then marks every row selected. HideSelection is false, so the
            // highlight stays visible even when focus moves away.
            ClientList.Select();
            for (int i = 0; i < ClientList.Items.Count; i++)
            {
                ClientList.Items[i].Selected = true;
            }
        }

        public void SelectFirst()
        {
            // Selects row 0 and clears every other row. On an empty list only the focus changes.
            ClientList.Select();
            for (int i = 0; i < ClientList.Items.Count; i++)
            {
                ClientList.Items[i].Selected = (i == 0);
            }
        }

        public void DeleteSelected()
        {
            // Does nothing without a selection, and nothing unless the user confirms.
            if (ClientList.SelectedIndices.Count < 1)
                return;
            DialogResult Result = MessageBox.Show(StringRS.GetString(StringID.IDS_DELETE_SELECTED), "Message",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (Result == DialogResult.Yes)
            {
                Cursor.Current = Cursors.WaitCursor;
                DataDB MyDB = new DataDB();
                // The selected indices are read while the list is unchanged. The reload below
                // clears both the list and Arr, so it must wait until this loop ends.
                for (int i = 0; i < ClientList.SelectedIndices.Count; i++)
                {
                    int Index = ClientList.SelectedIndices[i];
                    if ((Index >= 0) && (Index <= Arr.Count))
                    {
                        DataDB.stData dt = (DataDB.stData)Arr[Index];
                        int ID = (int)dt.DataID;
                        // Records with an ID of zero or less are skipped.
                        if (ID > 0)
                        {
                            // Sessions listed from the remote data service are deleted there.
                            if (CSH.MainConfig.stSettings.bAWS) new DataService().DeleteSession(ID);
                            else MyDB.DeleteRecord((long)ID);
                        }
                    }
                }
                MyDB = null;
                // Rebuilds the list for the current client and then selects the first remaining
                // row.
                FillDataList((int)Form1.Current_Client.tClient.ClientID);
                // Select first
                this.SelectFirst();

                Cursor.Current = Cursors.Default;
            }
        }
        //
        public void EmailExport()
        {
            // Builds the same shared session selection as export. Ret records whether any row was
            // mapped, so ExportData.EmailExport is only called once at least one session was
            // added.
            if (ClientList.SelectedIndices.Count > 0)
            {
                bool Ret = false;
                Form1.Current_Session.ClearSelection();
                for (int i = 0; i < ClientList.SelectedIndices.Count; i++)
                {
                    int Index = ClientList.SelectedIndices[i];
                    if ((Index >= 0) && (Index <= Arr.Count))
                    {
                        DataDB.stData dt = (DataDB.stData)Arr[Index];
                        Form1.Current_Session.AddSelection((int)dt.DataID);
                        Ret = true;
                    }
                }
                //
                if (Ret)
                {
                    ExportData.EmailExport();
                }
            }
        }
    }
    #endregion
}
