using System;
using System.ComponentModel;
using System.Drawing;

namespace lanvavik
{
	/// <summary>
	/// Form with no controls of its own, only a fixed client size and an empty Load handler.
	/// </summary>
	public class MyPrintDialog : BaseForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		
        public MyPrintDialog()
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
			base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ClientSize = new System.Drawing.Size(292, 262);
            this.Name = "MyPrintDialog";
            this.Text = "MyPrintDialog";
            Load += new System.EventHandler(this.MyPrintDialog_Load);
        }
        #endregion

        private void MyPrintDialog_Load(object sender, EventArgs e)
        {

        }
	}
}
