using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Summary description for MyListView.
	/// </summary>
	public class MyListView : System.Windows.Forms.ListView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public bool						bSelected;
		public bool						bTop;
		public bool						bLast;
		public bool						bDivider;
		public bool						bFirst;
		public System.Drawing.Image		Texture;
		public System.Drawing.Image		ListPtr;
		public Form1					SParent;

		/// <summary>
		/// Win32 message number for horizontal scrolling.
		/// </summary>
		private int						WM_HSCROLL = 0x114;

		public MyListView()
		{
			// This call is required by the Windows.Forms Designer.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// MyListView
			//
			this.Name = "MyListView";
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pevent)
		{
			pevent.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			base.OnPaint (pevent);
		}

		// Disable the Horizontal Scroll bar.
		protected override void WndProc(ref Message m)
		{
			if (m.Msg != WM_HSCROLL)
			{
              base.WndProc(ref m);
			}
		}
    }
}
