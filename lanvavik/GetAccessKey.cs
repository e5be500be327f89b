/*
 * Shows the key kept in Form1.MainDataService.Tag in a read-only box, with localized instructions.
 * Form1 drives the page through Open or OpenPar to fill the key, SendCommand for Back, and
 * CloseForm when the page is left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
	{
	/// <summary>
	/// Shows the access key to the remote client database that UserList has just retrieved through
	/// Form1.MainDataService (GetTag stores it in the administrator's record and in
	/// MainDataService.Tag before this page opens).
	/// </summary>
	public class GetAccessKey : BaseForm
	{
		private MyPanel panel1;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private TextBox Key;
		/// <summary>
		/// Must be set by the owner. Back does nothing while it is null.
		/// </summary>
		public Form1 GParent;
		private Label label13;
		private System.ComponentModel.IContainer components;
		private Label label14;

		public GetAccessKey()
		{
			InitializeComponent();

			label13.Text = StringRS.GetString(StringID.ID_ACCESS_KEY);
			label14.Text = StringRS.GetString(StringID.ID_USE_KEY);

			label4.Text = StringRS.GetString(StringID.ID_PRINT_KEY_CARD);
			label3.Text = StringRS.GetString(StringID.ID_REINSTALL_KEY);
			label2.Text = StringRS.GetString(StringID.ID_SAVE_KEY);
			label1.Text = StringRS.GetString(StringID.ID_YOUR_KEY);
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
			this.label14 = new System.Windows.Forms.Label();
			this.Key = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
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
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.Key);
			this.panel1.Controls.Add(this.label4);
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
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label14.ForeColor = System.Drawing.Color.Black;
			this.label14.Location = new System.Drawing.Point(44, 263);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(656, 50);
			this.label14.TabIndex = 27;
			this.label14.Text = "Use the \"Get Remote Database\" command to add database to the list of databases.";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Key
			// 
			this.Key.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.Key.Location = new System.Drawing.Point(336, 20);
			this.Key.Name = "Key";
			this.Key.ReadOnly = true;
			this.Key.Size = new System.Drawing.Size(272, 27);
			this.Key.TabIndex = 4;
			this.Key.Text = "";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(44, 176);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(656, 67);
			this.label4.TabIndex = 3;
			this.label4.Text = "Print key Cards and give them to your clients.";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(44, 106);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(656, 50);
			this.label3.TabIndex = 2;
			this.label3.Text = "If you reinstall the software enter the key manually using the \"Update Key\" command.";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = FontManager.CreateFont("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(44, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(478, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Please save the key in a safe place.";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(68, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(260, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Your access key is:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			// GetAccessKey
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(67)), ((byte)(166)), ((byte)(183)));
			this.ClientSize = new System.Drawing.Size(776, 424);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label13);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "GetAccessKey";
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
					if (GParent != null) GParent.SetPreviousPage();
					break;
				}
			}
		}

		public void Open()
		{
			// Read on every Open, so reopening the page shows whatever Tag holds at that moment.
			Key.Text = Form1.MainDataService.Tag;
			Invalidate();
		}

		public void OpenPar(int ID)
		{
			// ID is ignored; the page has one content.
			Open();
		}

		/// <summary>
		/// Leaves bRet as it is, so nothing here blocks leaving the page.
		/// </summary>
		public void CloseForm(ref bool bRet)
		{
		}
	}
}
