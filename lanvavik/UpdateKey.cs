/*
 * Form for editing the key text kept in the Tag of one UserDB record. OpenPar loads the record
 * into the text box. SendCommand with ID_SAVE writes the edited Tag back through Save and then
 * returns to GParent's previous page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
	{
	public class UpdateKey : BaseForm
	{
	    private PictureBox Texture;
		private MyPanel panel1;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private TextBox FirstName;
        public Form1 GParent;
        private Label label13;
        private ImageList CommandIm;
		private System.ComponentModel.IContainer components;
        private Label label14;
        private int ID;

        private UserDB.stUser tClient = new UserDB.stUser(0);
	    public UpdateKey()
	    {
	    InitializeComponent();

	    // Replaces the designer's English texts, so it must run after InitializeComponent has
	    // created the labels.
	    label13.Text = StringRS.GetString(StringID.IDS_UPDATE_KEY_TO_REMOTE);
	    label14.Text = StringRS.GetString(StringID.IDS_SELECT_ONE_OF_THE_DATABASES);

	    label4.Text = StringRS.GetString(StringID.IDS_UPDATE_KEY_TO_REMOTE_DESC3);
	    label3.Text = StringRS.GetString(StringID.IDS_UPDATE_KEY_TO_REMOTE_DESC2);
	    label2.Text = StringRS.GetString(StringID.IDS_UPDATE_KEY_TO_REMOTE_DESC1);
	    label1.Text = StringRS.GetString(StringID.IDS_KEY);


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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UpdateKey));
            this.Texture = new System.Windows.Forms.PictureBox();
            this.panel1 = new MyPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.FirstName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.CommandIm = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Texture
            // 
            this.Texture.Image = ((System.Drawing.Image)(resources.GetObject("Texture.Image")));
            this.Texture.Location = new System.Drawing.Point(676, 16);
            this.Texture.Name = "Texture";
            this.Texture.Size = new System.Drawing.Size(160, 24);
            this.Texture.TabIndex = 1;
            this.Texture.TabStop = false;
            this.Texture.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(224)), ((byte)(224)));
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.FirstName);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.Texture);
            this.panel1.Group = false;
            this.panel1.Header = false;
            this.panel1.Location = new System.Drawing.Point(16, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(744, 352);
            this.panel1.TabIndex = 2;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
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
            // FirstName
            // 
            this.FirstName.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.FirstName.Location = new System.Drawing.Point(336, 20);
            this.FirstName.Name = "FirstName";
            this.FirstName.Size = new System.Drawing.Size(272, 27);
            this.FirstName.TabIndex = 4;
            this.FirstName.Text = "";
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
            this.label4.Text = "Print key Cards and give them to your clients. They should enter this key in thei" +
                "r home training systems to allow your access to their data data  in remote datab" +
                "ase.";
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
            this.label3.Text = "If you reinstall the software enter the key manually using the \"Update Key\" comman" +
                "d.";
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
            this.label1.Text = "Enter your access key:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Click += new System.EventHandler(this.label1_Click);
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
            this.label13.Text = "Update Access Key to Remote Client Database";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommandIm
            // 
            this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.CommandIm.ImageSize = new System.Drawing.Size(16, 16);
            this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
            this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // UpdateKey
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(67)), ((byte)(166)), ((byte)(183)));
            this.ClientSize = new System.Drawing.Size(776, 424);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label13);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UpdateKey";
            this.Text = "Trainee";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Trainee_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	private void Trainee_Load(object sender, System.EventArgs e)
		{
		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// All three handled commands leave the page when GParent is set, and only ID_SAVE saves
		/// first. Other commands are ignored.
		/// </summary>
		public void SendCommand (tCommands Command)
		{
			switch (Command)
				{
				case tCommands.ID_SAVE:
					{
					Save();
					if (GParent != null) GParent.SetPreviousPage();
					break;
					}
				case tCommands.ID_DISCARD:
						{
						if (GParent != null) GParent.SetPreviousPage();
						break;
						}
				case tCommands.ID_GO_BACK:
					{
					if (GParent != null) GParent.SetPreviousPage();
					break;
					}
				}
		}

		public void Open ()
		{
			Invalidate();
		}

	    public void OpenPar(int _ID)
	    {
	    ID = _ID;
	    UserDB MyDataBase = new UserDB();

	    // If the record is not found, tClient and the text box keep their previous contents.
	    if (MyDataBase.GetRecord(ID, ref tClient))
		    {
		    FirstName.Text = tClient.Tag;
		    }
	    Invalidate();
	    }

	    /// <summary>
	    /// Writes back the whole tClient record as last loaded, with only Tag replaced. Without an
	    /// earlier OpenPar it is the default stUser(0).
	    /// </summary>
	    public void Save ()
	    {
	    UserDB MyDataBase = new UserDB();

	    tClient.Tag = FirstName.Text;

	    MyDataBase.UpdateRecord(ref tClient);

	    Form1.Current_User.UpdateCurrentClient();
	    }

	    private void label1_Click(object sender, EventArgs e)
	    {

	    }
	}
}
