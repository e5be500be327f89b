/*
 * Shows and edits one client record: name, birth date, gender, address, contact details, a comment
 * and a login user ID and password. A host form starts it with Open for a new record (ID 0) or
 * OpenPar to load an existing one through Get, then drives it with SendCommand. On ID_SAVE, Save
 * (new) or Edit (existing) checks the first name, birth date and CheckPW, copies the controls into
 * the shared tClient buffer, writes it through ClientDB and returns GParent to its previous page.
 * Every input's change handler calls ChangedData, and SaveAfterCheck routes to the same Save or
 * Edit split.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	public class Trainee : BaseForm
	{
		private System.Windows.Forms.PictureBox Texture;
		private MyPanel panel1;
		private MyLabel label1;
		private System.Windows.Forms.TextBox FirstName;
		private MyLabel label2;
		private System.Windows.Forms.TextBox LastName;
		private MyLabel label3;
		private System.Windows.Forms.TextBox Nickname;
		private MyLabel label4;
		private MyLabel label5;
		private System.Windows.Forms.RadioButton Male;
		private System.Windows.Forms.RadioButton Female;
		private MyLabel label6;
		private System.Windows.Forms.TextBox Street;
		private MyLabel label7;
		private System.Windows.Forms.TextBox City;
		private MyLabel label8;
		private System.Windows.Forms.TextBox State;
		private MyLabel label9;
		private System.Windows.Forms.TextBox Zip;
		private System.Windows.Forms.TextBox Phone;
		private MyLabel label10;
		private System.Windows.Forms.TextBox Email;
		private MyLabel label11;
		private System.Windows.Forms.TextBox Comment;
		private MyLabel label12;
		/// <summary>
		/// Host form that receives navigation calls after saving or cancelling; when null, Save,
		/// Edit and Cancel still run but skip navigation.
		/// </summary>
		public Form1 GParent;
		private MyLabel label13;
		private System.Windows.Forms.ImageList CommandIm;


		/// <summary>
		/// Record buffer shared by Get, Save, Edit and CheckPW. Get fills it from the database, and
		/// Save or Edit overwrite its fields from the controls before writing. When editing,
		/// CheckPW compares PW.Text with the stored password still held here.
		/// </summary>
		ClientDB.stClient tClient = new ClientDB.stClient(0);
		private System.Windows.Forms.TextBox UserID;
		private MyLabel label14;
		private System.Windows.Forms.TextBox PW;
		private MyLabel PWNM;
		private System.Windows.Forms.TextBox PWNew;
		private MyLabel label15;
		private System.Windows.Forms.TextBox PWNewReenter;
		private MyLabel label16;
		/// <summary>
		/// 0 means a new record and any other value is the key of the loaded record. It chooses
		/// Save or Edit, the password rule in CheckPW and whether Clear resets the login fields.
		/// </summary>
		int ID;
		private System.Windows.Forms.DateTimePicker DOB_DTP;
		private System.Windows.Forms.TextBox SendEmail;
		private MyLabel label17;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// When false, CheckPW returns true without checking anything; the code shown only ever
		/// sets it to true.
		/// </summary>
		bool bCheckPW;
		public Trainee()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runtime label texts come from string resources and replace the texts set in
			// InitializeComponent.
			label17.Text = StringRS.GetString(StringID.IDS_MAIL_TO_DOCTOR)+":";

			label13.Text = StringRS.GetString(StringID.IDS_CONTACT_INFORMATION);
			label12.Text = StringRS.GetString(StringID.IDS_COMMENT);
			label11.Text = StringRS.GetString(StringID.IDS_EMAIL);
			label10.Text = StringRS.GetString(StringID.IDS_HOME_PONE);
			label9.Text = StringRS.GetString(StringID.IDS_ZIP_CODE);
			label8.Text = StringRS.GetString(StringID.IDS_STATE);
			label7.Text = StringRS.GetString(StringID.IDS_CITY);
			label6.Text = StringRS.GetString(StringID.IDS_STREET_ADDRESS);
			label5.Text = StringRS.GetString(StringID.IDS_GENDER);
			
			label3.Text = StringRS.GetString(StringID.IDS_NICANAME);
			label2.Text = StringRS.GetString(StringID.IDS_LASTNAME);

			label15.Text = StringRS.GetString(StringID.IDS_NEW_PASSWORD);
			label16.Text = StringRS.GetString(StringID.IDS_REPEAT_NEW_PASSWORD);

			Female.Text = StringRS.GetString(StringID.IDS_FEMALE);
			Male.Text = StringRS.GetString(StringID.IDS_MALE);

			// Required fields (user ID, current password, first name, birth date) get a "*" before
			// their resource text.
			label14.Text = "*";
			label14.Text += StringRS.GetString(StringID.IDS_USER_ID);

			PWNM.Text = "*";
			PWNM.Text += StringRS.GetString(StringID.IDS_CURRENT_PW);

			label1.Text = "*";
			label1.Text += StringRS.GetString(StringID.IDS_FIRSTNAME);

			label4.Text = "*";
			label4.Text += StringRS.GetString(StringID.IDS_BIRTHDATE);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Trainee));
			this.Texture = new System.Windows.Forms.PictureBox();
			this.panel1 = new MyPanel();
			this.SendEmail = new System.Windows.Forms.TextBox();
			this.label17 = new MyLabel();
			this.CommandIm = new System.Windows.Forms.ImageList(this.components);
			this.PWNewReenter = new System.Windows.Forms.TextBox();
			this.label16 = new MyLabel();
			this.PWNew = new System.Windows.Forms.TextBox();
			this.label15 = new MyLabel();
			this.PW = new System.Windows.Forms.TextBox();
			this.PWNM = new MyLabel();
			this.UserID = new System.Windows.Forms.TextBox();
			this.label14 = new MyLabel();
			this.Comment = new System.Windows.Forms.TextBox();
			this.label12 = new MyLabel();
			this.Email = new System.Windows.Forms.TextBox();
			this.label11 = new MyLabel();
			this.Phone = new System.Windows.Forms.TextBox();
			this.label10 = new MyLabel();
			this.Zip = new System.Windows.Forms.TextBox();
			this.label9 = new MyLabel();
			this.State = new System.Windows.Forms.TextBox();
			this.label8 = new MyLabel();
			this.City = new System.Windows.Forms.TextBox();
			this.label7 = new MyLabel();
			this.Street = new System.Windows.Forms.TextBox();
			this.label6 = new MyLabel();
			this.Female = new System.Windows.Forms.RadioButton();
			this.Male = new System.Windows.Forms.RadioButton();
			this.label5 = new MyLabel();
			this.Nickname = new System.Windows.Forms.TextBox();
			this.LastName = new System.Windows.Forms.TextBox();
			this.FirstName = new System.Windows.Forms.TextBox();
			this.label4 = new MyLabel();
			this.label3 = new MyLabel();
			this.label2 = new MyLabel();
			this.label1 = new MyLabel();
			this.DOB_DTP = new System.Windows.Forms.DateTimePicker();
			this.label13 = new MyLabel();
			((System.ComponentModel.ISupportInitialize)(this.Texture)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Texture
			// 
			this.Texture.Image = ((System.Drawing.Image)(resources.GetObject("Texture.Image")));
			this.Texture.Location = new System.Drawing.Point(584, 16);
			this.Texture.Name = "Texture";
			this.Texture.Size = new System.Drawing.Size(160, 24);
			this.Texture.TabIndex = 1;
			this.Texture.TabStop = false;
			this.Texture.Visible = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((byte)(113)), ((byte)(202)), ((byte)(214)));
			this.panel1.Controls.Add(this.SendEmail);
			this.panel1.Controls.Add(this.label17);
			this.panel1.Controls.Add(this.PWNewReenter);
			this.panel1.Controls.Add(this.label16);
			this.panel1.Controls.Add(this.PWNew);
			this.panel1.Controls.Add(this.label15);
			this.panel1.Controls.Add(this.PW);
			this.panel1.Controls.Add(this.PWNM);
			this.panel1.Controls.Add(this.UserID);
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.Comment);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.Email);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.Phone);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.Zip);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.State);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.City);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.Street);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.Female);
			this.panel1.Controls.Add(this.Male);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.Nickname);
			this.panel1.Controls.Add(this.LastName);
			this.panel1.Controls.Add(this.FirstName);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.DOB_DTP);
			this.panel1.Group = false;
			this.panel1.Header = false;
			this.panel1.Location = new System.Drawing.Point(16, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(744, 544);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// SendEmail
			// 
			this.SendEmail.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.SendEmail.Location = new System.Drawing.Point(276, 315);
			this.SendEmail.Name = "SendEmail";
			this.SendEmail.Size = new System.Drawing.Size(434, 25);
			this.SendEmail.TabIndex = 34;
			this.SendEmail.Text = "";
			this.SendEmail.TextChanged += new System.EventHandler(this.SendEmail_TextChanged);
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.DefaultPaint = true;
			this.label17.Fill_Color = System.Drawing.Color.LightGray;
			this.label17.FillClientRectangle = true;
			this.label17.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label17.ForeColor = System.Drawing.Color.Black;
			this.label17.ImageList = this.CommandIm;
			this.label17.Location = new System.Drawing.Point(6, 316);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(260, 23);
			this.label17.TabIndex = 35;
			this.label17.Text = "E-mail:";
			this.label17.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label17.Click += new System.EventHandler(this.label17_Click);
			// 
			// CommandIm
			// 
			this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
			this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
			this.CommandIm.Images.SetKeyName(0, "");
			this.CommandIm.Images.SetKeyName(1, "");
			this.CommandIm.Images.SetKeyName(2, "");
			// 
			// PWNewReenter
			// 
			this.PWNewReenter.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.PWNewReenter.Location = new System.Drawing.Point(276, 509);
			this.PWNewReenter.Name = "PWNewReenter";
			this.PWNewReenter.PasswordChar = '*';
			this.PWNewReenter.Size = new System.Drawing.Size(236, 25);
			this.PWNewReenter.TabIndex = 16;
			this.PWNewReenter.Text = "";
			this.PWNewReenter.TextChanged += new System.EventHandler(this.PWNewReenter_TextChanged);
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.DefaultPaint = true;
			this.label16.Fill_Color = System.Drawing.Color.LightGray;
			this.label16.FillClientRectangle = true;
			this.label16.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label16.ForeColor = System.Drawing.Color.Black;
			this.label16.ImageList = this.CommandIm;
			this.label16.Location = new System.Drawing.Point(6, 510);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(260, 23);
			this.label16.TabIndex = 33;
			this.label16.Text = "Re-enter New Password:";
			this.label16.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label16.Click += new System.EventHandler(this.label16_Click);
			// 
			// PWNew
			// 
			this.PWNew.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.PWNew.Location = new System.Drawing.Point(276, 481);
			this.PWNew.Name = "PWNew";
			this.PWNew.PasswordChar = '*';
			this.PWNew.Size = new System.Drawing.Size(236, 25);
			this.PWNew.TabIndex = 15;
			this.PWNew.Text = "";
			this.PWNew.TextChanged += new System.EventHandler(this.PWNew_TextChanged);
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.DefaultPaint = true;
			this.label15.Fill_Color = System.Drawing.Color.LightGray;
			this.label15.FillClientRectangle = true;
			this.label15.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label15.ForeColor = System.Drawing.Color.Black;
			this.label15.ImageList = this.CommandIm;
			this.label15.Location = new System.Drawing.Point(6, 482);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(260, 23);
			this.label15.TabIndex = 31;
			this.label15.Text = "New Password:";
			this.label15.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PW
			// 
			this.PW.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.PW.Location = new System.Drawing.Point(276, 453);
			this.PW.Name = "PW";
			this.PW.PasswordChar = '*';
			this.PW.Size = new System.Drawing.Size(236, 25);
			this.PW.TabIndex = 14;
			this.PW.Text = "";
			this.PW.TextChanged += new System.EventHandler(this.PW_TextChanged);
			// 
			// PWNM
			// 
			this.PWNM.BackColor = System.Drawing.Color.Transparent;
			this.PWNM.DefaultPaint = true;
			this.PWNM.Fill_Color = System.Drawing.Color.LightGray;
			this.PWNM.FillClientRectangle = true;
			this.PWNM.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.PWNM.ForeColor = System.Drawing.Color.Black;
			this.PWNM.ImageList = this.CommandIm;
			this.PWNM.Location = new System.Drawing.Point(6, 454);
			this.PWNM.Name = "PWNM";
			this.PWNM.Size = new System.Drawing.Size(260, 23);
			this.PWNM.TabIndex = 29;
			this.PWNM.Text = "*Current Password:";
			this.PWNM.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.PWNM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PWNM.Click += new System.EventHandler(this.PWNM_Click);
			// 
			// UserID
			// 
			this.UserID.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.UserID.Location = new System.Drawing.Point(276, 425);
			this.UserID.Name = "UserID";
			this.UserID.Size = new System.Drawing.Size(236, 25);
			this.UserID.TabIndex = 13;
			this.UserID.Text = "";
			this.UserID.TextChanged += new System.EventHandler(this.UserID_TextChanged);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.DefaultPaint = true;
			this.label14.Fill_Color = System.Drawing.Color.LightGray;
			this.label14.FillClientRectangle = true;
			this.label14.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label14.ForeColor = System.Drawing.Color.Black;
			this.label14.ImageList = this.CommandIm;
			this.label14.Location = new System.Drawing.Point(6, 426);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(260, 23);
			this.label14.TabIndex = 27;
			this.label14.Text = "*User ID:";
			this.label14.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Comment
			// 
			this.Comment.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Comment.Location = new System.Drawing.Point(276, 344);
			this.Comment.Multiline = true;
			this.Comment.Name = "Comment";
			this.Comment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.Comment.Size = new System.Drawing.Size(434, 78);
			this.Comment.TabIndex = 12;
			this.Comment.Text = "";
			this.Comment.TextChanged += new System.EventHandler(this.Comment_TextChanged);
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.DefaultPaint = true;
			this.label12.Fill_Color = System.Drawing.Color.LightGray;
			this.label12.FillClientRectangle = true;
			this.label12.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.ImageList = this.CommandIm;
			this.label12.Location = new System.Drawing.Point(6, 344);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(260, 23);
			this.label12.TabIndex = 25;
			this.label12.Text = "Comment:";
			this.label12.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Email
			// 
			this.Email.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Email.Location = new System.Drawing.Point(276, 286);
			this.Email.Name = "Email";
			this.Email.Size = new System.Drawing.Size(434, 25);
			this.Email.TabIndex = 11;
			this.Email.Text = "";
			this.Email.TextChanged += new System.EventHandler(this.Email_TextChanged);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.DefaultPaint = true;
			this.label11.Fill_Color = System.Drawing.Color.LightGray;
			this.label11.FillClientRectangle = true;
			this.label11.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.ImageList = this.CommandIm;
			this.label11.Location = new System.Drawing.Point(6, 287);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(260, 23);
			this.label11.TabIndex = 23;
			this.label11.Text = "E-mail:";
			this.label11.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label11.Click += new System.EventHandler(this.label11_Click);
			// 
			// Phone
			// 
			this.Phone.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Phone.Location = new System.Drawing.Point(276, 258);
			this.Phone.Name = "Phone";
			this.Phone.Size = new System.Drawing.Size(434, 25);
			this.Phone.TabIndex = 10;
			this.Phone.Text = "";
			this.Phone.TextChanged += new System.EventHandler(this.Phone_TextChanged);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.DefaultPaint = true;
			this.label10.Fill_Color = System.Drawing.Color.LightGray;
			this.label10.FillClientRectangle = true;
			this.label10.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.ImageList = this.CommandIm;
			this.label10.Location = new System.Drawing.Point(6, 259);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(260, 23);
			this.label10.TabIndex = 21;
			this.label10.Text = "Phone:";
			this.label10.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Zip
			// 
			this.Zip.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Zip.Location = new System.Drawing.Point(276, 230);
			this.Zip.Name = "Zip";
			this.Zip.Size = new System.Drawing.Size(224, 25);
			this.Zip.TabIndex = 9;
			this.Zip.Text = "";
			this.Zip.TextChanged += new System.EventHandler(this.Zip_TextChanged);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.DefaultPaint = true;
			this.label9.Fill_Color = System.Drawing.Color.LightGray;
			this.label9.FillClientRectangle = true;
			this.label9.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.ImageList = this.CommandIm;
			this.label9.Location = new System.Drawing.Point(6, 231);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(260, 23);
			this.label9.TabIndex = 19;
			this.label9.Text = "Zip Code:";
			this.label9.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// State
			// 
			this.State.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.State.Location = new System.Drawing.Point(276, 202);
			this.State.MaxLength = 2;
			this.State.Name = "State";
			this.State.Size = new System.Drawing.Size(224, 25);
			this.State.TabIndex = 8;
			this.State.Text = "";
			this.State.TextChanged += new System.EventHandler(this.State_TextChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.DefaultPaint = true;
			this.label8.Fill_Color = System.Drawing.Color.LightGray;
			this.label8.FillClientRectangle = true;
			this.label8.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.ImageList = this.CommandIm;
			this.label8.Location = new System.Drawing.Point(6, 203);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(260, 23);
			this.label8.TabIndex = 17;
			this.label8.Text = "State:";
			this.label8.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// City
			// 
			this.City.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.City.Location = new System.Drawing.Point(276, 174);
			this.City.Name = "City";
			this.City.Size = new System.Drawing.Size(222, 25);
			this.City.TabIndex = 7;
			this.City.Text = "";
			this.City.TextChanged += new System.EventHandler(this.City_TextChanged);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.DefaultPaint = true;
			this.label7.Fill_Color = System.Drawing.Color.LightGray;
			this.label7.FillClientRectangle = true;
			this.label7.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.ImageList = this.CommandIm;
			this.label7.Location = new System.Drawing.Point(6, 175);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(260, 23);
			this.label7.TabIndex = 15;
			this.label7.Text = "City:";
			this.label7.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Street
			// 
			this.Street.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Street.Location = new System.Drawing.Point(276, 146);
			this.Street.Name = "Street";
			this.Street.Size = new System.Drawing.Size(434, 25);
			this.Street.TabIndex = 6;
			this.Street.Text = "";
			this.Street.TextChanged += new System.EventHandler(this.Street_TextChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.DefaultPaint = true;
			this.label6.Fill_Color = System.Drawing.Color.LightGray;
			this.label6.FillClientRectangle = true;
			this.label6.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.ImageList = this.CommandIm;
			this.label6.Location = new System.Drawing.Point(6, 147);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(260, 23);
			this.label6.TabIndex = 13;
			this.label6.Text = "Street Address:";
			this.label6.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Female
			// 
			this.Female.BackColor = System.Drawing.Color.Transparent;
			this.Female.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Female.ForeColor = System.Drawing.Color.Black;
			this.Female.Location = new System.Drawing.Point(434, 120);
			this.Female.Name = "Female";
			this.Female.Size = new System.Drawing.Size(160, 24);
			this.Female.TabIndex = 5;
			this.Female.Text = "Female";
			this.Female.UseVisualStyleBackColor = false;
			this.Female.CheckedChanged += new System.EventHandler(this.Female_CheckedChanged);
			// 
			// Male
			// 
			this.Male.BackColor = System.Drawing.Color.Transparent;
			this.Male.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Male.ForeColor = System.Drawing.Color.Black;
			this.Male.Location = new System.Drawing.Point(276, 120);
			this.Male.Name = "Male";
			this.Male.Size = new System.Drawing.Size(118, 24);
			this.Male.TabIndex = 4;
			this.Male.Text = "Male";
			this.Male.UseVisualStyleBackColor = false;
			this.Male.CheckedChanged += new System.EventHandler(this.Male_CheckedChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.DefaultPaint = true;
			this.label5.Fill_Color = System.Drawing.Color.LightGray;
			this.label5.FillClientRectangle = true;
			this.label5.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.ImageList = this.CommandIm;
			this.label5.Location = new System.Drawing.Point(6, 121);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(260, 23);
			this.label5.TabIndex = 10;
			this.label5.Text = "Gender:";
			this.label5.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Nickname
			// 
			this.Nickname.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Nickname.Location = new System.Drawing.Point(276, 65);
			this.Nickname.Name = "Nickname";
			this.Nickname.Size = new System.Drawing.Size(434, 25);
			this.Nickname.TabIndex = 2;
			this.Nickname.Text = "";
			this.Nickname.TextChanged += new System.EventHandler(this.Nickname_TextChanged);
			// 
			// LastName
			// 
			this.LastName.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.LastName.Location = new System.Drawing.Point(276, 37);
			this.LastName.Name = "LastName";
			this.LastName.Size = new System.Drawing.Size(434, 25);
			this.LastName.TabIndex = 1;
			this.LastName.Text = "";
			this.LastName.TextChanged += new System.EventHandler(this.LastName_TextChanged);
			// 
			// FirstName
			// 
			this.FirstName.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.FirstName.Location = new System.Drawing.Point(276, 9);
			this.FirstName.Name = "FirstName";
			this.FirstName.Size = new System.Drawing.Size(434, 25);
			this.FirstName.TabIndex = 0;
			this.FirstName.Text = "";
			this.FirstName.TextChanged += new System.EventHandler(this.FirstName_TextChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.DefaultPaint = true;
			this.label4.Fill_Color = System.Drawing.Color.LightGray;
			this.label4.FillClientRectangle = true;
			this.label4.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.ImageList = this.CommandIm;
			this.label4.Location = new System.Drawing.Point(6, 94);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(260, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "Date of Birth:";
			this.label4.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.DefaultPaint = true;
			this.label3.Fill_Color = System.Drawing.Color.LightGray;
			this.label3.FillClientRectangle = true;
			this.label3.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.ImageList = this.CommandIm;
			this.label3.Location = new System.Drawing.Point(6, 66);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(260, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "Nickname:";
			this.label3.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.DefaultPaint = true;
			this.label2.Fill_Color = System.Drawing.Color.LightGray;
			this.label2.FillClientRectangle = true;
			this.label2.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.ImageList = this.CommandIm;
			this.label2.Location = new System.Drawing.Point(6, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(260, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Last Name:";
			this.label2.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.DefaultPaint = true;
			this.label1.Fill_Color = System.Drawing.Color.LightGray;
			this.label1.FillClientRectangle = true;
			this.label1.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.ImageList = this.CommandIm;
			this.label1.Location = new System.Drawing.Point(6, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(260, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "*First Name:";
			this.label1.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// DOB_DTP
			// 
			this.DOB_DTP.CalendarFont = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.DOB_DTP.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.DOB_DTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DOB_DTP.Location = new System.Drawing.Point(276, 93);
			this.DOB_DTP.Name = "DOB_DTP";
			this.DOB_DTP.Size = new System.Drawing.Size(144, 25);
			this.DOB_DTP.TabIndex = 3;
			this.DOB_DTP.ValueChanged += new System.EventHandler(this.DOB_DTP_ValueChanged);
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.DefaultPaint = true;
			this.label13.Fill_Color = System.Drawing.Color.LightGray;
			this.label13.FillClientRectangle = false;
			this.label13.Font = new System.Drawing.Font("Verdana", 21F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label13.ForeColor = System.Drawing.Color.White;
			this.label13.Location = new System.Drawing.Point(16, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(424, 40);
			this.label13.TabIndex = 27;
			this.label13.Text = "Edit Client Information";
			this.label13.Text_Color = System.Drawing.Color.FromArgb(((byte)(71)), ((byte)(102)), ((byte)(142)));
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Trainee
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.AutoScrollMargin = new System.Drawing.Size(0, 200);
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(109)), ((byte)(162)), ((byte)(207)));
			this.ClientSize = new System.Drawing.Size(776, 600);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.Texture);
			this.Controls.Add(this.label13);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Trainee";
			this.Text = "Trainee";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Trainee_Load);
			((System.ComponentModel.ISupportInitialize)(this.Texture)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void Trainee_Load(object sender, System.EventArgs e)
		{
		
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}
		void CheckInfo()
		{
			MessageBox.Show(StringRS.GetString(StringID.IDS_INCORRECT_INFORMATION),"Message",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
		}
		void CheckName()
		{
			MessageBox.Show(StringRS.GetString(StringID.IDS_CORRONLY),"Message",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
		}
		void CheckZIP()
		{
			MessageBox.Show(StringRS.GetString(StringID.IDS_CORRzONLY),"Message",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
		}
		void CheckDOB()
		{
			MessageBox.Show(StringRS.GetString(StringID.IDS_CORRDOB_ONLY),"Message",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
		}
		/// <summary>
		/// Writes the picker value into DT before validating, so the caller's target is updated
		/// even when false is returned.
		/// </summary>
		bool GetDOB(ref DateTime DT)
		{
			try
			{
				DT = DOB_DTP.Value;
				// Rejects dates less than 365 days before now; for example, a birth date 200 days
				// ago shows the DOB warning and returns false.
				if (DateTime.Now - DT < TimeSpan.FromDays(365))
				{// age is less than 1 year
					CheckDOB();
					return false;
				}
				return true;
			}
			catch
			{				
				CheckInfo();
				return false;
			}
		}
		/// <summary>
		/// The picker rejects values outside its MinDate/MaxDate range; the empty catch leaves the
		/// previous value shown instead of failing the load.
		/// </summary>
		void SetDOB(ref DateTime DT)
		{
			try
			{
				DOB_DTP.Value = DT;
			}
			catch
			{				
			}
		}
		/// <summary>
		/// Creates a new record. Checks run in order (first name, birth date, password), and each
		/// failure shows its own message and returns before anything is written.
		/// </summary>
		void Save()
		{
			if (FirstName.Text.Trim().Length < 1)
			{
				CheckName();
				return;
			}
			// Birthday is filled through the ref even if a later check stops the save.
			if (!GetDOB(ref tClient.Birthday))			
				return;			
			if (!CheckPW())
				return;

			// Creation and update times both get the current time only on this path; Edit leaves
			// DateCreated as loaded.
			tClient.TempUser = 0;
			tClient.Alias		= Nickname.Text;
			tClient.City		= City.Text;
			tClient.AddInfo		= Comment.Text;
			tClient.DateCreated = DateTime.Now;
			tClient.DateUpdated = DateTime.Now;
			tClient.Email		= Email.Text;
			tClient.SEmail		= SendEmail.Text;
			tClient.FirstName	= FirstName.Text;
			tClient.LastName	= LastName.Text;
			tClient.HomePhone	= Phone.Text;
			// Sex is stored as 0 for Male and 1 otherwise, so a form with neither button checked
			// saves as 1.
			if (Male.Checked)
				tClient.Sex	    = 0;
			else 
				tClient.Sex		= 1;
			tClient.State		= State.Text;
			tClient.Street		= Street.Text;
			
			try
			{
				// An empty zip is stored as 0; text such as "12a" or a number too large for int
				// throws, is caught, shows the zip warning and ends the save without writing.
				if (Zip.Text.Length == 0)
					tClient.Zip = 0;
				else
					tClient.Zip = Convert.ToInt32(Zip.Text);
			}
			catch
			{
				tClient.Zip			= 0;
				CheckZIP();
				return;
			}
			tClient.UserID		= UserID.Text;
			tClient.PW			= PW.Text;

			// A result of 0 or less stops here, so bNeedToSave stays set and the host is not
			// navigated.
			if (new ClientDB().AddRecord(ref tClient) <= 0)
				return;
			bNeedToSave			= false;
			if (GParent != null)
			{
				// On the first open from the host's main path, the flag is cleared and the new
				// credentials are passed to GParent.SetUser instead of going back.
				if (GParent.bFromMain)
				{	// this is first time open trainee 
					// initialize user with ID and PW
					GParent.bFromMain = false;
					GParent.SetUser(tClient.UserID,tClient.PW);
				}
				else
					GParent.SetPreviousPage();
			}
		}
		/// <summary>
		/// Updates the loaded record. Unlike Save, it runs CheckPW before the birth date check and
		/// does not test the UpdateRecord result.
		/// </summary>
		void Edit()
		{
			if (FirstName.Text.Trim().Length < 1)
			{
				CheckName();
				return;
			}
			if (!CheckPW())
				return;

			tClient.TempUser = 0;
			tClient.Alias		= Nickname.Text;
            if (!GetDOB(ref tClient.Birthday))
                return;
            tClient.City		= City.Text;
			tClient.AddInfo		= Comment.Text;
			tClient.DateUpdated = DateTime.Now;
			tClient.Email		= Email.Text;
			tClient.SEmail		= SendEmail.Text;
			tClient.FirstName	= FirstName.Text;
			tClient.LastName	= LastName.Text;
			tClient.HomePhone	= Phone.Text;
			if (Male.Checked)
				tClient.Sex	    = 0;
			else 
				tClient.Sex		= 1;
			tClient.State		= State.Text;
			tClient.Street		= Street.Text;
			
			try
			{
				if (Zip.Text.Length == 0)
					tClient.Zip = 0;
				else
					tClient.Zip = Convert.ToInt32(Zip.Text);
			}
			catch
			{
				tClient.Zip			= 0;
				CheckZIP();
				return;
			}
			tClient.UserID		= UserID.Text;
			tClient.PW			= PW.Text;

			new ClientDB().UpdateRecord(ref tClient);
			bNeedToSave			= false;
			if (GParent != null)
				GParent.SetPreviousPage();
		}

		/// <summary>
		/// Each control assignment fires its change handler, so OpenPar sets bCheckChanges only
		/// after this returns. A stored zip of 0 shows as "0".
		/// </summary>
		void Get(int ID)
		{
			new ClientDB().GetRecord(ID, ref tClient);
			Nickname.Text	= tClient.Alias;
			SetDOB(ref tClient.Birthday);
			City.Text		= tClient.City;
			Comment.Text	= tClient.AddInfo;
			Email.Text		= tClient.Email;
			SendEmail.Text  = tClient.SEmail;
			FirstName.Text	= tClient.FirstName;
			LastName.Text	= tClient.LastName;
			Phone.Text		= tClient.HomePhone;
			Male.Checked	= tClient.Sex == 0;
			Female.Checked	= tClient.Sex != 0;
			State.Text		= tClient.State;
			Street.Text		= tClient.Street;
			Zip.Text		= tClient.Zip.ToString();
			UserID.Text		= tClient.UserID;
			PW.Text		= tClient.PW;
		}
		void Cancel()
		{
			if (GParent != null)
				GParent.SetPreviousPage();
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
		}
		/// <summary>
		/// ID_CHANGE_USER_ID and ID_CHANGE_PASSWORD re-enable and clear the locked login fields and
		/// turn on CheckPW for the next save.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			switch(Command)
			{
				case tCommands.ID_SAVE:
					// ID 0 is a new record; any other ID updates the existing one.
					if (ID == 0)
						Save();
					else
						Edit();
					break;
				case tCommands.ID_DISCARD:
					Cancel();
					break;
				case tCommands.ID_CLEAR:
					Clear();
					break;
				case tCommands.ID_CHANGE_USER_ID:
					bCheckPW = true;
					UserID.Enabled = true;
					UserID.Text = "";
					break;
				case tCommands.ID_CHANGE_PASSWORD:
					bCheckPW = true;
					PW.Enabled = true;
					PW.Text = "";					
					// password will be new
					PWNew.Enabled = true;
					PWNew.Text = "";
					PWNewReenter.Enabled = true;
					PWNewReenter.Text = "";
					break;
				// Accepted but does nothing here.
				case tCommands.ID_GO_BACK:
					break;
			}
		}
		/// <summary>
		/// Prepares a new-record entry without calling Clear. The current-password box is disabled
		/// and the new-password pair is enabled, so CheckPW takes the password from PWNew.
		/// </summary>
		public void Open()
		{
			Invalidate();
			ID = 0;
			bCheckPW = true;
			PW.Enabled = false;
			PWNew.Enabled = true;
			PWNewReenter.Enabled = true;
			label13.Text = StringRS.GetString(StringID.IDS_NEW_USER);
			bCheckChanges = true;
		}
		/// <summary>
		/// Loads the record first and then sets the field states. For an existing record, every
		/// login field stays disabled until a change command enables it.
		/// </summary>
		public void OpenPar(int _ID)
		{
			ID = _ID;
			Get(ID);
			Invalidate();	
			if (ID != 0)
			{
				UserID.Enabled = false;
				PW.Enabled = false;
				PWNew.Enabled = false;
				PWNewReenter.Enabled = false;
			}
			else
			{
				bCheckPW = true;
				PWNew.Enabled = false;
				PWNewReenter.Enabled = false;
				label13.Text = StringRS.GetString(StringID.IDS_NEW_USER);
			}
			bCheckChanges = true;
		}
		/// <summary>
		/// Only runs CheckSave; bRet is left as the caller passed it.
		/// </summary>
		public void CloseForm(ref bool bRet)
		{
			CheckSave();
		}		
		/// <summary>
		/// Resets the personal fields and sets the birth date to now. The user ID and password are
		/// cleared only for a new record.
		/// </summary>
		public void Clear()
		{
			Nickname.Text	= "";
			City.Text		= "";
			Comment.Text	= "";
			Email.Text		= "";
			SendEmail.Text  = "";
			FirstName.Text	= "";
			LastName.Text	= "";
			Phone.Text		= "";
			Male.Checked	= false;
			Female.Checked	= false;
			State.Text		= "";
			Street.Text		= "";
			Zip.Text		= "";
			// Setting the picker to now means a save right after Clear fails the one-year birth
			// date check.
			DOB_DTP.Value   = DateTime.Now;
			if (ID == 0)
			{
				UserID.Text		= "";
				PW.Text		    = "";
			}
		}
		/// <summary>
		/// Validates login data before Save or Edit. It returns true when the user ID is not empty,
		/// the new password matches its repeat and, for an existing record, PW.Text matches the
		/// stored password, provided Form1.Current_Client.CheckPW also returns false.
		/// </summary>
		bool CheckPW()
		{
			if (!bCheckPW)
				return true;
			string User	 = UserID.Text;
			// The candidate password comes from the new-password box, but for an existing record
			// whose new-password box is disabled the current password is used instead.
			string Pass = PWNew.Text == null? "" : PWNew.Text;
			if (ID != 0 && PWNew.Enabled  == false)
				Pass = PW.Text == null? "" : PW.Text;
			Pass.Trim();
			User.Trim();
			if (User.Length == 0)
			{
				MessageBox.Show(StringRS.GetString(StringID.IDS_USER_ID_IS_EMPTY),"Message",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				return false;
			}
			
			// When both new-password boxes are disabled and empty they compare equal, so changing
			// only the user ID passes this test.
			if (PWNew.Text != PWNewReenter.Text || User.Length == 0)
			{
				MessageBox.Show(StringRS.GetString(StringID.IDS_PW_NOT_SAME),"Message",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				return false;
			}
			// For example, after ID_CHANGE_PASSWORD clears PW, the user must retype the stored
			// password here before a new one is accepted.
			if (ID != 0)
			{
                if (tClient.PW != PW.Text)
                {
                    MessageBox.Show(StringRS.GetString(StringID.IDS_PW_NOT_SAME), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return false;
                }
			}

            // A true result is reported as a user ID that already exists and blocks the save.
            if (Form1.Current_Client.CheckPW(ID, User, Pass))
            {
                MessageBox.Show(StringRS.GetString(StringID.IDS_USERID_EXISTS), "Message", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            // Copies the new password into PW because Save and Edit store PW.Text into tClient.PW.
            if (PWNew.Enabled) 
                PW.Text = PWNew.Text;

            return true;
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label11_Click(object sender, System.EventArgs e)
		{
		
		}

		private void PWNM_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label16_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Every input's change event, including the radio buttons and date picker, goes through
		/// ChangedData.
		/// </summary>
		private void FirstName_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void LastName_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Nickname_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void DOB_DTP_ValueChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Male_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Female_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Street_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void City_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void State_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Zip_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Phone_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Email_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Comment_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void UserID_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void PW_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void PWNew_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void PWNewReenter_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Returns true whether or not Save or Edit actually wrote the record.
		/// </summary>
		public override bool SaveAfterCheck()
		{
			if (ID == 0) 
				Save();
			else 
				Edit();
			return true;
		}

		private void SendEmail_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

        private void label17_Click(object sender, EventArgs e)
        {

        }
    }
}
