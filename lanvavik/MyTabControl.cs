/*
 * Paints a tab control by hand: a vertical blue gradient background, a white border, and each tab
 * header as a filled box with centered white text. Owner drawing is switched on so DrawItem fires,
 * and DrawAll also runs after every WM_PAINT through WndProc, so the custom look lands on top of
 * the base painting. Each call redraws the whole control and every header.
 */
namespace lanvavik
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

    /// <summary>
    /// Summary description for MyTabControl.
    /// </summary>
    public class MyTabControl : TabControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
		private int WM_PAINT = 0xF;
        public MyTabControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
			DrawMode = TabDrawMode.OwnerDrawFixed;
			DrawItem += new DrawItemEventHandler(this.MyTabControl_DrawItem);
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
			// MyTabControl
			// 
			
			this.Name = "MyTabControl";
		}
        #endregion
		private void MyTabControl_Load(object sender, System.EventArgs e)
		{
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
		}
		private void DrawAll(Graphics g, int Index, Font eF)
		{
			try 
			{
				// The gradient spans the control's full height, so the selected tab shows the
				// colour at its own vertical position.
				Rectangle FillRect1 = new Rectangle(0,0,10,ClientRectangle.Height);
			
				Color    BegColor1 = Color.FromArgb(109,162,207);
				Color    EndColor1 = Color.FromArgb(134,194,230);

				LinearGradientBrush br = new LinearGradientBrush(FillRect1, BegColor1,EndColor1,
					LinearGradientMode.Vertical);

				g.FillRectangle(br, ClientRectangle);
				
				// Draw border
				Rectangle R2 = ClientRectangle;

				R2.Inflate(-1, -1);
				Pen p = new Pen(Color.White, 2);

				g.DrawRectangle(p, R2);
				p.Dispose();
				p = null;
				// Draw tab strip
				StringFormat sf = new StringFormat();

				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;	

				for (int i = 0; i < TabCount; i++) 
				{
					Rectangle R3 = GetTabRect(i);
				
					string S = TabPages[i].Text;

					if (i == SelectedIndex) 
					{
						g.FillRectangle(br, R3);

						// Inflate then Offset keeps the bottom edge and raises the top by 2
						// pixels: a header at y 2..22 becomes 0..22.
						R3.Inflate(0, 1);
						R3.Offset(0, -1);
						g.DrawString(S, eF, Brushes.White, R3, sf);
					}
					else 
					{
						g.FillRectangle(Brushes.SteelBlue, R3);

						R3.Inflate(0, 1);
						R3.Offset(0, -1);
						g.DrawString(S, eF, Brushes.White, R3, sf);
					}
				
					// Drawn once, at the first tab's bottom edge, to separate the header strip
					// from the page area across the full width.
					if (i == 0)
						g.DrawLine(Pens.White, ClientRectangle.Left, R3.Bottom, ClientRectangle.Right, R3.Bottom);

					// Draw Tab Divider
					g.DrawRectangle(Pens.White, R3);
				}
				br.Dispose();
				br = null;
			}
			catch
			{
			}
		}

		private void MyTabControl_DrawItem(object sender, DrawItemEventArgs e) 
		{
			DrawAll(e.Graphics, e.Index, e.Font);
		}

		protected override void WndProc(ref System.Windows.Forms.Message m) 
		{
			base.WndProc(ref m);
			// 0xF is the Win32 WM_PAINT message; drawing after base.WndProc puts the custom pass
			// over the native painting, using a Graphics created and disposed here.
			if (m.Msg == WM_PAINT)
			{
				Graphics g = CreateGraphics();
				DrawAll(g, SelectedIndex, this.Font);
				g.Dispose();
			}
		}
	}
}
