using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Summary description for MyDateTimePicker.
	/// </summary>
	public class MyDateTimePicker : System.Windows.Forms.DateTimePicker
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Edits only the time of day, with spin buttons in place of a calendar drop-down.
		/// </summary>
		public MyDateTimePicker()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.Format = DateTimePickerFormat.Time;
			ShowUpDown = true;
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
			this.Name = "MyDateTimePicker";
		}
		#endregion
	}

}
