/*
 * An owner-drawn list box with variable row height whose items are ListItem pairs of text and a
 * numeric ID. Each row is five quarters of the height of a "W", and GetHeight returns the same
 * value for callers that size the control. Drawing fills the background, using SelectionColor when
 * selected or hot, draws ImList.Image1 centered vertically, then draws the text in steel blue, or
 * red when selected. AddItem stores the ID as a string, and GetItemData parses it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Web.UI.WebControls;

namespace lanvavik
{
	/// <summary>
	/// Summary description for MyList2.
	/// </summary>
	public class MyList2 : System.Windows.Forms.ListBox
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public ImageRes					ImList;
		public Color					SelectionColor = Color.FromArgb(255, 255, 255);
		public tCommands				Command = tCommands.ID_CLEAR;

		public MyList2()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.DrawMode = DrawMode.OwnerDrawVariable;
			this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.SessionList_DrawItem);
			this.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.My_MeasureItem);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing) 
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}
		public int GetHeight()
		{
			Graphics				g = CreateGraphics();
			Size					Sz = g.MeasureString("W", Font).ToSize();
			// For example, a "W" that is 16 pixels tall gives a row of 20.
			int						YSpace = (Sz.Height * 5) /4;
			g.Dispose();
			return YSpace;
		}
		private void My_MeasureItem(Object sender, MeasureItemEventArgs e)
		{
			Size					Sz = e.Graphics.MeasureString("W", Font).ToSize();
			int						YSpace = (Sz.Height * 5) /4;
			e.ItemHeight = YSpace;
			e.ItemWidth = this.Size.Width;
		}
		private void SessionList_DrawItem(object sender, DrawItemEventArgs e)
		{
            Color Back_color = BackColor;
            Brush Text_color = Brushes.SteelBlue;

			if((e.State & DrawItemState.Selected) == DrawItemState.Selected 
				|| (e.State & DrawItemState.HotLight) == DrawItemState.HotLight)
			{
				Back_color = SelectionColor;
				Text_color = Brushes.Red;
			}
			SolidBrush				brush = new SolidBrush(Back_color);
			e.Graphics.FillRectangle(brush, e.Bounds);
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			// An index of -1 passes this check; the try around the item read then leaves Str
			// empty. The text is drawn only when ImList is set.
			if(Items.Count > e.Index)
			{
				Rectangle			Entire = e.Bounds;
				Rectangle			Text = e.Bounds;
				if(ImList != null)
				{
					if(ImList.Image1 != null)
					{
						Entire.Width = ImList.Image1.Width;
						Entire.Height = ImList.Image1.Height;
						// Centers the image in the row; for example, a 20-pixel row and a 16-pixel
						// image give an offset of 2.
						Entire.Offset(0, (Text.Height - Entire.Height)/2);

						Text.Offset(Entire.Width, 0);
						Text.Width = Entire.Width - Entire.Width;
						e.Graphics.DrawImage(ImList.Image1, Entire);
					}
					string			Str = "";
					try
					{Str = Items[e.Index].ToString();}
					catch{}
					
					StringFormat	sf = new StringFormat(StringFormat.GenericDefault);
					sf.Alignment = StringAlignment.Near;
					sf.FormatFlags = StringFormatFlags.NoClip;
					Size			Size = e.Graphics.MeasureString(Str, Font).ToSize();
					// Moves the text down by half the spare row height to center it vertically.
					Text.Offset(0, (Text.Height - Size.Height)/2);
					e.Graphics.DrawString(Str, e.Font, Text_color, Text);
				}
			}
		}

		// Inserts a new item.
		public void AddItem(string Str, long ID)
		{Items.Add(new ListItem(Str, ID.ToString()));}

		// Get item from selected 
		public long GetItemData()
		{
			int						SelItem = this.SelectedIndex;
			if(SelItem >= 0 && SelItem<Items.Count)
			{
				// The stored value must be a non-negative number within UInt32 range, or Convert
				// throws, even though AddItem accepts any long.
				return Convert.ToUInt32(((ListItem) Items[SelItem]).Value);
			}
			return 0;
		}
		
		// Get item from selected 
		public long GetItemData(int Ind)
		{
			if(Ind >= 0 && Ind<Items.Count)
			{
				return Convert.ToUInt32(((ListItem) Items[Ind]).Value);
			}
			return 0;
		}
	}
}
