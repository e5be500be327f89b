/*
 * Shows a borderless, always-on-top client list with name, gender, age and session count, and
 * turns list selections and menu commands into page changes on the parent Form1. FillList loads
 * clients into Arr and, outside AWS mode, session data into DArr, and adds one list row per shown
 * client, so list row i and Arr[i] describe the same client. SendCommand, DeleteSelected,
 * SetCurrentUser and SelectCurrent all depend on that index alignment. Open refills the list,
 * selects the current client and opens it. RecalcLayout runs on every resize and fits the header
 * labels and list columns to the form.
 */
using HTUtils = lanvavik;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
	public class StartMenu : BaseForm
	{
		public Form1 GParent;

		private MyPanel HeadPanel;

		private MyPanel DifPanel;

		private ArrayList Arr = new ArrayList();

		private ArrayList DArr = new ArrayList();

		private MyListView ClientList;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private ColumnHeader columnHeader3;

		private ColumnHeader columnHeader4;

		private MyPanel panel4;

		private MyLabel SessionsNm;

		private MyLabel AgeNm;

		private MyLabel GenderNm;

		private MyLabel NameNm;

		private IContainer components;

		public bool bOpen;

		private ImageList CommandIm;

		/// <summary>
		/// The designer texts of the four header labels are replaced with localized strings.
		/// SizeChanged is attached only after InitializeComponent, so designer sizing does not
		/// trigger RecalcLayout.
		/// </summary>
		public StartMenu()
		{
			InitializeComponent();
			base.SizeChanged += StartMenu_SizeChanged;
			HeadPanel.Set();
			DifPanel.Set();
			panel4.RF3 = false;
			panel4.RF4 = false;
			panel4.RColor = DifPanel.RColor;
			NameNm.Text = StringRS.GetString(StringID.STR_KEYPAD_NAME);
			GenderNm.Text = StringRS.GetString(StringID.STR_KEYPAD_GENDER);
			AgeNm.Text = StringRS.GetString(StringID.STR_KEYPAD_AGE);
			SessionsNm.Text = StringRS.GetString(StringID.STR_KEYPAD_NOSESSIONS);
			columnHeader2.TextAlign = HorizontalAlignment.Center;
			columnHeader3.TextAlign = HorizontalAlignment.Center;
			columnHeader4.TextAlign = HorizontalAlignment.Center;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. RecalcLayout overwrites these sizes and positions on resize, and the
		/// constructor replaces the label texts.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lanvavik.StartMenu));
			this.HeadPanel = new HTUtils.MyPanel();
			this.DifPanel = new HTUtils.MyPanel();
			this.ClientList = new HTUtils.MyListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.panel4 = new HTUtils.MyPanel();
			this.SessionsNm = new HTUtils.MyLabel();
			this.AgeNm = new HTUtils.MyLabel();
			this.GenderNm = new HTUtils.MyLabel();
			this.NameNm = new HTUtils.MyLabel();
			this.CommandIm = new System.Windows.Forms.ImageList(this.components);
			this.HeadPanel.SuspendLayout();
			this.DifPanel.SuspendLayout();
			this.panel4.SuspendLayout();
			base.SuspendLayout();
			this.HeadPanel.BackColor = System.Drawing.Color.FromArgb(113, 202, 214);
			this.HeadPanel.Controls.Add(this.DifPanel);
			this.HeadPanel.Group = false;
			this.HeadPanel.Header = false;
			this.HeadPanel.Location = new System.Drawing.Point(16, 8);
			this.HeadPanel.Name = "HeadPanel";
			this.HeadPanel.Size = new System.Drawing.Size(704, 544);
			this.HeadPanel.TabIndex = 13;
			this.HeadPanel.Paint += new System.Windows.Forms.PaintEventHandler(HeadPanel_Paint);
			this.DifPanel.BackColor = System.Drawing.Color.FromArgb(164, 222, 231);
			this.DifPanel.Controls.Add(this.ClientList);
			this.DifPanel.Controls.Add(this.panel4);
			this.DifPanel.Group = false;
			this.DifPanel.Header = false;
			this.DifPanel.Location = new System.Drawing.Point(18, 10);
			this.DifPanel.Name = "DifPanel";
			this.DifPanel.Size = new System.Drawing.Size(670, 518);
			this.DifPanel.TabIndex = 12;
			this.DifPanel.Paint += new System.Windows.Forms.PaintEventHandler(DifPanel_Paint);
			this.ClientList.BackColor = System.Drawing.Color.White;
			this.ClientList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ClientList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[4]
			{
				columnHeader1,
				columnHeader2,
				columnHeader3,
				columnHeader4
			});
			this.ClientList.Font = HTUtils.FontManager.CreateFont("Verdana", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ClientList.ForeColor = System.Drawing.Color.Black;
			this.ClientList.FullRowSelect = true;
			this.ClientList.GridLines = true;
			this.ClientList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.ClientList.HideSelection = false;
			this.ClientList.Location = new System.Drawing.Point(4, 120);
			this.ClientList.Name = "ClientList";
			this.ClientList.Size = new System.Drawing.Size(670, 474);
			this.ClientList.TabIndex = 1;
			this.ClientList.View = System.Windows.Forms.View.Details;
			this.ClientList.DoubleClick += new System.EventHandler(ClientList_DoubleClick);
			this.ClientList.Click += new System.EventHandler(ClientList_Click);
			this.ClientList.SelectedIndexChanged += new System.EventHandler(ClientList_SelectedIndexChanged);
			this.panel4.BackColor = System.Drawing.Color.FromArgb(36, 157, 177);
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
			this.SessionsNm.BackColor = System.Drawing.Color.Transparent;
			this.SessionsNm.Font = HTUtils.FontManager.CreateFont("Verdana", 16f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
			this.SessionsNm.ForeColor = System.Drawing.Color.White;
			this.SessionsNm.Location = new System.Drawing.Point(440, 2);
			this.SessionsNm.Name = "SessionsNm";
			this.SessionsNm.Size = new System.Drawing.Size(232, 30);
			this.SessionsNm.TabIndex = 3;
			this.SessionsNm.Text = "Number of Sessions";
			this.SessionsNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.AgeNm.BackColor = System.Drawing.Color.Transparent;
			this.AgeNm.Font = HTUtils.FontManager.CreateFont("Verdana", 16f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
			this.AgeNm.ForeColor = System.Drawing.Color.White;
			this.AgeNm.Location = new System.Drawing.Point(328, 1);
			this.AgeNm.Name = "AgeNm";
			this.AgeNm.Size = new System.Drawing.Size(96, 30);
			this.AgeNm.TabIndex = 2;
			this.AgeNm.Text = "Age";
			this.AgeNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.GenderNm.BackColor = System.Drawing.Color.Transparent;
			this.GenderNm.Font = HTUtils.FontManager.CreateFont("Verdana", 16f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
			this.GenderNm.ForeColor = System.Drawing.Color.White;
			this.GenderNm.Location = new System.Drawing.Point(208, 1);
			this.GenderNm.Name = "GenderNm";
			this.GenderNm.Size = new System.Drawing.Size(96, 30);
			this.GenderNm.TabIndex = 1;
			this.GenderNm.Text = "Gender";
			this.GenderNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.NameNm.BackColor = System.Drawing.Color.Transparent;
			this.NameNm.Font = HTUtils.FontManager.CreateFont("Verdana", 16f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
			this.NameNm.ForeColor = System.Drawing.Color.White;
			this.NameNm.Location = new System.Drawing.Point(8, 1);
			this.NameNm.Name = "NameNm";
			this.NameNm.Size = new System.Drawing.Size(120, 30);
			this.NameNm.TabIndex = 0;
			this.NameNm.Text = " Name";
			this.NameNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.NameNm.Click += new System.EventHandler(NameNm_Click);
			this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.CommandIm.ImageSize = new System.Drawing.Size(23, 23);
			this.CommandIm.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("CommandIm.ImageStream");
			this.CommandIm.TransparentColor = System.Drawing.Color.Transparent;
			this.BackColor = System.Drawing.Color.FromArgb(67, 166, 183);
			base.ClientSize = new System.Drawing.Size(744, 568);
			base.Controls.Add(this.HeadPanel);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Name = "StartMenu";
			base.Text = "Trainee";
			base.TopMost = true;
			base.Load += new System.EventHandler(Trainee_Load);
			this.HeadPanel.ResumeLayout(false);
			this.DifPanel.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void Trainee_Load(object sender, EventArgs e)
		{
		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{
		}

		/// <summary>
		/// Swallows any exception from loading, which can leave the list partly filled. The wait
		/// form is disposed either way.
		/// </summary>
		private void FillList()
		{
			Form2 form = null;
			// In AWS mode a wait form is shown and painted before the blocking load, so it is
			// visible during the load.
			if (CSH.MainConfig.stSettings.bAWS)
			{
				form = new Form2();
				form.Caption.Text = StringRS.GetString(StringID.STR_NEW11_PLEASEWAIT);
				form.Show();
				form.Update();
				form.Invalidate();
				Update();
				Invalidate();
			}
			try
			{
				Form1.Current_Client.GetList(ref Arr);
				DataDB dataDB = new DataDB();
				// DArr is loaded only outside AWS mode. In AWS mode the sessions column stays
				// blank.
				if (!CSH.MainConfig.stSettings.bAWS)
				{
					dataDB.GetList(0, ref DArr, true);
				}
				ClientDB.stClient stClient = new ClientDB.stClient(0);
				ClientList.LargeImageList = CommandIm;
				ClientList.SmallImageList = CommandIm;
				ClientList.Items.Clear();
				ArrayList TemporaryUsers = new ArrayList();
				for (int i = 0; i < Arr.Count; i++)
				{
					stClient = (ClientDB.stClient)Arr[i];
					if (Form1.bAdmin)
					{
						if (stClient.IsTemporaryUser())
						{
							TemporaryUsers.Add(stClient);
							// Removing the entry and stepping i back keeps Arr aligned with list
							// rows. For example, if Arr[1] is temporary, it is removed and the old
							// Arr[2] is read next as the new Arr[1].
							Arr.RemoveAt(i);
							i--;
							continue;
						}
					}
					else if (stClient.ClientID != Form1.Current_Client.tClient.ClientID)
					{
						continue;
					}
					ListViewItem listViewItem = new ListViewItem();
					listViewItem.Text = stClient.FirstName + " " + stClient.LastName;
					listViewItem.ImageIndex = -1;
					// Image 0 marks the current client. Every other row gets no icon.
					if (stClient.ClientID == Form1.Current_Client.tClient.ClientID)
					{
						listViewItem.ImageIndex = 0;
					}
					ListViewItem.ListViewSubItem listViewSubItem = new ListViewItem.ListViewSubItem();
					listViewSubItem.Text = stClient.Gender();
					listViewItem.SubItems.Add(listViewSubItem);
					ListViewItem.ListViewSubItem listViewSubItem2 = new ListViewItem.ListViewSubItem();
					listViewSubItem2.Text = stClient.GetAge();
					listViewItem.SubItems.Add(listViewSubItem2);
					ListViewItem.ListViewSubItem listViewSubItem3 = new ListViewItem.ListViewSubItem();
					if (!CSH.MainConfig.stSettings.bAWS)
					{
						listViewSubItem3.Text = dataDB.GetSessionsNmb(stClient.ClientID, ref DArr).ToString();
					}
					listViewItem.SubItems.Add(listViewSubItem3);
					ClientList.Items.Add(listViewItem);
					// For a non-admin, Arr is reduced to the one listed client, so selected row 0
					// maps to Arr[0].
					if (!Form1.bAdmin)
					{
						Arr.Clear();
						Arr.Add(stClient);
						break;
					}
				}
				// Temporary trainees follow the listed rows, so the home-edition count in SendCommand
				// still includes them.
				Arr.AddRange(TemporaryUsers);
				dataDB = null;
			}
			catch
			{
			}
			if (form != null)
			{
				form.Dispose();
				form = null;
			}
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Ignored in AWS mode.
		/// </summary>
		private void NewTraining_Click(object sender, EventArgs e)
		{
			if (GParent != null && !CSH.MainConfig.stSettings.bAWS)
			{
				GParent.SetPage(tScreen.STARTTRAINING_PAGE);
			}
		}

		private void Summary_Click(object sender, EventArgs e)
		{
			if (GParent != null)
			{
				GParent.SetPage(tScreen.SELECTSESSION_PAGE);
			}
		}

		private void Historry_Click(object sender, EventArgs e)
		{
		}

		private void Manage_Click(object sender, EventArgs e)
		{
		}

		private void Settings_Click(object sender, EventArgs e)
		{
			if (GParent != null)
			{
				GParent.SetPage(tScreen.NEWPATIENT_PAGE);
			}
		}

		private void Help_Click(object sender, EventArgs e)
		{
			if (GParent != null)
			{
				GParent.SetPage(tScreen.NEWPATIENT_PAGE);
			}
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			if (GParent != null)
			{
				GParent.Close();
			}
		}

		/// <summary>
		/// Does nothing without GParent. clientID stays 0 when no row is selected, and the commands
		/// that need a client skip on 0.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			if (GParent == null)
			{
				return;
			}
			int clientID = 0;
			// Only the first selected row is used, even when several are selected.
			if (ClientList.SelectedIndices.Count > 0)
			{
				int row = ClientList.SelectedIndices[0];
				if (row >= 0 && row <= Arr.Count)
				{
					clientID = (int)((ClientDB.stClient)Arr[row]).ClientID;
				}
			}
			switch (Command)
			{
			case tCommands.ID_SETTINGS_PATIENT:
				if (clientID > 0)
				{
					GParent.SetPage(tScreen.MODIFYSETT_PAGE, clientID);
				}
				break;
			case tCommands.ID_SELECT_ALL:
				SelectAll();
				break;
			case tCommands.ID_SELECT_FIRST:
				SelectFirst();
				break;
			case tCommands.ID_EDIT_PATIENT:
				if (clientID > 0)
				{
					GParent.SetPage(tScreen.NEWPATIENT_PAGE, clientID);
				}
				break;
			case tCommands.ID_CREATE_NEW_PATIENT:
				// Outside the home edition creation is always allowed. Otherwise the count
				// includes temporary trainees: with a limit of 4, three listed clients plus one
				// temporary one block creation.
				if (!CSH.bHomeEdition || Arr.Count < Form1.HomeEditionMaxUsers)
				{
					GParent.SetPage(tScreen.NEWPATIENT_PAGE);
				}
				break;
			case tCommands.ID_DELETE_PATIENT:
				if (clientID > 0)
				{
					DeleteSelected();
				}
				break;
			case tCommands.ID_READALL:
				// Refills the list, then reselects the current client, because clearing the list
				// drops the selection.
				FillList();
				SelectCurrent();
				break;
			case tCommands.ID_OPEN:
				if (clientID > 0)
				{
					// Sets the chosen client as current in the client store and the config, then
					// moves the current-client icon to that row.
					Form1.Current_Client.SetCurrentClient(clientID);
					CSH.MainConfig.ComSettings.ID_Client_ = clientID;
					GParent.UpdateTitle();
					SetCurrentUser();
				}
				break;
			case tCommands.ID_IMPORT_SESSION:
				// After the import the list is refilled but no row is reselected.
				Cursor.Current = Cursors.WaitCursor;
				ImportData.Import();
				FillList();
				Cursor.Current = Cursors.Default;
				break;
			}
		}

		/// <summary>
		/// SelectCurrent must run before ID_OPEN so that a selection exists. Otherwise clientID is 0
		/// and nothing is opened.
		/// </summary>
		public void Open()
		{
			FillList();
			SelectCurrent();
			SendCommand(tCommands.ID_OPEN);
			// bOpen only records state. CloseForm clears it again.
			bOpen = true;
			Invalidate();
		}

		/// <summary>
		/// _ID is ignored, so this behaves exactly like Open.
		/// </summary>
		public void OpenPar(int _ID)
		{
			Open();
		}

		/// <summary>
		/// bRet is left unchanged.
		/// </summary>
		public void CloseForm(ref bool bRet)
		{
			bOpen = false;
		}

		/// <summary>
		/// Worked example with the designer sizes and a 744x568 form. minWidth = 232+96+96+120+30 =
		/// 574, so width stays 744. HeadPanel becomes 724x548, DifPanel 704x528 and ClientList
		/// 696x494.
		/// </summary>
		public void RecalcLayout()
		{
			int marginX = 10;
			int marginY = 10;
			int headerHeight = 34;
			int minWidth = SessionsNm.Size.Width + AgeNm.Size.Width + GenderNm.Size.Width + NameNm.Size.Width + marginX * 3;
			int width = minWidth;
			if (base.Size.Width > minWidth)
			{
				width = base.Size.Width;
			}
			Update();
			HeadPanel.Size = new Size(width - marginX * 2, base.Size.Height - marginY * 2);
			HeadPanel.Location = new Point(marginX, marginY);
			DifPanel.Size = new Size(HeadPanel.Width - marginX * 2, HeadPanel.Height - marginY * 2);
			DifPanel.Location = new Point(marginX, marginY);
			panel4.Size = new Size(DifPanel.Size.Width, headerHeight);
			int listMargin = 8;
			ClientList.Size = new Size(DifPanel.Size.Width - listMargin, DifPanel.Size.Height - headerHeight);
			ClientList.Location = new Point(listMargin / 2, headerHeight);
			// The labels are placed from the right edge: Sessions at 704-232=472, Age at 376 and
			// Gender at 280. NameNm keeps its designer position.
			int x = panel4.Size.Width - SessionsNm.Size.Width;
			SessionsNm.Location = new Point(x, 1);
			x -= AgeNm.Size.Width;
			AgeNm.Location = new Point(x, 1);
			x -= GenderNm.Size.Width;
			GenderNm.Location = new Point(x, 1);
			// Columns 2–4 take the widths of the labels above them, so the headers line up with
			// the list columns. Column 1 gets the rest: 696-96-96-232 = 272.
			columnHeader2.Width = GenderNm.Size.Width;
			columnHeader3.Width = AgeNm.Size.Width;
			columnHeader4.Width = SessionsNm.Size.Width;
			int width2 = ClientList.Size.Width - columnHeader2.Width - columnHeader3.Width - columnHeader4.Width;
			columnHeader1.Width = width2;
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

		/// <summary>
		/// Select() focuses the list so that the selection highlight is shown.
		/// </summary>
		public void SelectAll()
		{
			ClientList.Select();
			for (int i = 0; i < ClientList.Items.Count; i++)
			{
				ClientList.Items[i].Selected = true;
			}
		}

		/// <summary>
		/// Clears every row but the first. An empty list is left untouched.
		/// </summary>
		public void SelectFirst()
		{
			ClientList.Select();
			for (int i = 0; i < ClientList.Items.Count; i++)
			{
				ClientList.Items[i].Selected = (i == 0);
			}
		}

		public void DeleteSelected()
		{
			// Nothing happens unless a row is selected and the user confirms.
			if (ClientList.SelectedIndices.Count >= 1 && MessageBox.Show(StringRS.GetString(StringID.STR_IDMSG_SURE), "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				Cursor.Current = Cursors.WaitCursor;
				ClientDB clientDB = new ClientDB();
				DataDB dataDB = new DataDB();
				SettingsDB settingsDB = new SettingsDB();
				for (int i = 0; i < ClientList.SelectedIndices.Count; i++)
				{
					int row = ClientList.SelectedIndices[i];
					if (row >= 0 && row <= Arr.Count)
					{
						int clientID = (int)((ClientDB.stClient)Arr[row]).ClientID;
						// Session data and settings are deleted only when the client record itself
						// was deleted.
						if (clientID > 0 && clientDB.DeleteRecord(clientID))
						{
							dataDB.DeleteClientRecords(clientID);
							settingsDB.DeleteClientRecords(clientID);
							Form1.Current_Client.UnCheck(GParent);
						}
					}
				}
				settingsDB = null;
				dataDB = null;
				clientDB = null;
				Cursor.Current = Cursors.Default;
				// An admin stays on the refilled list. A non-admin's list held only the current
				// client, so the code goes to the switch-client page with going back disabled.
				if (Form1.bAdmin)
				{
					FillList();
					SelectFirst();
				}
				else
				{
					Form1.Current_Client.GetList();
					Form1.bNoGoBack = true;
					GParent.SetPage(tScreen.SWITCHCLIENT_PAGE);
				}
			}
		}

		/// <summary>
		/// Clears every row's icon and marks the row whose Arr entry is the current client. It
		/// stops at the shorter of the list and Arr.
		/// </summary>
		private void SetCurrentUser()
		{
			ClientDB.stClient stClient = new ClientDB.stClient(0);
			for (int i = 0; i < ClientList.Items.Count && i < Arr.Count; i++)
			{
				ClientDB.stClient stClient2 = (ClientDB.stClient)Arr[i];
				ClientList.Items[i].ImageIndex = -1;
				if (stClient2.ClientID == Form1.Current_Client.tClient.ClientID)
				{
					ClientList.Items[i].ImageIndex = 0;
				}
			}
		}

		/// <summary>
		/// Editing by double-click is allowed for non-admins, or for admins with user data access.
		/// </summary>
		private void ClientList_DoubleClick(object sender, EventArgs e)
		{
			if (!Form1.bAdmin || Form1.bUserDataAccess)
			{
				SendCommand(tCommands.ID_EDIT_PATIENT);
			}
		}

		private void ClientList_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Selects the current client's row, or the first row if it is not listed, then focuses the
		/// list. Selecting a row raises SelectedIndexChanged.
		/// </summary>
		private void SelectCurrent()
		{
			ClientDB.stClient stClient = new ClientDB.stClient(0);
			bool flag = false;
			for (int i = 0; i < ClientList.Items.Count && i < Arr.Count; i++)
			{
				if (((ClientDB.stClient)Arr[i]).ClientID == Form1.Current_Client.tClient.ClientID)
				{
					ClientList.Items[i].Selected = true;
					flag = true;
					break;
				}
			}
			if (!flag && ClientList.Items.Count > 0)
			{
				ClientList.Items[0].Selected = true;
			}
			ClientList.Focus();
		}

		/// <summary>
		/// Each selection change opens the selected client under the same rule as double-click. A
		/// change that leaves nothing selected gives clientID 0, so nothing opens.
		/// </summary>
		private void ClientList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!Form1.bAdmin || Form1.bUserDataAccess)
			{
				SendCommand(tCommands.ID_OPEN);
			}
		}
	}
}
