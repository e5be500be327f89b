/*
 * Shows six result values in a column under a header strip, one SSH_Panel_Control per value. The
 * constructor builds the children, sets each caption from StringRS, hooks SizeChanged and runs
 * SetSize once. SetSize then overrides the designer positions: the header spans the panel width,
 * and the area below it is split into six equal rows that SetPlace fills in a fixed order, from
 * Difficulty down to Sustainability.
 */
namespace lanvavik 
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.IO.Ports;
	using System.Resources;

	/// <summary>
	/// Панель итоговых параметров теста
	/// </summary>
	public class SSH_Panel : System.Windows.Forms.Panel
	{
		private MyLabel PanelHeader;
		private MyPanel panel4;
		public SSH_Panel_Control Difficulty;
		public SSH_Panel_Control Duration;
		public SSH_Panel_Control MeanHR;
		public SSH_Panel_Control Score;
		public SSH_Panel_Control Capability;
		public SSH_Panel_Control Sustainability;
		private System.ComponentModel.Container components = null;

		public SSH_Panel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Hooked before the first SetSize call, so every later resize lays the rows out again.
			SizeChanged += new System.EventHandler(this.SSH_Panel_SizeChanged);
			PanelHeader.Font = lanvavik.GraphProperties.fontCaption;
			Difficulty.ParName.Text = StringRS.GetString((StringID)(249));
			Duration.ParName.Text = StringRS.GetString((StringID)(250));
			MeanHR.ParName.Text = StringRS.GetString((StringID)(350));
			Score.ParName.Text = StringRS.GetString((StringID)(200));
			Capability.ParName.Text = StringRS.GetString((StringID)(351));
			Sustainability.ParName.Text = StringRS.GetString((StringID)(352));
			PanelHeader.Text = StringRS.GetString((StringID)(337));
			SetSize();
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


		private void InitializeComponent()
		{
			this.PanelHeader = new MyLabel();
			this.panel4 = new MyPanel();
			this.Difficulty = new lanvavik.SSH_Panel_Control();
			this.Duration = new lanvavik.SSH_Panel_Control();
			this.MeanHR = new lanvavik.SSH_Panel_Control();
			this.Score = new lanvavik.SSH_Panel_Control();
			this.Capability = new lanvavik.SSH_Panel_Control();
			this.Sustainability = new lanvavik.SSH_Panel_Control();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanelHeader
			// 
			this.PanelHeader.BackColor = System.Drawing.Color.Transparent;
			this.PanelHeader.Font = FontManager.CreateFont("Verdana", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.PanelHeader.ForeColor = System.Drawing.Color.White;
			this.PanelHeader.Location = new System.Drawing.Point(17, 17);
			this.PanelHeader.Name = "PanelHeader";
			this.PanelHeader.Size = new System.Drawing.Size(176, 30);
			this.PanelHeader.TabIndex = 0;
			this.PanelHeader.Text = "Summary";
			this.PanelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(36)), ((System.Byte)(157)), ((System.Byte)(177)));
			this.panel4.Controls.Add(this.PanelHeader);
			this.panel4.Group = false;
			this.panel4.Header = true;
			this.panel4.Location = new System.Drawing.Point(131, 17);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(176, 34);
			this.panel4.TabIndex = 2;
			// 
			// Difficulty
			// 
			this.Difficulty.Location = new System.Drawing.Point(17, 17);
			this.Difficulty.Name = "Difficulty";
			this.Difficulty.Size = new System.Drawing.Size(168, 112);
			this.Difficulty.TabIndex = 3;
			this.Difficulty.Paint += new System.Windows.Forms.PaintEventHandler(this.ssH_Panel_Control1_Paint);
			// 
			// Duration
			// 
			this.Duration.Location = new System.Drawing.Point(293, 0);
			this.Duration.Name = "Duration";
			this.Duration.Size = new System.Drawing.Size(168, 112);
			this.Duration.TabIndex = 4;
			// 
			// MeanHR
			// 
			this.MeanHR.Location = new System.Drawing.Point(387, 0);
			this.MeanHR.Name = "MeanHR";
			this.MeanHR.Size = new System.Drawing.Size(168, 112);
			this.MeanHR.TabIndex = 5;
			// 
			// Score
			// 
			this.Score.Location = new System.Drawing.Point(480, 0);
			this.Score.Name = "Score";
			this.Score.Size = new System.Drawing.Size(168, 112);
			this.Score.TabIndex = 6;
			// 
			// Capability
			// 
			this.Capability.Location = new System.Drawing.Point(17, 37);
			this.Capability.Name = "Capability";
			this.Capability.Size = new System.Drawing.Size(168, 112);
			this.Capability.TabIndex = 7;
			// 
			// Sustainability
			// 
			this.Sustainability.Location = new System.Drawing.Point(117, 37);
			this.Sustainability.Name = "Sustainability";
			this.Sustainability.Size = new System.Drawing.Size(168, 112);
			this.Sustainability.TabIndex = 8;
			// 
			// SSH_Panel
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.Sustainability);
			this.Controls.Add(this.Capability);
			this.Controls.Add(this.Score);
			this.Controls.Add(this.MeanHR);
			this.Controls.Add(this.Duration);
			this.Controls.Add(this.Difficulty);
			this.Controls.Add(this.panel4);
			this.Size = new System.Drawing.Size(192, 728);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void SSH_Panel_Load(object sender, System.EventArgs e)
		{
		}

		private void ssH_Panel_Control1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// PC is passed by ref but only its properties are changed. Row Ind starts at Beg + Ind*H,
		/// truncated to int, and is DH pixels shorter than the H pitch, leaving a gap between rows.
		/// Set() then places the two labels inside the resized control.
		/// </summary>
		public void SetPlace(ref SSH_Panel_Control PC, int Ind, int Beg, float H,int L, int W, int DH)
		{
			int Top = (int)(Beg+Ind*H);
			PC.Location = new System.Drawing.Point(L,Top);
			PC.Size = new System.Drawing.Size(W,(int)(H-DH));
			PC.Set();
		}

		private void SetSize()
		{
			int H = ClientRectangle.Height;
			int W = ClientRectangle.Width;

			int Off = 4;
			int OffPE = 4;
			int OffBE = 4;
			int OffHE = 25;

			panel4.Location = new Point(OffBE,0);
			panel4.Size = new Size(W-OffBE*2,OffHE);
			// x is -1 inside panel4. PanelHeader.Bottom is measured in panel4's coordinates, which
			// match the panel's own because panel4 sits at y 0.
			PanelHeader.Location = new Point(-1,0);
			PanelHeader.Size = new Size(W-OffBE*2,OffHE);

			// Example: height 728 and header bottom 25 give Sh = 703/6 ≈ 117.17, so rows start at
			// 29, 146, 263 and so on, each (int)(117.17 - 4) = 113 pixels tall.
			float Sh = (H - PanelHeader.Bottom)/6f;
			int PW = W - OffBE*2;

			SetPlace(ref Difficulty,0,PanelHeader.Bottom+OffPE,Sh,OffBE,PW,Off);
			SetPlace(ref Duration,1,PanelHeader.Bottom+OffPE,Sh,OffBE,PW,Off);
			SetPlace(ref MeanHR,2,PanelHeader.Bottom+OffPE,Sh,OffBE,PW,Off);
			SetPlace(ref Score,3,PanelHeader.Bottom+OffPE,Sh,OffBE,PW,Off);
			SetPlace(ref Capability,4,PanelHeader.Bottom+OffPE,Sh,OffBE,PW,Off);
			SetPlace(ref Sustainability,5,PanelHeader.Bottom+OffPE,Sh,OffBE,PW,Off);
		}

		private void SSH_Panel_SizeChanged(object sender, System.EventArgs e)
		{
			SetSize();
		}

		private void SSH_Panel_Load_1(object sender, System.EventArgs e)
		{
			SetSize();
		}
	}
}
