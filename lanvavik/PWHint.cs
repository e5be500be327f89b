/*
 * Shows a question passed in by the caller and checks the typed answer against an expected
 * response. The constructor fills in the question label and stores the response. Clicking Enter
 * compares the two ignoring case, sets bCheck on a match and closes the form, so the caller reads
 * bCheck afterwards. SendCommand lets an owning Form1 step back a page, and ReCenter places the
 * borderless, topmost window over a given rectangle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;

namespace lanvavik
{
	/// <summary>
	/// Asks for the answer to the password hint question.
	/// </summary>
	public class PWHint : BaseForm
	{
		private System.Windows.Forms.PictureBox Texture;
		public Form1 GParent;
        private MyLabel myLabel1;
        private MyPanel myPanel1;
		private System.Windows.Forms.TextBox Password;
		private MyLabel UserID;
        private MyLabel myLabel3;
        private MyLabel myLabel2;
		private BitmapButton bbEnter;
		/// <summary>
		/// Stays false unless the entered text matched Response; a wrong answer still closes the
		/// form and leaves it unchanged.
		/// </summary>
		public bool bCheck;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Expected answer, set by the constructor and compared in Enter_Click.
        /// </summary>
        public string Response = "";
        //---------------------------
        public PWHint(string QU, string Resp)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Localized strings with a trailing colon replace the designer's placeholder label
            // texts.
            myLabel1.Text = StringRS.GetString(StringID.IDS_ADMIN_PASSWORD) + ":";
            myLabel2.Text = StringRS.GetString(StringID.IDS_SECURITY_QUESTION) + ":";
            myLabel3.Text = StringRS.GetString(StringID.IDS_ADMIN_TOKEN) + ":";

            myLabel2.bDefaultPaint = true;
            myLabel3.bDefaultPaint = true;
			//
			Response = Resp;
			UserID.Text = QU;
			//
			Password.Focus();
			//
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PWHint));
            this.Texture = new System.Windows.Forms.PictureBox();
            this.myLabel1 = new lanvavik.MyLabel();
            this.myPanel1 = new lanvavik.MyPanel();
            this.bbEnter = new lanvavik.BitmapButton();
            this.Password = new System.Windows.Forms.TextBox();
            this.UserID = new lanvavik.MyLabel();
            this.myLabel3 = new lanvavik.MyLabel();
            this.myLabel2 = new lanvavik.MyLabel();
            this.myPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Texture
            // 
            this.Texture.Image = ((System.Drawing.Image)(resources.GetObject("Texture.Image")));
            this.Texture.Location = new System.Drawing.Point(8, 8);
            this.Texture.Name = "Texture";
            this.Texture.Size = new System.Drawing.Size(160, 24);
            this.Texture.TabIndex = 1;
            this.Texture.TabStop = false;
            this.Texture.Visible = false;
            // 
            // myLabel1
            // 
            this.myLabel1.BackColor = System.Drawing.Color.Transparent;
            this.myLabel1.DefaultPaint = true;
            this.myLabel1.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel1.FillClientRectangle = false;
            this.myLabel1.Font = FontManager.CreateFont("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.myLabel1.ForeColor = System.Drawing.Color.White;
            this.myLabel1.Location = new System.Drawing.Point(13, 0);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(550, 48);
            this.myLabel1.TabIndex = 5;
            this.myLabel1.Text = "Please answer your security question:";
            this.myLabel1.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myPanel1
            // 
            this.myPanel1.Controls.Add(this.bbEnter);
            this.myPanel1.Controls.Add(this.Password);
            this.myPanel1.Controls.Add(this.UserID);
            this.myPanel1.Controls.Add(this.myLabel3);
            this.myPanel1.Controls.Add(this.myLabel2);
            this.myPanel1.Group = false;
            this.myPanel1.Header = false;
            this.myPanel1.Location = new System.Drawing.Point(14, 48);
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Size = new System.Drawing.Size(593, 180);
            this.myPanel1.TabIndex = 0;
            this.myPanel1.TabStop = true;
            this.myPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.myPanel1_Paint);
            // 
            // bbEnter
            // 
            this.bbEnter.AutoHorizontalResize = true;
            this.bbEnter.BackColor = System.Drawing.Color.Transparent;
            this.bbEnter.BitMapImages = ((System.Drawing.Image)(resources.GetObject("Enter.BitMapImages")));
            this.bbEnter.ButtonID = -1;
            this.bbEnter.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.bbEnter.ForeColor = System.Drawing.Color.Black;
            this.bbEnter.Location = new System.Drawing.Point(244, 134);
            this.bbEnter.Name = "Enter";
            this.bbEnter.Size = new System.Drawing.Size(104, 34);
            this.bbEnter.TabIndex = 2;
            this.bbEnter.Text = "Enter";
            this.bbEnter.TextAlignmentCentered = true;
            this.bbEnter.TextBorderColor = System.Drawing.Color.Black;
            this.bbEnter.TextBorderWidth = 0;
            this.bbEnter.TextShift = 20;
            this.bbEnter.Click += new System.EventHandler(this.Enter_Click);
            // 
            // Password
            // 
            this.Password.AcceptsReturn = true;
            this.Password.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Password.Location = new System.Drawing.Point(304, 80);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '*';
            this.Password.Size = new System.Drawing.Size(272, 27);
            this.Password.TabIndex = 1;
            this.Password.Text = "";
            // 
            // UserID
            // 
            this.UserID.BackColor = System.Drawing.Color.Transparent;
            this.UserID.DefaultPaint = true;
            this.UserID.Fill_Color = System.Drawing.Color.LightGray;
            this.UserID.FillClientRectangle = true;
            this.UserID.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.UserID.Location = new System.Drawing.Point(304, 24);
            this.UserID.Name = "UserID";
            this.UserID.Size = new System.Drawing.Size(272, 27);
            this.UserID.TabIndex = 0;
            this.UserID.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            // 
            // myLabel3
            // 
            this.myLabel3.BackColor = System.Drawing.Color.Transparent;
            this.myLabel3.DefaultPaint = false;
            this.myLabel3.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel3.FillClientRectangle = false;
            this.myLabel3.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(22, 70);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(268, 48);
            this.myLabel3.TabIndex = 12;
            this.myLabel3.Text = "Hint response:";
            this.myLabel3.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myLabel2
            // 
            this.myLabel2.BackColor = System.Drawing.Color.Transparent;
            this.myLabel2.DefaultPaint = false;
            this.myLabel2.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel2.FillClientRectangle = false;
            this.myLabel2.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(22, 16);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(268, 48);
            this.myLabel2.TabIndex = 11;
            this.myLabel2.Text = "Password Hint:";
            this.myLabel2.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PWHint
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(166)))), ((int)(((byte)(183)))));
            this.ClientSize = new System.Drawing.Size(620, 238);
            this.Controls.Add(this.myPanel1);
            this.Controls.Add(this.myLabel1);
            this.Controls.Add(this.Texture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PWHint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Trainee";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Trainee_Load);
            this.myPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void Trainee_Load(object sender, System.EventArgs e)
		{
			UserID.Focus();
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}


//---------------------------------------------------------

		private void Cancel_Click()
		{
			Close();
		}

		public void SendCommand(tCommands Command)
		{
			switch(Command)
			{
				case tCommands.ID_GO_BACK:
					if(GParent != null)
					{
						// When going back is disabled for the whole program, a message is shown
						// and the page is not changed.
						if(Form1.bNoGoBack)
						{
							MessageBox.Show(StringRS.GetString(StringID.IDS_S));
							break;
						}
						GParent.SetPreviousPage();
						break;
					}
					break;
				case tCommands.ID_DISCARD:
				case tCommands.ID_CLEAR:
				case tCommands.ID_CHANGE_USER_ID:
				case tCommands.ID_CHANGE_PASSWORD:
					break;
			}
		}

		public void Open()
		{
			Password.Focus();
			this.Invalidate();
		}

		public void CloseForm(ref bool bRet)
		{
		}

		private void Enter_Click(object sender, System.EventArgs e)
		{
			// Both sides are lowercased, so "Blue" matches "blue"; surrounding spaces are not
			// trimmed and still count.
			if(Password.Text.ToLower() == Response.ToLower())
				bCheck = true;
			Cancel_Click();
		}

        private void myPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        public void ReCenter(Rectangle R)
        {
            // center message box on view window
            int W = this.Width;
            int H = this.Height;
            // Example: R at (100,50) sized 800x600 has its centre at (500,350), so a form 620 wide
            // and 238 high lands at (190,231).
            int vcx = (R.Left + R.Width / 2);
            int vcy = (R.Top + R.Height / 2);
            Location = new Point(vcx - W / 2, vcy - H / 2);
        }
    }
}
