namespace lanvavik
{
    partial class TraineeCompactOV
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.PWNewReenter = new System.Windows.Forms.TextBox();
            this.label16 = new lanvavik.MyLabel();
            this.PWNew = new System.Windows.Forms.TextBox();
            this.label15 = new lanvavik.MyLabel();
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
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(202)))), ((int)(((byte)(214)))));
            this.panel1.Controls.Add(this.Response);
            this.panel1.Controls.Add(this.Hint);
            this.panel1.Controls.Add(this.myLabel1);
            this.panel1.Controls.Add(this.myLabel2);
            this.panel1.Controls.Add(this.TempUser);
            this.panel1.Controls.Add(this.label3);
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
            this.panel1.Controls.Add(this.Female);
            this.panel1.Controls.Add(this.Male);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.LastName);
            this.panel1.Controls.Add(this.FirstName);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.DOB_DTP);
            this.panel1.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panel1.Group = false;
            this.panel1.Header = false;
            this.panel1.Location = new System.Drawing.Point(10, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(649, 438);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // Response
            // 
            this.Response.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Response.Location = new System.Drawing.Point(320, 403);
            this.Response.Name = "Response";
            this.Response.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Response.Size = new System.Drawing.Size(320, 25);
            this.Response.TabIndex = 43;
            this.Response.Text = "";
            // 
            // Hint
            // 
            this.Hint.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Hint.Location = new System.Drawing.Point(320, 367);
            this.Hint.Name = "Hint";
            this.Hint.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Hint.Size = new System.Drawing.Size(320, 25);
            this.Hint.TabIndex = 42;
            this.Hint.Text = "";
            // 
            // myLabel1
            // 
            this.myLabel1.BackColor = System.Drawing.Color.Transparent;
            this.myLabel1.DefaultPaint = true;
            this.myLabel1.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel1.FillClientRectangle = true;
            this.myLabel1.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.myLabel1.ImageList = this.CommandIm;
            this.myLabel1.Location = new System.Drawing.Point(6, 404);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(304, 23);
            this.myLabel1.TabIndex = 44;
            this.myLabel1.Text = "Hint Response:";
            this.myLabel1.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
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
            this.myLabel2.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.myLabel2.ImageList = this.CommandIm;
            this.myLabel2.Location = new System.Drawing.Point(6, 368);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(304, 23);
            this.myLabel2.TabIndex = 41;
            this.myLabel2.Text = "Password Hint: ";
            this.myLabel2.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TempUser
            // 
            this.TempUser.BackColor = System.Drawing.Color.Transparent;
            this.TempUser.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.TempUser.ForeColor = System.Drawing.Color.Black;
            this.TempUser.Location = new System.Drawing.Point(320, 335);
            this.TempUser.Name = "TempUser";
            this.TempUser.Size = new System.Drawing.Size(164, 24);
            this.TempUser.TabIndex = 40;
            this.TempUser.Text = "Temporary User";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.DefaultPaint = true;
            this.label3.Fill_Color = System.Drawing.Color.LightGray;
            this.label3.FillClientRectangle = true;
            this.label3.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.ImageList = this.CommandIm;
            this.label3.Location = new System.Drawing.Point(6, 336);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(304, 23);
            this.label3.TabIndex = 39;
            this.label3.Text = "Status:";
            this.label3.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SendEmail
            // 
            this.SendEmail.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.SendEmail.Location = new System.Drawing.Point(320, 155);
            this.SendEmail.Name = "SendEmail";
            this.SendEmail.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SendEmail.Size = new System.Drawing.Size(320, 25);
            this.SendEmail.TabIndex = 36;
            this.SendEmail.Text = "";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.DefaultPaint = true;
            this.label17.Fill_Color = System.Drawing.Color.LightGray;
            this.label17.FillClientRectangle = true;
            this.label17.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label17.ImageList = this.CommandIm;
            this.label17.Location = new System.Drawing.Point(6, 156);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(304, 23);
            this.label17.TabIndex = 37;
            this.label17.Text = "E-mail:";
            this.label17.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PWNewReenter
            // 
            this.PWNewReenter.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.PWNewReenter.Location = new System.Drawing.Point(320, 301);
            this.PWNewReenter.Name = "PWNewReenter";
            this.PWNewReenter.PasswordChar = '*';
            this.PWNewReenter.RightToLeft = System.Windows.Forms.RightToLeft.No;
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
            this.label16.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label16.ImageList = this.CommandIm;
            this.label16.Location = new System.Drawing.Point(6, 302);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(304, 23);
            this.label16.TabIndex = 33;
            this.label16.Text = "Volver a entrar la contraseña:";
            this.label16.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label16.Click += new System.EventHandler(this.label16_Click);
            // 
            // PWNew
            // 
            this.PWNew.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.PWNew.Location = new System.Drawing.Point(320, 265);
            this.PWNew.Name = "PWNew";
            this.PWNew.PasswordChar = '*';
            this.PWNew.RightToLeft = System.Windows.Forms.RightToLeft.No;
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
            this.label15.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label15.ImageList = this.CommandIm;
            this.label15.Location = new System.Drawing.Point(6, 266);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(304, 23);
            this.label15.TabIndex = 31;
            this.label15.Text = "New Password:";
            this.label15.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PW
            // 
            this.PW.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.PW.Location = new System.Drawing.Point(320, 229);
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
            this.PWNM.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.PWNM.ForeColor = System.Drawing.Color.Black;
            this.PWNM.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.PWNM.ImageList = this.CommandIm;
            this.PWNM.Location = new System.Drawing.Point(6, 230);
            this.PWNM.Name = "PWNM";
            this.PWNM.Size = new System.Drawing.Size(304, 23);
            this.PWNM.TabIndex = 29;
            this.PWNM.Text = "*Current Password:";
            this.PWNM.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.PWNM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PWNM.Click += new System.EventHandler(this.PWNM_Click);
            // 
            // UserID
            // 
            this.UserID.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.UserID.Location = new System.Drawing.Point(320, 193);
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
            this.label14.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label14.ImageList = this.CommandIm;
            this.label14.Location = new System.Drawing.Point(6, 194);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(304, 23);
            this.label14.TabIndex = 27;
            this.label14.Text = "*User ID:";
            this.label14.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Female
            // 
            this.Female.BackColor = System.Drawing.Color.Transparent;
            this.Female.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Female.ForeColor = System.Drawing.Color.Black;
            this.Female.Location = new System.Drawing.Point(476, 117);
            this.Female.Name = "Female";
            this.Female.Size = new System.Drawing.Size(160, 24);
            this.Female.TabIndex = 5;
            this.Female.Text = "Female";
            this.Female.CheckedChanged += new System.EventHandler(this.Female_CheckedChanged);
            // 
            // Male
            // 
            this.Male.BackColor = System.Drawing.Color.Transparent;
            this.Male.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Male.ForeColor = System.Drawing.Color.Black;
            this.Male.Location = new System.Drawing.Point(324, 117);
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
            this.label5.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.ImageList = this.CommandIm;
            this.label5.Location = new System.Drawing.Point(6, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(304, 23);
            this.label5.TabIndex = 10;
            this.label5.Text = "Gender:";
            this.label5.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LastName
            // 
            this.LastName.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.LastName.Location = new System.Drawing.Point(320, 45);
            this.LastName.Name = "LastName";
            this.LastName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.LastName.Size = new System.Drawing.Size(320, 25);
            this.LastName.TabIndex = 1;
            this.LastName.Text = "";
            this.LastName.TextChanged += new System.EventHandler(this.LastName_TextChanged);
            // 
            // FirstName
            // 
            this.FirstName.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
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
            this.label4.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.ImageList = this.CommandIm;
            this.label4.Location = new System.Drawing.Point(6, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(304, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "Date of Birth:";
            this.label4.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.DefaultPaint = true;
            this.label2.Fill_Color = System.Drawing.Color.LightGray;
            this.label2.FillClientRectangle = true;
            this.label2.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.ImageList = this.CommandIm;
            this.label2.Location = new System.Drawing.Point(6, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(304, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Last Name:";
            this.label2.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.DefaultPaint = true;
            this.label1.Fill_Color = System.Drawing.Color.LightGray;
            this.label1.FillClientRectangle = true;
            this.label1.Font = global::lanvavik.FontManager.CreateFont("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.ImageList = this.CommandIm;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(304, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "*First Name:";
            this.label1.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // DOB_DTP
            // 
            this.DOB_DTP.CalendarFont = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.DOB_DTP.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.DOB_DTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DOB_DTP.Location = new System.Drawing.Point(320, 82);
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
            this.label13.Font = global::lanvavik.FontManager.CreateFont("Verdana", 21F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(18, 8);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(424, 40);
            this.label13.TabIndex = 27;
            this.label13.Text = "Edit Client Information";
            this.label13.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TraineeCompact
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(166)))), ((int)(((byte)(183)))));
            this.ClientSize = new System.Drawing.Size(668, 500);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Texture);
            this.Controls.Add(this.label13);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TraineeCompact";
            this.Text = "Trainee";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Trainee_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
