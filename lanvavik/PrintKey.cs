using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace lanvavik
	{
	/// <summary>
	/// The key card for clients: a short letter asking them to enter the administrator's access
	/// key, which UserList puts in Form1.MainDataService.Tag before this page opens. The card is
	/// drawn on the page and printed with Print Report.
	/// </summary>
	public class PrintKey : BaseForm
	{
		public Form1 GParent;
		private System.ComponentModel.IContainer components = null;

		private bool bOpen;
		private string Key = "";

		private static Font headerFont = FontManager.CreateFont("Arial", Form1.GetPX(12), FontStyle.Bold, GraphicsUnit.Pixel);
		private static Font printFont = FontManager.CreateFont("Arial", Form1.GetPX(12), GraphicsUnit.Pixel);

		public PrintKey()
		{
			InitializeComponent();
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PrintKey_Paint);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			// 
			// PrintKey
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(776, 552);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PrintKey";
			this.Text = "Trainee";
			this.TopMost = true;
		}

		/// <summary>
		/// Back returns to the administrators list; Print Report prints the card.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			switch (Command)
			{
				case tCommands.ID_GO_BACK:
					if (GParent != null) GParent.SetPreviousPage();
					break;
				case tCommands.ID_PRINT_REPORT:
					Print();
					break;
			}
		}

		public void Open()
		{
			Key = Form1.MainDataService.Tag;
			bOpen = true;
			Invalidate();
		}

		public void OpenPar(int ID)
		{
			Open();
		}

		public void CloseForm(ref bool bRet)
		{
			bOpen = false;
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			Invalidate();
		}

		/// <summary>
		/// Draws the letter (ID_PRINTKEY1 to ID_PRINTKEY5) and, after an empty line, the key
		/// line, one text line apart, inside a frame.
		/// </summary>
		private void Draw(Graphics g, Rectangle MarginBounds)
		{
			float height = printFont.GetHeight(g);
			Size size = g.MeasureString("W", printFont).ToSize();

			g.FillRectangle(Brushes.White, MarginBounds);
			g.DrawRectangle(Pens.Black, MarginBounds);

			RectangleF R = new RectangleF(MarginBounds.Left + size.Width, MarginBounds.Top + height,
				MarginBounds.Width - size.Width * 2, height * 2);

			StringID[] Lines = new StringID[] {StringID.ID_PRINTKEY1, StringID.ID_PRINTKEY2, StringID.ID_PRINTKEY3,
				StringID.ID_PRINTKEY4, StringID.ID_PRINTKEY5};
			for (int i = 0; i < Lines.Length; i++)
			{
				g.DrawString(StringRS.GetString(Lines[i]), printFont, Brushes.Black, R.Location);
				R.Offset(0, height * 2);
			}
			R.Offset(0, height);
			g.DrawString(StringRS.GetString(StringID.ID_PRINTKEY6) + Key, headerFont, Brushes.Black, R.Location);
		}

		private void PrintKey_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (bOpen)
			{
				Size size = e.Graphics.MeasureString("W", printFont).ToSize();
				Rectangle r = ClientRectangle;
				r.Size = new Size(r.Width - size.Width * 4, r.Height - size.Height * 2);
				r.Offset(size.Width, size.Height);
				Draw(e.Graphics, r);
			}
		}

		private void Print()
		{
			try
			{
				PrintDocument pd = new PrintDocument();
				PrintDialog printDialog = new PrintDialog();
				printDialog.PrinterSettings = new PrinterSettings();
				pd.DefaultPageSettings.Landscape = false;
				printDialog.Document = pd;
				if (printDialog.ShowDialog() == DialogResult.OK)
				{
					pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
					pd.Print();
				}
				printDialog.Dispose();
				pd.Dispose();
			}
			catch
			{
			}
		}

		private void pd_PrintPage(object sender, PrintPageEventArgs ev)
		{
			Draw(ev.Graphics, ev.MarginBounds);
			ev.HasMorePages = false;
		}
	}
}
