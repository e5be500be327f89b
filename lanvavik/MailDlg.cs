/*
 * Collects the addresses, subject and body of one e-mail in a borderless dialog and keeps the last
 * one as XML in FileName. The struct Email is the only shared state: OpenDlg and SetEmail fill it,
 * SetDlg copies it into the text boxes, and the send button copies the boxes back before closing
 * with OK; CloseDlg then writes it out. Because strEmail is a struct, GetEmail returns a copy, so
 * changes to that copy need SetEmail to reach the dialog.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lanvavik
{
	/// <summary>
	/// Addresses and text of one e-mail, as the report screens hand them to SendEmail.SendSMTP.
	/// </summary>
	[Serializable]
	public struct strEmail
	{
		/// <summary>
		/// XmlSerializer writes these public fields as elements named after them; renaming a field
		/// means a file saved before no longer fills that field on load.
		/// </summary>
		public string ToAddress;
		public string ToName;
		public string FromAddress;
		public string FromName;
		public string Subject;
		public string Body;
	}

	/// <summary>
	/// Dialog that asks for the addresses, subject and text of a report e-mail. The e-mail last
	/// sent is kept in FileName (in the working directory), so OpenDlg offers it again next time.
	/// Order of use: SetEmail/OpenDlg, GetEmail, SetEmail, SetDlg, ShowDialog, and on OK GetEmail
	/// and CloseDlg.
	/// </summary>
	public class MailDlg : BaseForm
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// A relative name, resolved against the current working directory at the time of each load
		/// or save.
		/// </summary>
		public string FileName = "email.dat";
		private strEmail Email = new strEmail();

		private MyPanel panel5;
		private MyLabel Header;
		private MyLabel ToAddressNm;
		private MyLabel ToNameNm;
		private MyLabel FromAddressNm;
		private MyLabel FromNameNm;
		private MyLabel SubjectNm;
		private TextBox ToAddressText;
		private TextBox ToNameText;
		private TextBox FromAddressText;
		private TextBox FromNameText;
		private TextBox SubjectText;
		private TextBox BodyText;
		private BitmapButton SendButton;
		private BitmapButton CloseButton;

		public MailDlg()
		{
			InitializeComponent();
			// Only the header, the first label and the two buttons are replaced with localized
			// strings; the other labels keep the English texts set in InitializeComponent.
			Header.Text = StringRS.GetString(StringID.ID_SENDASEMAIL);
			ToAddressNm.Text = StringRS.GetString(StringID.ID_TR_SENDEMAIL) + ":";
			SendButton.Text = StringRS.GetString(StringID.ID_OK);
			CloseButton.Text = StringRS.GetString(StringID.ID_CLOSE);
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
			this.Header = new lanvavik.MyLabel();
			this.ToAddressNm = new lanvavik.MyLabel();
			this.ToNameNm = new lanvavik.MyLabel();
			this.FromAddressNm = new lanvavik.MyLabel();
			this.FromNameNm = new lanvavik.MyLabel();
			this.SubjectNm = new lanvavik.MyLabel();
			this.ToAddressText = new System.Windows.Forms.TextBox();
			this.ToNameText = new System.Windows.Forms.TextBox();
			this.FromAddressText = new System.Windows.Forms.TextBox();
			this.FromNameText = new System.Windows.Forms.TextBox();
			this.SubjectText = new System.Windows.Forms.TextBox();
			this.BodyText = new System.Windows.Forms.TextBox();
			this.SendButton = new lanvavik.BitmapButton();
			this.CloseButton = new lanvavik.BitmapButton();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.FromArgb(113, 202, 214);
			this.panel5.Controls.Add(this.ToAddressNm);
			this.panel5.Controls.Add(this.ToAddressText);
			this.panel5.Controls.Add(this.ToNameNm);
			this.panel5.Controls.Add(this.ToNameText);
			this.panel5.Controls.Add(this.FromAddressNm);
			this.panel5.Controls.Add(this.FromAddressText);
			this.panel5.Controls.Add(this.FromNameNm);
			this.panel5.Controls.Add(this.FromNameText);
			this.panel5.Controls.Add(this.SubjectNm);
			this.panel5.Controls.Add(this.SubjectText);
			this.panel5.Controls.Add(this.BodyText);
			this.panel5.Controls.Add(this.SendButton);
			this.panel5.Controls.Add(this.CloseButton);
			this.panel5.Group = false;
			this.panel5.Header = false;
			this.panel5.Location = new System.Drawing.Point(17, 50);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(507, 360);
			this.panel5.TabIndex = 1;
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
			this.Header.Size = new System.Drawing.Size(370, 44);
			this.Header.TabIndex = 0;
			this.Header.Text = "Send as e-mail";
			this.Header.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
			this.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ToAddressNm
			// 
			SetLabel(this.ToAddressNm, "ToAddressNm", "Recipient email:", 12);
			// 
			// ToAddressText
			// 
			SetText(this.ToAddressText, "ToAddressText", 12, 1);
			// 
			// ToNameNm
			// 
			SetLabel(this.ToNameNm, "ToNameNm", "Recipient name:", 44);
			// 
			// ToNameText
			// 
			SetText(this.ToNameText, "ToNameText", 44, 2);
			// 
			// FromAddressNm
			// 
			SetLabel(this.FromAddressNm, "FromAddressNm", "Your email:", 76);
			// 
			// FromAddressText
			// 
			SetText(this.FromAddressText, "FromAddressText", 76, 3);
			// 
			// FromNameNm
			// 
			SetLabel(this.FromNameNm, "FromNameNm", "Your name:", 108);
			// 
			// FromNameText
			// 
			SetText(this.FromNameText, "FromNameText", 108, 4);
			// 
			// SubjectNm
			// 
			SetLabel(this.SubjectNm, "SubjectNm", "Subject:", 140);
			// 
			// SubjectText
			// 
			SetText(this.SubjectText, "SubjectText", 140, 5);
			// 
			// BodyText
			// 
			this.BodyText.Font = FontManager.CreateFont("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.BodyText.Location = new System.Drawing.Point(11, 176);
			this.BodyText.Multiline = true;
			this.BodyText.Name = "BodyText";
			this.BodyText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.BodyText.Size = new System.Drawing.Size(485, 130);
			this.BodyText.TabIndex = 6;
			// 
			// SendButton
			// 
			this.SendButton.AutoHorizontalResize = true;
			this.SendButton.BackColor = System.Drawing.Color.Transparent;
			this.SendButton.ButtonID = -1;
			this.SendButton.Font = FontManager.CreateFont("Verdana", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.SendButton.ForeColor = System.Drawing.Color.Black;
			this.SendButton.Location = new System.Drawing.Point(104, 320);
			this.SendButton.Name = "SendButton";
			this.SendButton.Size = new System.Drawing.Size(127, 26);
			this.SendButton.TabIndex = 7;
			this.SendButton.Text = "OK";
			this.SendButton.TextAlignmentCentered = true;
			this.SendButton.TextBorderColor = System.Drawing.Color.Black;
			this.SendButton.TextBorderWidth = 0;
			this.SendButton.TextShift = 20;
			this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.AutoHorizontalResize = true;
			this.CloseButton.BackColor = System.Drawing.Color.Transparent;
			this.CloseButton.ButtonID = -1;
			this.CloseButton.Font = FontManager.CreateFont("Verdana", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.CloseButton.ForeColor = System.Drawing.Color.Black;
			this.CloseButton.Location = new System.Drawing.Point(253, 320);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(127, 26);
			this.CloseButton.TabIndex = 8;
			this.CloseButton.Text = "Close";
			this.CloseButton.TextAlignmentCentered = true;
			this.CloseButton.TextBorderColor = System.Drawing.Color.Black;
			this.CloseButton.TextBorderWidth = 0;
			this.CloseButton.TextShift = 20;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// MailDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(67, 166, 183);
			this.ClientSize = new System.Drawing.Size(540, 424);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.Header);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MailDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MailDlg";
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Every label sits at x 11 and every text box at x 176, on rows 32 pixels apart from y 12,
		/// with the body box starting below the last row.
		/// </summary>
		private void SetLabel(MyLabel Label, string Name, string Text, int Y)
		{
			Label.BackColor = System.Drawing.Color.Transparent;
			Label.DefaultPaint = true;
			Label.Fill_Color = System.Drawing.Color.LightGray;
			Label.FillClientRectangle = false;
			Label.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			Label.ForeColor = System.Drawing.Color.Black;
			Label.Location = new System.Drawing.Point(11, Y);
			Label.Name = Name;
			Label.Size = new System.Drawing.Size(160, 26);
			Label.Text = Text;
			Label.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
			Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		}

		private void SetText(TextBox Box, string Name, int Y, int Tab)
		{
			Box.Font = FontManager.CreateFont("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			Box.Location = new System.Drawing.Point(176, Y);
			Box.Name = Name;
			Box.Size = new System.Drawing.Size(320, 26);
			Box.TabIndex = Tab;
		}

		/// <summary>
		/// Loads the e-mail kept in FileName. Without the file, or when it cannot be read, the
		/// e-mail set before stays.
		/// </summary>
		public void OpenDlg()
		{
			try
			{
				// Without the file nothing is read, and Email keeps what SetEmail put there.
				if (File.Exists(FileName))
				{
					using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(strEmail));
						// Email is assigned only after Deserialize succeeds, so a damaged file
						// leaves the previous e-mail in place; the catch ignores the error.
						Email = (strEmail)serializer.Deserialize(fs);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Keeps the e-mail in FileName for the next OpenDlg.
		/// </summary>
		public void CloseDlg()
		{
			try
			{
				// FileMode.Create replaces any earlier file. A failure to write is ignored, and
				// the old e-mail is then offered again next time.
				using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(strEmail));
					serializer.Serialize(fs, Email);
				}
			}
			catch
			{
			}
		}

		public void SetEmail(strEmail email)
		{
			Email = email;
		}

		public strEmail GetEmail()
		{
			return Email;
		}

		/// <summary>
		/// Shows the e-mail in the dialog's fields.
		/// </summary>
		public void SetDlg()
		{
			ToAddressText.Text = Email.ToAddress;
			ToNameText.Text = Email.ToName;
			FromAddressText.Text = Email.FromAddress;
			FromNameText.Text = Email.FromName;
			SubjectText.Text = Email.Subject;
			BodyText.Text = Email.Body;
		}

		private void SendButton_Click(object sender, System.EventArgs e)
		{
			// The fields are copied back only on send, so Cancel leaves Email as it was before the
			// dialog opened.
			Email.ToAddress = ToAddressText.Text;
			Email.ToName = ToNameText.Text;
			Email.FromAddress = FromAddressText.Text;
			Email.FromName = FromNameText.Text;
			Email.Subject = SubjectText.Text;
			Email.Body = BodyText.Text;
			// Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
			// return OK.
			DialogResult = DialogResult.OK;
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
	}
}
