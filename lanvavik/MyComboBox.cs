/*
 * An owner-drawn combo box that paints each item over a texture or its BackColor, with an optional
 * pointer column at the left and pink or white highlighting, and that fills itself from one of
 * several sources. The sources are pacer sound records, files in the sound or images folder under
 * the current directory, or the user and client lists held on Form1. Each fill method clears
 * Items, adds entries, then selects the entry that matches a given value, and the matching Get
 * methods read the selection back. User entries carry a ListItem Value made of a type letter (T,
 * N, U or C) and, for U and C, an ID. The pacer, sound and image fills swallow every exception, so
 * a failure shows as an unchanged, empty or partly filled list rather than an error.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.UI.WebControls;

namespace lanvavik
{
    /// <summary>
    /// Summary description for MyComboBox.
    /// </summary>
    public class MyComboBox : ComboBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Text of the placeholder entry that ScoreSoundCB puts first; an empty selection string
        /// selects it, and GetScoreSoundCB turns it back into "".
        /// </summary>
        public string NOSOUND = StringRS.GetString(StringID._10__No_Sound);
        /// <summary>
        /// Placeholder entry used by ImageCB and GetImageCB in the same way that NOSOUND is used
        /// for sounds.
        /// </summary>
        public string NOIMAGE = StringRS.GetString(StringID._70__No_Image);
        public bool						bSelected;
        /// <summary>
        /// Read by DrawItem: bTop chooses a pink highlight and skips the pink pointer column, and
        /// bTop together with bLast widens the background to the parent's right edge.
        /// </summary>
        public bool						bTop;
        public bool						bLast;
        /// <summary>
        /// When bDivider or bFirst is set, a selected or hot item is not highlighted.
        /// </summary>
        public bool						bDivider;
        public bool						bFirst;
        /// <summary>
        /// When false, the pointer column width becomes 0, so text starts at the item's left edge
        /// and no pink column is drawn.
        /// </summary>
        public bool                     EnableLeftPtr = true;
        public System.Drawing.Image		Texture;
		public System.Drawing.Image		ListPtr;
		/// <summary>
		/// Must be set whenever bTop and bLast are both true, because DrawItem then reads its
		/// ClientRectangle.
		/// </summary>
		public Form1					SParent;
		public MyComboBox()
		{
			InitializeComponent();
			// DrawItem is raised only when DrawMode is an owner-draw mode, and this constructor
			// does not set DrawMode.
			DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.MyComboBox_DrawItem);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			//
			// MyComboBox
			//
			this.Name = "MyComboBox";
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pevent)
		{
			pevent.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			base.OnPaint (pevent);
		}

		private void MyComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			Brush					brush;
			if(Texture != null)
			{	brush = new TextureBrush(Texture);}
			else
			{	brush = new System.Drawing.SolidBrush(BackColor);}

			SolidBrush				WhiteBrush = new SolidBrush(Color.White);
			SolidBrush				PinkBrush = new SolidBrush(Color.Linen);
			
			SolidBrush				TextBrush;
			Pen						BlackPen;
			if(Enabled)
			{
				TextBrush = new SolidBrush(Color.Black);
				BlackPen = new Pen(Color.Black);
			}
			else
			{
				Color				cl = Color.FromArgb(222, 222, 222);
				TextBrush = new SolidBrush(cl);
				BlackPen = new Pen(cl);
			}
			Pen						GreyPen = new Pen(Color.LightGray);
			Pen						WhitePen = new Pen(Color.White);
			Pen						DkGreyPen = new Pen(Color.DarkGray);

			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			// The pointer column is as wide as a "W" in the current font; for example, if "W"
			// measures 11 pixels, the image column is 11 wide and the text starts 11 pixels in.
			int						IconWidth = e.Graphics.MeasureString("W", Font).ToSize().Width;
            if(!EnableLeftPtr) IconWidth = 0;

			// EntireRect is the whole item, BorderRect is the left pointer column where ListPtr
			// goes, and TextRect is the rest of the item to the right of that column.
			Rectangle				EntireRect = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
			Rectangle				BorderRect = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
			BorderRect.Width = IconWidth;
			Rectangle				TextRect = new Rectangle(e.Bounds.Left + IconWidth, e.Bounds.Top, e.Bounds.Width - IconWidth, e.Bounds.Height);
			
			if(bTop && bLast)
			{
				// Stretches the background to 2 pixels past the parent's client right edge; for
				// example, an item whose left is 100 with a parent right of 500 gets a width of
				// 402.
				EntireRect.Width = SParent.ClientRectangle.Right - EntireRect.Left + 2;
			}
			e.Graphics.FillRectangle(brush, EntireRect);

			if(!bTop && EnableLeftPtr)
			{
				int iSave;
				// The width is saved and restored so that the later highlight code again starts
				// from the full-width rectangle.
				iSave = EntireRect.Width;
				EntireRect.Width = IconWidth;
				e.Graphics.FillRectangle(PinkBrush, EntireRect);
				EntireRect.Width = iSave;
			}

			// Draw List and Combobox Pointer
			if((e.State & DrawItemState.Selected) == DrawItemState.Selected 
				|| (e.State & DrawItemState.HotLight) == DrawItemState.HotLight)
			{
				// Fill only the selected item.
				if(!bDivider && !bFirst)
				{
					// A top item gets a pink fill over its whole bounds, while other items get
					// white with the pink pointer column painted again on top.
					if(bTop)
					{	e.Graphics.FillRectangle(PinkBrush, e.Bounds);}
					else
					{
						e.Graphics.FillRectangle(WhiteBrush, e.Bounds);

						int iSave;
						iSave = EntireRect.Width;
						EntireRect.Width = IconWidth;
						e.Graphics.FillRectangle(PinkBrush, EntireRect);
						EntireRect.Width = iSave;
					}
				}
			}

			string				text = "";
			// Index is -1 when there is no item to draw, so the text stays empty.
			if (e.Index >= 0 && e.Index < Items.Count)
			{text = Items[e.Index].ToString();}

			e.Graphics.DrawString(text, Font, TextBrush, TextRect);

            // The image is drawn last so that it sits over the pink column, stretched to IconWidth
            // by the full item height.
            if(ListPtr != null)
            {	e.Graphics.DrawImage(ListPtr, BorderRect);}

            DkGreyPen.Dispose();
            WhitePen.Dispose();
            GreyPen.Dispose();
            BlackPen.Dispose();
            WhiteBrush.Dispose();
            brush.Dispose();
            TextBrush.Dispose();
        }

		/// <summary>
		/// Reads all pacer sound records, adds each as a ListItem with the name as its text and the
		/// PacerSndID as its Value, then selects the entry whose Value equals ID. For example, ID 7
		/// with records 3 and 7 selects index 1. If no entry matches, the first entry is selected,
		/// and an empty list leaves nothing selected.
		/// </summary>
		public void FillPacerSound(int ID)
		{
			try
			{
                PacerSndDB Pacers = new PacerSndDB();
				PacerSndDB.stPacerSnd			PSnd= new PacerSndDB.stPacerSnd(0);
				ArrayList						arr = new ArrayList();
                Pacers.GetList(ref arr);
                
                // Items are cleared only after GetList returns, so an exception from GetList jumps
                // to the catch and the old items remain.
                Items.Clear();
                for(int i=0; i<arr.Count; i++)
                {
                    PSnd = (PacerSndDB.stPacerSnd) arr[i];
                    Items.Add(new ListItem(PSnd.Name, PSnd.PacerSndID.ToString()));
                }
				bool					bFound = false;
				for(int i=0; i<Items.Count; i++)
				{
					if(((ListItem) Items[i]).Value == ID.ToString())
					{
						SelectedIndex = i;
						bFound = true;
						break;
					}
				}
				if(!bFound)
				{
					if(Items.Count > 0)
					{SelectedIndex = 0;}
				}

				arr = null;
			}
			catch{}
		}

		/// <summary>
		/// Lists the file names in the sound folder under the current directory, puts NOSOUND
		/// first, and selects the item matching SelStr regardless of case, with an empty SelStr
		/// selecting NOSOUND. When bOut is set, the method shows message boxes and adds no items,
		/// so nothing can be selected.
		/// </summary>
		public void ScoreSoundCB(string SelStr, bool bOut, bool bWavOnly, bool bAWS)
		{
			try
			{
				string				DirStr = System.IO.Directory.GetCurrentDirectory() + "\\sound\\";
				string				FilterStr = "*.*";
				if(bWavOnly)		FilterStr = "*.wav";
				// This check runs last, so when both flags are set *.aws wins over *.wav.
				if(bAWS)			FilterStr = "*.aws";
				
				// A missing folder makes GetFiles throw before anything is cleared, so the catch
				// leaves the current list unchanged.
				string[]FileArr	= System.IO.Directory.GetFiles(DirStr, FilterStr);

				BeginUpdate();
				SelectedText = "";
				Items.Clear();
				SelectedIndex = -1;
				EndUpdate();

				if(bOut)
				{MessageBox.Show(Name);}

				BeginUpdate();
				if(!bOut)
				{
					Items.Add(NOSOUND);
					for(int i=0; i < FileArr.GetLongLength(0); i++)
					{
						Items.Add(System.IO.Path.GetFileName((string) FileArr[i]));
					}
				}
			
				bool					bSelected = false;
				for(int i=0; i<Items.Count; i++)
				{
					// The comparison is case-insensitive; for example, SelStr "Beep.WAV" matches
					// the item "beep.wav".
					bool				bS = SelStr.ToLower() == Items[i].ToString().ToLower();
					if(Items[i].ToString().ToLower() == NOSOUND.ToLower() 
						&& SelStr.CompareTo("") == 0)
					{bS = true;}

					if(bOut)
					{MessageBox.Show(Name + " SS: {" + SelStr + "} CS {" + Items[i].ToString() + "} Eq " + bS.ToString());}
					
					if(bS)
					{
						SelectedIndex = i;
						bSelected = true;
						break;
					}
				}
				if(!bSelected)
				{	
					// When nothing matches, for example because the named file is gone, the
					// selection is cleared instead of falling back to another sound.
					SelectedIndex = -1;
				}
				if(bOut)
				{MessageBox.Show(Name + " SS: Final {" + SelectedIndex.ToString() + " ST " + SelectedText);}
				EndUpdate();
			}
			catch {}

		}

		/// <summary>
		/// Inverse of ScoreSoundCB: it writes the selected text into SelStr and maps NOSOUND to "".
		/// With no selection, SelStr keeps the caller's value.
		/// </summary>
		public void GetScoreSoundCB(ref string SelStr)
		{
			int						SelItem = SelectedIndex;
			if(SelItem >= 0 && SelItem<Items.Count)
			{
				SelStr = Items[SelItem].ToString();
				if(SelStr == NOSOUND)
				{SelStr = "";}
			}
		}
		
		/// <summary>
		/// Parses the selected ListItem Value as an int, which fits the items added by
		/// FillPacerSound, and returns 0 when nothing is selected.
		/// </summary>
		public int GetID()
		{
			int						SelItem = SelectedIndex;
			if(SelItem >= 0 && SelItem<Items.Count)
			{
				return Convert.ToInt32(((ListItem) Items[SelItem]).Value);
			}
			return 0;
		}

        /// <summary>
        /// Builds the login list. The home edition adds the default user with Value "T" and the
        /// guest with "N". Unless the V2 home edition flag is set, each user is added as "U" plus
        /// its ClientID, for example "U12". Each client that is not temporary is added as "C" plus
        /// its ClientID. The previous login is then selected through SetLastUser.
        /// </summary>
        public void FillUserClients()
		{
			Items.Clear();
			if(CSH.bStressSweeperHomeEdition)
			{
				Items.Add( new ListItem(StringRS.GetString(StringID._386__d_Default_User), "T"));
				Items.Add( new ListItem(StringRS.GetString(StringID._536__Guest), "N"));
			}
			// Add Users
			if(!CSH.bStressSweeperHomeEditionV2)
			{
				for(int i=0; i<Form1.Current_User.Arr.Count; i++)
				{	Items.Add( new ListItem(((UserDB.stUser) Form1.Current_User.Arr[i]).GetName(), "U" + ((UserDB.stUser) Form1.Current_User.Arr[i]).ClientID));}
			}
			// Add Clients
			for(int i=0; i<Form1.Current_Client.Arr.Count; ++i)
			{
				if(!((ClientDB.stClient) Form1.Current_Client.Arr[i]).IsTemporaryUser())
				{	Items.Add( new ListItem(((ClientDB.stClient) Form1.Current_Client.Arr[i]).GetName(), "C" + ((ClientDB.stClient) Form1.Current_Client.Arr[i]).ClientID));}
			}
			
			if(Items.Count > 0)
			{SetLastUser();}
		}

		/// <summary>
		/// Selects the first item whose type letter matches ComSettings.LogType: 2 for T, 1 for U
		/// with ID_User_, and 0 for C with ID_Client_. For U and C, the ID parsed from the Value
		/// must equal the configured ID, and that check runs inside a loop over the matching list,
		/// so it can only succeed when that list is non-empty. Otherwise index 0 is selected, so
		/// Items must not be empty; FillUserClients checks this.
		/// </summary>
		public void SetLastUser()
		{
			for(int i=0; i<Items.Count; i++)
			{
				int					Index = i;
				ListItem			Elem = (ListItem) Items[Index];
				if(Elem.Value.Length > 0)
				{
					string			Sel_Type = Elem.Value.Substring(0, 1);
					// Splits the Value into its letter and its ID, for example "C45" into "C" and
					// "45". A non-numeric ID throws inside the try below, and the scan moves on to
					// the next item.
					string			Sel_ID = Elem.Value.Substring(1, Elem.Value.Length - 1);
					
					if(Sel_Type == "T" && CSH.MainConfig.ComSettings.LogType == 2)
					{
						SelectedIndex = i; 
						return;
					}
					else if(Sel_Type == "U" && CSH.MainConfig.ComSettings.LogType == 1 && Sel_ID.Length > 0)
					{
						try
						{
							int	Conv_ID = Convert.ToInt32(Sel_ID);
							for(int j=0; j<Form1.Current_User.Arr.Count; j++)
							{
								if(Conv_ID == CSH.MainConfig.ComSettings.ID_User_)
								{
									SelectedIndex = i; 
									return;
								}
							}
						}
						catch{}
					}
					else if(Sel_Type == "C" && CSH.MainConfig.ComSettings.LogType == 0 && Sel_ID.Length > 0)
					{
						try
						{
							int	Conv_ID = Convert.ToInt32(Sel_ID);
							for(int j=0; j<Form1.Current_Client.Arr.Count; j++)
							{
								if(Conv_ID == CSH.MainConfig.ComSettings.ID_Client_)
								{
									SelectedIndex = i; 
									return;
								}
							}
						}
						catch{}
					}
				}
			}
			SelectedIndex = 0;
		}

		/// <summary>
		/// Returns the login of the selected user or client. "T" sets bTempUser and "N" sets
		/// bNewUser; both return "".
		/// </summary>
		public string GetSelectedUserLogin(ref bool bTempUser, ref bool bNewUser)
		{
			// The flags are reset first so that every early return reports false for both.
			bTempUser = false;
			bNewUser = false;
			int						SelItem = SelectedIndex;
			if(SelItem < 0 || SelItem >= Items.Count)
			{return "";}
			string					Value = ((ListItem) Items[SelItem]).Value;
			if(Value == "T")
			{bTempUser = true; return "";}
			if(Value == "N")
			{bNewUser = true; return "";}
			// Question, Response and Password are only needed to satisfy the shared lookup; a
			// Value that is malformed or unmatched leaves Login as "".
			string Question = "", Response = "", Login = "", Password = "";
			GetSelectedUser(ref Question, ref Response, ref Login, ref Password);
			return Login;
		}

		/// <summary>
		/// Gives the security question, its answer and the password of the selected user or
		/// client. False when the entry has none.
		/// </summary>
		public bool GetSelectedUserQR(ref string Question, ref string Response, ref string Password)
		{
			string					Login = "";
			// The result is also false when the entry is found but has an empty security question.
			return GetSelectedUser(ref Question, ref Response, ref Login, ref Password) && Question.Length > 0;
		}

		/// <summary>
		/// Reads the selected Value, which needs a letter plus at least one more character, so the
		/// single-letter "T" and "N" return false. A "U" searches Current_User.Arr and a "C"
		/// searches Current_Client.Arr for a matching ClientID. A match copies the question and
		/// response (null becomes "") plus the login and password, and returns true.
		/// </summary>
		private bool GetSelectedUser(ref string Question, ref string Response, ref string Login, ref string Password)
		{
			int						SelItem = SelectedIndex;
			if(SelItem < 0 || SelItem >= Items.Count)
			{return false;}
			string					Value = ((ListItem) Items[SelItem]).Value;
			if(Value.Length < 2)
			{return false;}
			// For example, "U12" gives an ID of 12. The part after the letter must be numeric,
			// because Convert.ToInt64 is not guarded here.
			long					ID = Convert.ToInt64(Value.Substring(1));
			if(Value.Substring(0, 1) == "U")
			{
				foreach(UserDB.stUser U in Form1.Current_User.Arr)
				{
					if(U.ClientID == ID)
					{
						Question = U.Question == null ? "" : U.Question;
						Response = U.Response == null ? "" : U.Response;
						Login = U.UserID;
						Password = U.PW;
						return true;
					}
				}
			}
			else if(Value.Substring(0, 1) == "C")
			{
				foreach(ClientDB.stClient C in Form1.Current_Client.Arr)
				{
					if(C.ClientID == ID)
					{
						Question = C.Question == null ? "" : C.Question;
						Response = C.Response == null ? "" : C.Response;
						Login = C.UserID;
						Password = C.PW;
						return true;
					}
				}
			}
			return false;
		}

		public void ImageCB(string SelStr, bool bOut)
		{
			// This shorter form always offers the NOIMAGE entry.
			ImageCB(SelStr, bOut, true);
		}
		
		/// <summary>
		/// Works like ScoreSoundCB but for the images folder, which is created when missing so that
		/// GetFiles does not throw. Every file type is listed, and NOIMAGE is offered only when
		/// bEnableNoData is set.
		/// </summary>
		public void ImageCB(string SelStr, bool bOut, bool bEnableNoData)
		{
			try
			{
				string				DirStr = System.IO.Directory.GetCurrentDirectory() + "\\images\\";
				string				FilterStr = "*.*";
				if(!System.IO.Directory.Exists(DirStr))
				{
					System.IO.Directory.CreateDirectory(DirStr);
				}
				string[]FileArr	= System.IO.Directory.GetFiles(DirStr, FilterStr);

				BeginUpdate();
				SelectedText = "";
				Items.Clear();
				SelectedIndex = -1;
				EndUpdate();

				if(bOut)
				{MessageBox.Show(Name);}

				BeginUpdate();
				if(!bOut)
				{
					if(bEnableNoData)
					{Items.Add(NOIMAGE);}
					for(int i=0; i < FileArr.GetLongLength(0); i++)
					{
						Items.Add(System.IO.Path.GetFileName((string) FileArr[i]));
					}
				}
			
				bool					bSelected = false;
				for(int i=0; i<Items.Count; i++)
				{
					bool				bS = SelStr.ToLower() == Items[i].ToString().ToLower();
					if(Items[i].ToString().ToLower() == NOIMAGE.ToLower() 
						&& SelStr.CompareTo("") == 0)
					{bS = true;}

					if(bOut)
					{MessageBox.Show(Name + " SS: {" + SelStr + "} CS {" + Items[i].ToString() + "} Eq " + bS.ToString());}
					
					if(bS)
					{
						SelectedIndex = i;
						bSelected = true;
						break;
					}
				}
				if(!bSelected)
				{	
					// Without a NOIMAGE entry, an unmatched SelStr falls back to the first image
					// so that a file stays chosen; with NOIMAGE, the selection is cleared.
					if(!bEnableNoData && Items.Count > 0)
					{
						SelectedIndex = 0;
					}
					else
					{
						SelectedIndex = -1;
					}
				}
				if(bOut)
				{MessageBox.Show(Name + " SS: Final {" + SelectedIndex.ToString() + " ST " + SelectedText);}
				EndUpdate();
			}
			catch {}
		}

		/// <summary>
		/// Inverse of ImageCB: it maps NOIMAGE to "" and leaves SelStr untouched when nothing is
		/// selected.
		/// </summary>
		public void GetImageCB(ref string SelStr)
		{
			int						SelItem = SelectedIndex;
			if(SelItem >= 0 && SelItem<Items.Count)
			{
				SelStr = Items[SelItem].ToString();
				if(SelStr == NOIMAGE)
				{SelStr = "";}
			}
		}
    }
}
