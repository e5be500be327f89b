namespace lanvavik
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for MyTabPage.
	/// </summary>
	public class MyTabPage : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		public BaseForm Child = null;
		public int ScreenIndex = 0;
		public int Service = 0;
		public int SubType = -1;
		public bool bNoResize = true;
		public bool bReport = false;
		public bool bCenter = false;

		public MyTabPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			BackColor = Color.FromArgb(109,162,207);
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
			// MyTabPage
			// 
			this.BackColor = System.Drawing.Color.SteelBlue;
		}
        #endregion
		/// <summary>
		/// Places Child inside the page. With bNoResize it is only centred; otherwise it is laid
		/// out as a scrolling report or sized to fill the page under a 24-pixel strip.
		/// </summary>
		private void _SetForm()
		{
			// A width of 100 is used only when Child is null, and then no branch below reads it.
			int W = 100;
			if (Child != null) 
			{
				W = Child.Size.Width;
			}
			if (bNoResize)
			{
				if (Child != null)
				{
					// If Child is larger than the page, X or Y is negative and the child starts
					// off the top or left edge.
					int X = (Size.Width - Child.Size.Width)/2;
					int Y = (Size.Height - Child.Size.Height)/2;
					Child.Location = new Point(X,Y);
				}
			}
			else if (Child != null)
			{
				Child.bEdge = false;
				int W1   = Size.Width;
				int H1   = Size.Height;
				if (bReport)
				{
					if (bCenter)
					{
						int Dl = (Size.Width - Child.Size.Width)/2;
						Child.Location = new Point(Dl, AutoScrollPosition.Y);
						// Report height is twice the page height so that AutoScroll has content to
						// scroll.
						Child.Size = new Size(W, H1*2);
					}
					else
					{
						Child.Location = new Point(AutoScrollPosition.X,AutoScrollPosition.Y);
						// The vertical scrollbar width plus 2 is taken off so the report is not
						// hidden behind the scrollbar.
						Child.Size = new Size(W1 - SystemInformation.VerticalScrollBarWidth-2, H1*2);
					}
					AutoScroll = true;
				}
				else
				{
					Child.Location = new Point(0,24);
					Child.Size = new Size(W1, H1-24);
					AutoScroll = false;
					Child.SetHScroll(false);
					Child.SetVScroll(false);
				}
			}
			// Above 96 DPI the child gets one extra pixel in each direction sized from the page.
			if (Form1.DPI > 96 && !bNoResize) 
			{
				if (Child != null) 
				{
					int Wx = (bReport && bCenter) ? 0 : 1;
					Child.Size = new Size(Child.Size.Width+Wx, Child.Size.Height+1);
				}
			}
		}

		/// <summary>
		/// Above 96 DPI layout runs twice, with Child.Update between the passes, so the second pass
		/// starts from the already sized child.
		/// </summary>
		public void SetForm()
		{
			_SetForm();
			if (Form1.DPI > 96)
			{
				if (Child != null) 
				{
					Child.Update();
				}
				_SetForm();
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			SetForm();
			Update();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Resetting BackColor on each paint keeps this colour even if something else changed
			// it.
			BackColor = Color.FromArgb(109,162,207);
			base.OnPaint (e);
		}

	}

	/// <summary>
	/// Summary description for MyTabPage2.
	/// </summary>
	public class MyTabPage2 : TabPage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		public BaseForm Child = null;
		public int ScreenIndex = 0;
		public int Service = 0;
		public int SubType = -1;
		public bool bNoResize = true;
		public bool bReport = false;

		public MyTabPage2()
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
			this.BackColor = System.Drawing.Color.SteelBlue;
		}
        #endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}
	}
}
