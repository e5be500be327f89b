/*
 * Lists the database files in the working directory as a one-column list view and runs commands on
 * the selected entry: open, create, rename, back up, restore, compact and delete. SendCommand
 * turns the selected item's text back into a file name by adding the .sdf or .mdb extension picked
 * by DataBaseType.bSql. A special "AWS" entry, added only when the current user reports an AWS
 * connection, can only be opened. Opening and creating go through the shared setting
 * CSH.MainConfig.stSettings.DB_Name and the parent Form1, which must be set in GParent before
 * SendCommand does anything. Open fills the list, and RecalcLayout resizes the nested panels each
 * time the form's size changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace lanvavik
{
	public class DataBaseList : BaseForm
	{
		/// <summary>
		/// While this is null, SendCommand returns at once. CreateNew and OpenDB call
		/// CheckAllTables and UpdateTitle on it only when it is set.
		/// </summary>
		public Form1 GParent;
		private System.ComponentModel.IContainer components;
		private MyPanel HeadPanel;
		private MyPanel DifPanel;
		private MyListView ClientList;
		private MyPanel panel4;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private MyLabel NameNm;
		/// <summary>
		/// Set to true by Open and to false by CloseForm.
		/// </summary>
		public bool bOpen=false;
		/// <summary>
		/// Loaded from resources; every list item uses image index 0 from it.
		/// </summary>
		private System.Windows.Forms.ImageList CommandIm;

		public DataBaseList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// With single selection, SelectedItems[0] is the one entry that commands act on.
			ClientList.MultiSelect=false;
			// Commits the file rename once the user finishes an edit started by Rename.
			ClientList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.ClientList_AfterLabelEdit);
			// Each resize runs RecalcLayout, so the panels and the single column follow the form's
			// size.
			SizeChanged += new EventHandler(StartMenu_SizeChanged);
			HeadPanel.Set();
			DifPanel.Set();
			panel4.RF3=false;
			panel4.RF4=false;
			panel4.RColor=DifPanel.RColor;
			NameNm.Text=StringRS.GetString(StringID.IDCS_NAME);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataBaseList));
            this.HeadPanel = new lanvavik.MyPanel();
            this.DifPanel = new lanvavik.MyPanel();
            this.ClientList = new lanvavik.MyListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panel4 = new lanvavik.MyPanel();
            this.NameNm = new lanvavik.MyLabel();
            this.CommandIm = new System.Windows.Forms.ImageList(this.components);
            this.HeadPanel.SuspendLayout();
            this.DifPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeadPanel
            // 
            this.HeadPanel.BackColor = System.Drawing.Color.White;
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
            this.DifPanel.BackColor = System.Drawing.Color.White;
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
            this.columnHeader1});
            this.ClientList.Font = FontManager.CreateFont("Verdana", 14F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            this.ClientList.ForeColor = System.Drawing.Color.Black;
            this.ClientList.FullRowSelect = true;
            this.ClientList.GridLines = true;
            this.ClientList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ClientList.HideSelection = false;
            this.ClientList.LabelEdit = true;
            this.ClientList.LabelWrap = false;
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
            this.panel4.Controls.Add(this.NameNm);
            this.panel4.Group = false;
            this.panel4.Header = true;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(670, 34);
            this.panel4.TabIndex = 0;
            // 
            // NameNm
            // 
            this.NameNm.BackColor = System.Drawing.Color.Transparent;
            this.NameNm.Font = FontManager.CreateFont("Verdana", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.NameNm.ForeColor = System.Drawing.Color.White;
            this.NameNm.Location = new System.Drawing.Point(8, 1);
            this.NameNm.Name = "NameNm";
            this.NameNm.Size = new System.Drawing.Size(416, 30);
            this.NameNm.TabIndex = 0;
            this.NameNm.Text = " Name";
            this.NameNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NameNm.Click += new System.EventHandler(this.NameNm_Click);
            // 
            // CommandIm
            // 
            this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.CommandIm.ImageSize = new System.Drawing.Size(23, 23);
            this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
            this.CommandIm.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // DataBaseList
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(166)))), ((int)(((byte)(183)))));
            this.ClientSize = new System.Drawing.Size(744, 568);
            this.Controls.Add(this.HeadPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DataBaseList";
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

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void RoundPanel(ref System.Windows.Forms.Panel Contr)
		{
		}


		public void SetRegion()
		{
		}
		/// <summary>
		/// Rebuilds the list from files in the current directory that have the active extension. A
		/// failed directory scan shows the error and leaves no file entries, though the AWS entry
		/// may still be added.
		/// </summary>
		private void FillList()
		{
			ClientList.LargeImageList = CommandIm;
			ClientList.SmallImageList = CommandIm;
			ClientList.Items.Clear();
			string Cur_Dir=Directory.GetCurrentDirectory();
			Cur_Dir+="\\";
			string [] MDB_File=null;
			try
			{
				if(DataBaseType.bSql)
				{
					MDB_File=Directory.GetFiles(Cur_Dir,"*.sdf");
				}
				else
				{
					MDB_File=Directory.GetFiles(Cur_Dir,"*.mdb");
				}
			}
			catch(Exception E)
			{
				System.Windows.Forms.MessageBox.Show(E.Message);
				MDB_File=new string[0];
			}
			for(int i=0;i<MDB_File.GetLongLength(0);i++)
			{
				string File=MDB_File[i];
				string sF=MDB_File[i].ToLower();
				// The check runs on the whole lower-cased path, not only on the file name.
				if(sF.IndexOf("sspsnd")>=0)
					continue;
				if(sF.IndexOf("lang")>=0)
					continue;
				// The shown name starts after the last separator, so a path without one is not
				// listed.
				int IND=File.LastIndexOf(Path.DirectorySeparatorChar);
				if(IND>=0)
				{
					string Name=File.Substring(IND+1);
					ListViewItem itm=new System.Windows.Forms.ListViewItem();
					int IND2=0;
					if(DataBaseType.bSql)
						IND2=Name.IndexOf(".sdf");
					else
						IND2=Name.IndexOf(".mdb");
					// The name is cut at the first case-sensitive match of the extension; for
					// example "C:\App\Smith.mdb" is shown as "Smith".
					if(IND2>=0)
					{
						Name=Name.Substring(0,IND2);
					}
					itm.Text=Name;
					itm.ImageIndex=0;
					ClientList.Items.Add(itm);
				}
			}
			// The AWS entry comes after the files. SendCommand and OpenDB recognize it only by its
			// text "AWS".
			if(Form1.Current_User.AWSConnected())
			{
				ListViewItem itm=new System.Windows.Forms.ListViewItem();
				itm.Text="AWS";
				itm.ImageIndex=0;
				ClientList.Items.Add(itm);
			}
		}
		private void Cancel_Click(object sender, System.EventArgs e)
		{
		}

		private void NewTraining_Click(object sender, System.EventArgs e)
		{
			Form1 F=GParent;
		}

		private void Summary_Click(object sender, System.EventArgs e)
		{
			Form1 F=GParent;
		}

		private void Historry_Click(object sender, System.EventArgs e)
		{
			Form1 F=GParent;
		}

		private void Manage_Click(object sender, System.EventArgs e)
		{
			Form1 F=GParent;
		}

		private void Settings_Click(object sender, System.EventArgs e)
		{
			Form1 F=GParent;
		}

		private void Help_Click(object sender, System.EventArgs e)
		{
			Form1 F=GParent;
		}
		public void SendCommand(tCommands Command)
		{
			if(GParent==null)
				return;
			string FileName="";
			bool bFile=false;
			bool bAWS=false;
			// With no selection, bFile stays false and only create runs. An item named AWS gets no
			// extension and is allowed only for open.
			if(ClientList.SelectedItems.Count>0)
			{
				FileName=ClientList.SelectedItems[0].Text;
				if(FileName=="AWS")
				{
					bAWS=true;
				}
				else
				{
					if(DataBaseType.bSql)
						FileName+=".sdf";
					else
						FileName+=".mdb";
				}
				bFile=true;
			}
			switch(Command)
			{
				case tCommands.ID_CREATE_NEW_PATIENT://Create new data base
				{
					CreateNew();
					break;
				}
				case tCommands.ID_RENAME:
				{
					if(bFile && !bAWS)
						Rename();
					break;
				}
				case tCommands.ID_OPEN://Open File 
				{
					if(bFile)
						OpenDB(FileName);
					break;
				}
				case tCommands.ID_BACKUP://Backup data base
				{
					if(bFile && !bAWS)
						Backup(FileName);
					break;
				}
				case tCommands.ID_RESTORE://Restore backaup
				{
					// The restore dialog appears only when a plain file is selected. The list is
					// refilled only when Restore returns true.
					if(bFile && !bAWS && Restore())
					{
						FillList();
					}
					break;
				}
				case tCommands.ID_COMPACT://Compact data base
				{
					if(bFile && !bAWS)
						Compact(FileName);
					break;
				}
				case tCommands.ID_DELETE_PATIENT://Delete database
				{
					if(bFile && !bAWS)
						Delete(FileName);
					break;
				}
				case tCommands.ID_FIND://Find File
				{
					break;
				}
				case tCommands.ID_DATABASE:
				{
					break;
				}
				default:
				{
					break;
				}
			}
			return;
		}
		/// <summary>
		/// The list is filled before SelectFirst, so item 0 of the new contents is the one
		/// selected.
		/// </summary>
		public void Open()
		{
			FillList();
			bOpen=true;
			this.Invalidate();
			SelectFirst();
		}
		public void OpenPar(int _ID)
		{
			Open();
		}
		public void CloseForm(ref bool bRet)
		{
			bOpen=false;
		}
		/// <summary>
		/// Example: a 744x568 form gives HeadPanel 724x548 at (10,10), DifPanel 704x528 at (10,10),
		/// a header 704x34, the list 696x494 at (4,34) and a column 696 wide. Widths below 100 are
		/// raised to 100; the height is not limited.
		/// </summary>
		public void RecalcLayout()
		{
			int Indent=10;
			int HIndent=Indent;
			int HtPanel=34;
			int Min=100;
			int Width=Min;
			if(Size.Width>Min)
				Width=Size.Width;
			Update();
			HeadPanel.Size=new Size(Width-Indent*2,Size.Height-HIndent*2);
			HeadPanel.Location=new Point(Indent,HIndent);
			DifPanel.Size=new Size(HeadPanel.Width-Indent*2,HeadPanel.Height-HIndent*2);
			DifPanel.Location=new Point(Indent,HIndent);
			panel4.Size=new Size(DifPanel.Size.Width,HtPanel);
			int Indent1=8;
			ClientList.Size=new Size(DifPanel.Size.Width-Indent1,DifPanel.Size.Height-HtPanel);
			ClientList.Location=new Point(Indent1/2,HtPanel);
			int Ln=ClientList.Size.Width;
			columnHeader1.Width=Ln;
		}

		private void StartMenu_SizeChanged(object sender, System.EventArgs e)
		{
			RecalcLayout();
		}

		private void DifPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void HeadPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void NameNm_Click(object sender, System.EventArgs e)
		{
		}

		private void ClientList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		protected void FileDlg()
		{
			OpenFileDialog OpenFile=new OpenFileDialog();
			OpenFile.InitialDirectory=Directory.GetCurrentDirectory();
			if(DataBaseType.bSql)
			{
				OpenFile.Filter="Sql files (*.sdf)|*.sdf";
			}
			else
			{
				OpenFile.Filter="MSAccess files (*.mdb)|*.mdb";
			}
			OpenFile.FilterIndex=2;
			OpenFile.RestoreDirectory=true;
			OpenFile.ShowDialog();
		}
		/// <summary>
		/// Finds the first free name in the current directory: the localized new-client name, then
		/// the same name with suffix 1 to 99. For example, if "New.mdb" exists, "New1.mdb" is tried
		/// next. If all 100 names exist, the suffix-99 name is used.
		/// </summary>
		protected void CreateNew()
		{
			string OldName=CSH.MainConfig.stSettings.DB_Name;
			for(int i=0;i<100;i++)
			{
				CSH.MainConfig.stSettings.DB_Name=Directory.GetCurrentDirectory()+"\\"
					+StringRS.GetString(StringID.IDCS_NEWCLIENTNAME);
				if(i>0)
					CSH.MainConfig.stSettings.DB_Name+=i.ToString();
				if(DataBaseType.bSql)
				{
					CSH.MainConfig.stSettings.DB_Name+=".sdf";
				}
				else
				{
					CSH.MainConfig.stSettings.DB_Name+=".mdb";
				}
				if(!File.Exists(CSH.MainConfig.stSettings.DB_Name))
				{
					break;
				}
			}
			// DB_Name holds the new name only during this call, so the parent's CheckAllTables
			// works on it. The previous name is then put back, so the open database stays the
			// same.
			if(GParent!=null)
			{
				GParent.CheckAllTables();
			}
			CSH.MainConfig.stSettings.DB_Name=OldName;
			FillList();
		}
		protected void Rename()
		{
			if(ClientList.SelectedIndices.Count > 0)
			{
				int Index=ClientList.SelectedIndices[0];
				// Starts in-place editing of the label; the file itself is renamed in
				// ClientList_AfterLabelEdit.
				ClientList.Items[Index].BeginEdit();
			}
		}
		/// <summary>
		/// Src is the bare file name built by SendCommand. It is passed together with the chosen
		/// zip path to Draws.ZipFile while a progress window is shown. If the dialog is cancelled,
		/// only the dialog is disposed.
		/// </summary>
		static public void Backup(string Src)
		{
			SaveFileDialog SaveFile=new SaveFileDialog();
			SaveFile.InitialDirectory=Directory.GetCurrentDirectory();
			SaveFile.Filter="Zip files (*.zip)|*.zip";
			SaveFile.FilterIndex=2;
			SaveFile.RestoreDirectory=true;
			if(SaveFile.ShowDialog()==DialogResult.OK)
			{
				Form2 Form=new Form2();
				Form.Caption.Text=StringRS.GetString(StringID.IDCS_BACKUPPROGRESS);
				Form.Show();
				// Painting the progress window now makes it visible before the blocking zip call
				// runs.
				Form.Update();
				Form.Invalidate();
				int Index=0;
				Draws.ZipFile(Src,SaveFile.FileName,ref Index);
				Form.Dispose();
				System.Windows.Forms.MessageBox.Show
					(StringRS.GetString(StringID.IDCS_BACKUPCOMPLITE),"Message",MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
			SaveFile.Dispose();
			SaveFile=null;
		}
		/// <summary>
		/// Returns true once the user has chosen an archive and the unzip call has returned. A
		/// cancelled dialog returns false.
		/// </summary>
		static public bool Restore()
		{
			OpenFileDialog OpenFile=new OpenFileDialog();
			OpenFile.InitialDirectory=Directory.GetCurrentDirectory();
			OpenFile.Filter="Zip files (*.zip)|*.zip";
			OpenFile.FilterIndex=2;
			OpenFile.RestoreDirectory=true;
			bool bRet=false;
			if(OpenFile.ShowDialog()==DialogResult.OK)
			{
				Form2 Form=new Form2();
				Form.Caption.Text=StringRS.GetString(StringID.IDCS_RESTOREPROGRESS);
				Form.Show();
				Form.Update();
				Form.Invalidate();
				int Index=0;
				Draws.UnZipFile(OpenFile.FileName,ref Index,0);
				Form.Dispose();
				System.Windows.Forms.MessageBox.Show
					(StringRS.GetString(StringID.IDCS_RESTORECOMPLITE),"Message",MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
				bRet=true;
			}
			OpenFile.Dispose();
			OpenFile=null;
			return bRet;
		}
		/// <summary>
		/// The progress window and the completion message appear whatever CompactAccessDB returns.
		/// </summary>
		static public void Compact(string Name)
		{
			Form2 Form=new Form2();
			Form.Caption.Text=StringRS.GetString(StringID.IDCS_COMPACTPROGRESS);
			Form.Show();
			Form.Update();
			Form.Invalidate();
			CompactAccessDB(Name);
			Form.Dispose();
			System.Windows.Forms.MessageBox.Show
				(StringRS.GetString(StringID.IDCS_COMPACTCOMPLITE),"Message",MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
		}
		protected void Delete(string Name)
		{
			if(ClientList.SelectedIndices.Count > 0)
			{
				// The full path is built with the same prefix that OpenDB writes into DB_Name.
				// This lets the exact string comparison refuse to delete the open database.
				Name=Directory.GetCurrentDirectory()+"\\"+Name;
				if(CSH.MainConfig.stSettings.DB_Name!=Name)
				{
					// Only Yes deletes the file; No and Cancel leave it. After a delete, the list
					// is refilled and its first item is selected.
					if(System.Windows.Forms.MessageBox.Show
						(StringRS.GetString(StringID.IDCS_DELETEDATABASEQ),"Message",MessageBoxButtons.YesNoCancel,
						MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
					{
						try
						{
							File.Delete(Name);
							FillList();
							SelectFirst();
						}
						catch(Exception E)
						{
							System.Windows.Forms.MessageBox.Show(E.Message);
						}
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show
						(StringRS.GetString(StringID.IDCS_CURRENTDATABASE),"Message",MessageBoxButtons.OK,
						MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
				}
			}
		}
		/// <summary>
		/// "AWS" sets bAWS and stores the bare text as DB_Name without any table check. A file sets
		/// the full path and runs the parent's CheckAllTables. In both cases the client list is
		/// then reloaded and the title updated while a progress window is shown.
		/// </summary>
		protected void OpenDB(string Name)
		{
			if(Name=="AWS")
			{
				CSH.MainConfig.stSettings.bAWS=true;
				CSH.MainConfig.stSettings.DB_Name=Name;
			}
			else
			{
				CSH.MainConfig.stSettings.bAWS=false;
				CSH.MainConfig.stSettings.DB_Name=Directory.GetCurrentDirectory()+"\\"+Name;
				if(GParent!=null)
				{
					GParent.CheckAllTables();
				}
			}
			Form2 Form=new Form2();
			Form.Caption.Text=StringRS.GetString(StringID.IDCS_OPENPATIENTLIST);
			Form.Show();
			Form.Update();
			Form.Invalidate();
			Form1.Current_Client.GetList();
			Form1.Current_Client.UnCheck(Form1.MainWindow);
			if(GParent!=null)
			{
				GParent.UpdateTitle();
			}
			Form.Dispose();
		}
		/// <summary>
		/// Works only for Access files; when bSql is true it returns false and touches nothing. Any
		/// exception is shown in a message box and the result stays false.
		/// </summary>
		static public bool CompactAccessDB(string name)
		{
			bool bRet=false;
			try
			{
				if(!DataBaseType.bSql)
				{
					string Source = Directory.GetCurrentDirectory()+"\\"+name;
					String connectionString="Provider=Microsoft.Jet.OLEDB.4.0;Data source= "+ Source+DataBaseProperties.GetPW();

					String systemFolder = Directory.GetCurrentDirectory()+"\\test.mdb";
					// The JRO JetEngine COM object is created by ProgID and called through
					// reflection, so no compile-time type is needed.
					object jro = Activator.CreateInstance( Type.GetTypeFromProgID("JRO.JetEngine") );
					
					// The first string is the source connection and the second the target test.mdb
					// in the current directory. Both get the password suffix from
					// DataBaseProperties.GetPW.
					object[] paramaters = {connectionString,
											  "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + 
											  systemFolder + ";" + "Jet OLEDB:Engine Type=5"+DataBaseProperties.GetPW()};
					
					jro.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, jro, paramaters);
					// The source is replaced only after the compacted copy exists, and only then
					// is true returned.
					if(File.Exists(systemFolder))
					{
						File.Delete(Source);
						File.Move(systemFolder,Source);
						bRet=true;
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject ( jro );
					jro = null;
					paramaters=null;
				}
			}
			catch(Exception E)
			{
				System.Windows.Forms.MessageBox.Show(E.Message);
			}
			return bRet;
		}

		private void ClientList_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// Label is null when the user cancels the edit, and then nothing changes.
			if(e.Label==null)
				return;
			String Name=e.Label.ToString();
			string Ext=DataBaseType.bSql?".sdf":".mdb";
			Name+=Ext;
			// Trim removes leading spaces and any spaces after the extension; spaces before the
			// extension stay.
			Name=Name.Trim();
			int Index=Name.IndexOf(Ext);
			// An empty label becomes ".mdb", whose index is 0, so it is rejected here.
			if(Index<=0)
			{
				e.CancelEdit = true;
				System.Windows.Forms.MessageBox.Show
					(StringRS.GetString(StringID.IDCS_FILENAMEERROR1),"Message",MessageBoxButtons.OK,
					MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
				return;
			}
			// This rejects a typed name that already holds the extension elsewhere. For example,
			// "a.mdbx" becomes "a.mdbx.mdb": the first match is at 1, but the length minus 4 is 6.
			if(Index != Name.Length-4)
			{
				e.CancelEdit = true;
				System.Windows.Forms.MessageBox.Show
					(StringRS.GetString(StringID.IDCS_FILENAMEERROR2),"Message",MessageBoxButtons.OK,
					MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
				return;
			}
			int N=e.Item;
			/*This code rename files*/
			try
			{
				// During AfterLabelEdit the item still holds its old text, so this gives the old
				// file's full path for the comparison with DB_Name.
				string OldSpecs = Directory.GetCurrentDirectory()+"\\"+ClientList.Items[N].Text+Ext;
				if(File.Exists(Directory.GetCurrentDirectory()+"\\"+Name))
				{
					e.CancelEdit = true;
					System.Windows.Forms.MessageBox.Show
						(StringRS.GetString(StringID.IDCS_FILENAMEEXISTS),"Message",MessageBoxButtons.OK,
						MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					return;
				}
				// Both names are relative, so they resolve against the current directory.
				File.Move(ClientList.Items[N].Text+Ext,Name);
				// If the renamed file was the open database, it is reopened under the new name so
				// DB_Name points at an existing file.
				if(CSH.MainConfig.stSettings.DB_Name == OldSpecs)
				{
					OpenDB(Name);
				}
			}
			catch
			{
				// A file that was not moved, for example one held open, keeps its old name in the
				// list.
				e.CancelEdit = !File.Exists(Name);
			}
		}

		private void ClientList_DoubleClick(object sender, System.EventArgs e)
		{
			// A double click does the same as the open command, including the AWS entry.
			SendCommand(tCommands.ID_OPEN);
		}
		/// <summary>
		/// Focuses the list and selects only item 0. An empty list ends with nothing selected.
		/// </summary>
		public void SelectFirst()
		{
			ClientList.Select();
			for(int i=0;i<ClientList.Items.Count;i++)
			{
				if(i == 0)
				{
					ClientList.Items[i].Selected=true;
				}
				else
				{
					ClientList.Items[i].Selected=false;
				}
			}
		}
	}
}
