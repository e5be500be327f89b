/*
 * Each Open asks Form1.MainDataService for the clients of the key stored in the current user's
 * tClient.Tag, then lists their names. The labels that report the database as added show only if
 * that call succeeds. Back goes to the previous page through GParent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
	{
	/// <summary>
	/// Opened from UserList once the administrator's record is flagged for the remote database
	/// (AddAWS). Fetches the clients of the current administrator's access key through
	/// Form1.MainDataService, the same list CurrentClient reads when the remote database is open,
	/// and reports the database as added.
	/// </summary>
	public class GetRemoteDB : BaseForm
	{
		private MyPanel panel1;
		private Label label1;
		private Label label2;
		private Label label3;
		private ListBox ClientList;
		public Form1 GParent;
		private Label label13;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Filled by GetUsers through ref. Each item is read back as a ClientDB.stClient.
		/// </summary>
		private ArrayList Arr = new ArrayList();

		public GetRemoteDB()
		{
			InitializeComponent();

			label13.Text = StringRS.GetString(StringID.ID_ACCESS_KEY);
			label1.Text = StringRS.GetString(StringID.ID_YOUR_CLIENT_KEY);
			label2.Text = StringRS.GetString(StringID.ID_SUCCESS_KEY);
			label3.Text = StringRS.GetString(StringID.ID_DB_KEY);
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
			this.components = new System.ComponentModel.Container();
			this.panel1 = new MyPanel();
			this.ClientList = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(224)), ((byte)(224)));
			this.panel1.Controls.Add(this.ClientList);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Group = false;
			this.panel1.Header = false;
			this.panel1.Location = new System.Drawing.Point(16, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(744, 352);
			this.panel1.TabIndex = 2;
			// 
			// ClientList
			// 
			this.ClientList.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.ClientList.Location = new System.Drawing.Point(44, 140);
			this.ClientList.Name = "ClientList";
			this.ClientList.Size = new System.Drawing.Size(656, 190);
			this.ClientList.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(44, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(656, 30);
			this.label3.TabIndex = 2;
			this.label3.Text = "your databases. Its name - CFS database.";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(44, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(656, 30);
			this.label2.TabIndex = 1;
			this.label2.Text = "has been successfully added to the list of";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(44, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(656, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "Your client's CFS remote database";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = FontManager.CreateFont("Verdana", 21F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label13.ForeColor = System.Drawing.Color.White;
			this.label13.Location = new System.Drawing.Point(36, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(704, 40);
			this.label13.TabIndex = 27;
			this.label13.Text = "Access to Remote Client Database";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GetRemoteDB
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(67)), ((byte)(166)), ((byte)(183)));
			this.ClientSize = new System.Drawing.Size(776, 424);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label13);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "GetRemoteDB";
			this.Text = "Trainee";
			this.TopMost = true;
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The left panel offers only Back.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			switch (Command)
			{
				case tCommands.ID_GO_BACK:
				{
					// Back does nothing until the owner sets GParent.
					if (GParent != null) GParent.SetPreviousPage();
					break;
				}
			}
		}

		/// <summary>
		/// Lists the clients the service returns for the current administrator's key. The message
		/// that the database was added shows only when the service answered.
		/// </summary>
		public void Open()
		{
			// The wait cursor covers only the service call, which runs on the UI thread.
			Cursor.Current = Cursors.WaitCursor;
			bool bOk = Form1.MainDataService.GetUsers(Form1.Current_User.tClient.Tag, ref Arr);
			Cursor.Current = Cursors.Default;
			// The list box is rebuilt from whatever Arr holds after the call, whether the call
			// succeeded or not.
			ClientList.Items.Clear();
			for (int i = 0; i < Arr.Count; i++)
			{
				ClientList.Items.Add(((ClientDB.stClient)Arr[i]).GetName());
			}
			// On failure only the three success lines are hidden. The list and the header stay
			// visible.
			label1.Visible = bOk;
			label2.Visible = bOk;
			label3.Visible = bOk;
			Invalidate();
		}

		public void OpenPar(int ID)
		{
			// ID is ignored, and every open fetches the list again.
			Open();
		}

		public void CloseForm(ref bool bRet)
		{
		}
	}
}
