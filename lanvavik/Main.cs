using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
	{
	/// <summary>
	/// Start (splash) page, the first page of the main window. Form1 builds it in its constructor
	/// and opens it; Open runs the start-up checks of the databases and then goes on to the login
	/// page.
	/// </summary>
	public class Main : BaseForm
	{
		private MyPanel panel1;
		private Label label13;
		public Form1 GParent;
		private System.ComponentModel.IContainer components;

		public Main()
		{
			InitializeComponent();

			label13.Text = StringRS.GetString(StringID.ID_STRING1);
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
			this.label13 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(224)), ((byte)(224)));
			this.panel1.Controls.Add(this.label13);
			this.panel1.Group = false;
			this.panel1.Header = false;
			this.panel1.Location = new System.Drawing.Point(16, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(744, 352);
			this.panel1.TabIndex = 2;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = FontManager.CreateFont("Verdana", 21F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label13.ForeColor = System.Drawing.Color.Black;
			this.label13.Location = new System.Drawing.Point(36, 150);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(672, 40);
			this.label13.TabIndex = 27;
			this.label13.Text = "Heart Tracker";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Main
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(67)), ((byte)(166)), ((byte)(183)));
			this.ClientSize = new System.Drawing.Size(776, 424);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Main";
			this.Text = "Main";
			this.TopMost = true;
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The start page has no commands of its own; Form1 handles Exit itself.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
		}

		/// <summary>
		/// Checks (and creates) the tables, reads the languages and the configuration, upgrades an
		/// old database, loads the administrators and clients for the login list, and then opens
		/// the login page with going back disabled.
		/// </summary>
		public void Open()
		{
			Invalidate();
			Update();
			if (GParent == null)
				return;
			GParent.CheckAllTables();
			Form1.UpdateDatabase();
			Form1.Current_User.GetList();
			Form1.Current_Client.GetList();
			Form1.bNoGoBack = true;
			GParent.SetPage(tScreen.SWITCHCLIENT_PAGE);
		}

		public void OpenPar(int ID)
		{
			Open();
		}

		public void CloseForm(ref bool bRet)
		{
		}
	}
}
