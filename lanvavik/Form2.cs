using System;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Wait box. The caller sets Caption.Text, then shows and paints the box once (Show, Update,
	/// Invalidate) before a call that blocks the UI thread, and disposes it when the call returns.
	/// </summary>
	public class Form2 : BaseForm
	{
		private System.ComponentModel.Container components = null;
		private MyPanel panel5;
		public MyLabel Caption;

		public Form2()
		{
			InitializeComponent();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel5 = new lanvavik.MyPanel();
			this.Caption = new lanvavik.MyLabel();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.FromArgb(113, 202, 214);
			this.panel5.Controls.Add(this.Caption);
			this.panel5.Group = false;
			this.panel5.Header = false;
			this.panel5.Location = new System.Drawing.Point(10, 10);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(380, 80);
			this.panel5.TabIndex = 0;
			// 
			// Caption
			// 
			this.Caption.BackColor = System.Drawing.Color.Transparent;
			this.Caption.DefaultPaint = true;
			this.Caption.Fill_Color = System.Drawing.Color.Transparent;
			this.Caption.FillClientRectangle = false;
			this.Caption.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.Caption.ForeColor = System.Drawing.Color.Black;
			this.Caption.Location = new System.Drawing.Point(10, 10);
			this.Caption.Name = "Caption";
			this.Caption.Size = new System.Drawing.Size(360, 60);
			this.Caption.TabIndex = 0;
			this.Caption.Text = "Please wait...";
			this.Caption.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
			this.Caption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Form2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(67, 166, 183);
			this.ClientSize = new System.Drawing.Size(400, 100);
			this.Controls.Add(this.panel5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form2";
			this.TopMost = true;
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
