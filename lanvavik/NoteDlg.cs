/*
 * Shows a borderless dialog where the user types a marker note and adds it as an event to the
 * current session. OpenDlg records the time and clears the text box, so it must run before each
 * showing. CloseDlg builds an event from that time and the text and appends it to
 * Form1.Current_Session.EventArr. Save always appends. Cancel appends only when text was entered
 * and the user answers Yes. Both buttons hide the form rather than closing it, so the same
 * instance is reused.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Text;

namespace lanvavik
{
	public class NoteDlg : BaseForm
	{
		private System.ComponentModel.IContainer components;
        private MyPanel panel5;
        private BitmapButton SaveButton;
        private ImageRes SessionListIm;
        private GroupBox groupBox2;
        private MyLabel myLabel1;
        private BitmapButton CloseButton;
        private TextBox NoteText;
        /// <summary>
        /// Time the dialog was opened, not when the note is saved; reset by OpenDlg.
        /// </summary>
        private DateTime NT = DateTime.Now;

		public NoteDlg()
		{
			InitializeComponent();
            myLabel1.Text = StringRS.GetString(StringID.InputMarkerNote);
            SaveButton.Text = StringRS.GetString(StringID.LI_SAVE);
            CloseButton.Text = StringRS.GetString(StringID.ButtonCancel);
        }
        private void FeedbackDlg_Load(object sender, EventArgs e)
        {
        }
        public void OpenDlg()
        {
            NT = DateTime.Now;
            NoteText.Text = "";
        }
        public void CloseDlg()
        {
            EventDB.stEvent eev = new EventDB.stEvent(0);

            eev.DateCreate = NT;
            eev.DataID = 0;
            // Numbered from the list length, e.g. three existing events give ID 4.
            eev.EventID = Form1.Current_Session.EventArr.Count + 1;
            eev.EventType = 1;
            eev.Note = NoteText.Text;
            // Seconds since recording start, e.g. opened 90.5 s after StartRecordTime gives 90.5f.
            eev.Time = (float)(NT - Training.StartRecordTime).TotalSeconds;
            Form1.Current_Session.EventArr.Add(eev);
        }

        private void bbEnter_Click(object sender, EventArgs e)
        {
            CloseDlg();
            Visible = false;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Short-circuit: with empty text no prompt appears and nothing is added.
            if (NoteText.Text.Length > 0 && MessageBox.Show(StringRS.GetString(StringID.YouInputNoteContinues), "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 
                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                CloseDlg();
            }
            Visible = false;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoteDlg));
            this.panel5 = new lanvavik.MyPanel();
            this.myLabel1 = new lanvavik.MyLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.NoteText = new System.Windows.Forms.TextBox();
            this.CloseButton = new lanvavik.BitmapButton();
            this.SaveButton = new lanvavik.BitmapButton();
            this.SessionListIm = new lanvavik.ImageRes();
            this.panel5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(202)))), ((int)(((byte)(214)))));
            this.panel5.Controls.Add(this.myLabel1);
            this.panel5.Controls.Add(this.groupBox2);
            this.panel5.Group = false;
            this.panel5.Header = false;
            this.panel5.Location = new System.Drawing.Point(13, 17);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(507, 185);
            this.panel5.TabIndex = 14;
            // 
            // myLabel1
            // 
            this.myLabel1.BackColor = System.Drawing.Color.Transparent;
            this.myLabel1.DefaultPaint = true;
            this.myLabel1.Fill_Color = System.Drawing.Color.Transparent;
            this.myLabel1.FillClientRectangle = false;
            this.myLabel1.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.myLabel1.ForeColor = System.Drawing.Color.Black;
            this.myLabel1.Location = new System.Drawing.Point(20, 6);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(294, 33);
            this.myLabel1.TabIndex = 60;
            this.myLabel1.Text = "Input marker text";
            this.myLabel1.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.NoteText);
            this.groupBox2.Controls.Add(this.CloseButton);
            this.groupBox2.Controls.Add(this.SaveButton);
            this.groupBox2.Location = new System.Drawing.Point(11, 18);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(485, 157);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            // 
            // NoteText
            // 
            this.NoteText.Font = lanvavik.FontManager.CreateFont("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.NoteText.Location = new System.Drawing.Point(7, 21);
            this.NoteText.Multiline = true;
            this.NoteText.Name = "NoteText";
            this.NoteText.Size = new System.Drawing.Size(470, 88);
            this.NoteText.TabIndex = 65;
            // 
            // CloseButton
            // 
            this.CloseButton.AutoHorizontalResize = true;
            this.CloseButton.BackColor = System.Drawing.Color.Transparent;
            this.CloseButton.BitMapImages = ((System.Drawing.Image)(resources.GetObject("CloseButton.BitMapImages")));
            this.CloseButton.ButtonID = -1;
            this.CloseButton.Font = lanvavik.FontManager.CreateFont("Verdana", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.CloseButton.ForeColor = System.Drawing.Color.Black;
            this.CloseButton.Location = new System.Drawing.Point(253, 119);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(127, 26);
            this.CloseButton.TabIndex = 64;
            this.CloseButton.Text = "Close";
            this.CloseButton.TextAlignmentCentered = true;
            this.CloseButton.TextBorderColor = System.Drawing.Color.Black;
            this.CloseButton.TextBorderWidth = 0;
            this.CloseButton.TextShift = 20;
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.AutoHorizontalResize = true;
            this.SaveButton.BackColor = System.Drawing.Color.Transparent;
            this.SaveButton.BitMapImages = ((System.Drawing.Image)(resources.GetObject("SaveButton.BitMapImages")));
            this.SaveButton.ButtonID = -1;
            this.SaveButton.Font = lanvavik.FontManager.CreateFont("Verdana", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.SaveButton.ForeColor = System.Drawing.Color.Black;
            this.SaveButton.Location = new System.Drawing.Point(104, 119);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(127, 26);
            this.SaveButton.TabIndex = 24;
            this.SaveButton.Text = "Save";
            this.SaveButton.TextAlignmentCentered = true;
            this.SaveButton.TextBorderColor = System.Drawing.Color.Black;
            this.SaveButton.TextBorderWidth = 0;
            this.SaveButton.TextShift = 20;
            this.SaveButton.UseVisualStyleBackColor = false;
            this.SaveButton.Click += new System.EventHandler(this.bbEnter_Click);
            // 
            // SessionListIm
            // 
            this.SessionListIm.Image1 = ((System.Drawing.Image)(resources.GetObject("SessionListIm.Image1")));
            this.SessionListIm.Image2 = ((System.Drawing.Image)(resources.GetObject("SessionListIm.Image2")));
            this.SessionListIm.Image3 = ((System.Drawing.Image)(resources.GetObject("SessionListIm.Image3")));
            this.SessionListIm.Image4 = ((System.Drawing.Image)(resources.GetObject("SessionListIm.Image4")));
            this.SessionListIm.Location = new System.Drawing.Point(419, 399);
            this.SessionListIm.Name = "SessionListIm";
            this.SessionListIm.Size = new System.Drawing.Size(120, 32);
            this.SessionListIm.TabIndex = 47;
            this.SessionListIm.Visible = false;
            // 
            // NoteDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 212);
            this.Controls.Add(this.SessionListIm);
            this.Controls.Add(this.panel5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NoteDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FeedbackDlg";
            this.Load += new System.EventHandler(this.FeedbackDlg_Load);
            this.panel5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
