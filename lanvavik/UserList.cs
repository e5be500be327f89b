/*
 * A borderless, topmost form that lists client records and turns commands into page switches on
 * the owning Form1. Open fills the list from Form1.Current_User.GetList into Arr and then selects
 * the first row. SendCommand later maps the selected row index straight back into Arr, so list
 * rows and Arr entries must stay in the same order. Every resize runs RecalcLayout, which nests
 * the panels and sizes the list columns to match the header labels. Key and remote-database
 * commands write the client record through UserDB before switching pages.
 */
namespace lanvavik
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class UserList : BaseForm   {

        /// <summary>
        /// Owning main form; SendCommand and the click handlers skip their page switch or close
        /// when it is null, so it must be set before commands arrive.
        /// </summary>
        public Form1 GParent;
        private lanvavik.MyPanel HeadPanel;
        private lanvavik.MyPanel DifPanel;
        private lanvavik.MyListView ClientList;
        private lanvavik.MyPanel panel4;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private MyLabel SessionsNm;
        private MyLabel AgeNm;
        private MyLabel GenderNm;
        private MyLabel NameNm;
        /// <summary>
        /// Set true by Open and false by CloseForm.
        /// </summary>
        public bool bOpen;
        /// <summary>
        /// Records from the last FillList, index for index with ClientList rows; SendCommand reads
        /// the record for a selected row from here.
        /// </summary>
        private ArrayList Arr = new ArrayList();

        public UserList()
        {
            InitializeComponent();
            // Every resize, including ones made before the form is shown, lays the controls out
            // again through RecalcLayout.
            this.SizeChanged += new EventHandler(StartMenu_SizeChanged);

            HeadPanel.Set();
            DifPanel.Set();

            panel4.RF3 = false;
            panel4.RF4 = false;

			panel4.RColor=DifPanel.RColor;

            // Header texts come from StringRS and replace the designer defaults set in
            // InitializeComponent.
            NameNm.Text = StringRS.GetString(StringID.ID_PATIENT_NAME);
            GenderNm.Text = StringRS.GetString(StringID.ID_GENDER);
            AgeNm.Text = StringRS.GetString(StringID.ID_AGE);
            SessionsNm.Text = StringRS.GetString(StringID.ID_NUMBER_SESSIONS);

            // The list's own header is hidden (HeaderStyle None), so panel4's centered labels act
            // as column titles and these columns are centered to sit under them.
            columnHeader2.TextAlign = HorizontalAlignment.Center;
            columnHeader3.TextAlign = HorizontalAlignment.Center;
            columnHeader4.TextAlign = HorizontalAlignment.Center;

        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.HeadPanel = new lanvavik.MyPanel();
            this.DifPanel = new lanvavik.MyPanel();
            this.ClientList = new lanvavik.MyListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.panel4 = new lanvavik.MyPanel();
            this.SessionsNm = new lanvavik.MyLabel();
            this.AgeNm = new lanvavik.MyLabel();
            this.GenderNm = new lanvavik.MyLabel();
            this.NameNm = new lanvavik.MyLabel();
            this.HeadPanel.SuspendLayout();
            this.DifPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeadPanel
            // 
            this.HeadPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(202)))), ((int)(((byte)(214)))));
            this.HeadPanel.Controls.Add(this.DifPanel);
            this.HeadPanel.Group = false;
            this.HeadPanel.Header = false;
            this.HeadPanel.Location = new System.Drawing.Point(16, 8);
            this.HeadPanel.Name = "HeadPanel";
            this.HeadPanel.Size = new System.Drawing.Size(704, 544);
            this.HeadPanel.TabIndex = 13;
            this.HeadPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HeadPanel_Paint);
            // 
            // DifPanel
            // 
            this.DifPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.DifPanel.Controls.Add(this.ClientList);
            this.DifPanel.Controls.Add(this.panel4);
            this.DifPanel.Group = false;
            this.DifPanel.Header = false;
            this.DifPanel.Location = new System.Drawing.Point(18, 10);
            this.DifPanel.Name = "DifPanel";
            this.DifPanel.Size = new System.Drawing.Size(670, 518);
            this.DifPanel.TabIndex = 12;
            this.DifPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DifPanel_Paint);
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
            this.ClientList.Location = new System.Drawing.Point(4, 120);
            this.ClientList.Name = "ClientList";
            this.ClientList.Size = new System.Drawing.Size(670, 474);
            this.ClientList.TabIndex = 1;
            this.ClientList.View = System.Windows.Forms.View.Details;
            this.ClientList.DoubleClick += new System.EventHandler(this.ClientList_DoubleClick);
            this.ClientList.SelectedIndexChanged += new System.EventHandler(this.ClientList_SelectedIndexChanged);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(157)))), ((int)(((byte)(177)))));
            this.panel4.Controls.Add(this.SessionsNm);
            this.panel4.Controls.Add(this.AgeNm);
            this.panel4.Controls.Add(this.GenderNm);
            this.panel4.Controls.Add(this.NameNm);
            this.panel4.Group = false;
            this.panel4.Header = true;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(670, 34);
            this.panel4.TabIndex = 0;
            // 
            // SessionsNm
            // 
            this.SessionsNm.BackColor = System.Drawing.Color.Transparent;
            this.SessionsNm.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SessionsNm.ForeColor = System.Drawing.Color.White;
            this.SessionsNm.Location = new System.Drawing.Point(432, 2);
            this.SessionsNm.Name = "SessionsNm";
            this.SessionsNm.Size = new System.Drawing.Size(240, 30);
            this.SessionsNm.TabIndex = 3;
            this.SessionsNm.Text = "Number of Sessions";
            this.SessionsNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AgeNm
            // 
            this.AgeNm.BackColor = System.Drawing.Color.Transparent;
            this.AgeNm.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AgeNm.ForeColor = System.Drawing.Color.White;
            this.AgeNm.Location = new System.Drawing.Point(328, 1);
            this.AgeNm.Name = "AgeNm";
            this.AgeNm.Size = new System.Drawing.Size(96, 30);
            this.AgeNm.TabIndex = 2;
            this.AgeNm.Text = "Age";
            this.AgeNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GenderNm
            // 
            this.GenderNm.BackColor = System.Drawing.Color.Transparent;
            this.GenderNm.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.GenderNm.ForeColor = System.Drawing.Color.White;
            this.GenderNm.Location = new System.Drawing.Point(208, 1);
            this.GenderNm.Name = "GenderNm";
            this.GenderNm.Size = new System.Drawing.Size(96, 30);
            this.GenderNm.TabIndex = 1;
            this.GenderNm.Text = "Gender";
            this.GenderNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NameNm
            // 
            this.NameNm.BackColor = System.Drawing.Color.Transparent;
            this.NameNm.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.NameNm.ForeColor = System.Drawing.Color.White;
            this.NameNm.Location = new System.Drawing.Point(8, 1);
            this.NameNm.Name = "NameNm";
            this.NameNm.Size = new System.Drawing.Size(136, 30);
            this.NameNm.TabIndex = 0;
            this.NameNm.Text = " Name";
            this.NameNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.NameNm.Click += new System.EventHandler(this.NameNm_Click);
            // 
            // UserList
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(166)))), ((int)(((byte)(183)))));
            this.ClientSize = new System.Drawing.Size(744, 568);
            this.Controls.Add(this.HeadPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UserList";
            this.Text = "Trainee";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Trainee_Load);
            this.HeadPanel.ResumeLayout(false);
            this.DifPanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void Trainee_Load(object sender, System.EventArgs e)
		{
		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{


		}
        /// <summary>
        /// Reloads Arr through GetList (passed by ref, so the callee may replace it) and rebuilds
        /// every row. Each row holds the full name, then gender and age subitems, so row j always
        /// shows Arr[j]. Clearing the items drops any earlier selection.
        /// </summary>
        private void FillList()
        {
            Form1.Current_User.GetList(ref Arr);
            UserDB.stUser u = new UserDB.stUser(0);

            ClientList.Items.Clear();

            for (int j = 0; j < Arr.Count; j++)
            {
                u = (UserDB.stUser)Arr[j];

                ListViewItem li = new ListViewItem();

                li.Text = u.FirstName + " " + u.LastName;
                ListViewItem.ListViewSubItem li1 = new ListViewItem.ListViewSubItem();
                li1.Text = u.Gender();

                li.SubItems.Add(li1);

                ListViewItem.ListViewSubItem li2 = new ListViewItem.ListViewSubItem();
                li2.Text = u.Age().ToString();

                li.SubItems.Add(li2);

                ClientList.Items.Add(li);
            }
        }

		private void Cancel_Click(object sender, System.EventArgs e)
		{
		}

		private void NewTraining_Click(object sender, System.EventArgs e)
		{
			if(GParent!=null)
			{
				GParent.SetPage(tScreen.STARTTRAINING_PAGE);
			}
		}

		private void Summary_Click(object sender, System.EventArgs e)
		{
			if(GParent!=null)
			{
				GParent.SetPage(tScreen.SELECTSESSION_PAGE);
			}
		}

		private void Historry_Click(object sender, System.EventArgs e)
		{
			if(GParent==null)
			{
				return;
			}
		}

		private void Manage_Click(object sender, System.EventArgs e)
		{
			if(GParent==null)
			{
				return;
			}
		}

		private void Settings_Click(object sender, System.EventArgs e)
		{
			if(GParent!=null)
			{
                GParent.SetPage(tScreen.NEWPATIENT_PAGE);
            }
		}

		private void Help_Click(object sender, System.EventArgs e)
		{
			if(GParent!=null)
			{
				GParent.SetPage(tScreen.NEWPATIENT_PAGE);
			}
		}

		private void Exit_Click(object sender, System.EventArgs e)
		{

            if(GParent!=null)
			{
				GParent.Close();
			}
		}

		/// <summary>
		/// Resolves the first selected row to its record. With no selection, C_ID stays 0 and Tag
		/// stays empty, and the C_ID &gt; 0 checks below then skip every command that needs a
		/// client.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			if(GParent==null)
			{
				return;
			}

			int C_ID=0;
			string Tag="";
			string Name="";
			string LName="";

			if(ClientList.SelectedIndices.Count>0)
			{
                int i = ClientList.SelectedIndices[0];

                if(i >= 0 && i <= Arr.Count)
				{
					UserDB.stUser u=(UserDB.stUser)Arr[i];

					C_ID=(int)u.ClientID;
					Tag=u.Tag.Trim();
					Name=u.FirstName;
					LName=u.LastName;
				}
			}

			switch(Command)
			{
				// A double-click on a row also lands here; a selected client with ID 7 opens
				// USER_PAGE for client 7.
				case tCommands.ID_EDIT_PATIENT:
					if(C_ID > 0)
						GParent.SetPage(tScreen.USER_PAGE,C_ID);
					break;
                // Creating a client needs no selection.
                case tCommands.ID_CREATE_NEW_PATIENT:
                    GParent.SetPage(tScreen.USER_PAGE);
                    break;
                // Printing needs a client that already has a key tag, which is handed to the print
                // page through MainDataService.Tag.
                case tCommands.ID_PRINT_KEY:
					if((GParent!=null)&&(C_ID>0)&&(Tag.Length>0))
					{
						Form1.MainDataService.Tag=Tag;
						GParent.SetPage(tScreen.PRINTKEY_PAGE);
					}
					break;
				// If a tag exists, the user must confirm the overwrite before the update page
				// opens. If none exists, GetTag must first fetch and store a new one, and
				// GETKEY_PAGE opens only if that succeeds.
				case tCommands.ID_GET_ACCESS_KEY:
					if((GParent!=null)&&(C_ID>0))
					{
						if(Tag.Length>0)
						{
							if(MessageBox.Show(StringRS.GetString(StringID.ID_ARE_YOU_SURE_OVERWRITE_KEY),"Message",MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
							{
								GParent.SetPage(tScreen.UPDATEKEY_PAGE,C_ID);
							}
						}else
						{
							if(GetTag(C_ID,Name,LName))
							{
								GParent.SetPage(tScreen.GETKEY_PAGE);
							}
						}
					}
					break;
				case tCommands.ID_UPDATE_KEY:
					if((GParent!=null)&&(C_ID>0))
					{
						GParent.SetPage(tScreen.UPDATEKEY_PAGE,C_ID);
					}
					break;
				// The remote page opens only for a tagged client, and only after AddAWS has found
				// and updated its record; the && chain stops before AddAWS when an earlier test
				// fails.
				case tCommands.ID_GET_REMOTE_DB:
					if((GParent!=null)&&(C_ID>0)&&(Tag.Length>0)&&AddAWS(C_ID))
					{
						GParent.SetPage(tScreen.GETREMOTEDB_PAGE);
					}
					break;
				case tCommands.ID_SELECT_FIRST:
					ClientList.Select();

					for(int i=0;i<ClientList.Items.Count;i++)
					{
						ClientList.Items[i].Selected=(i==0);
					}
					break;
				// The outer test looks only at the first selected client. The loop checks each
				// selected id again, so the current user's own client is skipped even inside a
				// multi-selection. Only Yes deletes. The list is then refilled and its first row
				// selected, because the old row indices no longer match Arr.
				case tCommands.ID_DELETE_PATIENT: 
					if((C_ID>0)&&(ClientList.SelectedIndices.Count>0)&&(Form1.Current_User.tClient.ClientID!=C_ID)) 
					{ 
						if(MessageBox.Show(StringRS.GetString(StringID.ID_ARE_YOU_SURE_DELETE_CLIENT),"Message",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes) 
						{ 
							UserDB db=new UserDB(); 

							for(int i=0;i<ClientList.SelectedIndices.Count;i++) 
							{ 
                                int j = ClientList.SelectedIndices[i];

                                if(j>=0 && j <= Arr.Count) 
								{ 
									int id =(int)((UserDB.stUser)Arr[j]).ClientID; 
									if((id>0)&&(Form1.Current_User.tClient.ClientID!=id)) 
									{ 
										db.DeleteRecord(id); 
									} 
								} 
							}

							FillList();
							SelectFirst(); 
							db=null; 
						} 
					}else 
					{ 
						// Shown when nothing is selected or when the first selected client is the
						// current user's own.
						MessageBox.Show(StringRS.GetString(StringID.ID_UNABLE_DELETE_CLIENT),"Message",MessageBoxButtons.OK, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1); 
					}
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// FillList must run before SelectFirst so the selection lands on the fresh rows.
		/// </summary>
		public void Open()
		{
			FillList();
			bOpen=true;
			Invalidate();
			SelectFirst();
		}

		public void CloseForm(ref bool bRet)
		{
			bOpen=false;
		}

		/// <summary>
		/// Example with a 744 px wide form: the label widths 240+96+96+136 plus 30 give RW = 598,
		/// so OW = 744. HeadPanel is then 724 wide, DifPanel 704, panel4 704 and ClientList 696.
		/// The labels are placed right to left at x = 464, 368 and 272, and column 1 gets
		/// 696-96-96-240 = 264.
		/// </summary>
		public void RecalcLayout()
		{
			int LMove=10;
			int HMove=10;

            int hHeader = 34;

			// Minimum width: all header labels plus three gaps; a narrower form is still laid out
			// at this width.
			int RW=SessionsNm.Size.Width+AgeNm.Size.Width+GenderNm.Size.Width+NameNm.Size.Width+LMove*3;

			int OW=RW;

			if(Size.Width > RW)
			{
				OW=Size.Width;
			}

			Rectangle R=new Rectangle(0,0,OW,Size.Height);

			Update();

			HeadPanel.Size=new Size(OW-LMove*2,Size.Height-HMove*2);
			HeadPanel.Location=new Point(LMove,HMove);

			DifPanel.Size=new Size(HeadPanel.Width-LMove*2,HeadPanel.Height-HMove*2);
			DifPanel.Location=new Point(LMove,HMove);
			panel4.Size=new Size(DifPanel.Size.Width,hHeader);
            int hListPading = 8;

            ClientList.Size=new Size(DifPanel.Size.Width-hListPading,DifPanel.Size.Height-hHeader);

            // Places the list just below the 34 px header strip, with the horizontal padding split
            // evenly on both sides.
            ClientList.Location=new Point(hListPading/2,34);

			// Labels are stacked from the right edge so the last three columns keep fixed widths
			// while the name column takes what is left.
			int GX=panel4.Size.Width-SessionsNm.Size.Width;
			SessionsNm.Location=new Point(GX,1);
			GX=GX-AgeNm.Size.Width;
			AgeNm.Location=new Point(GX,1);
			GX=GX-GenderNm.Size.Width;
			GenderNm.Location=new Point(GX,1);
			columnHeader2.Width=GenderNm.Size.Width;
			columnHeader3.Width=AgeNm.Size.Width;
			columnHeader4.Width=SessionsNm.Size.Width;

			int cWn=ClientList.Size.Width-columnHeader2.Width-columnHeader3.Width-columnHeader4.Width;
			
			columnHeader1.Width=cWn;
		}

		private void StartMenu_SizeChanged(object sender, EventArgs e)
		{
			RecalcLayout();
		}

		private void DifPanel_Paint(object sender, PaintEventArgs e)
		{

		}

		private void HeadPanel_Paint(object sender, PaintEventArgs e)
		{

		}

		private void NameNm_Click(object sender, EventArgs e)
		{

		}

		private void ClientList_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void ClientList_DoubleClick(object sender, EventArgs e)
		{
			SendCommand(tCommands.ID_EDIT_PATIENT);
		}
		/// <summary>
		/// Focuses the list and selects only row 0, clearing every other selection; with no rows
		/// nothing ends up selected.
		/// </summary>
		public void SelectFirst()
		{
			ClientList.Select();

			for(int i=0;i<ClientList.Items.Count;i++)
			{
				ClientList.Items[i].Selected=(i==0);
			}
		}

		/// <summary>
		/// Asks MainDataService for a new tag built from the first and last name. Only when a tag
		/// is returned and record ID loads is the tag saved to the record and to
		/// MainDataService.Tag, and the current client refreshed. Returns true only in that case.
		/// </summary>
		public bool GetTag(int ID,string FN,string LN)
		{
			bool bRet=false;

			UserDB.stUser rec=new UserDB.stUser(0);
			string tag="";

			if(Form1.MainDataService.GetNewTag(FN,LN,ref tag))
			{
				//record exists
				UserDB db=new UserDB();
				if(db.GetRecord(ID,ref rec))
				{
					rec.Tag=tag;
                    Form1.MainDataService.Tag=tag;
					db.UpdateRecord(ref rec);
					bRet=true;
                    Form1.Current_User.UpdateCurrentClient();
				}
				db=null;
			}

			return bRet;
		}

        /// <summary>
        /// Loads record ID, sets its AWS field to 1, writes it back and refreshes the current
        /// client; returns false and changes nothing when the record is not found.
        /// </summary>
        public bool AddAWS(int ID)
        {
            bool bRet = false;

            UserDB.stUser rec = new UserDB.stUser(0);
            string tag = "";

            UserDB db = new UserDB();
            if (db.GetRecord(ID, ref rec))
            {
                rec.AWS = 1;
                Form1.MainDataService.Tag = tag;
                db.UpdateRecord(ref rec);
                bRet = true;

                Form1.Current_User.UpdateCurrentClient();
            }
            db = null;

            return bRet;
        }
    }
}
