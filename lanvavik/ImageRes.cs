using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
namespace lanvavik
{
	/// <summary>
	/// ImageRes.
	/// </summary>
	public class ImageRes : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the four button images drawn left to right; index 0 to 3 backs Image1 to Image4.
		/// </summary>
		private System.Drawing.Image[] m_Images = new System.Drawing.Image[4];
		public ImageRes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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
			// 
			// ImageRes
			// 			
			this.Name = "ImageRes";
			this.Load += new System.EventHandler(this.ImageRes_Load);

		}
		#endregion

		private void ImageRes_Load(object sender, System.EventArgs e)
		{
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// Nothing is drawn until all four images are set.
			if(m_Images[0]!=null && m_Images[1]!=null && m_Images[2]!=null && m_Images[3]!=null)
			{
				// Each image is drawn at its own size on the top edge, starting where the previous
				// one ended; widths 20, 30, 20 and 30 put them at x 0, 20, 50 and 80.
				int x = 0;
				e.Graphics.DrawImage(m_Images[0],x,0,m_Images[0].Width,m_Images[0].Height);
				x+=m_Images[0].Width;
				e.Graphics.DrawImage(m_Images[1],x,0,m_Images[1].Width,m_Images[1].Height);
				x+=m_Images[1].Width;
				e.Graphics.DrawImage(m_Images[2],x,0,m_Images[2].Width,m_Images[2].Height);
				x+=m_Images[2].Width;
				e.Graphics.DrawImage(m_Images[3],x,0,m_Images[3].Width,m_Images[3].Height);
				x+=m_Images[3].Width;
			}

		}
		[
		Category("Button images"),
		Description("Get/Set Image"),
		]
		public Image Image1
		{
			get{return m_Images[0];}
			// Invalidate forces a repaint so the new image shows at once.
			set{m_Images[0] = value;Invalidate();}
		}
		[
		Category("Button images"),
		Description("Get/Set Image"),
		]
		public Image Image2
		{
			get{return m_Images[1];}
			set { m_Images[1] = value; Invalidate(); }
		}
		[
		Category("Button images"),
		Description("Get/Set Image"),
		]
		public Image Image3
		{
			get { return m_Images[2]; }
			set { m_Images[2] = value; Invalidate(); }
		}
		[
		Category("Button images"),
		Description("Get/Set Image"),
		]
		public Image Image4
		{
			get { return m_Images[3]; }
			set { m_Images[3] = value; Invalidate(); }
		}
	}
}
