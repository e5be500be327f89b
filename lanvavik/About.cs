using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	public class About : BaseForm
	{

		private System.Windows.Forms.Button button1;
		private MyLabel label3;
        private System.Windows.Forms.GroupBox groupBox1;
		private MyLabel CopyRight;
        private MyPanel panel5;
		private MyLabel Header;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public About()
		{
			//
			// Requis pour le support du Concepteur Windows Forms
			//
			InitializeComponent();
            
           
			// With strings "A" and "B" and version "1.0", the header reads "A , B 1.0".
			Header.Text = StringRS.GetString(StringID.HEADER_HS)+ " , " + StringRS.GetString(StringID.IDS_VERSION) + " " + GetVersion();
            // The branches are tried in order, so when both checks pass the BTAddr text wins; the
            // last case keeps only the closing line after two blank lines.
            if (Form1.ST.BTPPG() && !CSH.bStressSweeperHomeEdition)
            {
                CopyRight.Text = StringRS.GetString(StringID.IDS_CR1) + " " + Form1.BTAddr + ".\n\n" + StringRS.GetString(StringID.IDS_CP_RISE);
            }
            else if (Form1.ST.Code > 0 && Form1.ST.PCPPG() && !CSH.bStressSweeperHomeEdition)
            {
                // This branch also requires Code to be positive.
                CopyRight.Text = StringRS.GetString(StringID.IS_ABOUT_1) + " " + Form1.ST.Code + ".\n\n" + StringRS.GetString(StringID.IDS_CP_RISE);
            }
            else
            {
                CopyRight.Text = "\n\n" + StringRS.GetString(StringID.IDS_CP_RISE);

            }
			label3.Text = StringRS.GetString(StringID.IDS_FOOTER);
			// Overwrites the designer text with the same value.
			button1.Text = "OK";
			label3.bDefaultPaint = true;
			CopyRight.bDefaultPaint = true;
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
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

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new MyLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CopyRight = new MyLabel();
            this.panel5 = new MyPanel();
            this.Header = new MyLabel();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.Location = new System.Drawing.Point(601, 180);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 21);
            this.button1.TabIndex = 19;
            this.button1.Text = "OK";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.DefaultPaint = false;
            this.label3.Fill_Color = System.Drawing.Color.LightGray;
            this.label3.FillClientRectangle = false;
            this.label3.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(16, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(640, 67);
            this.label3.TabIndex = 18;
            this.label3.Text = "dd";
            this.label3.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Location = new System.Drawing.Point(16, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(640, 7);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            // 
            // CopyRight
            // 
            this.CopyRight.BackColor = System.Drawing.Color.Transparent;
            this.CopyRight.DefaultPaint = false;
            this.CopyRight.Fill_Color = System.Drawing.Color.LightGray;
            this.CopyRight.FillClientRectangle = false;
            this.CopyRight.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.CopyRight.ForeColor = System.Drawing.Color.Black;
            this.CopyRight.Location = new System.Drawing.Point(16, 15);
            this.CopyRight.Name = "CopyRight";
            this.CopyRight.Size = new System.Drawing.Size(640, 97);
            this.CopyRight.TabIndex = 14;
            this.CopyRight.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.CopyRight);
            this.panel5.Controls.Add(this.button1);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.groupBox1);
            this.panel5.Group = false;
            this.panel5.Header = false;
            this.panel5.Location = new System.Drawing.Point(8, 52);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(664, 204);
            this.panel5.TabIndex = 24;
            // 
            // Header
            // 
            this.Header.BackColor = System.Drawing.Color.Transparent;
            this.Header.DefaultPaint = true;
            this.Header.Fill_Color = System.Drawing.Color.LightGray;
            this.Header.FillClientRectangle = false;
            this.Header.Font = FontManager.CreateFont("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Header.ForeColor = System.Drawing.Color.White;
            this.Header.Location = new System.Drawing.Point(20, 7);
            this.Header.Name = "Header";
            this.Header.Size = new System.Drawing.Size(640, 37);
            this.Header.TabIndex = 20;
            this.Header.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // About
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(162)))), ((int)(((byte)(207)))));
            this.ClientSize = new System.Drawing.Size(679, 264);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.Header);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About ";
            this.Load += new System.EventHandler(this.About_Load);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void HRVScan_Click(object sender, System.EventArgs e)
		{

		}

		private void About_Load(object sender, System.EventArgs e)
		{
		
		}

		public string GetVersion()
		{
			// An empty string is returned if reading ProductVersion throws.
			string vers = "";
			try
			{
				vers = ProductVersion;
			}
			catch
			{
			}
			return vers;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();
		}
    
		public void SetRegion()                                              
		{
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
		}
    }
}
