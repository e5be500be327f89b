/*
 * Each marker of the session sits at the same index in Events, in NoteList and in EventArr, and
 * every write-back relies on this. Choosing a line loads its note into NoteText, and typing
 * changes only the copy. The bFill flag keeps text the code sets itself from counting as typing.
 * The user's edits reach the session only through SaveNotes, which runs on OK or on a Yes when
 * closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Edits the texts of the current session's markers (Form1.Current_Session.EventArr). The
	/// edits are made on a copy; OK writes the changed markers back, marked bUpdated, and
	/// returns DialogResult.OK, after which the caller saves them with UpdateNotes.
	/// </summary>
	public class EditNoteDlg : BaseForm
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The working copy, in the order of EventArr. An index here names the same marker as that
		/// index in NoteList and in EventArr.
		/// </summary>
		private List<EventDB.stEvent> Events = new List<EventDB.stEvent>();
		/// <summary>
		/// Set by the first real edit and never cleared. It makes Close ask whether to keep the
		/// edits.
		/// </summary>
		private bool bChanged;
		/// <summary>
		/// True only while the code itself sets NoteText or a list line, so NoteText_TextChanged
		/// ignores those changes.
		/// </summary>
		private bool bFill;

		private MyPanel panel5;
		private MyLabel Header;
		private MyLabel SelectNm;
		private MyLabel EditNm;
		private ListBox NoteList;
		private TextBox NoteText;
		private BitmapButton SaveButton;
		private BitmapButton CloseButton;

		public EditNoteDlg()
		{
			InitializeComponent();
			Header.Text = StringRS.GetString(StringID.ID_EDIT_NOTE);
			SelectNm.Text = StringRS.GetString(StringID.ID_SELECT_MARKER);
			EditNm.Text = StringRS.GetString(StringID.ID_EDIT_MARKER);
			SaveButton.Text = StringRS.GetString(StringID.ID_OK);
			CloseButton.Text = StringRS.GetString(StringID.ID_CLOSE);

			Events.AddRange(Form1.Current_Session.EventArr);
			for (int i = 0; i < Events.Count; i++)
				NoteList.Items.Add(Events[i].ToString());
			// With no markers nothing is selected, so NoteText stays empty and typing is ignored
			// because the index is -1.
			if (NoteList.Items.Count > 0)
				NoteList.SelectedIndex = 0;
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
			this.SelectNm = new lanvavik.MyLabel();
			this.EditNm = new lanvavik.MyLabel();
			this.NoteList = new System.Windows.Forms.ListBox();
			this.NoteText = new System.Windows.Forms.TextBox();
			this.SaveButton = new lanvavik.BitmapButton();
			this.CloseButton = new lanvavik.BitmapButton();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.FromArgb(113, 202, 214);
			this.panel5.Controls.Add(this.SelectNm);
			this.panel5.Controls.Add(this.NoteList);
			this.panel5.Controls.Add(this.EditNm);
			this.panel5.Controls.Add(this.NoteText);
			this.panel5.Controls.Add(this.SaveButton);
			this.panel5.Controls.Add(this.CloseButton);
			this.panel5.Group = false;
			this.panel5.Header = false;
			this.panel5.Location = new System.Drawing.Point(17, 50);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(507, 330);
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
			this.Header.Text = "Edit markers";
			this.Header.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
			this.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SelectNm
			// 
			this.SelectNm.BackColor = System.Drawing.Color.Transparent;
			this.SelectNm.DefaultPaint = true;
			this.SelectNm.Fill_Color = System.Drawing.Color.LightGray;
			this.SelectNm.FillClientRectangle = false;
			this.SelectNm.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.SelectNm.ForeColor = System.Drawing.Color.Black;
			this.SelectNm.Location = new System.Drawing.Point(11, 8);
			this.SelectNm.Name = "SelectNm";
			this.SelectNm.Size = new System.Drawing.Size(300, 24);
			this.SelectNm.TabIndex = 0;
			this.SelectNm.Text = "Select marker :";
			this.SelectNm.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
			this.SelectNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NoteList
			// 
			this.NoteList.Font = FontManager.CreateFont("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.NoteList.Location = new System.Drawing.Point(11, 34);
			this.NoteList.Name = "NoteList";
			this.NoteList.Size = new System.Drawing.Size(485, 140);
			this.NoteList.TabIndex = 1;
			this.NoteList.SelectedIndexChanged += new System.EventHandler(this.NoteList_SelectedIndexChanged);
			// 
			// EditNm
			// 
			this.EditNm.BackColor = System.Drawing.Color.Transparent;
			this.EditNm.DefaultPaint = true;
			this.EditNm.Fill_Color = System.Drawing.Color.LightGray;
			this.EditNm.FillClientRectangle = false;
			this.EditNm.Font = FontManager.CreateFont("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.EditNm.ForeColor = System.Drawing.Color.Black;
			this.EditNm.Location = new System.Drawing.Point(11, 180);
			this.EditNm.Name = "EditNm";
			this.EditNm.Size = new System.Drawing.Size(300, 24);
			this.EditNm.TabIndex = 2;
			this.EditNm.Text = "Edit marker :";
			this.EditNm.Text_Color = System.Drawing.Color.FromArgb(71, 102, 142);
			this.EditNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NoteText
			// 
			this.NoteText.Font = FontManager.CreateFont("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.NoteText.Location = new System.Drawing.Point(11, 206);
			this.NoteText.MaxLength = 200;
			this.NoteText.Multiline = true;
			this.NoteText.Name = "NoteText";
			this.NoteText.Size = new System.Drawing.Size(485, 70);
			this.NoteText.TabIndex = 3;
			this.NoteText.TextChanged += new System.EventHandler(this.NoteText_TextChanged);
			// 
			// SaveButton
			// 
			this.SaveButton.AutoHorizontalResize = true;
			this.SaveButton.BackColor = System.Drawing.Color.Transparent;
			this.SaveButton.ButtonID = -1;
			this.SaveButton.Font = FontManager.CreateFont("Verdana", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.SaveButton.ForeColor = System.Drawing.Color.Black;
			this.SaveButton.Location = new System.Drawing.Point(104, 290);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(127, 26);
			this.SaveButton.TabIndex = 4;
			this.SaveButton.Text = "OK";
			this.SaveButton.TextAlignmentCentered = true;
			this.SaveButton.TextBorderColor = System.Drawing.Color.Black;
			this.SaveButton.TextBorderWidth = 0;
			this.SaveButton.TextShift = 20;
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.AutoHorizontalResize = true;
			this.CloseButton.BackColor = System.Drawing.Color.Transparent;
			this.CloseButton.ButtonID = -1;
			this.CloseButton.Font = FontManager.CreateFont("Verdana", 11.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.CloseButton.ForeColor = System.Drawing.Color.Black;
			this.CloseButton.Location = new System.Drawing.Point(253, 290);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(127, 26);
			this.CloseButton.TabIndex = 5;
			this.CloseButton.Text = "Close";
			this.CloseButton.TextAlignmentCentered = true;
			this.CloseButton.TextBorderColor = System.Drawing.Color.Black;
			this.CloseButton.TextBorderWidth = 0;
			this.CloseButton.TextShift = 20;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// EditNoteDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(67, 166, 183);
			this.ClientSize = new System.Drawing.Size(540, 394);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.Header);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditNoteDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "EditNoteDlg";
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void NoteList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i = NoteList.SelectedIndex;
			// Filling the text box is not an edit.
			bFill = true;
			// SelectedIndex is -1 when no line is selected, and the box is then cleared.
			NoteText.Text = (i >= 0) ? Events[i].Note : "";
			bFill = false;
		}

		/// <summary>
		/// The typed text replaces the selected marker's note on the copy, and the list line is
		/// redrawn with it.
		/// </summary>
		private void NoteText_TextChanged(object sender, System.EventArgs e)
		{
			int i = NoteList.SelectedIndex;
			if (bFill || i < 0)
				return;
			// The entry is read, changed and written back into its slot in Events. Only the list
			// then holds the new note and the bUpdated mark.
			EventDB.stEvent E = Events[i];
			E.Note = NoteText.Text;
			E.bUpdated = true;
			Events[i] = E;
			// Replacing the selected list line can raise list events. The flag keeps any text
			// reload they cause from being taken as a new edit.
			bFill = true;
			NoteList.Items[i] = E.ToString();
			bFill = false;
			bChanged = true;
		}

		/// <summary>
		/// Writes the changed markers back to the session, by position, so UpdateNotes stores
		/// those marked bUpdated.
		/// </summary>
		private void SaveNotes()
		{
			List<EventDB.stEvent> Arr = Form1.Current_Session.EventArr;
			// Only indices present in both lists are written. If EventArr has fewer entries, say 3
			// against 5 here, entries 3 and 4 are dropped.
			for (int i = 0; i < Events.Count && i < Arr.Count; i++)
			{
				if (Events[i].bUpdated)
					Arr[i] = Events[i];
			}
		}

		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			SaveNotes();
			// Setting DialogResult closes the dialog when it was shown modally.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Closing with unsaved edits asks whether to keep them; Yes saves as OK does, No drops
		/// them.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			if (bChanged && MessageBox.Show(StringRS.GetString(StringID.ID_SAVE_MARKERS), "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				SaveNotes();
				DialogResult = DialogResult.OK;
				return;
			}
			// Reached when there were no edits or the user answered No. Either way EventArr stays
			// untouched.
			DialogResult = DialogResult.Cancel;
		}
	}
}
