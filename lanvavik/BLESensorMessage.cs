using System;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Message box about the Berry BLE sensor's state during training (finger off the clip,
	/// sensor lost). One box serves the whole program: StartBElSensorMessage makes it ready and
	/// hidden, ShowForm shows a text, HideForm hides it, and HideFormWithDelay hides it after the
	/// given milliseconds, so the last message stays readable for a while. All calls run on the UI
	/// thread (Training marshals its timer's checks there).
	/// </summary>
	public class BLESensorMessage : BaseForm
	{
		private static BLESensorMessage Message;

		private System.ComponentModel.IContainer components;
		private MyPanel panel5;
		private MyLabel MessageText;
		private System.Windows.Forms.Timer HideTimer;

		public BLESensorMessage()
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
			this.components = new System.ComponentModel.Container();
			this.panel5 = new lanvavik.MyPanel();
			this.MessageText = new lanvavik.MyLabel();
			this.HideTimer = new System.Windows.Forms.Timer(this.components);
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.FromArgb(113, 202, 214);
			this.panel5.Controls.Add(this.MessageText);
			this.panel5.Group = false;
			this.panel5.Header = false;
			this.panel5.Location = new System.Drawing.Point(10, 10);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(460, 100);
			this.panel5.TabIndex = 0;
			// 
			// MessageText
			// 
			this.MessageText.BackColor = System.Drawing.Color.Transparent;
			this.MessageText.DefaultPaint = true;
			this.MessageText.Fill_Color = System.Drawing.Color.Transparent;
			this.MessageText.FillClientRectangle = false;
			this.MessageText.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.MessageText.ForeColor = System.Drawing.Color.Black;
			this.MessageText.Location = new System.Drawing.Point(10, 10);
			this.MessageText.Name = "MessageText";
			this.MessageText.Size = new System.Drawing.Size(440, 80);
			this.MessageText.TabIndex = 0;
			this.MessageText.Text = "";
			this.MessageText.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
			this.MessageText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// HideTimer
			// 
			this.HideTimer.Tick += new System.EventHandler(this.HideTimer_Tick);
			// 
			// BLESensorMessage
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(67, 166, 183);
			this.ClientSize = new System.Drawing.Size(480, 120);
			this.Controls.Add(this.panel5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BLESensorMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BLESensorMessage";
			this.TopMost = true;
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void HideTimer_Tick(object sender, System.EventArgs e)
		{
			HideTimer.Enabled = false;
			Visible = false;
		}

		/// <summary>
		/// Makes the box ready, hidden and without a pending delayed hide; called when training
		/// opens the sensor.
		/// </summary>
		public static void StartBElSensorMessage()
		{
			if (Message == null || Message.IsDisposed)
				Message = new BLESensorMessage();
			Message.HideTimer.Enabled = false;
			Message.Visible = false;
		}

		/// <summary>
		/// Shows the text; a pending delayed hide is cancelled.
		/// </summary>
		public static void ShowForm(string Text)
		{
			if (Message == null || Message.IsDisposed)
				StartBElSensorMessage();
			Message.HideTimer.Enabled = false;
			Message.MessageText.Text = Text;
			if (!Message.Visible)
				Message.Show();
			Message.Update();
		}

		public static void HideForm()
		{
			if (Message == null || Message.IsDisposed)
				return;
			Message.HideTimer.Enabled = false;
			Message.Visible = false;
		}

		/// <summary>
		/// Hides the box Delay milliseconds from now; a box already hidden stays hidden.
		/// </summary>
		public static void HideFormWithDelay(int Delay)
		{
			if (Message == null || Message.IsDisposed || !Message.Visible)
				return;
			Message.HideTimer.Enabled = false;
			Message.HideTimer.Interval = Delay;
			Message.HideTimer.Enabled = true;
		}
	}
}
