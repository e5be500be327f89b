/*
 * A borderless, top-most settings screen that edits the shared Form1.ST settings. Open copies the
 * help site name and the automatic update and view menu options into the controls. SendCommand
 * then either writes them back and stores them through ConfigDB, or leaves them untouched. Both
 * commands then ask GParent to switch to the previous page when a parent is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Configuration settings screen.
	/// </summary>
	public class ConfigScreen : BaseForm
	{
		private System.Windows.Forms.PictureBox Texture;
		/// <summary>
		/// The hosting form is checked for null at every use. Without it, saving still changes and
		/// stores the settings, but the menu and page stay as they are.
		/// </summary>
		public Form1 GParent=null;
		private MyLabel myLabel1;
		private MyPanel myPanel1;
		private MyLabel myLabel2;
		private System.Windows.Forms.TextBox SiteName;
		private lanvavik.MyCheckBox LiveUpdate;
		private lanvavik.MyCheckBox cbMenu;
		private lanvavik.MyPanel myPanel5;
		private System.Windows.Forms.TextBox Freq;
		private System.Windows.Forms.TextBox Duration;
		private MyLabel SLProperties;
		private MyLabel SLDuration;
		private MyLabel SLFreq;
		private MyLabel OpacityNm;
		private System.Windows.Forms.TextBox tbOpacity;
		private MyLabel ColorNm;
		private System.Windows.Forms.Button Color;
		private System.ComponentModel.Container components = null;


		public ConfigScreen()
		{
			bEdge = true;
			InitializeComponent();

			// Set title
			myLabel1.Text = StringRS.GetString(StringID.StrgNm_0450_Previous_Config_Name);
			// Set subtitle
			myLabel2.Text = StringRS.GetString(StringID.StrgNm_0451_Help_Web_Site_Name);

			// These localized captions replace the fixed texts set in InitializeComponent, so the
			// designer texts only show if this step is skipped.
			LiveUpdate.Text=StringRS.GetString(StringID.StrgNm_0456_Live_Update);
			cbMenu.Text=StringRS.GetString(StringID.StrgNm_0457_View_Menu);
			this.myLabel2.bDefaultPaint=true;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Only ID_SAVE and ID_GO_BACK do anything here; any other command falls through the switch
		/// and is ignored.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			switch(Command)
			{
				// Save (the left panel's button) stores the settings, then returns to the previous
				// page.
				case tCommands.ID_SAVE:
				{
					ConfigDB Config = new ConfigDB();	// Configuration database

					// Flags is cleared before the checked options are set again, so an unchecked
					// box turns its option off instead of keeping the old setting.
					Form1.ST.Flags = 0;
					if(LiveUpdate.Checked) Form1.ST.SetAutoUpdate();
					if(cbMenu.Checked)
					{
						Form1.ST.SetViewMenu();
						// GParent can be null, and then only the stored settings change and the
						// menu is left as it is.
						if(GParent!=null) GParent.ShowMenu();
					}
					else
					{
						if(GParent!=null) GParent.HideMenu();
					}

					// The registry value is read back from the flags just rebuilt above, so it
					// always matches the Automatic Update box.
					Form1.ST.SetRegistryAutoUpdate(Form1.ST.AutoUpdate());

					Form1.ST.SiteName = SiteName.Text;

					// A ConfigID above zero means a stored record already exists and is
					// overwritten; zero or less adds a new record.
					if (Form1.ST.ConfigID > 0)
					{
						Config.UpdateRecord(ref Form1.ST);
					}
					else
					{
						Config.AddRecord(ref Form1.ST);
					}

					Config = null;
			
					if(GParent!=null) GParent.SetPreviousPage();
					break;
				}
				// Going back writes nothing, and the next Open refills the controls from the
				// stored settings.
				case tCommands.ID_GO_BACK:
				{
					if(GParent!=null) GParent.SetPreviousPage();
					break;
				}
			}			
		}
		/// <summary>
		/// Fills the controls from the current settings each time the screen is shown, so edits not
		/// saved earlier are dropped.
		/// </summary>
		public void Open()
		{
			SiteName.Text = Form1.ST.SiteName;
			LiveUpdate.Checked = Form1.ST.AutoUpdate();
            cbMenu.Checked = Form1.ST.ViewMenu();

			// The site name box gets focus so that typing starts there as soon as the screen
			// opens.
			SiteName.Focus();

			this.Invalidate();

		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigScreen));
			this.Texture = new System.Windows.Forms.PictureBox();
			this.myLabel1 = new lanvavik.MyLabel();
			this.myPanel1 = new lanvavik.MyPanel();
			this.cbMenu = new lanvavik.MyCheckBox();
			this.LiveUpdate = new lanvavik.MyCheckBox();
			this.SiteName = new System.Windows.Forms.TextBox();
			this.myLabel2 = new lanvavik.MyLabel();
			this.myPanel5 = new lanvavik.MyPanel();
			this.Color = new System.Windows.Forms.Button();
			this.ColorNm = new lanvavik.MyLabel();
			this.OpacityNm = new lanvavik.MyLabel();
			this.tbOpacity = new System.Windows.Forms.TextBox();
			this.SLFreq = new lanvavik.MyLabel();
			this.SLDuration = new lanvavik.MyLabel();
			this.SLProperties = new lanvavik.MyLabel();
			this.Freq = new System.Windows.Forms.TextBox();
			this.Duration = new System.Windows.Forms.TextBox();
			this.myPanel1.SuspendLayout();
			this.myPanel5.SuspendLayout();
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
			this.myLabel1.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, System.Convert.ToByte(204));
			this.myLabel1.ForeColor = System.Drawing.Color.White;
			this.myLabel1.Location = new System.Drawing.Point(13, 10);
			this.myLabel1.Name = "myLabel1";
			this.myLabel1.Size = new System.Drawing.Size(550, 24);
			this.myLabel1.TabIndex = 5;
			this.myLabel1.Text = "Please change config settings:";
			this.myLabel1.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.myLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myPanel1
			// 
			this.myPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.cbMenu,
																				   this.LiveUpdate,
																				   this.SiteName,
																				   this.myLabel2});
			this.myPanel1.Group = false;
			this.myPanel1.Header = false;
			this.myPanel1.Location = new System.Drawing.Point(13, 48);
			this.myPanel1.Name = "myPanel1";
			this.myPanel1.Size = new System.Drawing.Size(636, 130);
			this.myPanel1.TabIndex = 0;
			this.myPanel1.TabStop = true;
			this.myPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.myPanel1_Paint);
			// 
			// cbMenu
			// 
			this.cbMenu.BackColor = System.Drawing.Color.Transparent;
			this.cbMenu.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, System.Convert.ToByte(0));
			this.cbMenu.ForeColor = System.Drawing.Color.Black;
			this.cbMenu.Location = new System.Drawing.Point(350, 84);
			this.cbMenu.Name = "Menu";
			this.cbMenu.Size = new System.Drawing.Size(260, 24);
			this.cbMenu.TabIndex = 13;
			this.cbMenu.Text = "View Menu";
			// 
			// LiveUpdate
			// 
			this.LiveUpdate.BackColor = System.Drawing.Color.Transparent;
			this.LiveUpdate.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, System.Convert.ToByte(0));
			this.LiveUpdate.ForeColor = System.Drawing.Color.Black;
			this.LiveUpdate.Location = new System.Drawing.Point(68, 84);
			this.LiveUpdate.Name = "LiveUpdate";
			this.LiveUpdate.Size = new System.Drawing.Size(260, 24);
			this.LiveUpdate.TabIndex = 12;
			this.LiveUpdate.Text = "Automatic Update";
			// 
			// SiteName
			// 
			this.SiteName.AcceptsReturn = true;
			this.SiteName.Font = FontManager.CreateFont("Verdana", 13F);
			this.SiteName.Location = new System.Drawing.Point(242, 32);
			this.SiteName.Name = "SiteName";
			this.SiteName.Size = new System.Drawing.Size(388, 29);
			this.SiteName.TabIndex = 0;
			this.SiteName.Text = "";
			// 
			// myLabel2
			// 
			this.myLabel2.BackColor = System.Drawing.Color.Transparent;
			this.myLabel2.DefaultPaint = true;
			this.myLabel2.Fill_Color = System.Drawing.Color.LightGray;
			this.myLabel2.FillClientRectangle = false;
			this.myLabel2.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.myLabel2.ForeColor = System.Drawing.Color.Black;
			this.myLabel2.Location = new System.Drawing.Point(6, 22);
			this.myLabel2.Name = "myLabel2";
			this.myLabel2.Size = new System.Drawing.Size(234, 48);
			this.myLabel2.TabIndex = 11;
			this.myLabel2.Text = "Help Web Site Name:";
			this.myLabel2.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.myLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// myPanel5
			// 
			this.myPanel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(113)), ((System.Byte)(202)), ((System.Byte)(214)));
			this.myPanel5.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.Color,
																				   this.ColorNm,
																				   this.OpacityNm,
																				   this.tbOpacity,
																				   this.SLFreq,
																				   this.SLDuration,
																				   this.SLProperties,
																				   this.Freq,
																				   this.Duration});
			this.myPanel5.Group = false;
			this.myPanel5.Header = false;
			this.myPanel5.Location = new System.Drawing.Point(13, 184);
			this.myPanel5.Name = "myPanel5";
			this.myPanel5.Size = new System.Drawing.Size(636, 218);
			this.myPanel5.TabIndex = 17;
			this.myPanel5.Paint += new System.Windows.Forms.PaintEventHandler(this.myPanel5_Paint);
			// 
			// Color
			// 
			this.Color.BackColor = System.Drawing.Color.Black;
			this.Color.Location = new System.Drawing.Point(350, 170);
			this.Color.Name = "Color";
			this.Color.Size = new System.Drawing.Size(56, 25);
			this.Color.TabIndex = 35;
			this.Color.Click += new System.EventHandler(this.Color_Click);
			// 
			// ColorNm
			// 
			this.ColorNm.BackColor = System.Drawing.Color.Transparent;
			this.ColorNm.DefaultPaint = true;
			this.ColorNm.Fill_Color = System.Drawing.Color.LightGray;
			this.ColorNm.FillClientRectangle = false;
			this.ColorNm.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ColorNm.ForeColor = System.Drawing.Color.Black;
			this.ColorNm.Location = new System.Drawing.Point(68, 168);
			this.ColorNm.Name = "ColorNm";
			this.ColorNm.Size = new System.Drawing.Size(160, 24);
			this.ColorNm.TabIndex = 34;
			this.ColorNm.Text = "Text Color:";
			this.ColorNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.ColorNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OpacityNm
			// 
			this.OpacityNm.BackColor = System.Drawing.Color.Transparent;
			this.OpacityNm.DefaultPaint = true;
			this.OpacityNm.Fill_Color = System.Drawing.Color.LightGray;
			this.OpacityNm.FillClientRectangle = false;
			this.OpacityNm.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.OpacityNm.ForeColor = System.Drawing.Color.Black;
			this.OpacityNm.Location = new System.Drawing.Point(68, 130);
			this.OpacityNm.Name = "OpacityNm";
			this.OpacityNm.Size = new System.Drawing.Size(160, 24);
			this.OpacityNm.TabIndex = 32;
			this.OpacityNm.Text = "Opacity  (%):";
			this.OpacityNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.OpacityNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbOpacity
			// 
			this.tbOpacity.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbOpacity.Location = new System.Drawing.Point(350, 130);
			this.tbOpacity.Name = "Opacity";
			this.tbOpacity.Size = new System.Drawing.Size(56, 25);
			this.tbOpacity.TabIndex = 31;
			this.tbOpacity.Text = "0.09";
			// 
			// SLFreq
			// 
			this.SLFreq.BackColor = System.Drawing.Color.Transparent;
			this.SLFreq.DefaultPaint = true;
			this.SLFreq.Fill_Color = System.Drawing.Color.LightGray;
			this.SLFreq.FillClientRectangle = false;
			this.SLFreq.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.SLFreq.ForeColor = System.Drawing.Color.Black;
			this.SLFreq.Location = new System.Drawing.Point(68, 92);
			this.SLFreq.Name = "SLFreq";
			this.SLFreq.Size = new System.Drawing.Size(160, 24);
			this.SLFreq.TabIndex = 30;
			this.SLFreq.Text = "Frequency  (Hz):";
			this.SLFreq.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.SLFreq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SLDuration
			// 
			this.SLDuration.BackColor = System.Drawing.Color.Transparent;
			this.SLDuration.DefaultPaint = true;
			this.SLDuration.Fill_Color = System.Drawing.Color.LightGray;
			this.SLDuration.FillClientRectangle = false;
			this.SLDuration.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.SLDuration.ForeColor = System.Drawing.Color.Black;
			this.SLDuration.Location = new System.Drawing.Point(68, 54);
			this.SLDuration.Name = "SLDuration";
			this.SLDuration.Size = new System.Drawing.Size(131, 24);
			this.SLDuration.TabIndex = 29;
			this.SLDuration.Text = "Duration (ms):";
			this.SLDuration.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.SLDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SLProperties
			// 
			this.SLProperties.BackColor = System.Drawing.Color.Transparent;
			this.SLProperties.DefaultPaint = true;
			this.SLProperties.Fill_Color = System.Drawing.Color.LightGray;
			this.SLProperties.FillClientRectangle = false;
			this.SLProperties.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.SLProperties.ForeColor = System.Drawing.Color.Black;
			this.SLProperties.Location = new System.Drawing.Point(6, 14);
			this.SLProperties.Name = "SLProperties";
			this.SLProperties.Size = new System.Drawing.Size(274, 24);
			this.SLProperties.TabIndex = 28;
			this.SLProperties.Text = "Subliminal  priming properties:";
			this.SLProperties.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.SLProperties.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Freq
			// 
			this.Freq.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.Freq.Location = new System.Drawing.Point(350, 92);
			this.Freq.Name = "Freq";
			this.Freq.Size = new System.Drawing.Size(56, 25);
			this.Freq.TabIndex = 27;
			this.Freq.Text = "0.09";
			// 
			// Duration
			// 
			this.Duration.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.Duration.Location = new System.Drawing.Point(350, 54);
			this.Duration.Name = "Duration";
			this.Duration.Size = new System.Drawing.Size(56, 25);
			this.Duration.TabIndex = 25;
			this.Duration.Text = "1000";
			// 
			// ConfigScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(67)), ((System.Byte)(166)), ((System.Byte)(183)));
			this.ClientSize = new System.Drawing.Size(662, 182);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.myPanel5,
																		  this.myPanel1,
																		  this.myLabel1,
																		  this.Texture});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ConfigScreen";
			this.Text = "Trainee";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ConfigScreen_Load);
			this.myPanel1.ResumeLayout(false);
			this.myPanel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public void CloseForm(ref bool bRet)
		{
		}
		private void myPanel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void ConfigScreen_Load(object sender, System.EventArgs e)
		{
		}

		private void myPanel5_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void Color_Click(object sender, System.EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			// Anything other than Cancel keeps the chosen colour as the button's background.
			if(dlg.ShowDialog()!=DialogResult.Cancel)
			{
				// Color here is the button field, not System.Drawing.Color, so this sets the
				// button's background, which is where the chosen colour is kept and shown.
				Color.BackColor = dlg.Color;
			}

		}

	}
}
