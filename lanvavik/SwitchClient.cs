/*
 * Presents a borderless, always-on-top login form and, on submit, checks the entered identity
 * against the program's client list first and then its user list, reconfiguring the parent Form1
 * for whichever one matched. Form1.LoginType decides both which ID control is shown (SetLoginType)
 * and where the ID is read from (Cancel_Click). Combobox entries can instead divert into a
 * temporary-user or new-user flow. The Enter key, the Enter button and a passed password-hint
 * check all lead into Cancel_Click. Table and Column lay out and draw a titled text grid column by
 * column on a Graphics surface, shrinking any text that does not fit its cell.
 */
using System;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	public class SwitchClient : BaseForm
	{
	    private System.Windows.Forms.PictureBox Texture;
	    /// <summary>
	    /// Parent main form that receives all navigation and layout changes; while it is null,
	    /// Cancel_Click does nothing, so it must be set before the user can log in.
	    /// </summary>
	    public Form1 GParent;
	    private MyLabel myLabel1;
	    private MyPanel myPanel1;
	    private System.Windows.Forms.TextBox Password;
	    private System.Windows.Forms.TextBox UserID;
	    private MyLabel myLabel3;
	    private MyLabel myLabel2;
        private BitmapButton bbEnter;
	    /// <summary>
	    /// Shown instead of UserID in combobox login mode; its selected entry can also mark a
	    /// temporary or new temporary user.
	    /// </summary>
	    private MyComboBox UserLogins;
	    /// <summary>
	    /// Password hint button, visible only in the home edition and never in BioBalance mode.
	    /// </summary>
	    private BitmapButton Hint;

        private Container components = null;
	    public SwitchClient()
	    {
	      InitializeComponent();
         // Localized strings overwrite the designer's English texts, so these assignments must
         // come after InitializeComponent.
         myLabel1.Text=StringRS.GetString(StringID.ID_Enter_The_Login_Information);
         myLabel2.Text=StringRS.GetString(StringID.ID_User_Name);
         myLabel3.Text=StringRS.GetString(StringID.ID_Password);

         myLabel2.bDefaultPaint=true;
         myLabel3.bDefaultPaint=true;

         bbEnter.Text=StringRS.GetString(StringID.ID_Enter);

         // Enter in either text box submits the login, the same as clicking bbEnter.
         UserID.KeyPress+=new KeyPressEventHandler(UserID_KeyPress);
         Password.KeyPress+=new KeyPressEventHandler(Password_KeyPress);
         Hint.Text=StringRS.GetString(StringID.ID_Password_Hint);

         // Hint starts visible from the designer and is hidden unless the home edition flag is
         // set.
         if(!CSH.bStressSweeperHomeEdition)
                {
                Hint.Visible=false;
                Hint.Enabled=false;
                }

         // BioBalance mode logs in by ID alone: the password box, its label and the hint are
         // hidden, so Cancel_Click sends whatever text the hidden box holds.
         if(CSH.bBioBalance)
              {
              Hint.Visible=false;
              Hint.Enabled=false;
              Password.Visible=false;
              Password.Enabled=false;
              myLabel3.Visible=false;
              myLabel3.Enabled=false;
              }
         // Runs last because it reads controls created above and may fill UserLogins.
         SetLoginType();
	    }
	    protected override void Dispose( bool disposing )
	    {
	      if(disposing && components != null)
	        {
	        components.Dispose();
	        }
	      base.Dispose(disposing);
	    }

	    private void InitializeComponent()
	    {
	      System.Resources.ResourceManager resources=new System.Resources.ResourceManager(typeof(lanvavik.SwitchClient));
	      this.Texture=new System.Windows.Forms.PictureBox();
	      this.myLabel1=new lanvavik.MyLabel();
	      this.myPanel1=new lanvavik.MyPanel();
	      this.Hint=new lanvavik.BitmapButton();
	      this.UserLogins=new lanvavik.MyComboBox();
	      this.bbEnter=new lanvavik.BitmapButton();
	      this.Password=new System.Windows.Forms.TextBox();
	      this.UserID=new System.Windows.Forms.TextBox();
	      this.myLabel3=new lanvavik.MyLabel();
	      this.myLabel2=new lanvavik.MyLabel();
	      this.myPanel1.SuspendLayout();
	      this.SuspendLayout();
	      // Texture
	      this.Texture.Image=((System.Drawing.Image)(resources.GetObject("Texture.Image")));
	      this.Texture.Location=new System.Drawing.Point(8, 8);
	      this.Texture.Name="Texture";
	      this.Texture.Size=new System.Drawing.Size(160, 24);
	      this.Texture.TabIndex=1;
	      this.Texture.TabStop=false;
	      this.Texture.Visible=false;
	      // myLabel1
	      this.myLabel1.BackColor=System.Drawing.Color.Transparent;
	      this.myLabel1.DefaultPaint=true;
	      this.myLabel1.Fill_Color=System.Drawing.Color.LightGray;
	      this.myLabel1.FillClientRectangle=false;
	      this.myLabel1.Font=FontManager.CreateFont("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
	      this.myLabel1.ForeColor=System.Drawing.Color.White;
	      this.myLabel1.Location=new System.Drawing.Point(13, 0);
	      this.myLabel1.Name="myLabel1";
	      this.myLabel1.Size=new System.Drawing.Size(550, 48);
	      this.myLabel1.TabIndex=5;
	      this.myLabel1.Text="Please enter your login information:";
	      this.myLabel1.Text_Color=System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
	      this.myLabel1.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
	      // myPanel1
	      this.myPanel1.Controls.Add(this.Hint);
	      this.myPanel1.Controls.Add(this.UserLogins);
	      this.myPanel1.Controls.Add(this.bbEnter);
	      this.myPanel1.Controls.Add(this.Password);
	      this.myPanel1.Controls.Add(this.UserID);
	      this.myPanel1.Controls.Add(this.myLabel3);
	      this.myPanel1.Controls.Add(this.myLabel2);
	      this.myPanel1.Group=false;
	      this.myPanel1.Header=false;
	      this.myPanel1.Location=new System.Drawing.Point(14, 48);
	      this.myPanel1.Name="myPanel1";
	      this.myPanel1.Size=new System.Drawing.Size(593, 180);
	      this.myPanel1.TabIndex=0;
	      this.myPanel1.TabStop=true;
	      this.myPanel1.Paint+=new System.Windows.Forms.PaintEventHandler(this.myPanel1_Paint);
	      // Hint
	      this.Hint.AutoHorizontalResize=true;
	      this.Hint.BackColor=System.Drawing.Color.Transparent;
	      this.Hint.BitMapImages=((System.Drawing.Image)(resources.GetObject("Hint.BitMapImages")));
	      this.Hint.ButtonID=-1;
	      this.Hint.Font=FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
	      this.Hint.ForeColor=System.Drawing.Color.Black;
	      this.Hint.Location=new System.Drawing.Point(110, 134);
	      this.Hint.Name="Hint";
	      this.Hint.Size=new System.Drawing.Size(254, 34);
	      this.Hint.TabIndex=34;
	      this.Hint.Text="Password Hint";
	      this.Hint.TextAlignmentCentered=true;
	      this.Hint.TextBorderColor=System.Drawing.Color.Black;
	      this.Hint.TextBorderWidth=0;
	      this.Hint.TextShift=20;
	      this.Hint.Click+=new System.EventHandler(this.Hint_Click);
	      // UserLogins
	      this.UserLogins.Font=FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
	      this.UserLogins.Location=new System.Drawing.Point(304, 25);
	      this.UserLogins.Name="UserLogins";
	      this.UserLogins.Size=new System.Drawing.Size(272, 26);
	      this.UserLogins.TabIndex=32;
	      this.UserLogins.SelectedIndexChanged+=new System.EventHandler(this.UserLogins_SelectedIndexChanged);
	      // bbEnter
	      this.bbEnter.AutoHorizontalResize=true;
	      this.bbEnter.BackColor=System.Drawing.Color.Transparent;
	      this.bbEnter.BitMapImages=((System.Drawing.Image)(resources.GetObject("Enter.BitMapImages")));
	      this.bbEnter.ButtonID=-1;
	      this.bbEnter.Font=FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
	      this.bbEnter.ForeColor=System.Drawing.Color.Black;
	      this.bbEnter.Location=new System.Drawing.Point(379, 134);
	      this.bbEnter.Name="Enter";
	      this.bbEnter.Size=new System.Drawing.Size(104, 34);
	      this.bbEnter.TabIndex=2;
	      this.bbEnter.Text="Enter";
	      this.bbEnter.TextAlignmentCentered=true;
	      this.bbEnter.TextBorderColor=System.Drawing.Color.Black;
	      this.bbEnter.TextBorderWidth=0;
	      this.bbEnter.TextShift=20;
	      this.bbEnter.Click+=new System.EventHandler(this.Enter_Click);
	      // Password
	      this.Password.AcceptsReturn=true;
	      this.Password.Font=FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
	      this.Password.Location=new System.Drawing.Point(304, 80);
	      this.Password.Name="Password";
	      this.Password.PasswordChar='*';
	      this.Password.Size=new System.Drawing.Size(272, 27);
	      this.Password.TabIndex=1;
	      this.Password.Text="";
	      // UserID
	      this.UserID.AcceptsReturn=true;
	      this.UserID.Font=FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
	      this.UserID.Location=new System.Drawing.Point(304, 24);
	      this.UserID.Name="UserID";
	      this.UserID.Size=new System.Drawing.Size(272, 27);
	      this.UserID.TabIndex=0;
	      this.UserID.Text="";
	      // myLabel3
	      this.myLabel3.BackColor=System.Drawing.Color.Transparent;
	      this.myLabel3.DefaultPaint=false;
	      this.myLabel3.Fill_Color=System.Drawing.Color.LightGray;
	      this.myLabel3.FillClientRectangle=false;
	      this.myLabel3.Font=FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
	      this.myLabel3.ForeColor=System.Drawing.Color.Black;
	      this.myLabel3.Location=new System.Drawing.Point(22, 70);
	      this.myLabel3.Name="myLabel3";
	      this.myLabel3.Size=new System.Drawing.Size(268, 48);
	      this.myLabel3.TabIndex=12;
	      this.myLabel3.Text="Password:";
	      this.myLabel3.Text_Color=System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
	      this.myLabel3.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
	      // myLabel2
	      this.myLabel2.BackColor=System.Drawing.Color.Transparent;
	      this.myLabel2.DefaultPaint=false;
	      this.myLabel2.Fill_Color=System.Drawing.Color.LightGray;
	      this.myLabel2.FillClientRectangle=false;
	      this.myLabel2.Font=FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
	      this.myLabel2.ForeColor=System.Drawing.Color.Black;
	      this.myLabel2.Location=new System.Drawing.Point(22, 16);
	      this.myLabel2.Name="myLabel2";
	      this.myLabel2.Size=new System.Drawing.Size(268, 48);
	      this.myLabel2.TabIndex=11;
	      this.myLabel2.Text="User ID:";
	      this.myLabel2.Text_Color=System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
	      this.myLabel2.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
	      // SwitchClient
	      this.AutoScaleBaseSize=new System.Drawing.Size(5, 12);
	      this.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(166)))), ((int)(((byte)(183)))));
	      this.ClientSize=new System.Drawing.Size(620, 238);
	      this.Controls.Add(this.myPanel1);
	      this.Controls.Add(this.myLabel1);
	      this.Controls.Add(this.Texture);
	      this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
	      this.Name="SwitchClient";
	      this.Text="Trainee";
	      this.TopMost=true;
	      this.Load+=new System.EventHandler(this.Trainee_Load);
	      this.myPanel1.ResumeLayout(false);
	      this.ResumeLayout(false);

	    }

        /// <summary>
        /// Focus goes to the user ID box when the form first loads; Open later moves it to
        /// Password.
        /// </summary>
        private void Trainee_Load(object sender, System.EventArgs e)
	    {
	      UserID.Focus();
	    }

        private void panel1_Paint(object sender,System.Windows.Forms.PaintEventArgs e)
	    {
	    }


        /// <summary>
        /// Performs the login attempt. The ID comes from the combobox or the text box depending on
        /// Form1.LoginType; for LOGIN_NONE it stays empty. The credentials are tried as a client
        /// first and as a user second, so an ID valid in both logs in as a client. On a match the
        /// form hides and the parent's bars, admin mode and first page are set; with no match a
        /// message is shown and the form stays up.
        /// </summary>
        void Cancel_Click()
        {
            if (GParent != null)
            {
                String sID = "";
                String sPassword = Password.Text;
                bool bTempUser = false;
                bool bNewTempUser = false;
                switch (Form1.LoginType)
                {
                    case lanvavik.tLoginType.LOGIN_CB:
                        // A temporary or new temporary user entry skips the credential check
                        // entirely and hands off to Temporary_User or New_User.
                        sID = UserLogins.GetSelectedUserLogin(ref bTempUser, ref bNewTempUser);
                        if (bTempUser == true)
                        {
                            // Update forces the pending repaint to run now, so the form is visibly
                            // gone before the parent starts changing pages.
                            this.Visible = false;
                            this.Update();

                            Temporary_User();
                            return;

                        }
                        else if (bNewTempUser == true)
                        {
                            this.Visible = false;
                            this.Update();

                            New_User();
                            return;

                        }
                        break;
                    case lanvavik.tLoginType.LOGIN_MANUAL:
                        sID = UserID.Text;
                        break;
                    default:
                    case lanvavik.tLoginType.LOGIN_NONE:
                        break;
                }
                Form1.Current_Client.GetList();
                Form1.Current_User.GetList();

                if (Form1.Current_Client.CheckAndSet(sID, sPassword, GParent))
                {
                    this.Visible = false;
                    this.Update();
                    GParent.bLeftBar = true;
                    GParent.bToolBar = true;
                    GParent.bStatusBar = true;
                    // RecalcLayout comes after the three bar flags so the layout uses their new
                    // values.
                    GParent.RecalcLayout();
                    GParent.SetAdmin(false, true);
                    GParent.RestoreAfterNoGoBack();
                    // In the Wain version without BioBalance, a client goes straight to a new run
                    // command instead of the start menu.
                    if (CSH.bWainVersion && !CSH.bBioBalance)
                    {
                        GParent.SendCommand(tCommands.ID_RUN_NEW);
                    }
                    else
                    {
                        GParent.SetPage(tScreen.STARTMENU_PAGE);
                    }
                    GParent.BottomToolBar.Visible = true;

                }
                else if (Form1.Current_User.CheckAndSet(sID, sPassword, GParent))
                {
                    this.Visible = false;
                    this.Update();
                    GParent.bLeftBar = true;
                    GParent.bToolBar = true;
                    GParent.bStatusBar = true;
                    GParent.RecalcLayout();
                    // Unlike a client login, a user login turns admin mode on, and the second
                    // argument comes from Current_User.tClient.GetAccessToUserData().
                    GParent.SetAdmin(true, Form1.Current_User.tClient.GetAccessToUserData());
                    GParent.RestoreAfterNoGoBack();
                    GParent.SetPage(tScreen.STARTMENU_PAGE);
                    GParent.BottomToolBar.Visible = true;


                }
                else
                {
                    MessageBox.Show(StringRS.GetString(StringID.ID_Your_user___or_password_is_not_match_));
                }



            }

        }


	    /// <summary>
	    /// Only ID_GO_BACK is handled. It returns the parent to its previous page unless
	    /// Form1.bNoGoBack is set, in which case a message is shown and nothing moves. Other
	    /// commands are ignored.
	    /// </summary>
	    public void SendCommand(tCommands Command)
	    {
	       switch(Command)
	         {
	         case tCommands.ID_GO_BACK:
		        if(GParent!=null)
						{
						if(Form1.bNoGoBack==true)
								{
								MessageBox.Show(StringRS.GetString(StringID.ID_No_Do));
								return;
								}
                   GParent.SetPreviousPage();    
                   }
                   
	       break;
	         }                       
      }

	    /// <summary>
	    /// Chooses which ID control is visible. LOGIN_CB shows the combobox and fills it;
	    /// LOGIN_MANUAL and any unlisted value show the text box; LOGIN_NONE changes nothing,
	    /// leaving both controls as the designer set them.
	    /// </summary>
	    void SetLoginType()
	    {
	    switch(Form1.LoginType)
	        {
	        case tLoginType.LOGIN_CB:
	        UserID.Visible=false;
	        UserLogins.Visible=true;
	        UserLogins.FillUserClients();
	        break;
	        case tLoginType.LOGIN_MANUAL:
	        default:
	        UserID.Visible=true;
	        UserLogins.Visible=false;
	        break;
	        case tLoginType.LOGIN_NONE:
	        break;
	        }
	    }
	    /// <summary>
	    /// Prepares the form for display: the last saved login prefills UserID, and focus ends on
	    /// Password because the second Focus call is the one that takes effect.
	    /// </summary>
	    public void Open()
	    {
	      UserID.Text=CSH.MainConfig.stSettings.LastLogin;
	      UserID.Focus();
	      this.Invalidate();
	      Password.Focus();
	    }
	    public void CloseForm(ref bool bRet)
	    {
	    }

	    /// <summary>
	    /// The typed ID is saved as the last login before the attempt, whether or not it succeeds;
	    /// in combobox mode this is the hidden text box's content.
	    /// </summary>
	    private void Enter_Click(object sender, System.EventArgs e)
	    {
          CSH.MainConfig.stSettings.LastLogin=UserID.Text;
	      Cancel_Click();
	    }

	    private void myPanel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	    {
	    }

	    private void Password_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	    {
	      // 13 is the carriage return that the Enter key produces.
	      if(e.KeyChar==13)
	        {
              CSH.MainConfig.stSettings.LastLogin=UserID.Text;
	        Cancel_Click();
	        }
	    }

	    private void UserID_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	    {
	      if(e.KeyChar==13)
	        {
              CSH.MainConfig.stSettings.LastLogin=UserID.Text;
	        Cancel_Click();
	        }
	    }

	    private void TemporaryUser_Click(object sender, System.EventArgs e)
	    {
	      GParent.TemporaryUser();
	    }

	    /// <summary>
	    /// Hides the form while the parent runs the hint test. Only combobox mode supports hints:
	    /// if the selected entry has questions and the parent's test passes, the stored password
	    /// fill is put into Password and the normal login runs. Every other path makes the form
	    /// visible again.
	    /// </summary>
	    private void Hint_Click(object sender, System.EventArgs e)
	    {
	      this.Visible=false;
	      String questionspath="";
	      String questions="";
	      String sPasswordFill="";
        switch(Form1.LoginType)
          {
          case tLoginType.LOGIN_CB:
          if(UserLogins.GetSelectedUserQR(ref questionspath,ref questions,ref sPasswordFill)==true)
             {
             // The form's client area is passed after conversion to screen coordinates.
             if(GParent.TestPWHint(questionspath,questions,this.RectangleToScreen(this.ClientRectangle))==true)
                {
                this.Password.Text=sPasswordFill;
                Cancel_Click();
                }
              else
                {
                this.Visible=true;
                }
              }
          else
              {
              this.Visible=true;
              }
         break;
         case tLoginType.LOGIN_MANUAL:
         default:
	       this.Visible=true;
	         break;
         }
        
	    }

	    /// <summary>
	    /// Temporary-user path from Cancel_Click. It restores the parent's bars and non-admin
	    /// layout as a normal login does, then lets the parent set up the temporary user.
	    /// PreviousPage and both LogType settings are assigned afterwards, with the same value
	    /// going into ComSettings and stSettings.
	    /// </summary>
	    void Temporary_User()
	    {
                   GParent.bLeftBar=true;
                   GParent.bToolBar=true;
                   GParent.bStatusBar=true;

	               GParent.RecalcLayout();
	               GParent.SetAdmin(false,true);
                   GParent.RestoreAfterNoGoBack();

                   GParent.TemporaryUser();


                   GParent.PreviousPage=1;
                   CSH.MainConfig.ComSettings.LogType=2;
                   CSH.MainConfig.stSettings.LogType=2;
        }



	    /// <summary>
	    /// New temporary user path. It clears both Form1 temporary flags, restores the bars, and
	    /// opens the new patient page, setting bFromMain before SetPage. Both LogType settings
	    /// receive the same value.
	    /// </summary>
	    void New_User()
	    {
                   Form1.bTemporaryUser=false;
                   Form1.bNewTempUser=false;

                   GParent.bLeftBar=true;
                   GParent.bToolBar=true;
                   GParent.bStatusBar=true;

	               GParent.RecalcLayout();
	               GParent.SetAdmin(false,true);


                   GParent.bFromMain=true;
                   GParent.SetPage(tScreen.NEWPATIENT_PAGE);

                   CSH.MainConfig.ComSettings.LogType=0;
                   CSH.MainConfig.stSettings.LogType=0;
        }


	    /// <summary>
	    /// Keeps Password in step with the combobox: it is disabled for a new temporary user, who
	    /// skips the password check, and enabled for any other entry.
	    /// </summary>
	    private void UserLogins_SelectedIndexChanged(object sender, System.EventArgs e)
	    {
	    bool bTempUser=false;
	    bool bNewUser=false;
	    UserLogins.GetSelectedUserLogin(ref bTempUser, ref bNewUser);

	    if(bNewUser)
	    {
	    Password.Enabled=false;
	    }
	        else
	    {
	    Password.Enabled=true;
	    }
	    }

    }

    /// <summary>
    /// Collects column names and cell strings, then draws them as a titled grid from a moving
    /// vertical cursor. Callers add columns, fill cells per column and set each column's x range
    /// with SetColumnPos before calling DrawTable, because AddColumn gives only a placeholder
    /// range.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// bNoColumnOut skips the title and header rows; bRuberTable makes the table end at the
        /// bottom of the area; bVertEdge draws column dividers; bLowLine draws the closing line.
        /// </summary>
        public bool bNoColumnOut = false;
        public bool bRuberTable = false;
        public bool bVertEdge = true;
        public bool bLowLine = true;

        public string TableName = "";
        public System.Collections.ArrayList ColArr = new System.Collections.ArrayList();
        /// <summary>
        /// pFont is used for header names and cells; hFont is used only for the title.
        /// </summary>
        public Font pFont;
        public Font hFont;
        public Table(String Str, Font prFont, Font hrFont)
        {
            TableName = Str;
            pFont = prFont;
            hFont = hrFont;

        }
        /// <summary>
        /// Draws str centred in R. If the text is too wide, smaller fonts of the same family are
        /// tried, for sizes from one below font.Height down to 5 passed through Form1.GetPX. Each
        /// font is measured and then disposed, and the first one that fits is drawn; if none fits,
        /// nothing is drawn. Example: R at x 100 and width 200 with text 80 wide gives x = 100 +
        /// 100 - 40 = 160.
        /// </summary>
        static public void DrawMedStr(Graphics g, Rectangle R, string str, Font font)
        {
            Size size = g.MeasureString(str, font).ToSize();
            int y = R.Top + R.Height / 2 - size.Height / 2;

            if (size.Width < R.Width)
            {
                g.DrawString(str, font, System.Drawing.Brushes.Black, (float)(R.Left + R.Width / 2 - size.Width / 2), y, new StringFormat());
            }
            else
            {
                for (int i = (int)font.Height - 1; i > 4; i--)
                {
                    Font pFont = FontManager.CreateFont(font.FontFamily, Form1.GetPX(i), System.Drawing.GraphicsUnit.Pixel);
                    Size nsize = g.MeasureString(str, pFont).ToSize();
                    int ny = R.Top + R.Height / 2 - nsize.Height / 2;
                    if (nsize.Width < R.Width)
                    {
                        g.DrawString(str, pFont, System.Drawing.Brushes.Black, (float)(R.Left + R.Width / 2 - nsize.Width / 2), ny, new StringFormat());
                        pFont.Dispose();
                        return;
                    }
                    pFont.Dispose();
                    pFont = null;
                }

            }

        }
        /// <summary>
        /// Same shrink-to-fit search as DrawMedStr, but the text starts at R.Left instead of being
        /// centred; only vertical centring applies.
        /// </summary>
        static public void DrawLeftStr(Graphics g, Rectangle R, string str, Font font)
        {
            Size size = g.MeasureString(str, font).ToSize();
            int y = R.Top + R.Height / 2 - size.Height / 2;

            if (size.Width < R.Width)
            {
                g.DrawString(str, font, System.Drawing.Brushes.Black, (float)R.Left, y, new StringFormat());
            }
            else
            {
                for (int i = (int)font.Height - 1; i > 4; i--)
                {
                    Font pFont = FontManager.CreateFont(font.FontFamily, Form1.GetPX(i), System.Drawing.GraphicsUnit.Pixel);
                    Size nsize = g.MeasureString(str, pFont).ToSize();
                    int ny = R.Top + R.Height / 2 - nsize.Height / 2;
                    if (nsize.Width < R.Width)
                    {
                        g.DrawString(str, pFont, System.Drawing.Brushes.Black, (float)(R.Left), ny, new StringFormat());
                        pFont.Dispose();
                        return;
                    }
                    pFont.Dispose();
                    pFont = null;
                }

            }

        }
        /// <summary>
        /// Draws the table at topMargin and advances topMargin so the caller can stack the next
        /// item below it. Header bands are idy*2 tall. Cell j of each column is drawn in a 2*idy
        /// band starting at topMargin + idy*j, so rows step by idy. Count becomes the longest
        /// column's item count plus one and sets the body height: a longest column of 3 items makes
        /// Count 4 and the body idy*4 tall. With no items, Count stays 0.
        /// </summary>
        public void DrawTable(Graphics g, float idx, float idy, ref float topMargin, Rectangle MR)
        {
            Rectangle R = MR;
            // R is the band template: the full width of MR and idy*2 tall.
            R.Size = new System.Drawing.Size(R.Size.Width, (int)(idy * 2));
            R.Location = new Point(R.Left, (int)topMargin);

            if (!bNoColumnOut)
            {
                DrawMedStr(g, R, TableName, hFont);
                topMargin += (idy * 2);

                g.DrawLine(System.Drawing.Pens.Black, MR.Left, topMargin, MR.Right, topMargin);

                for (int i = 0; i < ColArr.Count; i++)
                {
                    Rectangle NR = R;
                    NR.Location = new Point(GetColumnStart(i), (int)topMargin);
                    NR.Size = new System.Drawing.Size(GetColumnWidth(i), NR.Height);
                    DrawMedStr(g, NR, GetColumnName(i), pFont);

                }
                topMargin += (idy * 2);
                g.DrawLine(System.Drawing.Pens.Black, MR.Left, topMargin, MR.Right, topMargin);

            }
            int Count = 0;
            for (int i = 0; i < ColArr.Count; i++)
            {
                for (int j = 0; j < GetColumnItems(i); j++)
                {
                    Rectangle NR = R;
                    NR.Location = new Point(GetColumnStart(i), (int)(topMargin + idy * j));
                    NR.Size = new System.Drawing.Size(GetColumnWidth(i), NR.Height);
                    // Alignment is set per column; an out-of-range index counts as centred.
                    if (Center(i))
                    {
                        DrawMedStr(g, NR, GetColumnItem(i, j), pFont);
                    }
                    else
                    {
                        DrawLeftStr(g, NR, GetColumnItem(i, j), pFont);
                    }
                    if (j + 2 > Count) Count = j + 2;

                }

            }
            int Top = (int)topMargin;
            int Bottom = (int)(topMargin + idy * Count);
            // Dividers sit at the left edge of every column except the first and span only the
            // body rows.
            if (bVertEdge)
                for (int i = 1; i < ColArr.Count; i++)
                {
                    int x = GetColumnStart(i);
                    g.DrawLine(System.Drawing.Pens.Black, x, Top, x, Bottom);
                }

            // A rubber table ignores Count and ends at MR.Bottom, filling the remaining area.
            if (!bRuberTable)
                topMargin += (idy * Count);
            else
                topMargin = MR.Bottom;

            if (bLowLine)
                g.DrawLine(System.Drawing.Pens.Black, MR.Left, topMargin, MR.Right, topMargin);

        }
        /// <summary>
        /// The column starts with Left 1 and Right 10, a width of 9, until SetColumnPos sets its
        /// real range.
        /// </summary>
        public void AddColumn(String str, bool bCenter)
        {
            Column Col = new Column();
            Col.bCenter = bCenter;
            Col.Name = str;
            Col.Left = 1;
            Col.Right = 10;
            Col.Arr = new System.Collections.ArrayList();
            Col.Arr.Clear();
            ColArr.Add(Col);
        }

        /// <summary>
        /// Appends one cell to column Ind; an invalid index is ignored silently.
        /// </summary>
        public void AddColumnRaw(int Ind, String str)
        {
            if (Ind >= 0 && Ind < ColArr.Count)
                ((Column)ColArr[Ind]).Arr.Add(str);
        }
        /// <summary>
        /// Returns the widest text among the column's name and cells, plus idx of padding on each
        /// side; an invalid index gives just the padding. The pFont parameter hides the field, so
        /// the caller's font is the one measured. Example: a name 40 wide, cells 55 and 30 wide,
        /// and idx 4 give 55 + 8 = 63.
        /// </summary>
        public float MinimalColumnWidth(Graphics g, int Ind, Font pFont, float idx)
        {
            if (Ind >= 0 && Ind < ColArr.Count)
            {

                Size size = g.MeasureString(((Column)ColArr[Ind]).Name, pFont).ToSize();
                int Width = size.Width;
                for (int i = 0; i < ((Column)ColArr[Ind]).Arr.Count; i++)
                {
                    String str = (String)((Column)ColArr[Ind]).Arr[i];
                    size = g.MeasureString(str, pFont).ToSize();
                    if (size.Width > Width)
                    {
                        Width = size.Width;
                    }

                }
                return Width + idx * 2;
            }
            else
                return idx * 2;
        }

        /// <summary>
        /// This getter and the ones after it return a neutral default (0, an empty string or true)
        /// for an invalid index instead of throwing.
        /// </summary>
        public int GetColumnItems(int Ind)
        {
            if (Ind >= 0 && Ind < ColArr.Count)
            {
                return ((Column)ColArr[Ind]).Arr.Count;
            }
            return 0;

        }
        public String GetColumnItem(int Ind, int Pos)
        {
            if (Ind >= 0 && Ind < ColArr.Count)
            {
                if (Pos >= 0 && Pos < ((Column)ColArr[Ind]).Arr.Count)
                {
                    return (String)((Column)ColArr[Ind]).Arr[Pos];
                }
            }

            return "";
        }

        public void SetColumnPos(int Ind, int X1, int X2)
        {
            if (Ind >= 0 && Ind < ColArr.Count)
            {
                ((Column)ColArr[Ind]).SetPos(X1, X2);

            }

        }
        public int GetColumnWidth(int Ind)
        {
            if (Ind >= 0 && Ind < ColArr.Count)
            {
                return ((Column)ColArr[Ind]).GetWidth();
            }
            return 0;
        }
        public int GetColumnStart(int Ind)
        {
            if (Ind >= 0 && Ind < ColArr.Count)
            {
                return ((Column)ColArr[Ind]).Left;
            }
            return 0;
        }
        public String GetColumnName(int Ind)
        {
            if (Ind >= 0 && Ind < ColArr.Count)
            {
                return ((Column)ColArr[Ind]).Name;
            }
            return "";
        }

        public bool Center(int Ind)
        {
            if (Ind >= 0 && Ind < ColArr.Count)
            {
                return ((Column)ColArr[Ind]).bCenter;
            }
            return true;
        }

        static StaticLog Log = new StaticLog("Table  1");

    }

    /// <summary>
    /// One table column: header text, alignment, x range, and its cell strings in Arr.
    /// </summary>
    public class Column
    {
        public bool bCenter;
        public String Name;
        public int Left;
        public int Right;
        public System.Collections.ArrayList Arr;
        public Column(){}
        public void SetPos(int x1, int x2)
        {
            Left = x1;
            Right = x2;
        }
        /// <summary>
        /// Width is Right minus Left, which is negative if SetPos was given an x2 below x1.
        /// </summary>
        public int GetWidth()
        {
            return Right - Left;
        }


    }
}
