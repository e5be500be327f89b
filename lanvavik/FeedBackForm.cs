/*
 * Borderless, topmost overlay that flashes a DrawPanel image over a parent BaseForm on a timer.
 * Its background is painted in the TransparencyKey colour, so only the panel shows. SizeForm can
 * shrink the form around the panel image and store that position as an offset in SCW/SCH, which
 * MoveForm turns into screen coordinates. When bSubliminal is set, each timer tick shows the form,
 * lets the panel show its image for Duration, and hides it again, with the parent's bDrawFone off
 * meanwhile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik {
	public class FeedBackForm : Form {
		public DrawPanel	 panel1;
		private System.ComponentModel.IContainer components;
		
		private	static Color TrColor = Color.FromArgb(250, 250, 250);
		private	static SolidBrush TrBrush = new SolidBrush(TrColor);
		private System.Windows.Forms.Timer myTimer;
	
		private static int AlphaMin = 50;
		private static int AlphaMax = 255;
		/// <summary>
		/// Integer division: (255 - 50) / 10 gives 20.
		/// </summary>
		private static int AlphaStep = (AlphaMax - AlphaMin) / 10;

public BaseForm  GParent;
		public bool bSubliminal = false;
		public bool bBlinking = true;
		public int Duration = 50;
		public int DCW = 0, DCH = 0;
		public int SCW = 0, SCH = 0;
		private int Alpha = AlphaMin;
		private int AlphaSt = AlphaStep;
		public static float MinimalOpacity = 0.1F;

		public FeedBackForm(BaseForm _GParent, int Period, int _Duration, bool bSText, String SText) {

			GParent = _GParent;
			InitializeComponent();
			// This matches the TrBrush colour filled in OnPaint, which makes the whole client area
			// transparent.
			TransparencyKey = TrColor;

			this.Duration = _Duration;
			myTimer = new System.Windows.Forms.Timer();
			myTimer.Interval = Period;
			myTimer.Tick += new System.EventHandler(this.myTimer_Tick);
			SizeForm2(bSText);
			myTimer.Enabled = true;
		}

		public void SizeForm2(bool bText) {

			if (GParent!=null) {
				// The current SCW/SCH offset is kept, and it is 0,0 until SizeForm sets it.
				this.Size = new Size(GParent.Size.Width - DCW, GParent.Size.Height - DCH);
				MoveForm();
			}
		}
		public void SizeForm() {

			if (GParent!=null) {
				Rectangle r = new Rectangle(GParent.Location.X, GParent.Location.Y, GParent.Size.Width - DCW, GParent.Size.Height - DCH);
				SetMinimalSize(ref r);

				this.Location = new Point(r.X, r.Y);
				this.Size = new Size(r.Width, r.Height);

				// SCW/SCH store the rectangle origin as an offset into the parent, which MoveForm
				// later converts to screen coordinates.
				SCW = r.X - GParent.Location.X;
				SCH = r.Y - GParent.Location.Y;
				MoveForm();
			}
		}
		
		public void MoveForm() {
			if (GParent != null) {
				int GW = SCW;
				int GH = SCH;
				// PointToScreen turns the parent-relative offset into screen coordinates.
				this.Location = GParent.PointToScreen(new Point(GW, GH));
			}
		}

		protected override void Dispose( bool disposing ) {

			// The timer is stopped first so that no tick runs on a form being torn down.
			myTimer.Enabled = false;

			if( disposing )
				if (components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		private void InitializeComponent() {

			this.components = new System.ComponentModel.Container();
			this.panel1 = new DrawPanel(components);
			this.SuspendLayout();

			this.panel1.BackColor = Color.Transparent;
			this.panel1.Font = FontManager.CreateFont("Microsoft Sans Serif", 27.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			this.panel1.ForeColor = Color.Red;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(608, 176);
			this.panel1.TabIndex = 0;

			this.AutoScaleBaseSize = new Size(5, 13);
			this.BackColor = Color.FromArgb(((Byte)(109)), ((Byte)(162)), ((Byte)(207)));
			this.ClientSize = new Size(512, 312);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FeedBackForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Form1";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);
		}

		private void Form1_Load(object sender, EventArgs e) {
			
		}
		protected override void OnPaint(PaintEventArgs e) {
			try {
				e.Graphics.FillRectangle(TrBrush, this.ClientRectangle);
			}
			catch {
			}
		}

		private int Step=0;
		private bool bBusy = false;
		private void myTimer_Tick(object sender, EventArgs e) {
			// Step counts every tick, including those skipped while bSubliminal is off.
			Step ++;

			if (!bSubliminal)
				return;
			
			// This guards against re-entry should a tick arrive while a flash is still in
			// progress.
			if (bBusy)
				return;

			bBusy = true;
			if (bBlinking && panel1.bImage) {
				if (GParent != null)
					GParent.bDrawFone = false;

				if (this.Opacity < 1.0)
					this.Opacity = 1.0;
				if (!this.TopMost)
					this.TopMost = true;

				this.Visible = true;
				panel1.SubliminalImage(Duration);
				
				if (GParent != null)
					GParent.bDrawFone = true;
				
				this.Visible = false;
			}
			bBusy = false;
		}
		/// <summary>
		/// NR shrinks to the image size on each axis where it is larger, keeping its centre.
		/// Example: 800x600 at (0,0) with a 400x300 image gives centre (400,300) and a result of
		/// 400x300 at (200,150). An axis smaller than the image is left as is, and without an image
		/// NR is untouched.
		/// </summary>
		public void SetMinimalSize(ref Rectangle NR) {

			bool	bInvalid = false;
			int x1 = NR.Left+NR.Width/2;
			int y1 = NR.Top+NR.Height/2;

			int x = NR.X;
			int y = NR.Y;
			int w = NR.Width;
			int h = NR.Height;

			if (panel1.FImage != null) {
				if (NR.Width > panel1.FImage.Width) {
					x = x1-panel1.FImage.Width/2;
					w = panel1.FImage.Width;

					bInvalid = true;
				}
				if (NR.Height > panel1.FImage.Height) {
					y = y1-panel1.FImage.Height/2;
					h = panel1.FImage.Height;
					
					bInvalid = true;
				}
				panel1.Size = new Size(panel1.FImage.Width, panel1.FImage.Height);
				if (bInvalid) {
					NR.Location = new Point(x, y);
					NR.Size = new Size(w, h);
				}
			}
		}
		
		private void SetPanel() {
			if (panel1.FImage != null) {
				panel1.Size = new Size(panel1.FImage.Width, panel1.FImage.Height);

				bool bInvalid = false;
				int x = this.Width/2;
				int y = this.Height/2;
				if (this.Width > panel1.FImage.Width)
					bInvalid = true;
				if (this.Height > panel1.FImage.Height)
					bInvalid = true;

				// The panel is centred in the form, and when the form is smaller than the image,
				// the panel overhangs equally on both sides.
				panel1.Location = new Point(x-panel1.Width/2, y-panel1.Height/2);
				panel1.ExtSize = new Size(Size.Width, Size.Height);

				if (panel1.bText)
					panel1.ResizeFont(true);
			}
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize (e);

			SetPanel();
		}
		
		public void Stop() {
			myTimer.Enabled = false;
		}

		public void InternalOpacity(float Op) {

			// The fade is handed to the panel, while the form itself is kept fully opaque.
			panel1.UpdateInternalOpacity(Op);

			if (this.Opacity < 1.0)
				this.Opacity = 1.0;
		}

		public void UpdatePanel() {

			SetPanel();
		}
	}
}
