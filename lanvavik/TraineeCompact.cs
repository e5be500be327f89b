/*
 * Adds a new client record or edits an existing one through a borderless form, and then tells the
 * parent Form1 which page to show next. Open prepares an empty record with ID 0, and OpenPar loads
 * an existing one through Get. SendCommand and SaveAfterCheck then send the work to Save when ID
 * is 0 and to Edit otherwise. All three share the single tClient buffer and the ID and bCheckPW
 * fields. Every field-change handler calls ChangedData. When CSH.bBioBalance is set, the login,
 * password and hint rows are hidden and the layout shrinks.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Summary description for Trainee.
	/// </summary>
	public class TraineeCompact : BaseForm
	{
		private PictureBox Texture;
		private MyPanel panel1;
		private MyLabel label1;
		private MyLabel label4;
		private MyLabel label5;
		private RadioButton Male;
		private RadioButton Female;
		/// <summary>
		/// Parent form told about the result by Save, Edit and Cancel; while it is null those
		/// methods only write to the database and do no page navigation.
		/// </summary>
		public Form1 GParent = null;
		private MyLabel label13;
		private ImageList CommandIm;

		#region Components

		private System.ComponentModel.IContainer components;

		private MyLabel label14;
		private TextBox UserID;
		private TextBox FirstName;
		private TextBox PW;
		private TextBox LastName;
		private TextBox SendEmail;
		private MyLabel PWNM;
		/// <summary>
		/// Zero means a new client (Save, AddRecord); any other value selects an existing record
		/// (Edit, UpdateRecord). Set by Open and OpenPar.
		/// </summary>
		private int ID;
		private DateTimePicker DOB_DTP;
		private MyLabel label2;
		private MyLabel label17;
		private MyLabel label3;
		private CheckBox TempUser;
		private MyLabel myLabel1;
		private MyLabel myLabel2;
		private TextBox Response;
		private TextBox Hint;
		/// <summary>
		/// When false, CheckPW skips the user ID test. It starts false, and every assignment shown
		/// here sets it true.
		/// </summary>
		private bool bCheckPW;
		/// <summary>
		/// Record buffer reused across calls: Get fills it, and Save and Edit overwrite its fields
		/// from the controls. Fields that Edit does not assign, such as ClientID and DateCreated,
		/// keep the values Get loaded.
		/// </summary>
		private ClientDB.stClient tClient = new ClientDB.stClient(0);

		public TraineeCompact()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Replaces the designer's fixed English captions with localized strings.
			label17.Text = StringRS.GetString(StringID.IDS_STATUS_COLON) + ":";
				label13.Text			= StringRS.GetString(StringID.IDS_TAB_CLIENT);
				label5.Text				= StringRS.GetString(StringID.IDS_GENDER);
				label2.Text				= StringRS.GetString(StringID.IDS_LASTNAME);
				Female.Text				= StringRS.GetString(StringID.IDS_FEMALE);
				Male.Text				= StringRS.GetString(StringID.IDS_MALE);
				label14.Text			= StringRS.GetString(StringID.IDS_USERID_ASTERISK);
				PWNM.Text				= StringRS.GetString(StringID.IDS_PASSWORD_COLON);
				label1.Text				= StringRS.GetString(StringID.IDS_FIRSTNAME_ASTERISK);
				label4.Text				= StringRS.GetString(StringID.IDS_DATE_OF_BIRTH);
				label3.Text				= StringRS.GetString(StringID.IDS_EMAIL_COLON) + ":";

			label13.bDefaultPaint = true;
			label17.bDefaultPaint = true;
			label13.bDefaultPaint = true;
			label5.bDefaultPaint = true;
			label2.bDefaultPaint = true;
			label14.bDefaultPaint = true;
			PWNM.bDefaultPaint = true;
			label1.bDefaultPaint = true;
			label4.bDefaultPaint = true;
			label3.bDefaultPaint = true;
			label17.bFillColor = true;
			label3.bFillColor = true;
			label5.bFillColor	= true;
			label2.bFillColor	= true;
			label14.bFillColor	= true;
			PWNM.bFillColor	= true;
			label1.bFillColor	= true;
			label4.bFillColor	= true;

			myLabel2.Text = StringRS.GetString(StringID.IDS_PASSWORDHINTCOLON) + ":";
			myLabel1.Text = StringRS.GetString(StringID.IDS_HINTRESPONSECOLON) + ":";

			// BioBalance mode has no logins, so the user ID, password, hint and response rows are
			// hidden and disabled.
			if ( CSH.bBioBalance )
			{
				label14.Visible			= false;
				PWNM.Visible			= false;
				myLabel2.Visible		= false;
				myLabel1.Visible		= false;
				UserID.Visible			= false;
				UserID.Enabled			= false;
				PW.Visible				= false;
				PW.Enabled				= false;
				Hint.Visible			= false;
				Hint.Enabled			= false;
				Response.Visible		= false;
				Response.Enabled		= false;
				// The removed height is the distance from the first-name row to the user ID row:
				// 170 - 10 = 160, which is four 40-pixel rows. This is the same as the four hidden
				// rows at 170, 210, 250 and 290, so the panel goes from 332 to 172.
				int offset	= panel1.Size.Height;
				int coffset	= this.Size.Height;
				int height	= label14.Location.Y-label1.Location.Y;
				panel1.Size	= new Size( panel1.Size.Width, offset - height );
				this.Size	= new Size( this.Size.Width , coffset - height );
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed component container (the image list) is disposed, and only when
			// disposing explicitly.
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TraineeCompact));
			this.Texture = new System.Windows.Forms.PictureBox();
			this.panel1 = new lanvavik.MyPanel();
			this.Response = new System.Windows.Forms.TextBox();
			this.Hint = new System.Windows.Forms.TextBox();
			this.myLabel1 = new lanvavik.MyLabel();
			this.CommandIm = new System.Windows.Forms.ImageList(this.components);
			this.myLabel2 = new lanvavik.MyLabel();
			this.TempUser = new System.Windows.Forms.CheckBox();
			this.label3 = new lanvavik.MyLabel();
			this.SendEmail = new System.Windows.Forms.TextBox();
			this.label17 = new lanvavik.MyLabel();
			this.PW = new System.Windows.Forms.TextBox();
			this.PWNM = new lanvavik.MyLabel();
			this.UserID = new System.Windows.Forms.TextBox();
			this.label14 = new lanvavik.MyLabel();
			this.Female = new System.Windows.Forms.RadioButton();
			this.Male = new System.Windows.Forms.RadioButton();
			this.label5 = new lanvavik.MyLabel();
			this.LastName = new System.Windows.Forms.TextBox();
			this.FirstName = new System.Windows.Forms.TextBox();
			this.label4 = new lanvavik.MyLabel();
			this.label2 = new lanvavik.MyLabel();
			this.label1 = new lanvavik.MyLabel();
			this.DOB_DTP = new System.Windows.Forms.DateTimePicker();
			this.label13 = new lanvavik.MyLabel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Texture
			// 
			this.Texture.Image = ((System.Drawing.Image)(resources.GetObject("Texture.Image")));
			this.Texture.Location = new System.Drawing.Point(474, 16);
			this.Texture.Name = "Texture";
			this.Texture.Size = new System.Drawing.Size(96, 24);
			this.Texture.TabIndex = 1;
			this.Texture.TabStop = false;
			this.Texture.Visible = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(113)), ((System.Byte)(202)), ((System.Byte)(214)));
			this.panel1.Controls.Add(this.Response);
			this.panel1.Controls.Add(this.Hint);
			this.panel1.Controls.Add(this.myLabel1);
			this.panel1.Controls.Add(this.myLabel2);
			this.panel1.Controls.Add(this.PW);
			this.panel1.Controls.Add(this.PWNM);
			this.panel1.Controls.Add(this.UserID);
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.Female);
			this.panel1.Controls.Add(this.Male);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.LastName);
			this.panel1.Controls.Add(this.FirstName);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.DOB_DTP);
			this.panel1.Font = FontManager.CreateFont("Verdana", (float)15.0, FontStyle.Regular, GraphicsUnit.Pixel);
			this.panel1.Group = false;
			this.panel1.Header = false;
			this.panel1.Location = new System.Drawing.Point(10, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(649, 332);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// Response
			// 
			this.Response.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.Response.Location = new System.Drawing.Point(320, 289);
			this.Response.Name = "Response";
			this.Response.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Response.Size = new System.Drawing.Size(320, 25);
			this.Response.TabIndex = 43;
			this.Response.Text = "";
			this.Response.TextChanged += new System.EventHandler(this.Response_TextChanged);
			// 
			// Hint
			// 
			this.Hint.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.Hint.Location = new System.Drawing.Point(320, 249);
			this.Hint.Name = "Hint";
			this.Hint.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Hint.Size = new System.Drawing.Size(320, 25);
			this.Hint.TabIndex = 42;
			this.Hint.Text = "";
			this.Hint.TextChanged += new System.EventHandler(this.Hint_TextChanged);
			// 
			// myLabel1
			// 
			this.myLabel1.BackColor = System.Drawing.Color.Transparent;
			this.myLabel1.DefaultPaint = true;
			this.myLabel1.Fill_Color = System.Drawing.Color.LightGray;
			this.myLabel1.FillClientRectangle = true;
			this.myLabel1.Font = FontManager.CreateFont("Verdana", (float)15, FontStyle.Bold, GraphicsUnit.Pixel);
			this.myLabel1.ForeColor = System.Drawing.Color.Black;
			this.myLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.myLabel1.ImageList = this.CommandIm;
			this.myLabel1.Location = new System.Drawing.Point(6, 290);
			this.myLabel1.Name = "myLabel1";
			this.myLabel1.Size = new System.Drawing.Size(304, 23);
			this.myLabel1.TabIndex = 44;
			this.myLabel1.Text = "Hint Response:";
			this.myLabel1.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.myLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CommandIm
			// 
			this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.CommandIm.ImageSize = new System.Drawing.Size(16, 16);
			this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
			this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
			// 
			// myLabel2
			// 
			this.myLabel2.BackColor = System.Drawing.Color.Transparent;
			this.myLabel2.DefaultPaint = true;
			this.myLabel2.Fill_Color = System.Drawing.Color.LightGray;
			this.myLabel2.FillClientRectangle = true;
			this.myLabel2.Font = FontManager.CreateFont("Verdana", (float)15, FontStyle.Bold, GraphicsUnit.Pixel);
			this.myLabel2.ForeColor = System.Drawing.Color.Black;
			this.myLabel2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.myLabel2.ImageList = this.CommandIm;
			this.myLabel2.Location = new System.Drawing.Point(6, 250);
			this.myLabel2.Name = "myLabel2";
			this.myLabel2.Size = new System.Drawing.Size(304, 23);
			this.myLabel2.TabIndex = 41;
			this.myLabel2.Text = "Password Hint: ";
			this.myLabel2.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.myLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TempUser
			// 
			this.TempUser.BackColor = System.Drawing.Color.Transparent;
			this.TempUser.Enabled = false;
			this.TempUser.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.TempUser.ForeColor = System.Drawing.Color.Black;
			this.TempUser.Location = new System.Drawing.Point(354, 438);
			this.TempUser.Name = "TempUser";
			this.TempUser.Size = new System.Drawing.Size(164, 24);
			this.TempUser.TabIndex = 40;
			this.TempUser.Text = "Temporary User";
			this.TempUser.Visible = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.DefaultPaint = true;
			this.label3.Enabled = false;
			this.label3.Fill_Color = System.Drawing.Color.LightGray;
			this.label3.FillClientRectangle = true;
			this.label3.Font = FontManager.CreateFont("Verdana", (float)15, FontStyle.Bold, GraphicsUnit.Pixel);
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label3.ImageList = this.CommandIm;
			this.label3.Location = new System.Drawing.Point(40, 440);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(304, 23);
			this.label3.TabIndex = 39;
			this.label3.Text = "Status:";
			this.label3.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Visible = false;
			// 
			// SendEmail
			// 
			this.SendEmail.Enabled = false;
			this.SendEmail.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.SendEmail.Location = new System.Drawing.Point(322, 412);
			this.SendEmail.Name = "SendEmail";
			this.SendEmail.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SendEmail.Size = new System.Drawing.Size(320, 25);
			this.SendEmail.TabIndex = 36;
			this.SendEmail.Text = "";
			this.SendEmail.Visible = false;
			this.SendEmail.TextChanged += new System.EventHandler(this.SendEmail_TextChanged_1);
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.DefaultPaint = true;
			this.label17.Fill_Color = System.Drawing.Color.LightGray;
			this.label17.FillClientRectangle = true;
			this.label17.Font = FontManager.CreateFont("Verdana", (float)15, FontStyle.Bold, GraphicsUnit.Pixel);
			this.label17.ForeColor = System.Drawing.Color.Black;
			this.label17.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label17.ImageList = this.CommandIm;
			this.label17.Location = new System.Drawing.Point(6, 410);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(304, 23);
			this.label17.TabIndex = 37;
			this.label17.Text = "E-mail:";
			this.label17.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label17.Visible = false;
			// 
			// PW
			// 
			this.PW.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.PW.Location = new System.Drawing.Point(320, 209);
			this.PW.Name = "PW";
			this.PW.PasswordChar = '*';
			this.PW.RightToLeft = System.Windows.Forms.RightToLeft.No;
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
			this.PWNM.Font = FontManager.CreateFont("Verdana", (float)15, FontStyle.Bold, GraphicsUnit.Pixel);
			this.PWNM.ForeColor = System.Drawing.Color.Black;
			this.PWNM.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.PWNM.ImageList = this.CommandIm;
			this.PWNM.Location = new System.Drawing.Point(6, 210);
			this.PWNM.Name = "PWNM";
			this.PWNM.Size = new System.Drawing.Size(304, 23);
			this.PWNM.TabIndex = 29;
			this.PWNM.Text = "*Current Password:";
			this.PWNM.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.PWNM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PWNM.Click += new System.EventHandler(this.PWNM_Click);
			// 
			// UserID
			// 
			this.UserID.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.UserID.Location = new System.Drawing.Point(320, 169);
			this.UserID.Name = "UserID";
			this.UserID.RightToLeft = System.Windows.Forms.RightToLeft.No;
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
			this.label14.Font = FontManager.CreateFont("Verdana", (float)15, FontStyle.Bold, GraphicsUnit.Pixel);
			this.label14.ForeColor = System.Drawing.Color.Black;
			this.label14.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label14.ImageList = this.CommandIm;
			this.label14.Location = new System.Drawing.Point(6, 170);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(304, 23);
			this.label14.TabIndex = 27;
			this.label14.Text = "*User ID:";
			this.label14.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Female
			// 
			this.Female.BackColor = System.Drawing.Color.Transparent;
			this.Female.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.Female.ForeColor = System.Drawing.Color.Black;
			this.Female.Location = new System.Drawing.Point(476, 129);
			this.Female.Name = "Female";
			this.Female.Size = new System.Drawing.Size(160, 24);
			this.Female.TabIndex = 5;
			this.Female.Text = "Female";
			this.Female.CheckedChanged += new System.EventHandler(this.Female_CheckedChanged);
			// 
			// Male
			// 
			this.Male.BackColor = System.Drawing.Color.Transparent;
			this.Male.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.Male.ForeColor = System.Drawing.Color.Black;
			this.Male.Location = new System.Drawing.Point(324, 129);
			this.Male.Name = "Male";
			this.Male.Size = new System.Drawing.Size(118, 24);
			this.Male.TabIndex = 4;
			this.Male.Text = "Male";
			this.Male.CheckedChanged += new System.EventHandler(this.Male_CheckedChanged);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.DefaultPaint = true;
			this.label5.Fill_Color = System.Drawing.Color.LightGray;
			this.label5.FillClientRectangle = true;
			this.label5.Font = FontManager.CreateFont("Verdana", (float)15, FontStyle.Bold, GraphicsUnit.Pixel);
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label5.ImageList = this.CommandIm;
			this.label5.Location = new System.Drawing.Point(6, 130);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(304, 23);
			this.label5.TabIndex = 10;
			this.label5.Text = "Gender:";
			this.label5.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LastName
			// 
			this.LastName.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.LastName.Location = new System.Drawing.Point(320, 49);
			this.LastName.Name = "LastName";
			this.LastName.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.LastName.Size = new System.Drawing.Size(320, 25);
			this.LastName.TabIndex = 1;
			this.LastName.Text = "";
			this.LastName.TextChanged += new System.EventHandler(this.LastName_TextChanged);
			// 
			// FirstName
			// 
			this.FirstName.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.FirstName.Location = new System.Drawing.Point(320, 9);
			this.FirstName.Name = "FirstName";
			this.FirstName.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.FirstName.Size = new System.Drawing.Size(320, 25);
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
			this.label4.Font = FontManager.CreateFont("Verdana", (float)15, FontStyle.Bold, GraphicsUnit.Pixel);
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label4.ImageList = this.CommandIm;
			this.label4.Location = new System.Drawing.Point(6, 90);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(304, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "Date of Birth:";
			this.label4.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.DefaultPaint = true;
			this.label2.Fill_Color = System.Drawing.Color.LightGray;
			this.label2.FillClientRectangle = true;
			this.label2.Font = FontManager.CreateFont("Verdana", (float)15, FontStyle.Bold, GraphicsUnit.Pixel);
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label2.ImageList = this.CommandIm;
			this.label2.Location = new System.Drawing.Point(6, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(304, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Last Name:";
			this.label2.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.DefaultPaint = true;
			this.label1.Fill_Color = System.Drawing.Color.LightGray;
			this.label1.FillClientRectangle = true;
			this.label1.Font = FontManager.CreateFont("Verdana", (float)15, FontStyle.Bold, GraphicsUnit.Pixel);
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label1.ImageList = this.CommandIm;
			this.label1.Location = new System.Drawing.Point(6, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(304, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "*First Name:";
			this.label1.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// DOB_DTP
			// 
			this.DOB_DTP.CalendarFont = FontManager.CreateFont("Verdana", (float)14, FontStyle.Regular, GraphicsUnit.Pixel);
			this.DOB_DTP.Font = FontManager.CreateFont("Verdana", (float)14, FontStyle.Bold, GraphicsUnit.Pixel);
			this.DOB_DTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DOB_DTP.Location = new System.Drawing.Point(320, 89);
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
			this.label13.Font = FontManager.CreateFont("Verdana", (float)21, FontStyle.Bold, GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.label13.ForeColor = System.Drawing.Color.White;
			this.label13.Location = new System.Drawing.Point(18, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(424, 40);
			this.label13.TabIndex = 27;
			this.label13.Text = "Edit Client Information";
			this.label13.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TraineeCompact
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(109)), ((System.Byte)(162)), ((System.Byte)(207)));
			this.ClientSize = new System.Drawing.Size(668, 394);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.Texture);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.TempUser);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.SendEmail);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TraineeCompact";
			this.Text = "Trainee";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Trainee_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Trainee_Load(object sender, EventArgs e)
		{
		} // Trainee_Load

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// The Check* helpers here only show a localized warning box; the callers return false
		/// themselves after showing it.
		/// </summary>
		private void CheckInfo()
		{
			System.Windows.Forms.MessageBox.Show(	StringRS.GetString(StringID.IDS_ENTER_INFO),  "Message" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private void CheckQuestion()
		{
			System.Windows.Forms.MessageBox.Show(	StringRS.GetString(StringID.IDS_ENTER_PW_QUESTION),  "Message" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}
		
		private void CheckResponse()
		{
			System.Windows.Forms.MessageBox.Show(	StringRS.GetString(StringID.IDS_ENTER_PW_RESPONSE),  "Message" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private void CheckName()
		{
			System.Windows.Forms.MessageBox.Show(	StringRS.GetString(StringID.IDS_ENTER_FIRST_NAME),  "Message" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private void CheckZIP()
		{
			System.Windows.Forms.MessageBox.Show(	StringRS.GetString(StringID.IDS_ENTER_ZIP),  "Message" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private void CheckDOB()
		{
			System.Windows.Forms.MessageBox.Show(	StringRS.GetString(StringID.IDS_ENTERVALIDDATE),  "Message" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}



		/// <summary>
		/// Writes the picker value into DT before testing it, so a rejected date is still left in
		/// tClient.Birthday. Anything less than 365 days before now fails: a birth 200 days ago
		/// gives TotalDays 200 and shows the warning, and a future date gives a negative span and
		/// also fails.
		/// </summary>
		private bool GetDOB( ref DateTime DT)
		{
			try
			{
				DT			= DOB_DTP.Value;
				TimeSpan diff = DateTime.Now - DT;
				if( diff.TotalDays < 365 )
				{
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
		} // GetDOB

		/// <summary>
		/// DateTimePicker throws when the value lies outside its MinDate..MaxDate range; the
		/// exception is swallowed, so the picker keeps its previous date.
		/// </summary>
		void SetDOB(ref DateTime DT)
		{
			try
			{
				DOB_DTP.Value = DT;
			}
			catch{}
		} 


		/// <summary>
		/// Checks run in this order: first name not blank, capitalization, birth date, then the
		/// user ID test. Only after that is tClient filled, the hint and response checked, and
		/// AddRecord called. A failure at any step returns false before anything is written to the
		/// database.
		/// </summary>
		private bool Save()
		{
			if ( FirstName.Text.Trim().Length == 0 )
			{
				CheckName();
				return false;
			}
			// Rewrites the name boxes in place, which fires their TextChanged handlers and so
			// ChangedData.
			CheckAlphaName();
			if ( GetDOB(ref tClient.Birthday) == false )
			{
				return false;
			}
			if ( CheckPW() == false )
			{
				return false;
			}

			if( TempUser.Checked ) tClient.TempUser = (short) 1;
			else tClient.TempUser = (short) 0;
			tClient.Alias								= "";
			tClient.City								= "";
			tClient.AddInfo								= "";
			tClient.DateCreated							= DateTime.Now;
			tClient.DateUpdated							= DateTime.Now;
			tClient.Email								= "";
			tClient.SEmail								= this.SendEmail.Text;
			tClient.FirstName							= this.FirstName.Text;
			tClient.LastName							= this.LastName.Text;
			tClient.HomePhone							= "";
			if ( this.Male.Checked ) tClient.Sex		= 0;
			else tClient.Sex							= 1;
			tClient.State								= "";
			tClient.Street								= "";
			tClient.Zip									= 0;
			// In BioBalance mode the user ID is built from the names and written back to the
			// hidden box, e.g. "Ann" and "Lee" become "Ann Lee".
			if ( CSH.bBioBalance )
				tClient.UserID							= UserID.Text = tClient.FirstName + " " + tClient.LastName;
			else
				tClient.UserID							= UserID.Text;
			tClient.PW									= this.PW.Text;

	 		tClient.Question							= Hint.Text.Trim();
	 		tClient.Response							= Response.Text.Trim();
			// Hint and response are required only for permanent users outside BioBalance mode;
			// both are trimmed first, so whitespace alone counts as empty.
			if( !TempUser.Checked && !CSH.bBioBalance )
			{
				if( 0 == tClient.Question.Length )
				{
					CheckQuestion();
					return false;
				}
				if( 0 == tClient.Response.Length )
				{
					CheckResponse();
					return false;
				}
			}

			ClientDB db		= new ClientDB();
			// AddRecord's result counts as success only when positive; on failure bNeedToSave
			// stays as it was and the parent is not told.
			bool bRet = (db.AddRecord(ref tClient) > 0);
			if ( !bRet )
			{
				return false;
			}
			bNeedToSave		= false;

			// Observer
			if( GParent != null )
			{
				// A newly added temporary user needs the client list reloaded before the parent
				// switches into temporary-user mode.
				if( Form1.bNewTempUser && tClient.IsTemporaryUser() )
				{	
					// On new temporary user, the login page needs to be updated
					Form1.Current_Client.GetList();
					GParent.SetTemporaryUser();
				}
				else
				{
					if( CSH.bStressSweeperHomeEdition ) Form1.Current_Client.GetList();
					if( tClient.IsTemporaryUser() )		// This also applies to SSH, since that can have temporary user
						GParent.SetTemporaryUser();
				}
				// When the form was reached from the main page, the parent logs in with the new
				// credentials and the flag is cleared. Otherwise the parent goes back one page.
				if( GParent.bFromMain )
				{
					GParent.bFromMain = false;
					GParent.SetUser( tClient.UserID, tClient.PW );
				}
				else
					GParent.SetPreviousPage();
			
				// Cleared after every successful save that has a parent, whichever branch ran.
				Form1.bNewTempUser = false;
			}

			return bRet;
		}

		/// <summary>
		/// Unlike Save, Edit keeps DateCreated, does not trim the hint and response, and does not
		/// derive the user ID in BioBalance mode. It also ignores UpdateRecord's result, so it
		/// returns true once validation passes.
		/// </summary>
		private bool Edit()
		{
			if ( FirstName.Text.Trim().Length == 0 )
			{
				CheckName();
				return false;
			}
			CheckAlphaName();
			if ( CheckPW() == false )
			{
				return false;
			}

			tClient.Alias								= "";
			if ( GetDOB(ref tClient.Birthday) == false )
			{
				return false;
			}
			if( TempUser.Checked ) tClient.TempUser = (short) 1;
			else tClient.TempUser = (short) 0;
			tClient.City								= "";
			tClient.AddInfo								= "";
			tClient.DateUpdated							= DateTime.Now;
			tClient.Email								= "";
			tClient.SEmail								= this.SendEmail.Text;
			tClient.FirstName							= this.FirstName.Text;
			tClient.LastName							= this.LastName.Text;
			tClient.HomePhone							= "";
			tClient.Question							= Hint.Text;
	 		tClient.Response							= Response.Text;
			if( !TempUser.Checked && !CSH.bBioBalance )
			{
				if( 0 == tClient.Question.Length )
				{
					CheckQuestion();
					return false;
				}
				if( 0 == tClient.Response.Length )
				{
					CheckResponse();
					return false;
				}
			}
			if ( this.Male.Checked ) tClient.Sex		= 0;
			else tClient.Sex							= 1;
			tClient.State								= "";
			tClient.Street								= "";
			tClient.Zip									= 0;
			tClient.UserID								= UserID.Text;
			tClient.PW									= this.PW.Text;

			ClientDB db		= new ClientDB();
			db.UpdateRecord(ref tClient);


			// Observer
			bNeedToSave		= false;
			if( GParent != null ) 
			{
				if( CSH.bStressSweeperHomeEdition )
				{
					Form1.Current_Client.GetList();
					// The Home edition reloads the list and reselects this client by ClientID so
					// that the parent's title shows the edited name.
					Form1.Current_Client.SetCurrentClient( (int) tClient.ClientID );
					GParent.UpdateTitle();
				}
				if( tClient.IsTemporaryUser() )
					GParent.SetTemporaryUser();
				GParent.SetPreviousPage();
			}
			return true;
		}

		/// <summary>
		/// Loads the record into tClient, then copies it into the controls. Each assignment fires a
		/// change handler, which is why OpenPar sets bCheckChanges only after this call.
		/// </summary>
		private void Get(int ID)
		{
			ClientDB db		= new ClientDB();
			db.GetRecord(ID, ref tClient);
				
			SetDOB(ref tClient.Birthday);
			this.SendEmail.Text		= tClient.SEmail;
			FirstName.Text	= tClient.FirstName;
			LastName.Text	= tClient.LastName;
			Hint.Text 		= tClient.Question;
			Response.Text 	= tClient.Response;

			// Sex 0 selects Male; any other value selects Female.
			Male.Checked	= ( tClient.Sex == 0 );
			Female.Checked	= ( tClient.Sex != 0 );

			UserID.Text		= tClient.UserID;
			PW.Text			= tClient.PW;

			if( tClient.IsTemporaryUser() )
			{	// check if this is a temporary user
				TempUser.Checked = true;
			}
			else
			{
				TempUser.Checked = false;
			}
			// The temporary flag shows the stored value but can't be changed here.
			TempUser.Enabled = false;
		}

		/// <summary>
		/// Copies the checkbox back into tClient before testing IsTemporaryUser, so the parent
		/// stays in temporary-user mode when a temporary user cancels.
		/// </summary>
		private void Cancel()
		{
			if( GParent != null )
			{
				if( TempUser.Checked ) tClient.TempUser = (short) 1;
				else tClient.TempUser = (short) 0;
				if( tClient.IsTemporaryUser() )
					GParent.SetTemporaryUser();
				GParent.SetPreviousPage();
			}
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		public  void SendCommand(tCommands Command)
		{
			switch(Command)
			{
				case tCommands.ID_SAVE:
					if( ID == 0 ) Save();
					else Edit();
					break;
				case tCommands.ID_DISCARD:
					// Discarding while a new temporary user is being created still saves the
					// record instead of cancelling.
					if( Form1.bNewTempUser == true )	// We should save the temp user
					{
						Save();
					}
					else Cancel();
					break;
				case tCommands.ID_CLEAR:
					Clear();
					break;
				case tCommands.ID_CHANGE_USER_ID:
					bCheckPW			= true;
					UserID.Enabled		= true;;
					UserID.Text			= "";
					break;
				case tCommands.ID_CHANGE_PASSWORD:
					bCheckPW			= true;
					// Only administrators get the password box unlocked and cleared; for others
					// the command only turns on the user ID check.
					if( Form1.bAdmin )
					{
						PW.Enabled			= true;
						PW.Text				= "";
					}
					break;
				case tCommands.ID_GO_BACK:
					break;
				default:
					break;
			}
		} // SendCommand

		/// <summary>
		/// Prepares the form for a new client, with ID 0. Prefill happens before bCheckChanges is
		/// set. For a new temporary user, ChangedData is then called directly so that the prefilled
		/// record still counts as changed.
		/// </summary>
		public void Open()
		{
			Invalidate();

			ID				= 0;
			bCheckPW		= true;

			label13.Text	= StringRS.GetString(StringID.IDS_ADD_CLIENT);
			if( Form1.bNewTempUser )
			{
				FirstName.Text		= StringRS.GetString(StringID.IDS_TEMPORARY_USER);
				TempUser.Checked	= true;
				UserID.Text			= StringRS.GetString(StringID.IDS_TEMPORARY_USER);
				// Twenty years back passes GetDOB's 365-day test, so the temporary user can be
				// saved without editing the date.
				DOB_DTP.Value		= DateTime.Now.AddYears( -20 );	// Set it to 20 years
			}
			bCheckChanges		= true;
			TempUser.Enabled = false;
			// A logged-in temporary user may not edit identity or login fields.
			if( Form1.bTemporaryUser )
			{
				UserID.Enabled		= false;
				FirstName.Enabled		= false;
				PW.Enabled			= false;
				LastName.Enabled	= false;
				SendEmail.Enabled	= false;
				Response.Enabled	= false;
				Hint.Enabled		= false;
			}

			if( Form1.bNewTempUser )
				ChangedData();
		}

		public void OpenPar(int _ID)
		{
			ID = _ID;
			Get(ID);
			Invalidate();

			// Both branches set bCheckPW true; only ID 0 also retitles the form as adding a
			// client.
			if( ID != 0 ) bCheckPW = true;
			else
			{
				bCheckPW		= true;
				label13.Text	= StringRS.GetString(StringID.IDS_ADD_CLIENT);
			}
			if( Form1.bTemporaryUser )
			{
				UserID.Enabled		= false;
				FirstName.Enabled		= false;
				PW.Enabled			= false;
				LastName.Enabled	= false;
				SendEmail.Enabled	= false;
				Response.Enabled	= false;
				Hint.Enabled		= false;
			}

			bCheckChanges		= true;
		
		}

		public void CloseForm(ref bool bRet)
		{
			// Whether the form may close is decided by CheckSave.
			bRet				= CheckSave();
		}

		/// <summary>
		/// User ID and password are cleared only for new records (ID 0), so clearing an existing
		/// client keeps its login. With both gender buttons unchecked, a later save stores Sex 1
		/// because Male is not checked.
		/// </summary>
		public void Clear()
		{
			SendEmail.Text			= "";
			FirstName.Text	= "";
			LastName.Text		= "";
			Male.Checked		= false;
			TempUser.Checked = false;
			Female.Checked		= false;
			DOB_DTP.Value		= DateTime.Now;
			Hint.Text = "";
			Response.Text = "";
			if( ID == 0 )
			{
				this.UserID.Text = "";
				this.PW.Text = "";
			}
		}
		
		/// <summary>
		/// Skipped in BioBalance mode or while bCheckPW is false. Otherwise the user ID must be
		/// non-empty. When Form1.Current_Client.CheckPW returns true for this ID, user ID and
		/// password, the save is refused with the "already in use" message.
		/// </summary>
		private bool CheckPW()
		{	
			if( CSH.bBioBalance ) return true;
			if( false == bCheckPW )
			{
				return true;
			}
			string userID	= UserID.Text;
			// A null password is treated as an empty string.
			string pw		= PW.Text==null?"":PW.Text;
			if( userID.Length == 0)
			{
				System.Windows.Forms.MessageBox.Show(	StringRS.GetString(StringID.IDS_ENTER_USERID),  "Message" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
			if( Form1.Current_Client.CheckPW( ID, userID, pw ) == true )
			{
				System.Windows.Forms.MessageBox.Show(	StringRS.GetString(StringID.IDS_USERID_ALREADY_IN_USE),  "Message" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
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

		#region Data state control

		/// <summary>
		/// Each handler in this region only forwards to ChangedData.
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

		#endregion

		/// <summary>
		/// Save action after check
		/// </summary>
		public override bool SaveAfterCheck()
		{
			bool bStatus = false;
			if( ID == 0 )
				bStatus = Save();
			else
				bStatus = Edit();
			return bStatus;
		}

		private void SendEmail_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void label17_Click(object sender, System.EventArgs e)
		{
		
		}

		private void TempUser_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Adds a temporary user without any form. The birth date is set twenty years back, as in
		/// Open. ID receives AddRecord's result, and success means that result is positive.
		/// </summary>
		public static bool AddFirstTempUser(ref long ID)
		{
			ClientDB.stClient tClient = new ClientDB.stClient(0);

			tClient.FirstName							= StringRS.GetString(StringID.IDS_TEMPORARY_USER);
			tClient.UserID								= StringRS.GetString(StringID.IDS_TEMPORARY_USER);
			tClient.Birthday							= DateTime.Now.AddYears( -20 );
			tClient.TempUser							= (short) 1;
			tClient.Alias								= "";
			tClient.City								= "";
			tClient.AddInfo								= "";
			tClient.DateCreated							= DateTime.Now;
			tClient.DateUpdated							= DateTime.Now;
			tClient.Email								= "";
			tClient.SEmail								= "";
			tClient.LastName							= "";
			tClient.HomePhone							= "";
			tClient.Sex									= 0;
			tClient.State								= "";
			tClient.Street								= "";
			tClient.Zip									= 0;
			tClient.PW									= "";
	 		tClient.Question							= "";
	 		tClient.Response							= "";
	
			ClientDB db		= new ClientDB();
			ID = db.AddRecord(ref tClient);
			db = null;
			return ID > 0;
		}

		private void SendEmail_TextChanged_1(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Hint_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		private void Response_TextChanged(object sender, System.EventArgs e)
		{
			ChangedData();
		}

		/// <summary>
		/// Uppercases only the first character and leaves the rest unchanged, e.g. "mcDonald"
		/// becomes "McDonald"; an empty string stays empty.
		/// </summary>
		String SetAlpha( String Str )
		{
			String _Str = "";
			if ( Str.Length > 0 )
			{
				_Str = Str.Substring( 0, 1 ).ToUpper();
				if ( Str.Length > 1 )
				{
					_Str += Str.Substring( 1 );
				}
			}
			return _Str;  
		}
		
		void CheckAlphaName()
		{
			this.FirstName.Text = SetAlpha( this.FirstName.Text );
			this.LastName.Text = SetAlpha( this.LastName.Text );
		}

	}//class
}//namespace
