namespace lanvavik
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Printable report of one session (REVIEWREPORT_PAGE for a stored session, opened with its
	/// ID; PREVIEWREPORT_PAGE with bPreview for the session just recorded). The page shows the
	/// report that PrintSessionReport draws and prints.
	/// </summary>
	public class SessionReport : BaseForm
	{
		public Form1 GParent;
		/// <summary>
		/// Set by Form1 for the session just recorded, which is not stored yet.
		/// </summary>
		public bool bPreview = false;
		private System.ComponentModel.IContainer components = null;

		private bool bOpen;
		private int ClientID;
		protected PrintSessionReport Report = new PrintSessionReport();

		public SessionReport()
		{
			InitializeComponent();
			Paint += new System.Windows.Forms.PaintEventHandler(this.SessionReport_Paint);
		}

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

		private void InitializeComponent()
		{
			// 
			// SessionReport
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(776, 552);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SessionReport";
			this.Text = "Trainee";
			this.TopMost = true;
		}

		/// <summary>
		/// Answers the commands of the session pages' left panel: print, the other views of the same
		/// session, and for a preview save, don't save and start new.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			if (GParent == null) return;

			switch (Command)
			{
				case tCommands.ID_PRINT_REPORT:
					Report.Print();
					break;
				case tCommands.ID_SESSION_SUMMARY:
					if (!bPreview) GParent.SetPage(tScreen.REVIEW_PAGE, ClientID);
					else GParent.SetPage(tScreen.PREVIEW_PAGE);
					break;
				case tCommands.ID_HR_SCORE_GRAPHS:
					if (!bPreview) GParent.SetPage(tScreen.REVIEW_PAGE2, ClientID);
					else GParent.SetPage(tScreen.PREVIEW_PAGE2);
					break;
				case tCommands.ID_EDIT_NOTE:
					EditNotes();
					break;
				case tCommands.ID_SAVE:
					// Only the session just recorded is stored here; a stored session has nothing
					// to save on this page.
					if (bPreview)
					{
						Cursor.Current = Cursors.WaitCursor;
						Form1.Current_Session.SaveData(Form1.CurrentNote);
						Cursor.Current = Cursors.Default;
						GParent.SetPage(tScreen.SELECTSESSION_PAGE);
					}
					break;
				case tCommands.ID_GO_BACK:
				case tCommands.ID_DONT_SAVE:
					GParent.SetPage(tScreen.SELECTSESSION_PAGE);
					break;
				case tCommands.ID_START_NEW:
					GParent.SetPage(tScreen.TRAINING_PAGE);
					break;
			}
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			Invalidate();
		}

		/// <summary>
		/// The preview page opens without an ID: the report is of the session just recorded.
		/// </summary>
		public void Open()
		{
			Report.bPreview = bPreview;
			Report.OpenPar(ClientID);
			bOpen = true;
			Invalidate();
		}

		public void OpenPar(int ID)
		{
			ClientID = ID;
			Open();
		}

		public void CloseForm(ref bool bRet)
		{
			bOpen = false;
		}

		private void EditNotes()
		{
			EditNoteDlg note = new EditNoteDlg();
			if (note.ShowDialog() == DialogResult.OK)
			{
				Form1.Current_Session.UpdateNotes();
				Invalidate();
			}
		}

		private void SessionReport_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The report is painted only between Open and CloseForm, one character in from the
			// edges, as ViewReport paints the history report.
			if (bOpen)
			{
				Rectangle r = ClientRectangle;
				Size size = e.Graphics.MeasureString("W", Font).ToSize();
				r.Size = new Size(r.Width - size.Width * 4, r.Height - size.Height * 2);
				r.Offset(size.Width, size.Height);
				DrawReport(e.Graphics, r);
			}
		}

		protected virtual void DrawReport(Graphics g, Rectangle r)
		{
			Report.Draw(g, r, false);
		}
	}
}
