using System.Windows.Forms;
using System.Drawing.Text;

namespace lanvavik
{
	/// <summary>
	/// Summary description for MyCheckbox.
	/// </summary>
	public class MyCheckBox : System.Windows.Forms.CheckBox
	{
		private System.ComponentModel.Container components = null;

		public MyCheckBox()
		{
			InitializeComponent();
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
			this.Name = "MyCheckBox";

		}
		#endregion

		/// <summary>
		/// Only the text rendering hint changes, to anti-aliased. All drawing is left to the
		/// standard check box.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pevent)
		{
			pevent.Graphics.TextRenderingHint  = TextRenderingHint.AntiAlias;
			base.OnPaint(pevent);
		}
	}
}
