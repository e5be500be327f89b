/*
 * An owner-drawn combo box with a textured or solid background, a left gutter one "W" wide that
 * can hold the ListPtr image, and highlighting shaped by the bTop, bLast, bDivider and bFirst
 * flags. Its fill methods load items from the sound folder, the images folder, or the pacer sound
 * database. They then select an item by name or ID. The matching Get methods read the selection
 * back and turn the NOSOUND/NOIMAGE placeholder into an empty string, the same value that selects
 * the placeholder when filling.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;

namespace lanvavik
{
	/// <summary>
	/// Summary description for MyCB.
	/// </summary>
	public class MyCB : System.Windows.Forms.ComboBox
	{
		private System.ComponentModel.Container components = null;
		public bool bSelected = false;
		public bool bTop;
		public bool bLast;
        public bool bDivider;
        public bool bFirst;


		public Image Texture = null;
		public Image ListPtr = null;
		/// <summary>
		/// Placeholder entries placed first in the sound and image lists to stand for no file.
		/// </summary>
		public string NOSOUND = StringRS.GetString(StringID.NOSOUND);
		public string NOIMAGE = StringRS.GetString(StringID.NOIMAGE);

		public MyCB()
		{
			InitializeComponent();
			DrawItem+=new DrawItemEventHandler(MyComboBox_DrawItem);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "MyCB";

		}
		#endregion

		protected override void OnPaint(PaintEventArgs pevent)
		{
			pevent.Graphics.TextRenderingHint  = TextRenderingHint.AntiAlias;
			base.OnPaint(pevent);
			return;
		}

		private void MyComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			Brush BackBrush;
			if(Texture != null)
			{
				BackBrush = new TextureBrush(Texture);
			}
			else
			{
				BackBrush = new SolidBrush(BackColor);
			}
			SolidBrush WhiteBr = new SolidBrush(Color.White);
			SolidBrush LinenBr = new SolidBrush(Color.Linen);
			SolidBrush TextBr;
			Pen TextPen;
			if(Enabled)
			{
				TextBr = new SolidBrush(Color.Black);
				TextPen = new Pen(Color.Black);
			}
			else
			{
				Color DisabledClr = Color.FromArgb(222, 222, 222);
				TextBr = new SolidBrush(DisabledClr);
				TextPen = new Pen(DisabledClr);
			}

			Pen PaleBluePen = new Pen(Color.LightGray);
			Pen WhitePen = new Pen(Color.White);
			Pen GrayPen = new Pen(Color.DarkGray);

			e.Graphics.TextRenderingHint  = TextRenderingHint.AntiAlias;
			// CW, the width of "W" in the control's font, sets the gutter: rectSelect covers it
			// for the ListPtr image and rectText starts after it.
			int CW = e.Graphics.MeasureString("W",Font).ToSize().Width;
			Rectangle rect = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
			Rectangle rectSelect = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width,e.Bounds.Height);
			rectSelect.Width = CW;
			Rectangle rectText = new Rectangle(e.Bounds.Left + CW, e.Bounds.Top, e.Bounds.Width-CW, e.Bounds.Height);
			// An item that is both top and last is widened to the parent's right edge plus 2
			// pixels.
			if(bTop && bLast)
			{
				rect.Width = Parent.ClientRectangle.Right-rect.Left+2;
			}
			e.Graphics.FillRectangle(BackBrush, rect);
			// Items that are not top get a linen gutter strip; rect's width is restored for later
			// use.
			if(!bTop)
			{
				int OldWidth = rect.Width;
				rect.Width = CW;
				e.Graphics.FillRectangle(LinenBr, rect);
				rect.Width = OldWidth;
			}

			// Selected or hot items are highlighted unless they are dividers or the first item. A
			// top item is filled linen; other items are filled white with the linen gutter redrawn
			// over it.
			if((e.State & DrawItemState.Selected) == DrawItemState.Selected || (e.State & DrawItemState.HotLight) == DrawItemState.HotLight)
			{
				if(!bDivider && ! bFirst)
				{
					if(bTop)
					{
						e.Graphics.FillRectangle(LinenBr, e.Bounds);
					}
					else
					{
						e.Graphics.FillRectangle(WhiteBr, e.Bounds);
						int OldWidth = rect.Width;
						rect.Width = CW;
						e.Graphics.FillRectangle(LinenBr, rect);
						rect.Width = OldWidth;
					}
				}
			}
			string StrText="";
			// Indexes outside the item list, such as -1 for the edit area with no selection, draw
			// an empty string.
			if(e.Index >= 0 && e.Index < Items.Count)
			{
				StrText = Items[e.Index].ToString();
			}
			e.Graphics.DrawString(StrText, Font, TextBr, rectText);
			if(ListPtr != null)
			{
				e.Graphics.DrawImage(ListPtr, rectSelect);
			}
			GrayPen.Dispose();
			WhitePen.Dispose();
			PaleBluePen.Dispose();
			TextPen.Dispose();
			WhiteBr.Dispose();
			BackBrush.Dispose();
			TextBr.Dispose();
			return;
		}

		/// <summary>
		/// Loads pacer sounds from PacerSndDB as ListItems whose text is the name and whose value
		/// is the ID as a string. It selects the item matching ID, or the first item when none
		/// matches. Any exception is swallowed, possibly leaving the list cleared or partly filled.
		/// </summary>
		public void FillPacerSound(int ID)
		{
			try
			{
				PacerSndDB PacerSndDBRec = new PacerSndDB();
				PacerSndDB.stPacerSnd PacerSndData = new PacerSndDB.stPacerSnd(0);
				System.Collections.ArrayList PacerSndList = new System.Collections.ArrayList();

				PacerSndDBRec.GetList(ref PacerSndList);
				Items.Clear();
				for (int i=0; i < PacerSndList.Count; i++)
				{
					PacerSndData = (PacerSndDB.stPacerSnd)PacerSndList[i];
					Items.Add(new System.Web.UI.WebControls.ListItem(PacerSndData.Name, PacerSndData.PacerSndID.ToString()));
				}
				bool bSelected = false;
				for(int i=0; i<Items.Count; i++)
				{
					if(((System.Web.UI.WebControls.ListItem)Items[i]).Value == ID.ToString())
					{
						SelectedIndex = i;
						bSelected = true;
						break;
					}
				}
				if(!bSelected && Items.Count > 0)
				{
					SelectedIndex = 0;
				}
				PacerSndList = null;
			}
			catch
			{
			}
			return;
		}

		/// <summary>
		/// Lists files from the sound folder under the current directory. The mask is *.wav when
		/// bWavOnly is set, but bAWS takes precedence and sets *.aws. If the folder is missing,
		/// GetFiles throws before the list is cleared and the exception is swallowed, so the old
		/// items stay.
		/// </summary>
		public void ScoreSoundCB(string SelStr, bool bOut, bool bWavOnly, bool bAWS)
		{
			try
			{
			    string BasePath=Directory.GetCurrentDirectory()+"\\sound\\";
                string Mask = "*.*";
                if(bWavOnly)
                {
                    Mask = "*.wav";
                }
                if(bAWS)
                {
                    Mask = "*.aws";
                }
                string[] Files = Directory.GetFiles(BasePath, Mask);

				BeginUpdate();
				SelectedText="";
				Items.Clear();
				SelectedIndex=-1;
				EndUpdate();

                // bOut shows diagnostic message boxes and skips adding items, so the selection
                // loop then runs over an empty list.
                if (bOut)
                {
                    MessageBox.Show(Name);
                }

				BeginUpdate();
				if(!bOut)
				{
					Items.Add(NOSOUND);
					for(int i=0; i<Files.GetLongLength(0); i++)
					{
						string FullName = Files[i];
						// Only the part after the last backslash is shown, so the saved selection
						// is a bare file name.
						int Last = FullName.LastIndexOf("\\");
						if(Last >= 0)
						{
							string ShortName = FullName.Substring(Last+1);
							Items.Add(ShortName);
						}
					}
				}
				bool bSelected = false;
				for(int i=0; i<Items.Count; i++)
				{
					// Matching ignores case, and an empty SelStr selects the NOSOUND entry. If
					// nothing matches, the selection is cleared to -1.
					bool bSel = SelStr.ToLower() == Items[i].ToString().ToLower();
					if(Items[i].ToString().ToLower() == NOSOUND.ToLower() && SelStr.CompareTo("") == 0)
					{
						bSel = true;
					}
					if(bOut)
					{
						MessageBox.Show(Name+" SS: {"+SelStr+"} CS {"+Items[i].ToString()+"} Eq "+bSel.ToString());
					}
					if(bSel)
					{
						SelectedIndex = i;
						bSelected = true;
						break;
					}
				}
				if(! bSelected)
				{
					SelectedIndex = -1;
				}

				if(bOut)
				{
					MessageBox.Show(Name+" SS: Final {"+
						SelectedIndex.ToString()+" ST "+SelectedText);
				}
				EndUpdate();
			}
			catch
			{
			}
		}

		/// <summary>
		/// SelStr is left unchanged when nothing is selected.
		/// </summary>
		public void GetScoreSoundCB(ref string SelStr)
		{
			int I = SelectedIndex;
			if(I >= 0 && I < Items.Count)
			{
				SelStr=Items[I].ToString();
				if(SelStr == NOSOUND)
				{
					SelStr = "";
				}
			}
		}

		/// <summary>
		/// Returns the selected ListItem's value as an int, or 0 with no selection. It depends on
		/// FillPacerSound having filled the list with ListItems.
		/// </summary>
		public int GetID()
		{
			int I = SelectedIndex;
			if(I >= 0 && I < Items.Count)
			{
                return Convert.ToInt32(((System.Web.UI.WebControls.ListItem)Items[I]).Value);
			}
			return 0;
		}

        /// <summary>
        /// Defaults to adding the NOIMAGE placeholder entry.
        /// </summary>
        public void ImageCB(string SelStr, bool bOut)
        {
            ImageCB(SelStr, bOut, true);
        }
		public void ImageCB(string SelStr, bool bOut, bool bEnableNoData)
		{
			try
			{
				string BasePath=Directory.GetCurrentDirectory()+"\\images\\";
				string Mask="*.*";
				// Creates the images folder if it is missing, so GetFiles can return an empty list
				// instead of throwing.
				if(! Directory.Exists(BasePath))
				{
					Directory.CreateDirectory(BasePath);
				}

				string[] Files = null;
				Files = Directory.GetFiles(BasePath, Mask);

				BeginUpdate();
				SelectedText="";
				Items.Clear();
				SelectedIndex=-1;
				EndUpdate();

				if(bOut)
				{
					MessageBox.Show(Name);
				}

				BeginUpdate();
				if(!bOut)
				{
					if(bEnableNoData)
					{
						Items.Add(NOIMAGE);
					}
					for(int i=0; i<Files.GetLongLength(0); i++)
					{
						string FullName = Files[i];
						int Last = FullName.LastIndexOf("\\");
						if(Last >= 0)
						{
							string ShortName = FullName.Substring(Last+1);
							Items.Add(ShortName);
						}
					}
				}
				bool bSelected = false;
				for(int i=0; i<Items.Count; i++)
				{
					bool bSel = SelStr.ToLower() == Items[i].ToString().ToLower();
					if(Items[i].ToString().ToLower() == NOIMAGE.ToLower() && SelStr.CompareTo("") == 0)
					{
						bSel = true;
					}
					if(bOut)
					{
						MessageBox.Show(Name+" SS: {"+SelStr+"} CS {"+Items[i].ToString()+"} Eq "+bSel.ToString());
					}
					if(bSel)
					{
						SelectedIndex = i;
						bSelected = true;
						break;
					}
				}
				// With no placeholder, an unmatched name falls back to the first file, so a value
				// stays selected. With the placeholder, the selection is cleared to -1.
				if(! bSelected)
				{
                    if (!bEnableNoData && Items.Count > 0)
                    {
                        SelectedIndex = 0;
                    }
                    else
                    {
                        SelectedIndex = -1;
                    }
				}

				if(bOut)
				{
					MessageBox.Show(Name+" SS: Final {"+
						SelectedIndex.ToString()+" ST "+SelectedText);
				}
				EndUpdate();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns "" for the NOIMAGE entry and leaves SelStr unchanged when nothing is selected.
		/// </summary>
		public void GetImageCB(ref string SelStr)
		{
			int I = SelectedIndex;
			if(I >= 0 && I < Items.Count)
			{
				SelStr=Items[I].ToString();
				if(SelStr == NOIMAGE)
				{
					SelStr = "";
				}
			}
		}
	}
}
