using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Dialog that picks the sound theme (the MIDI instruments) of the breath pacer, beside
	/// ScoreAudio for the score bands.
	/// </summary>
	public class PacerAudio : BaseForm
	{
		private MyLabel Header;
		private MyPanel panel5;
		private MyLabel myLabel2;
		private MyComboBox PacerSoundCB;
		private BitmapButton bbEnter;

		public PacerAudio()
		{
			InitializeComponent();
			PacerSoundCB.BackColor				= Color.FromArgb(164, 222, 231);

			Header.Text							= StringRS.GetString(StringID.ID_SELECT_SOUND_SCH);
			myLabel2.Text						= StringRS.GetString(StringID.ID_PACER_AUDIO) + ":";
			bbEnter.Text						= StringRS.GetString(StringID.ID_OK);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
				private void InitializeComponent()
				{
					this.Header = new lanvavik.MyLabel();
					this.panel5 = new lanvavik.MyPanel();
					this.bbEnter = new lanvavik.BitmapButton();
					this.myLabel2 = new lanvavik.MyLabel();
					this.PacerSoundCB = new lanvavik.MyComboBox();
					this.panel5.SuspendLayout();
					this.SuspendLayout();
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
					this.Header.Size = new System.Drawing.Size(490, 48);
					this.Header.TabIndex = 0;
					this.Header.Text = "Select sound theme for breath pacer:";
					this.Header.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
					this.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					// 
					// panel5
					// 
					this.panel5.BackColor = System.Drawing.Color.FromArgb(113, 202, 214);
					this.panel5.Controls.Add(this.bbEnter);
					this.panel5.Controls.Add(this.myLabel2);
					this.panel5.Controls.Add(this.PacerSoundCB);
					this.panel5.Group = false;
					this.panel5.Header = false;
					this.panel5.Location = new System.Drawing.Point(17, 58);
					this.panel5.Name = "panel5";
					this.panel5.Size = new System.Drawing.Size(507, 96);
					this.panel5.TabIndex = 12;
					// 
					// bbEnter
					// 
					this.bbEnter.AutoHorizontalResize = true;
					this.bbEnter.BackColor = System.Drawing.Color.Transparent;
					this.bbEnter.ButtonID = -1;
					this.bbEnter.Font = FontManager.CreateFont("Verdana", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
					this.bbEnter.ForeColor = System.Drawing.Color.Black;
					this.bbEnter.Location = new System.Drawing.Point(209, 58);
					this.bbEnter.Name = "Enter";
					this.bbEnter.Size = new System.Drawing.Size(88, 26);
					this.bbEnter.TabIndex = 24;
					this.bbEnter.Text = "OK";
					this.bbEnter.TextAlignmentCentered = true;
					this.bbEnter.TextBorderColor = System.Drawing.Color.Black;
					this.bbEnter.TextBorderWidth = 0;
					this.bbEnter.TextShift = 20;
					this.bbEnter.Click += new System.EventHandler(this.Enter_Click);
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
					this.myLabel2.Size = new System.Drawing.Size(140, 27);
					this.myLabel2.TabIndex = 12;
					this.myLabel2.Text = "Pacer audio:";
					this.myLabel2.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
					this.myLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					// 
					// PacerSoundCB
					// 
					this.PacerSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
					this.PacerSoundCB.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
					this.PacerSoundCB.Location = new System.Drawing.Point(157, 12);
					this.PacerSoundCB.Name = "PacerSoundCB";
					this.PacerSoundCB.Size = new System.Drawing.Size(240, 26);
					this.PacerSoundCB.TabIndex = 10;
					// 
					// PacerAudio
					// 
					this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
					this.BackColor = System.Drawing.Color.FromArgb(67, 166, 183);
					this.ClientSize = new System.Drawing.Size(540, 168);
					this.Controls.Add(this.panel5);
					this.Controls.Add(this.Header);
					this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
					this.MaximizeBox = false;
					this.MinimizeBox = false;
					this.Name = "PacerAudio";
					this.Text = "PacerAudio";
					this.TopMost = true;
					this.panel5.ResumeLayout(false);
					this.ResumeLayout(false);
				}
		#endregion

		/// <summary>
		/// Loads the list of pacer sounds and selects the one in the shared configuration; call it
		/// before each showing.
		/// </summary>
		public void OpenDlg()
		{
			PacerSoundCB.FillPacerSound(CSH.MainConfig.stSettings.PacerAudio);
		}

		/// <summary>
		/// Writes the chosen sound into the shared configuration and hands its instruments to the
		/// pacer's MIDI player at once.
		/// </summary>
		public void CloseDlg()
		{
			CSH.MainConfig.stSettings.PacerAudio	= PacerSoundCB.GetID();
			Form1.MainPacer.SetPacerAudio(CSH.MainConfig.stSettings.PacerAudio);
		}

		/// <summary>
		/// Stores the pacer choices of the session just ended (pacer rate, pacer sound on/off and
		/// which sound) in the current client's settings record, so the next session starts with
		/// them. A client without a settings record is left alone.
		/// </summary>
		public static void UpdateSettings()
		{
			try
			{
				SettingsDB Sets = new SettingsDB();
				SettingsDB.stSettings Set = new SettingsDB.stSettings(0);
				if (Sets.GetList(Form1.Current_Client.tClient.ClientID, ref Set))
				{
					Set.NeedBR = (float)CSH.MainConfig.stSettings.nNeedBR;
					Set.PacerId = CSH.MainConfig.stSettings.PacerAudio;
					// The Set* calls only turn bits on, so the pacer audio bit is cleared first.
					Set.Mask &= ~1;
					if (CSH.MainConfig.stSettings.bPacerAudio)
						Set.SetPacerAudio();
					Sets.UpdateRecord(ref Set);
				}
				Sets = null;
			}
			catch
			{
			}
		}

		private void Enter_Click(object sender, System.EventArgs e)
		{
			CloseDlg();
			// The form is hidden, not closed, so the same instance can be reopened with OpenDlg.
			Visible					= false;
		}
	}
}
