/*
 * Draws one result card: a caption label whose bottom edge sits on the card's horizontal centre
 * line, and a value label that starts on that line. The background is a white-to-light-gray
 * vertical gradient with a dark gray border. Set positions the labels; every resize calls Set and
 * then repaints.
 */
namespace lanvavik 
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.IO.Ports;
	using System.Resources;

	/// <summary>
	/// Summary description for SSH_Panel_Control.
	/// </summary>
	public class SSH_Panel_Control : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.Label Parameter;
		public MyLabel ParName;
		private System.ComponentModel.Container components = null;

		public SSH_Panel_Control()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Placeholder caption only; SSH_Panel overwrites it with the caption for each row.
			ParName.Text = StringRS.GetString((StringID)(337));
			this.SizeChanged += new System.EventHandler(this.SSH_Panel_Control_SizeChanged);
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
			this.Parameter = new System.Windows.Forms.Label();
			this.ParName = new MyLabel();
			this.SuspendLayout();
			// 
			// Parameter
			// 
			this.Parameter.BackColor = System.Drawing.Color.Transparent;
			this.Parameter.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.Parameter.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.Parameter.Location = new System.Drawing.Point(12, 58);
			this.Parameter.Name = "Parameter";
			this.Parameter.Size = new System.Drawing.Size(128, 36);
			this.Parameter.TabIndex = 2;
			this.Parameter.Text = "Parameter";
			this.Parameter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ParName
			// 
			this.ParName.BackColor = System.Drawing.Color.Transparent;
			this.ParName.DefaultPaint = false;
			this.ParName.Fill_Color = System.Drawing.Color.LightGray;
			this.ParName.FillClientRectangle = false;
			this.ParName.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.ParName.ForeColor = System.Drawing.Color.Black;
			this.ParName.Location = new System.Drawing.Point(24, 18);
			this.ParName.Name = "ParName";
			this.ParName.Size = new System.Drawing.Size(104, 36);
			this.ParName.TabIndex = 1;
			this.ParName.Text = "Summary";
			this.ParName.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.ParName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SSH_Panel_Control
			// 
			this.Controls.Add(this.Parameter);
			this.Controls.Add(this.ParName);
			this.Name = "SSH_Panel_Control";
			this.Size = new System.Drawing.Size(160, 112);
			this.Load += new System.EventHandler(this.SSH_Panel_Control_Load_1);
			this.ResumeLayout(false);

		}

		private void SSH_Panel_Control_Load(object sender, System.EventArgs e)
		{
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			// The brush is 10 pixels wide and as tall as the control. Filling the whole client
			// area tiles it sideways, so only the vertical gradient shows.
			Rectangle Rct = new Rectangle(0,0,10,Size.Height);

			Color Min = Color.FromArgb(212,216,220);
			Color Norm = Color.FromArgb(101,122,180);
			Color Max = Color.FromArgb(255,255,255);
			Color Dec = Color.FromArgb(255,255,255);
			Color Inc = Color.FromArgb(255,255,255);

			LinearGradientBrush GradBr = null;

			GradBr = new LinearGradientBrush(Rct,Max,Min, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(GradBr,ClientRectangle);

			e.Graphics.DrawRectangle(Pens.DarkGray,ClientRectangle);

			GradBr.Dispose();
			GradBr  = null;
		}

		public void Set()
		{
			int H = ClientRectangle.Height;
			int W = ClientRectangle.Width;

			int Verc = ClientRectangle.Top + ClientRectangle.Height/2;
			int Hor = ClientRectangle.Left+ClientRectangle.Width/2;

			int Intv = 0;
			int Off = 4;

			// Example: client height 113 gives Verc 56, so a 36-pixel ParName spans 20 to 56 and
			// Parameter starts at 56. Both keep their heights and are 4 pixels in from each side.
			ParName.Location = new Point(Off,Verc - ParName.Size.Height - Intv);
			ParName.Size = new Size(W-Off*2,ParName.Size.Height);

			Parameter.Location = new Point(Off,Verc+Intv);
			Parameter.Size = new Size(W-Off*2,Parameter.Size.Height);
		}

		private void SSH_Panel_Control_SizeChanged(object sender, System.EventArgs e)
		{
			Set();
			// The gradient depends on the current height, so the card must be fully repainted
			// after a resize.
			Invalidate();
		}

		private void SSH_Panel_Control_Load_1(object sender, System.EventArgs e)
		{
		}
	}
}
