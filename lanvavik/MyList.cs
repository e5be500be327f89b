/*
 * An owner-drawn list box with fixed row height that colours rows 0, 1 and 2 red, orange and
 * purple and all others black. When ListPtr is set, the image is scaled to the row height and
 * drawn before the text. Initialize shrinks the list inside its designed bounds and adds a caption
 * above, a time scale below and narrow bars on the left and right, all to the given form.
 * SetCaption then renames the caption, so Initialize must run first because it creates Caption.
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
	/// Summary description for MyList.
	/// </summary>
	public class MyList : System.Windows.Forms.ListBox
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public System.Drawing.Image		ListPtr;
		public GraphCaption				Caption;
		
		// Scale Left
		private GraphTimeScale			TimeScale;
		private GraphBar				gbScale;

		// Scale Right
		private GraphBar				Bar;

		public MyList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.SessionList_DrawItem);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		private void SessionList_DrawItem(object sender, DrawItemEventArgs e)
		{
            e.DrawBackground();
			Brush					TheBrush = Brushes.Black;
			// Index -1, which has no item, keeps the black brush.
			switch(e.Index)
			{
				case 0 : TheBrush = Brushes.Red; break;
				case 1 : TheBrush = Brushes.Orange; break;
				case 2 : TheBrush = Brushes.Purple; break;
			}

			if(e.Index >= 0 && Items.Count > e.Index)
			{
				Rectangle			Entire = e.Bounds;
				Rectangle			Text = e.Bounds;
				if(ListPtr != null)
				{
					Entire.Width = ListPtr.Width;
					Entire.Height = ListPtr.Height;
					// Scales the image to the row height; for example, a 32x32 image in a 16-pixel
					// row gets fScale 0.5 and is drawn at 16x16.
					float			fScale = ((float) e.Bounds.Height) / ((float) Entire.Height);
					Entire.Height = (int) (Entire.Height * fScale);
					Entire.Width = (int) (Entire.Width * fScale);

					// The text starts just right of the scaled image.
					Text.Offset(Entire.Width, 0);
					Text.Width = Entire.Width - Entire.Width;
					e.Graphics.DrawImage(ListPtr, Entire);
				}
				if(e.Index < 3)	e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, TheBrush, Text, StringFormat.GenericDefault);
				else e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, TheBrush, Text, StringFormat.GenericDefault);
			}
			e.DrawFocusRectangle();
		}

		/// <summary>
		/// Uses margins of 10 left, 10 right, 43 top and 20 bottom. For example, a 300x200 list at
		/// (0,0) becomes 280x137 at (10,43). Each call shrinks the list again and adds another set
		/// of controls. The new controls go on Form, so the list's Location must be in Form's
		/// coordinates.
		/// </summary>
		public void Initialize(Form Form)
		{
			int						Left = this.Location.X;
			int						Top = this.Location.Y;
			int						Width = this.Size.Width;
			int						Height = this.Size.Height;

			int						SRight = 10;
			int						SLeft = 10;
			int						STop = 43;
			int						SBottom = 20;

			// These values come from the bounds before the resize below, so the added controls are
			// placed against the designed rectangle.
			int						cX = Left + SLeft;
			int						cY = Top + STop;
			int						cWidth = Width - SRight - SLeft;
			int						cHeight = Height - STop - SBottom;

			this.Size = new System.Drawing.Size(this.Size.Width - SRight - SLeft, this.Size.Height - STop - SBottom);
			this.Location = new System.Drawing.Point(this.Location.X + SRight, this.Location.Y + STop);

			// Caption
			Caption = new GraphCaption(SRight, SLeft);
			TimeScale = new GraphTimeScale(SRight, SLeft);
			gbScale = new GraphBar();
			Bar = new GraphBar();

			// The caption covers the full designed width, 43 pixels tall, starting 2 pixels below
			// the designed top.
			this.Caption.Location = new System.Drawing.Point(cX - SRight, cY-STop+2);
			this.Caption.Name = "Graph1";
			this.Caption.Size = new System.Drawing.Size(cWidth + SRight + SLeft, STop);
			this.Caption.TabIndex = 0;
			this.Caption.TabStop = true;
			this.Caption.Text = "Graph";
			this.Caption.BackColor = Color.Transparent;

			// TimeScale(left)
			this.TimeScale.Location = new System.Drawing.Point(cX - SRight, cY + cHeight - SBottom);
			this.TimeScale.Name = "Graph1";
			this.TimeScale.Size = new System.Drawing.Size(cWidth + SRight + SLeft, SBottom + SBottom);
			this.TimeScale.TabIndex = 0;
			this.TimeScale.TabStop = true;
			this.TimeScale.Text = "Graph";
			this.TimeScale.bDrawScale = false;
			this.TimeScale.BackColor = Color.Transparent;

			// gbScale(left)
			this.gbScale.Location = new System.Drawing.Point(cX - SRight, cY);
			this.gbScale.Name = "Graph1";
			this.gbScale.Size = new System.Drawing.Size(SRight, cHeight);
			this.gbScale.TabIndex = 0;
			this.gbScale.TabStop = true;
			this.gbScale.Text = "Graph";
			this.gbScale.bDrawScale = false;
			this.gbScale.BackColor = Color.Transparent;

			// Bar(right)
			this.Bar.Location = new System.Drawing.Point(cX + cWidth - 1, cY);
			this.Bar.Name = "Graph1";
			this.Bar.Size = new System.Drawing.Size(SLeft, cHeight);
			this.Bar.TabIndex = 0;
			this.Bar.TabStop = true;
			this.Bar.Text = "Graph";
			this.Bar.bDrawScale = false;
			this.Bar.BackColor = Color.Transparent;

			Form.Controls.Add(Caption);
			Form.Controls.Add(gbScale);
			Form.Controls.Add(TimeScale);
			Form.Controls.Add(Bar);
		}
		public void SetCaption(string Name, bool bRedraw)
		{
			Caption.GraphName = Name;
			if(bRedraw)
			{Caption.Invalidate();}
		}
	}
}
