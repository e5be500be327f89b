using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace lanvavik
{
	/// <summary>
	/// Standard radio button whose text is drawn with anti-aliasing.
	/// </summary>
	public class MyRadioButton : System.Windows.Forms.RadioButton
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		
        public MyRadioButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
 			if( disposing )
			{
				if(components != null)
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
			this.Name = "MyRadioButton";
        }
		#endregion

        private void UserControl1_Load(object sender, EventArgs e)
        {

        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Set before base.OnPaint so the text drawn by the base class uses this hint.
            pevent.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            base.OnPaint(pevent);
        }
	}
}
