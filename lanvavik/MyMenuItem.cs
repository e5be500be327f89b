using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Summary description for MyMenuItem.
	/// </summary>
	public class MyMenuItem : System.Windows.Forms.ToolStripMenuItem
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
		public Form1					SParent;
		public ImageRes					_ListPtr = new ImageRes();
        private static int              Alpha = 255;
        /// <summary>
        /// The colour is fully opaque, because Alpha is 255.
        /// </summary>
        public static Color             Image_BgColor = Color.FromArgb(Alpha, Color.FromArgb(164, 222, 231));   

		/// <summary>
		/// The texture and parent are stored before the designer setup runs; the background comes
		/// from the shared menu colour.
		/// </summary>
		public MyMenuItem(System.Drawing.Image Im, Form1 Par)
		{
			SParent = Par;
			Texture = Im;
			InitializeComponent();

			this.BackColor = GraphProperties.MenuColor;
		}

        private void ListPtr_ControlAdded(object sender, ControlEventArgs e)
        {
        }
        /// <summary>
        /// Assigning an ImageRes with an Image2 shows that image on the item. Assigning null, or
        /// one without Image2, leaves the current image in place.
        /// </summary>
        public ImageRes ListPtr
        {
            get
            {
                return _ListPtr;
            }
			set
			{ ;
				_ListPtr = value;
                if (_ListPtr != null && _ListPtr.Image2 != null)
                {
                    this.Image = ListPtr.Image2;
                }
			}
        }

 		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
		
		}

		#endregion
		/// <summary>
		/// bSelected is set on every click and is never cleared here.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			bSelected = true;
			base.OnClick (e);
		}
	}
}
