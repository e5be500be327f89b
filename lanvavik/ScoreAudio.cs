/*
 * Shows a borderless, always-on-top dialog for choosing a sound and a loop flag for each of four
 * score bands: low, medium, high and superb. OpenDlg fills the controls from
 * CSH.MainConfig.stSettings. The Update button runs CloseDlg, which writes the selections and
 * check states back into those settings, and then hides the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	public class ScoreAudio : BaseForm
	{
		private System.Windows.Forms.PictureBox Texture;
		public Form1 GParent;
		private SettingsDB.stSettings Set = new SettingsDB.stSettings(0);
		private MyLabel Header;
		private MyPanel panel5;
		private MyComboBox LowSoundCB;
		private MyLabel myLabel2;
		private MyLabel myLabel3;
		private MyComboBox MediumSoundCB;
		private MyLabel myLabel4;
		private MyComboBox SuperbSoundCB;
		private MyLabel myLabel5;
		private MyComboBox HighSoundCB;
		private BitmapButton bbEnter;
		private MyCheckBox LoopSuperb;
		private MyCheckBox LoopHigh;
		private MyCheckBox LoopMed;
		private MyCheckBox LoopLow;

		public ScoreAudio()
		{
			// Any failure while building or labelling the form is swallowed, so the dialog can
			// open with designer default text.
			try
			{
				InitializeComponent();
				// These colours are set after InitializeComponent because the combo boxes only
				// exist once it has run.
				LowSoundCB.BackColor			= Color.FromArgb(164, 222, 231);
				MediumSoundCB.BackColor			= Color.FromArgb(164, 222, 231);
				SuperbSoundCB.BackColor			= Color.FromArgb(164, 222, 231);
				HighSoundCB.BackColor			= Color.FromArgb(164, 222, 231);

				// The band labels use the same strings as ZoneName, so the labels match the band
				// names shown elsewhere.
				Header.Text						= StringRS.GetString(StringID.Min_SoundsHeader);
				// The colon is added after the lookup, so the resource strings hold only the band
				// name.
				myLabel2.Text					= StringRS.GetString(StringID.Stats_ScoreTextLow)		+ ":";
				myLabel3.Text					= StringRS.GetString(StringID.Stats_ScoreTextMedium)	+ ":";
				myLabel4.Text					= StringRS.GetString(StringID.Stats_ScoreTextSuperb)	+ ":";
				myLabel5.Text					= StringRS.GetString(StringID.Stats_ScoreTextHigh)		+ ":";
				bbEnter.Text					= StringRS.GetString(StringID.TXT_UPDATE);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>

		protected override void Dispose( bool disposing )
		{
			// The form holds no resources of its own, so disposal is left entirely to the base
			// class.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
				private void InitializeComponent()
				{
					System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScoreAudio));
					this.Texture = new System.Windows.Forms.PictureBox();
					this.Header = new lanvavik.MyLabel();
					this.panel5 = new lanvavik.MyPanel();
					this.LoopSuperb = new lanvavik.MyCheckBox();
					this.LoopHigh = new lanvavik.MyCheckBox();
					this.LoopMed = new lanvavik.MyCheckBox();
					this.LoopLow = new lanvavik.MyCheckBox();
					this.bbEnter = new lanvavik.BitmapButton();
					this.myLabel4 = new lanvavik.MyLabel();
					this.SuperbSoundCB = new lanvavik.MyComboBox();
					this.myLabel5 = new lanvavik.MyLabel();
					this.HighSoundCB = new lanvavik.MyComboBox();
					this.myLabel3 = new lanvavik.MyLabel();
					this.MediumSoundCB = new lanvavik.MyComboBox();
					this.myLabel2 = new lanvavik.MyLabel();
					this.LowSoundCB = new lanvavik.MyComboBox();
					this.panel5.SuspendLayout();
					this.SuspendLayout();
					// 
					// Texture
					// 
					this.Texture.Image = ((System.Drawing.Image)(resources.GetObject("Texture.Image")));
					this.Texture.Location = new System.Drawing.Point(528, 24);
					this.Texture.Name = "Texture";
					this.Texture.Size = new System.Drawing.Size(160, 24);
					this.Texture.TabIndex = 1;
					this.Texture.TabStop = false;
					this.Texture.Visible = false;
					// 
					// Header
					// 
					this.Header.BackColor = System.Drawing.Color.Transparent;
					this.Header.DefaultPaint = true;
					this.Header.Fill_Color = System.Drawing.Color.LightGray;
					this.Header.FillClientRectangle = false;
					this.Header.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
					this.Header.ForeColor = System.Drawing.Color.White;
					this.Header.Location = new System.Drawing.Point(22, 2);
					this.Header.Name = "Header";
					this.Header.Size = new System.Drawing.Size(370, 48);
					this.Header.TabIndex = 0;
					this.Header.Text = "Select sound for score bands.";
					this.Header.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
					this.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					// 
					// panel5
					// 
					this.panel5.BackColor = System.Drawing.Color.FromArgb(113, 202, 214);
					this.panel5.Controls.Add(this.LoopSuperb);
					this.panel5.Controls.Add(this.LoopHigh);
					this.panel5.Controls.Add(this.LoopMed);
					this.panel5.Controls.Add(this.LoopLow);
					this.panel5.Controls.Add(this.bbEnter);
					this.panel5.Controls.Add(this.myLabel4);
					this.panel5.Controls.Add(this.SuperbSoundCB);
					this.panel5.Controls.Add(this.myLabel5);
					this.panel5.Controls.Add(this.HighSoundCB);
					this.panel5.Controls.Add(this.myLabel3);
					this.panel5.Controls.Add(this.MediumSoundCB);
					this.panel5.Controls.Add(this.myLabel2);
					this.panel5.Controls.Add(this.LowSoundCB);
					this.panel5.Group = false;
					this.panel5.Header = false;
					this.panel5.Location = new System.Drawing.Point(17, 58);
					this.panel5.Name = "panel5";
					this.panel5.Size = new System.Drawing.Size(507, 204);
					this.panel5.TabIndex = 12;
					this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
					// 
					// LoopSuperb
					// 
					this.LoopSuperb.BackColor = System.Drawing.Color.Transparent;
					this.LoopSuperb.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
					this.LoopSuperb.ForeColor = System.Drawing.Color.Black;
					this.LoopSuperb.Location = new System.Drawing.Point(368, 121);
					this.LoopSuperb.Name = "LoopSuperb";
					this.LoopSuperb.Size = new System.Drawing.Size(126, 24);
					this.LoopSuperb.TabIndex = 49;
					this.LoopSuperb.Text = "Loop";
					// 
					// LoopHigh
					// 
					this.LoopHigh.BackColor = System.Drawing.Color.Transparent;
					this.LoopHigh.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
					this.LoopHigh.ForeColor = System.Drawing.Color.Black;
					this.LoopHigh.Location = new System.Drawing.Point(368, 85);
					this.LoopHigh.Name = "LoopHigh";
					this.LoopHigh.Size = new System.Drawing.Size(126, 24);
					this.LoopHigh.TabIndex = 48;
					this.LoopHigh.Text = "Loop";
					// 
					// LoopMed
					// 
					this.LoopMed.BackColor = System.Drawing.Color.Transparent;
					this.LoopMed.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
					this.LoopMed.ForeColor = System.Drawing.Color.Black;
					this.LoopMed.Location = new System.Drawing.Point(368, 49);
					this.LoopMed.Name = "LoopMed";
					this.LoopMed.Size = new System.Drawing.Size(126, 24);
					this.LoopMed.TabIndex = 47;
					this.LoopMed.Text = "Loop";
					// 
					// LoopLow
					// 
					this.LoopLow.BackColor = System.Drawing.Color.Transparent;
					this.LoopLow.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
					this.LoopLow.ForeColor = System.Drawing.Color.Black;
					this.LoopLow.Location = new System.Drawing.Point(368, 13);
					this.LoopLow.Name = "LoopLow";
					this.LoopLow.Size = new System.Drawing.Size(126, 24);
					this.LoopLow.TabIndex = 46;
					this.LoopLow.Text = "Loop";
					// 
					// bbEnter
					// 
					this.bbEnter.AutoHorizontalResize = true;
					this.bbEnter.BackColor = System.Drawing.Color.Transparent;
					this.bbEnter.BitMapImages = ((System.Drawing.Image)(resources.GetObject("Enter.BitMapImages")));
					this.bbEnter.ButtonID = -1;
					this.bbEnter.Font = FontManager.CreateFont("Verdana", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
					this.bbEnter.ForeColor = System.Drawing.Color.Black;
					this.bbEnter.Location = new System.Drawing.Point(209, 166);
					this.bbEnter.Name = "Enter";
					this.bbEnter.Size = new System.Drawing.Size(88, 26);
					this.bbEnter.TabIndex = 24;
					this.bbEnter.Text = "Update";
					this.bbEnter.TextAlignmentCentered = true;
					this.bbEnter.TextBorderColor = System.Drawing.Color.Black;
					this.bbEnter.TextBorderWidth = 0;
					this.bbEnter.TextShift = 20;
					this.bbEnter.Click += new System.EventHandler(this.Enter_Click);
					// 
					// myLabel4
					// 
					this.myLabel4.BackColor = System.Drawing.Color.Transparent;
					this.myLabel4.DefaultPaint = true;
					this.myLabel4.Fill_Color = System.Drawing.Color.LightGray;
					this.myLabel4.FillClientRectangle = false;
					this.myLabel4.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
					this.myLabel4.ForeColor = System.Drawing.Color.Black;
					this.myLabel4.Location = new System.Drawing.Point(11, 120);
					this.myLabel4.Name = "myLabel4";
					this.myLabel4.Size = new System.Drawing.Size(102, 27);
					this.myLabel4.TabIndex = 18;
					this.myLabel4.Text = "Superb:";
					this.myLabel4.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
					this.myLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					// 
					// SuperbSoundCB
					// 
					this.SuperbSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
					this.SuperbSoundCB.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
					this.SuperbSoundCB.Location = new System.Drawing.Point(117, 120);
					this.SuperbSoundCB.Name = "SuperbSoundCB";
					this.SuperbSoundCB.Size = new System.Drawing.Size(240, 26);
					this.SuperbSoundCB.TabIndex = 17;
					// 
					// myLabel5
					// 
					this.myLabel5.BackColor = System.Drawing.Color.Transparent;
					this.myLabel5.DefaultPaint = true;
					this.myLabel5.Fill_Color = System.Drawing.Color.LightGray;
					this.myLabel5.FillClientRectangle = false;
					this.myLabel5.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
					this.myLabel5.ForeColor = System.Drawing.Color.Black;
					this.myLabel5.Location = new System.Drawing.Point(11, 84);
					this.myLabel5.Name = "myLabel5";
					this.myLabel5.Size = new System.Drawing.Size(102, 27);
					this.myLabel5.TabIndex = 16;
					this.myLabel5.Text = "High:";
					this.myLabel5.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
					this.myLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					// 
					// HighSoundCB
					// 
					this.HighSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
					this.HighSoundCB.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
					this.HighSoundCB.Location = new System.Drawing.Point(117, 84);
					this.HighSoundCB.Name = "HighSoundCB";
					this.HighSoundCB.Size = new System.Drawing.Size(240, 26);
					this.HighSoundCB.TabIndex = 15;
					// 
					// myLabel3
					// 
					this.myLabel3.BackColor = System.Drawing.Color.Transparent;
					this.myLabel3.DefaultPaint = true;
					this.myLabel3.Fill_Color = System.Drawing.Color.LightGray;
					this.myLabel3.FillClientRectangle = false;
					this.myLabel3.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
					this.myLabel3.ForeColor = System.Drawing.Color.Black;
					this.myLabel3.Location = new System.Drawing.Point(11, 48);
					this.myLabel3.Name = "myLabel3";
					this.myLabel3.Size = new System.Drawing.Size(102, 27);
					this.myLabel3.TabIndex = 14;
					this.myLabel3.Text = "Medium:";
					this.myLabel3.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
					this.myLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					// 
					// MediumSoundCB
					// 
					this.MediumSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
					this.MediumSoundCB.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
					this.MediumSoundCB.Location = new System.Drawing.Point(117, 48);
					this.MediumSoundCB.Name = "MediumSoundCB";
					this.MediumSoundCB.Size = new System.Drawing.Size(240, 26);
					this.MediumSoundCB.TabIndex = 13;
					// 
					// myLabel2
					// 
					this.myLabel2.BackColor = System.Drawing.Color.Transparent;
					this.myLabel2.DefaultPaint = true;
					this.myLabel2.Fill_Color = System.Drawing.Color.LightGray;
					this.myLabel2.FillClientRectangle = false;
					this.myLabel2.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
					this.myLabel2.ForeColor = System.Drawing.Color.Black;
					this.myLabel2.Location = new System.Drawing.Point(11, 12);
					this.myLabel2.Name = "myLabel2";
					this.myLabel2.Size = new System.Drawing.Size(102, 27);
					this.myLabel2.TabIndex = 12;
					this.myLabel2.Text = "Low:";
					this.myLabel2.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
					this.myLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					// 
					// LowSoundCB
					// 
					this.LowSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
					this.LowSoundCB.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
					this.LowSoundCB.Location = new System.Drawing.Point(117, 12);
					this.LowSoundCB.Name = "LowSoundCB";
					this.LowSoundCB.Size = new System.Drawing.Size(240, 26);
					this.LowSoundCB.TabIndex = 10;
					// 
					// ScoreAudio
					// 
					this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
					this.BackColor = System.Drawing.Color.FromArgb(67, 166, 183);
					this.ClientSize = new System.Drawing.Size(540, 276);
					this.Controls.Add(this.panel5);
					this.Controls.Add(this.Texture);
					this.Controls.Add(this.Header);
					this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
					this.MaximizeBox = false;
					this.MinimizeBox = false;
					this.Name = "ScoreAudio";
					this.Text = "Trainee";
					this.TopMost = true;
					this.Load += new System.EventHandler(this.Trainee_Load);
					this.panel5.ResumeLayout(false);
					this.ResumeLayout(false);
				}
		#endregion

		/// <summary>
		/// The Load event is wired here but does nothing, so the controls get their values only
		/// through OpenDlg.
		/// </summary>
		private void Trainee_Load(object sender, System.EventArgs e)
		{
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// Loads the dialog from the shared configuration; call it before each showing so the
		/// controls reflect the current settings.
		/// </summary>
		public void OpenDlg()
		{
			// The combo boxes are refilled from the stored selections first. The loop check boxes
			// are then set from their own flags.
			FillScoreSounds();

			LoopLow.Checked						= CSH.MainConfig.stSettings.bLoopLow;
			LoopMed.Checked						= CSH.MainConfig.stSettings.bLoopMed;
			LoopHigh.Checked					= CSH.MainConfig.stSettings.bLoopHigh;
			LoopSuperb.Checked					= CSH.MainConfig.stSettings.bLoopSuperb;
		}
		/// <summary>
		/// Writes the choices straight into the shared configuration; nothing is written unless
		/// this runs, and only the Update button calls it here.
		/// </summary>
		public void CloseDlg()
		{
			// Each settings field is passed by ref, so the combo box writes its selection straight
			// into the shared configuration. Each call touches only its own band's field, so the
			// order of these calls does not matter.
			LowSoundCB.GetScoreSoundCB(ref CSH.MainConfig.stSettings.Low);
			MediumSoundCB.GetScoreSoundCB(ref CSH.MainConfig.stSettings.Med);
			SuperbSoundCB.GetScoreSoundCB(ref CSH.MainConfig.stSettings.Superb);
			HighSoundCB.GetScoreSoundCB(ref CSH.MainConfig.stSettings.High);

			CSH.MainConfig.stSettings.bLoopLow		= LoopLow.Checked;
			CSH.MainConfig.stSettings.bLoopMed		= LoopMed.Checked;
			CSH.MainConfig.stSettings.bLoopHigh		= LoopHigh.Checked;
			CSH.MainConfig.stSettings.bLoopSuperb	= LoopSuperb.Checked;
		}
		public void FillScoreSounds()
		{
			// Every band's combo box is built from its own stored value and gets the same three
			// flag arguments.
			LowSoundCB.ScoreSoundCB(CSH.MainConfig.stSettings.Low, false, true, false);
			MediumSoundCB.ScoreSoundCB(CSH.MainConfig.stSettings.Med, false, true, false);
			HighSoundCB.ScoreSoundCB(CSH.MainConfig.stSettings.High, false, true, false);
			SuperbSoundCB.ScoreSoundCB(CSH.MainConfig.stSettings.Superb, false, true, false);
			// Forces the panel to repaint after its combo boxes have been rebuilt.
			panel5.Invalidate();
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// Unlike Enter_Click, this handler closes the form without calling CloseDlg, so no
			// choices are written to the settings.
			Close();
		}

		private void ScoreAudio_SizeChanged(object sender, System.EventArgs e)
		{
			int		iBorderW		= 10;
			int		iBorderH		= 10;

			// Leaves a 10-pixel border on each side, so a 540 by 276 form gives a 520 by 256
			// panel.
			panel5.Size				= new Size(this.Size.Width - (iBorderW * 2), this.Size.Height - (iBorderH * 2));
			panel5.Location			= new Point(iBorderW, iBorderH);

			// Forces a repaint so the panel is drawn at its new size.
			panel5.Invalidate();
		}

		private void Enter_Click(object sender, System.EventArgs e)
		{
			CloseDlg();
			// The form is hidden, not closed, so the same instance can be reopened with OpenDlg.
			Visible					= false;
		}

		private void panel5_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

	}
}
