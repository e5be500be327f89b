namespace lanvavik
{
  using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	/// <summary>
	/// Summary description for MyTrBar.
	/// </summary>
	public class MyTrBar : TrackBar
	{
		/// <summary>
		/// Plain TrackBar subclass that adds no behaviour of its own.
		/// </summary>
		public MyTrBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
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
			// MyTrBar
			// 
			
			this.Name = "MyTrBar";
		}
        #endregion
		/// <summary>
		/// Not attached to any event in this file.
		/// </summary>
		private void MyTrBar_Load(object sender, System.EventArgs e)
		{
		}
	}
}
