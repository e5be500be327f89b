/*
 * Edits one user record on a panel of labelled fields and localizes its labels in the constructor.
 * The host calls Open or OpenPar(ID) and then forwards commands through SendCommand. ID 0 sends
 * ID_SAVE to Save, which inserts through UserDB.AddRecord; any other ID sends it to Edit, which
 * calls UpdateRecord. Both check the first name, the birth date and the credentials (CheckPW),
 * copy each field into the shared tClient struct, and then send GParent back to its previous page
 * and refresh Form1.Current_User. Every field's change event calls ChangedData, and bCheckPW
 * decides whether the credential rules run.
 */
namespace lanvavik
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Form for creating and editing a user record.
    /// </summary>
    public class UserCompact : BaseForm
    {
        /// <summary>
        /// Working record shared by Get, Save, Edit and CheckPW: Get fills it from the database,
        /// Save and Edit overwrite it from the controls, and CheckPW compares its stored PW with
        /// the PW box.
        /// </summary>
        UserDB.stUser tClient = new UserDB.stUser(0);

        private System.Windows.Forms.PictureBox Texture;
        private MyPanel panel1;
        private MyLabel label1;
        private MyLabel label2;
        private MyLabel label3;
        private MyLabel label4;
        private MyLabel label5;
        private MyLabel label6;
        private MyLabel label7;
        private MyLabel label8;
        private MyLabel label9;
        private System.Windows.Forms.TextBox FirstName;
        private System.Windows.Forms.TextBox LastName;
        private System.Windows.Forms.TextBox Nickname;
        private System.Windows.Forms.RadioButton Male;
        private System.Windows.Forms.RadioButton Female;
        private System.Windows.Forms.TextBox Street;
        private System.Windows.Forms.TextBox City;
        private System.Windows.Forms.TextBox State;
        private System.Windows.Forms.TextBox Zip;
        private System.Windows.Forms.TextBox Phone;
        private MyLabel label10;
        private System.Windows.Forms.TextBox Email;
        private MyLabel label11;
        private System.Windows.Forms.TextBox Comment;
        private MyLabel label12;
        /// <summary>
        /// Host form; when it is null, Save, Edit and Cancel skip page navigation and the
        /// Current_User refresh.
        /// </summary>
        public Form1 GParent;
        private MyLabel label13;
        private System.Windows.Forms.ImageList CommandIm;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox UserID;
        private MyLabel label14;
        private System.Windows.Forms.TextBox PW;
        private MyLabel PWNM;
        private System.Windows.Forms.TextBox PWNew;
        private MyLabel label15;
        private System.Windows.Forms.TextBox PWNewReenter;
        private MyLabel label16;
        private System.Windows.Forms.DateTimePicker DOB_DTP;
        /// <summary>
        /// Record key set by OpenPar; 0 selects the new-record path in SendCommand, SaveAfterCheck,
        /// Clear and CheckPW.
        /// </summary>
        int ID;
        private System.Windows.Forms.TextBox SEmail;
        private MyLabel label17;
        private System.Windows.Forms.TextBox Response;
        private System.Windows.Forms.TextBox Hint;
        private MyLabel myLabel1;
        private MyLabel myLabel2;
        /// <summary>
        /// While false, CheckPW returns true at once. Open, OpenPar with ID 0 and the
        /// change-user-ID and change-password commands set it to true; nothing in this class sets
        /// it back to false.
        /// </summary>
        private bool bCheckPW = false;

        public UserCompact()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // These assignments run after InitializeComponent, so the localized strings replace
            // the designer's label text.
            label17.Text = StringRS.GetString(StringID.IDS_E_MAIL) + ":";
            label13.Text = StringRS.GetString(StringID.IDS_EDIT_USER_INFORMATION);
            label12.Text = StringRS.GetString(StringID.IDS_COMMENT);
            label11.Text = StringRS.GetString(StringID.IDS_EMAIL);
            label10.Text = StringRS.GetString(StringID.IDS_PHONE);
            label9.Text = StringRS.GetString(StringID.IDS_ZIP_CODE);
            label8.Text = StringRS.GetString(StringID.IDS_STATE);
            label7.Text = StringRS.GetString(StringID.IDS_CITY);
            label6.Text = StringRS.GetString(StringID.IDS_STREET_ADDRESS);
            label5.Text = StringRS.GetString(StringID.IDS_GENDER);
            label3.Text = StringRS.GetString(StringID.IDS_NICKNAME);
            label2.Text = StringRS.GetString(StringID.IDS_LAST_NAME);
            label15.Text = StringRS.GetString(StringID.IDS_NEW_PASSWORD);
            label16.Text = StringRS.GetString(StringID.IDS_REENTER_NEW_PASSWORD);
            Female.Text = StringRS.GetString(StringID.IDS_F);
            Male.Text = StringRS.GetString(StringID.IDS_M);
            // The asterisk marks the four fields that saving enforces: first name (CheckName),
            // password and user ID (CheckPW), and date of birth (GetDOB).
            label1.Text = "*" + StringRS.GetString(StringID.IDS_FIRST_NAME);
            PWNM.Text = "*" + StringRS.GetString(StringID.IDS_PASSWORD);
            label14.Text = "*" + StringRS.GetString(StringID.IDS_USER_ID);
            label4.Text = "*" + StringRS.GetString(StringID.IDS_DATE_OF_BIRTH);
            myLabel2.Text = StringRS.GetString(StringID.IDS_PASSWORD_HINT) + ":";
            myLabel1.Text = StringRS.GetString(StringID.IDS_PASSWORD_HINT_RESPONSE) + ":";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only the ImageList created in InitializeComponent; the child
            // controls are released by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(lanvavik.UserCompact));
            this.Texture = new System.Windows.Forms.PictureBox();
            this.panel1 = new lanvavik.MyPanel();
            this.Response = new System.Windows.Forms.TextBox();
            this.Hint = new System.Windows.Forms.TextBox();
            this.myLabel1 = new lanvavik.MyLabel();
            this.myLabel2 = new lanvavik.MyLabel();
            this.SEmail = new System.Windows.Forms.TextBox();
            this.label17 = new lanvavik.MyLabel();
            this.DOB_DTP = new System.Windows.Forms.DateTimePicker();
            this.PWNewReenter = new System.Windows.Forms.TextBox();
            this.label16 = new lanvavik.MyLabel();
            this.PWNew = new System.Windows.Forms.TextBox();
            this.label15 = new lanvavik.MyLabel();
            this.PW = new System.Windows.Forms.TextBox();
            this.PWNM = new lanvavik.MyLabel();
            this.UserID = new System.Windows.Forms.TextBox();
            this.label14 = new lanvavik.MyLabel();
            this.Comment = new System.Windows.Forms.TextBox();
            this.label12 = new lanvavik.MyLabel();
            this.Email = new System.Windows.Forms.TextBox();
            this.label11 = new lanvavik.MyLabel();
            this.Phone = new System.Windows.Forms.TextBox();
            this.label10 = new lanvavik.MyLabel();
            this.Zip = new System.Windows.Forms.TextBox();
            this.label9 = new lanvavik.MyLabel();
            this.State = new System.Windows.Forms.TextBox();
            this.label8 = new lanvavik.MyLabel();
            this.City = new System.Windows.Forms.TextBox();
            this.label7 = new lanvavik.MyLabel();
            this.Street = new System.Windows.Forms.TextBox();
            this.label6 = new lanvavik.MyLabel();
            this.Female = new System.Windows.Forms.RadioButton();
            this.Male = new System.Windows.Forms.RadioButton();
            this.label5 = new lanvavik.MyLabel();
            this.Nickname = new System.Windows.Forms.TextBox();
            this.LastName = new System.Windows.Forms.TextBox();
            this.FirstName = new System.Windows.Forms.TextBox();
            this.label4 = new lanvavik.MyLabel();
            this.label3 = new lanvavik.MyLabel();
            this.label2 = new lanvavik.MyLabel();
            this.label1 = new lanvavik.MyLabel();
            this.label13 = new lanvavik.MyLabel();
            this.CommandIm = new System.Windows.Forms.ImageList(this.components);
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
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.panel1.Controls.Add(this.Response);
            this.panel1.Controls.Add(this.Hint);
            this.panel1.Controls.Add(this.myLabel1);
            this.panel1.Controls.Add(this.myLabel2);
            this.panel1.Controls.Add(this.SEmail);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.DOB_DTP);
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
            this.panel1.Group = false;
            this.panel1.Header = false;
            this.panel1.Location = new System.Drawing.Point(16, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(744, 580);
            this.panel1.TabIndex = 2;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // Response
            // 
            this.Response.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Response.Location = new System.Drawing.Point(274, 545);
            this.Response.Name = "Response";
            this.Response.Size = new System.Drawing.Size(320, 25);
            this.Response.TabIndex = 47;
            this.Response.Text = "";
            // 
            // Hint
            // 
            this.Hint.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Hint.Location = new System.Drawing.Point(274, 515);
            this.Hint.Name = "Hint";
            this.Hint.Size = new System.Drawing.Size(320, 25);
            this.Hint.TabIndex = 46;
            this.Hint.Text = "";
            // 
            // myLabel1
            // 
            this.myLabel1.BackColor = System.Drawing.Color.Transparent;
            this.myLabel1.DefaultPaint = true;
            this.myLabel1.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel1.FillClientRectangle = true;
            this.myLabel1.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(6, 546);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(270, 23);
            this.myLabel1.TabIndex = 48;
            this.myLabel1.Text = "Hint  Response:";
            this.myLabel1.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.myLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myLabel2
            // 
            this.myLabel2.BackColor = System.Drawing.Color.Transparent;
            this.myLabel2.DefaultPaint = true;
            this.myLabel2.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel2.FillClientRectangle = true;
            this.myLabel2.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(6, 516);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(270, 23);
            this.myLabel2.TabIndex = 45;
            this.myLabel2.Text = "Password Hint: ";
            this.myLabel2.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.myLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SEmail
            // 
            this.SEmail.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.SEmail.Location = new System.Drawing.Point(274, 335);
            this.SEmail.Name = "SEmail";
            this.SEmail.Size = new System.Drawing.Size(434, 25);
            this.SEmail.TabIndex = 34;
            this.SEmail.Text = "";
            this.SEmail.TextChanged += new System.EventHandler(this.SEmail_TextChanged);
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.DefaultPaint = true;
            this.label17.Fill_Color = System.Drawing.Color.LightGray;
            this.label17.FillClientRectangle = true;
            this.label17.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(6, 336);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(270, 23);
            this.label17.TabIndex = 35;
            this.label17.Text = "E-mail:";
            this.label17.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DOB_DTP
            // 
            this.DOB_DTP.CalendarFont = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.DOB_DTP.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.DOB_DTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DOB_DTP.Location = new System.Drawing.Point(274, 95);
            this.DOB_DTP.Name = "DOB_DTP";
            this.DOB_DTP.Size = new System.Drawing.Size(144, 25);
            this.DOB_DTP.TabIndex = 3;
            this.DOB_DTP.ValueChanged += new System.EventHandler(this.DOB_DTP_ValueChanged);
            // 
            // PWNewReenter
            // 
            this.PWNewReenter.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.PWNewReenter.Location = new System.Drawing.Point(274, 485);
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
            this.label16.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(6, 486);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(270, 23);
            this.label16.TabIndex = 33;
            this.label16.Text = "Volver a entrar la contraseña:";
            this.label16.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PWNew
            // 
            this.PWNew.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.PWNew.Location = new System.Drawing.Point(274, 455);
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
            this.label15.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(6, 456);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(270, 23);
            this.label15.TabIndex = 31;
            this.label15.Text = "New Password:";
            this.label15.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PW
            // 
            this.PW.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.PW.Location = new System.Drawing.Point(274, 425);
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
            this.PWNM.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.PWNM.ForeColor = System.Drawing.Color.Black;
            this.PWNM.Location = new System.Drawing.Point(6, 426);
            this.PWNM.Name = "PWNM";
            this.PWNM.Size = new System.Drawing.Size(270, 23);
            this.PWNM.TabIndex = 29;
            this.PWNM.Text = "*Current Password:";
            this.PWNM.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.PWNM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserID
            // 
            this.UserID.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.UserID.Location = new System.Drawing.Point(274, 395);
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
            this.label14.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(6, 396);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(270, 23);
            this.label14.TabIndex = 27;
            this.label14.Text = "*User ID:";
            this.label14.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Comment
            // 
            this.Comment.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Comment.Location = new System.Drawing.Point(274, 364);
            this.Comment.Multiline = true;
            this.Comment.Name = "Comment";
            this.Comment.Size = new System.Drawing.Size(434, 26);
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
            this.label12.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(6, 366);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(270, 23);
            this.label12.TabIndex = 25;
            this.label12.Text = "Comment:";
            this.label12.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Email
            // 
            this.Email.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Email.Location = new System.Drawing.Point(274, 305);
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
            this.label11.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(6, 306);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(270, 23);
            this.label11.TabIndex = 23;
            this.label11.Text = "E-mail:";
            this.label11.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Phone
            // 
            this.Phone.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Phone.Location = new System.Drawing.Point(274, 275);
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
            this.label10.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(6, 276);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(270, 23);
            this.label10.TabIndex = 21;
            this.label10.Text = "Phone:";
            this.label10.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Zip
            // 
            this.Zip.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Zip.Location = new System.Drawing.Point(274, 245);
            this.Zip.Name = "Zip";
            this.Zip.Size = new System.Drawing.Size(222, 25);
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
            this.label9.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(6, 246);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(270, 23);
            this.label9.TabIndex = 19;
            this.label9.Text = "Zip Code:";
            this.label9.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // State
            // 
            this.State.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.State.Location = new System.Drawing.Point(274, 215);
            this.State.MaxLength = 2;
            this.State.Name = "State";
            this.State.Size = new System.Drawing.Size(144, 25);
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
            this.label8.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(6, 216);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(270, 23);
            this.label8.TabIndex = 17;
            this.label8.Text = "State:";
            this.label8.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // City
            // 
            this.City.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.City.Location = new System.Drawing.Point(274, 185);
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
            this.label7.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(6, 186);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(270, 23);
            this.label7.TabIndex = 15;
            this.label7.Text = "City:";
            this.label7.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Street
            // 
            this.Street.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Street.ForeColor = System.Drawing.Color.Black;
            this.Street.Location = new System.Drawing.Point(274, 155);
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
            this.label6.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(6, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(270, 23);
            this.label6.TabIndex = 13;
            this.label6.Text = "Street Address:";
            this.label6.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Female
            // 
            this.Female.BackColor = System.Drawing.Color.Transparent;
            this.Female.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Female.ForeColor = System.Drawing.Color.Black;
            this.Female.Location = new System.Drawing.Point(418, 125);
            this.Female.Name = "Female";
            this.Female.Size = new System.Drawing.Size(172, 24);
            this.Female.TabIndex = 5;
            this.Female.Text = "Female";
            this.Female.CheckedChanged += new System.EventHandler(this.Female_CheckedChanged);
            // 
            // Male
            // 
            this.Male.BackColor = System.Drawing.Color.Transparent;
            this.Male.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Male.ForeColor = System.Drawing.Color.Black;
            this.Male.Location = new System.Drawing.Point(280, 125);
            this.Male.Name = "Male";
            this.Male.Size = new System.Drawing.Size(128, 24);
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
            this.label5.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(6, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(270, 23);
            this.label5.TabIndex = 10;
            this.label5.Text = "Gender:";
            this.label5.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Nickname
            // 
            this.Nickname.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Nickname.Location = new System.Drawing.Point(274, 65);
            this.Nickname.Name = "Nickname";
            this.Nickname.Size = new System.Drawing.Size(434, 25);
            this.Nickname.TabIndex = 2;
            this.Nickname.Text = "";
            this.Nickname.TextChanged += new System.EventHandler(this.Nickname_TextChanged);
            // 
            // LastName
            // 
            this.LastName.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.LastName.Location = new System.Drawing.Point(274, 35);
            this.LastName.Name = "LastName";
            this.LastName.Size = new System.Drawing.Size(434, 25);
            this.LastName.TabIndex = 1;
            this.LastName.Text = "";
            this.LastName.TextChanged += new System.EventHandler(this.LastName_TextChanged);
            // 
            // FirstName
            // 
            this.FirstName.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.FirstName.Location = new System.Drawing.Point(274, 5);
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
            this.label4.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(6, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(270, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "Date of Birth:";
            this.label4.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.DefaultPaint = true;
            this.label3.Fill_Color = System.Drawing.Color.LightGray;
            this.label3.FillClientRectangle = true;
            this.label3.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(6, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(270, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "Nickname:";
            this.label3.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.DefaultPaint = true;
            this.label2.Fill_Color = System.Drawing.Color.LightGray;
            this.label2.FillClientRectangle = true;
            this.label2.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(6, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(270, 23);
            this.label2.TabIndex = 19;
            this.label2.Text = "Last Name:";
            this.label2.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.DefaultPaint = true;
            this.label1.Fill_Color = System.Drawing.Color.LightGray;
            this.label1.FillClientRectangle = true;
            this.label1.Font = lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(270, 23);
            this.label1.TabIndex = 18;
            this.label1.Text = "*First Name:";
            this.label1.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.DefaultPaint = true;
            this.label13.Fill_Color = System.Drawing.Color.LightGray;
            this.label13.FillClientRectangle = false;
            this.label13.Font = lanvavik.FontManager.CreateFont("Verdana", 21F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, (System.Byte)(204));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(40, 8);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(648, 30);
            this.label13.TabIndex = 0;
            this.label13.Text = "Edit User Information";
            this.label13.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommandIm
            // 
            this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.CommandIm.ImageSize = new System.Drawing.Size(16, 16);
            this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
            this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // UserCompact
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(67)), ((System.Byte)(166)), ((System.Byte)(183)));
            this.ClientSize = new System.Drawing.Size(776, 628);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Texture);
            this.Controls.Add(this.label13);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UserCompact";
            this.Text = "Trainee";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Trainee_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Event Handlers – Trainee Info Fields
        /// <summary>
        /// Wired to Load but empty; all per-record setup happens in Open or OpenPar.
        /// </summary>
        private void Trainee_Load(object sender, System.EventArgs e)
        {

        }
        #endregion

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        #region Special Functions
        /// <summary>
        ///Error message for incomplete form 
        /// </summary>
        void CheckInfo()
        {
            // Generic warning, shown by GetDOB when reading the date picker throws.
            MessageBox.Show(StringRS.GetString(StringID.IDS_INVALID_ENTRY), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }
        void CheckName()
        {
            // Shown by Save and Edit when the first name is empty or only whitespace.
            MessageBox.Show(StringRS.GetString(StringID.IDS_NAME_IS_REQUIRED), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }
        void CheckZIP()
        {
            // Shown when the Zip text cannot be converted to an int.
            MessageBox.Show(StringRS.GetString(StringID.IDS_INVALID_ZIP_CODE), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        void CheckDOB()
        {
            MessageBox.Show(StringRS.GetString(StringID.IDS_INVALID_DOB), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Writes the picker value into DT, which is tClient.Birthday, before it validates, so
        /// Birthday is updated even when this returns false.
        /// </summary>
        private bool GetDOB(ref DateTime DT)
        {
            try
            {
                DT = DOB_DTP.Value;
                TimeSpan t = DateTime.Now - DT;

                // Rejects dates less than 365 days before now, and future dates too, because they
                // give a negative span; a date 200 days back gives TotalDays = 200, so the user
                // sees the DOB warning.
                if (t.TotalDays < 365)
                {
                    CheckDOB();
                    return false;
                }
                else return true;
            }
            catch
            {
                CheckInfo();
                return false;
            }
        }

        private void SetDOB(ref DateTime DT)
        {
            try
            {
                // A stored date outside the picker's MinDate..MaxDate range throws; the exception
                // is swallowed, so the picker keeps its previous value.
                DOB_DTP.Value = DT;
            }
            catch
            { }
        }

        /// <summary>
        ///This function attempts to create a new client record
        /// </summary>
        void Save()
        {
            // The checks run in order (name, birth date, credentials), and each failure shows its
            // own message and returns before UserDB is touched.
            if (FirstName.Text.Trim().Length == 0) { CheckName(); return; }
            if (!GetDOB(ref tClient.Birthday)) return;
            if (!CheckPW()) return;
            tClient.Question = Hint.Text;
            tClient.Response = Response.Text;
            tClient.Alias = Nickname.Text;
            tClient.City = City.Text;
            tClient.AddInfo = Comment.Text;
            // Both timestamps are set on insert; Edit refreshes only DateUpdated.
            tClient.DateCreated = DateTime.Now;
            tClient.DateUpdated = DateTime.Now;
            tClient.Email = Email.Text;
            tClient.SEmail = SEmail.Text;
            tClient.FirstName = FirstName.Text;
            tClient.LastName = LastName.Text;
            tClient.HomePhone = Phone.Text;
            // Sex is 0 for Male and 1 otherwise, so a form with neither radio checked (after
            // Clear) stores 1.
            if (Male.Checked) tClient.Sex = 0;
            else tClient.Sex = 1;
            tClient.State = State.Text;
            tClient.Street = Street.Text;
            try
            {
                // An empty Zip stores 0; text such as "12a45" throws FormatException, and a value
                // past int range throws OverflowException, so the catch below aborts the save.
                if (Zip.Text.Length == 0) tClient.Zip = 0;
                else tClient.Zip = Convert.ToInt32(Zip.Text);

            }
            catch
            {
                tClient.Zip = 0;
                CheckZIP();
                return;
            }
            tClient.UserID = UserID.Text;
            // For a new record PW.Text is the chosen password; the new-password boxes are disabled
            // in that mode.
            tClient.PW = PW.Text;

            UserDB db = new UserDB();
            // On failure the form stays open and bNeedToSave keeps its value.
            if (!db.AddRecord(ref tClient))
                return;
            bNeedToSave = false;
            if (GParent != null)
            {
                // Navigation happens before the list refresh, and only after a successful insert.
                GParent.SetPreviousPage();
                Form1.Current_User.GetList();
            }
        }

        /// <summary>
        /// this function attempts to save the tClient data structure
        /// </summary>
        void Edit()
        {
            // Unlike Save, credentials are checked before the birth date, and Alias is copied into
            // tClient before GetDOB can fail.
            if (FirstName.Text.Trim().Length == 0) 
            { CheckName(); return; }
            // For an existing record with the new-password boxes enabled, CheckPW copies PWNew
            // into PW.Text, so the assignment to tClient.PW below stores the new password.
            if (!CheckPW()) return;
            tClient.Alias = Nickname.Text;
            if (!GetDOB(ref tClient.Birthday)) return;
            tClient.Question = Hint.Text;
            tClient.Response = Response.Text;
            tClient.City = City.Text;
            tClient.AddInfo = Comment.Text;
            // DateCreated keeps the value loaded by Get.
            tClient.DateUpdated = DateTime.Now;
            tClient.Email = Email.Text;
            tClient.SEmail = SEmail.Text;
            tClient.FirstName = FirstName.Text;
            tClient.LastName = LastName.Text;
            tClient.HomePhone = Phone.Text;
            if (Male.Checked) tClient.Sex = 0;
            else tClient.Sex = 1;
            tClient.State = State.Text;
            tClient.Street = Street.Text;
            try
            {
                if (Zip.Text.Length == 0) tClient.Zip = 0;
                else tClient.Zip = Convert.ToInt32(Zip.Text);
            }
            catch
            {
                tClient.Zip = 0;
                CheckZIP();
                return;
            }
            tClient.UserID = UserID.Text;
            tClient.PW = PW.Text;

            UserDB db = new UserDB();
            db.UpdateRecord(ref tClient);
            bNeedToSave = false;
            if (GParent != null)
            {
                GParent.SetPreviousPage();
                // Besides the list, refreshes the current client and the parent's title, since an
                // existing record's name or ID may have changed.
                Form1.Current_User.UpdateCurrentClient();
                Form1.Current_User.GetList();
                GParent.UpdateTitle();
            }
        }

        /// <summary>
        /// This function gets the user record for the given ID
        /// </summary>
        void Get(int ID)
        {
            // Loads the record into tClient and mirrors it into the controls. Each assignment
            // raises a change event; OpenPar sets bCheckChanges only after this returns. OpenPar
            // also calls this for ID 0.
            UserDB db = new UserDB();
            db.GetRecord(ID, ref tClient);
            Nickname.Text = tClient.Alias;
            SetDOB(ref tClient.Birthday);
            City.Text = tClient.City;
            Comment.Text = tClient.AddInfo;
            Email.Text = tClient.Email;
            SEmail.Text = tClient.SEmail;
            FirstName.Text = tClient.FirstName;
            LastName.Text = tClient.LastName;
            Phone.Text = tClient.HomePhone;
            // Mirrors the Save/Edit encoding: 0 checks Male, and any other value checks Female.
            if (tClient.Sex == 0)
            {
                Male.Checked = true;
                Female.Checked = false;
            }
            else
            {
                Male.Checked = false;
                Female.Checked = true;
            }

            State.Text = tClient.State;
            Street.Text = tClient.Street;
            // A stored 0 shows as "0", which Save and Edit parse back to 0.
            Zip.Text = tClient.Zip.ToString();
            UserID.Text = tClient.UserID;
            // The stored password is loaded so that CheckPW's tClient.PW != PW.Text test passes
            // unless the user has retyped the field.
            PW.Text = tClient.PW;
            Hint.Text = tClient.Question;
            Response.Text = tClient.Response;
        }

        /// <summary>
        /// This function returns to the previous page
        /// </summary>
        void Cancel()
        {
            // Leaves tClient and the controls unchanged; it only navigates back.
            if (GParent != null)
                GParent.SetPreviousPage();
        }
        #endregion

        private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        #region Form Functions
        /// <summary>
        /// This function processes incoming commands
        /// </summary>
        public void SendCommand(tCommands Command)
        {
            switch (Command)
            {
                case tCommands.ID_SAVE:
                    {
                        // ID 0 inserts a new record through Save; any other ID updates through
                        // Edit.
                        if (ID == 0)
                            Save();
                        else
                            Edit();
                        break;
                    }
                case tCommands.ID_DISCARD:
                    {
                        Cancel();
                        break;
                    }
                case tCommands.ID_CLEAR:
                    {

                        Clear();
                        break;
                    }
                case tCommands.ID_CHANGE_USER_ID:
                    {
                        // Only UserID is unlocked. PW still holds the stored password and both
                        // new-password boxes stay empty, so CheckPW's comparisons pass and
                        // Current_User.CheckPW receives an empty new password.
                        bCheckPW = true;
                        UserID.Enabled = true;
                        UserID.Text = "";
                        break;
                    }
                case tCommands.ID_CHANGE_PASSWORD:
                    {
                        // Emptying PW makes the user retype the current password, which CheckPW
                        // compares against tClient.PW before it accepts PWNew.
                        bCheckPW = true;
                        PW.Enabled = true;
                        PW.Text = "";
                        PWNew.Enabled = true;
                        PWNew.Text = "";
                        PWNewReenter.Enabled = true;
                        PWNewReenter.Text = "";
                        break;
                    }

                case tCommands.ID_GO_BACK:
                    {
                        break;
                    }


            }
        }
        /// <summary>
        /// This function opens the form for the first time
        /// </summary>
        public void Open()
        {
            // Sets up the new-record credential state like OpenPar(0) but loads no record and
            // leaves ID as it is.
            this.Invalidate();
            bCheckPW = true;
            PWNew.Enabled = false;
            PWNewReenter.Enabled = false;
            bCheckChanges = true;
        }

        public void OpenPar(int _ID)
        {
            ID = _ID;
            Get(ID);
            if (ID != 0)
            {
                // For an existing record the credential fields stay locked until ID_CHANGE_USER_ID
                // or ID_CHANGE_PASSWORD unlocks them.
                UserID.Enabled = false;
                PW.Enabled = false;
                PWNew.Enabled = false;
                PWNewReenter.Enabled = false;
            }
            else
            {
                // For a new record UserID and PW stay editable; PW holds the initial password, so
                // the new-password pair is disabled.
                bCheckPW = true;
                PWNew.Enabled = false;
                PWNewReenter.Enabled = false;
            }
            // Set last, after Get and the Enabled changes.
            bCheckChanges = true;
            this.Invalidate();
        }


        public void CloseForm(ref bool bRet)
        {
            // The unsaved-changes handling is left to the inherited CheckSave, which may call
            // SaveAfterCheck.
            CheckSave();                      
        }

        public void Clear()
        {
            Nickname.Text = "";
            City.Text = "";
            Comment.Text = "";
            Email.Text = "";
            SEmail.Text = "";
            FirstName.Text = "";
            LastName.Text = "";
            Phone.Text = "";
            Male.Checked = false;
            // Both radios are unchecked, which Save and Edit record as Sex = 1.
            Female.Checked = false;
            State.Text = "";
            Street.Text = "";
            Zip.Text = "";
            Hint.Text = "";
            Response.Text = "";
            // Resets the birth date to now, which GetDOB rejects until the user picks an earlier
            // date.
            DOB_DTP.Value = DateTime.Now;
            // For an existing record the user ID and password are kept, because they are locked
            // and CheckPW needs PW to match the stored password.
            if (ID == 0)
            {
                UserID.Text = "";
                PW.Text = "";
            }
        }
        #endregion

        bool CheckPW()
        {

            if (!bCheckPW) return true;
            // PWLogon1 is the user ID; PWLogon2 is the new password when editing, or PW when
            // creating (ID 0).
            string PWLogon1 = UserID.Text;
            string PWLogon2 = PWNew.Text;
            if (ID == 0) PWLogon2 = PW.Text;
            if (PWLogon2 == null) PWLogon2 = "";
            PWLogon2.Trim();
            PWLogon1.Trim();
            if (PWLogon1.Length == 0)
            {
                MessageBox.Show(StringRS.GetString(StringID.IDS_INVALID_USER), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            // For a new record both new-password boxes are disabled and empty, so they match; for
            // an edit, PWNew must equal PWNewReenter.
            if ((PWNew.Text == PWNewReenter.Text) && (PWLogon1.Length > 0))
            {
                // When editing, the current password typed in PW must equal the stored one; for
                // example, stored "abc" and typed "abd" shows the invalid-password warning.
                if ((ID != 0) && (tClient.PW != PW.Text))
                {
                    MessageBox.Show(StringRS.GetString(StringID.IDS_INVALID_PASSWORD), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // A true result from Form1.Current_User.CheckPW for this ID, user ID and password
                // is reported as user already exists and blocks the save.
                if (Form1.Current_User.CheckPW(ID, PWLogon1, PWLogon2))
                {
                    MessageBox.Show(StringRS.GetString(StringID.IDS_USER_ALREADY_EXISTS), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                // PWNew is enabled only after ID_CHANGE_PASSWORD, so only then does the new
                // password replace PW.Text for Edit to store.
                if ((ID != 0) && PWNew.Enabled) PW.Text = PWNew.Text;

                return true;
            }

            // Reached when the new password and its re-entry differ.
            MessageBox.Show(StringRS.GetString(StringID.IDS_INVALID_PASSWORD), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            return false;
        }

        private void FirstName_TextChanged(object sender, System.EventArgs e)
        {
            // Every field's change handler forwards to the inherited ChangedData, including
            // changes made by Get, Clear and the change commands.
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

        public override bool SaveAfterCheck()
        {

            // Chooses Save or Edit the same way as ID_SAVE, and returns true whatever they did.
            if (ID == 0)
                Save();
            else
                Edit();
            return true;
        }

        private void SEmail_TextChanged(object sender, System.EventArgs e)
        {
            // The secondary e-mail field also reports changes through ChangedData.
            ChangedData();

        }

    }
}
