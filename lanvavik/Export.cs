/*
 * Lets the user choose which parts of the current client's data to export, pick one output format
 * and a target path, and then writes the selected sessions. OpenPar must run first: it fills the
 * header labels, ticks every content option and selects comma-separated output. The Browse button
 * calls GetFile, which fills the FileName box using a dialog filter that follows the chosen
 * format. The host then sends ID_EXPORT_SESSION through SendCommand, which runs the exporter for
 * each checked format. The spreadsheet, comma-separated, per-session and compressed exporters all
 * walk Form1.Current_Session by calling SetSelection(i) for i from 0 to Selected()-1 and reading
 * tData, so the shared session selection is moved as they run. The binary .ssp output is built
 * from typed records written by the WriteRecord overloads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using AWSTestData;

namespace lanvavik
{
	/// <summary>
	/// Export page that reads client and session data from the static Form1.Current_Client and
	/// Form1.Current_Session rather than holding its own copy.
	/// </summary>
	public class Export : BaseForm
	{
		private System.Windows.Forms.PictureBox Texture;
		private MyPanel panel1;
		/// <summary>
		/// Host form used for page changes; the export, discard and go-back paths in SendCommand
		/// call it directly, so it must be set before those commands arrive.
		/// </summary>
		public Form1 GParent;
		private MyPanel panel4;
		private MyLabel DifLevel;
		private MyPanel DifPanel;
		private System.Windows.Forms.ImageList MenuIm;
		private MyPanel panel3;
		private MyLabel myLabel1;
		private MyPanel TrLngPanel;
		private MyLabel Header;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Client identifier stored by OpenPar.
		/// </summary>
		private int ClientID;

		private MyLabel ClientName;
		private MyPanel panel6;
		private MyLabel myLabel6;
		private MyPanel panel2;
		private MyPanel panel5;
		private MyLabel myLabel2;
		private MyPanel panel7;
		private MyPanel panel8;
		private MyLabel myLabel3;
		/// <summary>
		/// Target path, typed or picked through GetFile; the export command refuses to run while it
		/// is blank after trimming, and every exporter takes its output target from it.
		/// </summary>
		private TextBox FileName;
		/// <summary>
		/// Content options: AsciiExport and XMLExport read these flags together with Comments;
		/// ExcellExport, RTIExport and CompressedExport do not.
		/// </summary>
		private MyCheckBox ClientInfo;
		private MyCheckBox SessionResults;
		private MyCheckBox HIntervals;
		/// <summary>
		/// Format choice; SendCommand runs an exporter for each of these radio buttons, and rbRTI,
		/// that is checked.
		/// </summary>
		private MyRadioButton XML;
		private MyRadioButton Excell;
		private MyRadioButton Ascii;
		private BitmapButton bbEnter;
		private System.Windows.Forms.Button button1;
		private MyRadioButton Compressed;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		/// <summary>
		/// Per-session export option, shown and enabled by the constructor only when CSH.bRTI is
		/// set.
		/// </summary>
		private MyRadioButton rbRTI;
		private MyCheckBox Comments;

		public Export()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Localized texts replace the designer defaults, so these assignments must stay after
			// InitializeComponent, which creates the labels.
			Header.Text = StringRS.GetString(StringID.DTI_EXPORT_TITLE);
			ClientName.Text = StringRS.GetString(StringID.DTI_SELECTED_CLIEN);
			myLabel6.Text = StringRS.GetString(StringID.DTI_TOTAL_SESSIONS);
			DifLevel.Text = StringRS.GetString(StringID.DTI_SELECT_EXPORT);
			ClientInfo.Text = StringRS.GetString(StringID.DTI_CLIENT_INFO);
			SessionResults.Text = StringRS.GetString(StringID.DTI_SESSION_RES);
			HIntervals.Text = StringRS.GetString(StringID.DTI_HEARTBEAT_INT);
			Comments.Text = StringRS.GetString(StringID.HI_NOTES);
			myLabel1.Text = StringRS.GetString(StringID.DTI_TEXT_FH);
			Ascii.Text = StringRS.GetString(StringID.DTI_T_COMMA);
			Excell.Text = StringRS.GetString(StringID.DTI_EXC_FILE);
			XML.Text = StringRS.GetString(StringID.DTI_XML_FILE);
			myLabel2.Text = StringRS.GetString(StringID.DTI_TARGET_TEXT);
			myLabel3.Text = StringRS.GetString(StringID.DTI_FINISH);
			bbEnter.Text = StringRS.GetString(StringID.DTI_BROWSE);
			Compressed.Text = StringRS.GetString(StringID.DTI_COMPRESSED);

			if (CSH.bRTI)
			{
				rbRTI.Visible = true;
				rbRTI.Enabled = true;
			}
			else
			{
				rbRTI.Visible = false;
				rbRTI.Enabled = false;
			}

			// Hides the client name line, moves the session count into its place, keeps 5/8 of
			// panel6's height (84 gives 52) and lifts panel1 by the remaining 32.
			if (CSH.bWainVersion)
			{
				ClientName.Visible = false;
				// myLabel6 takes ClientName's position (16, 8) inside panel6, so the session count
				// moves up into the top line.
				myLabel6.Location = ClientName.Location;
				int inc = panel6.Size.Height * 5 / 8;
				int dec = panel6.Size.Height - inc;
				panel6.Size = new System.Drawing.Size(panel6.Width, inc);
				panel1.Location = new System.Drawing.Point(panel1.Location.X,
					panel1.Location.Y - dec);
			}
		}

		/// <summary>
		/// Disposes the component container that owns MenuIm only on an explicit Dispose, not
		/// during finalization, then lets the base class finish.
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


		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the control tree: panel6 with the client and session labels, Header, and panel1
		/// holding the options panel, the format panel, the path panel and the final instruction
		/// strip. Layout is suspended while children are added and resumed without forcing a layout
		/// pass. Texture is created hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Export));
			this.Texture = new System.Windows.Forms.PictureBox();
			this.panel1 = new MyPanel();
			this.panel7 = new MyPanel();
			this.panel8 = new MyPanel();
			this.myLabel3 = new MyLabel();
			this.panel2 = new MyPanel();
			this.bbEnter = new  BitmapButton();
			this.panel5 = new MyPanel();
			this.myLabel2 = new MyLabel();
			this.FileName = new System.Windows.Forms.TextBox();
			this.TrLngPanel = new MyPanel();
			this.button4 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.Compressed = new MyRadioButton();
			this.XML = new MyRadioButton();
			this.Excell = new MyRadioButton();
			this.Ascii = new MyRadioButton();
			this.panel3 = new MyPanel();
			this.myLabel1 = new MyLabel();
			this.DifPanel = new MyPanel();
			this.Comments = new MyCheckBox();
			this.panel4 = new MyPanel();
			this.DifLevel = new MyLabel();
			this.ClientInfo = new MyCheckBox();
			this.SessionResults = new MyCheckBox();
			this.HIntervals = new MyCheckBox();
			this.MenuIm = new System.Windows.Forms.ImageList(this.components);
			this.Header = new MyLabel();
			this.ClientName = new MyLabel();
			this.panel6 = new MyPanel();
			this.myLabel6 = new MyLabel();
			this.rbRTI = new MyRadioButton();
			this.panel1.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel5.SuspendLayout();
			this.TrLngPanel.SuspendLayout();
			this.panel3.SuspendLayout();
			this.DifPanel.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// Texture
			// 
			this.Texture.Image = ((System.Drawing.Image)(resources.GetObject("Texture.Image")));
			this.Texture.Location = new System.Drawing.Point(528, 62);
			this.Texture.Name = "Texture";
			this.Texture.Size = new System.Drawing.Size(160, 24);
			this.Texture.TabIndex = 1;
			this.Texture.TabStop = false;
			this.Texture.Visible = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(113)), ((System.Byte)(202)), ((System.Byte)(214)));
			this.panel1.Controls.Add(this.panel7);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.TrLngPanel);
			this.panel1.Controls.Add(this.DifPanel);
			this.panel1.Group = false;
			this.panel1.Header = false;
			this.panel1.Location = new System.Drawing.Point(12, 156);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(728, 416);
			this.panel1.TabIndex = 2;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(164)), ((System.Byte)(222)), ((System.Byte)(231)));
			this.panel7.Controls.Add(this.panel8);
			this.panel7.Group = false;
			this.panel7.Header = false;
			this.panel7.Location = new System.Drawing.Point(4, 364);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(718, 34);
			this.panel7.TabIndex = 22;
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(36)), ((System.Byte)(157)), ((System.Byte)(177)));
			this.panel8.Controls.Add(this.myLabel3);
			this.panel8.Group = false;
			this.panel8.Header = true;
			this.panel8.Location = new System.Drawing.Point(0, 0);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(728, 34);
			this.panel8.TabIndex = 0;
			this.panel8.Paint += new System.Windows.Forms.PaintEventHandler(this.panel8_Paint);
			// 
			// myLabel3
			// 
			this.myLabel3.BackColor = System.Drawing.Color.Transparent;
			this.myLabel3.DefaultPaint = false;
			this.myLabel3.Fill_Color = System.Drawing.Color.LightGray;
			this.myLabel3.FillClientRectangle = false;
			this.myLabel3.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.myLabel3.ForeColor = System.Drawing.Color.White;
			this.myLabel3.Location = new System.Drawing.Point(8, 2);
			this.myLabel3.Name = "myLabel3";
			this.myLabel3.Size = new System.Drawing.Size(710, 30);
			this.myLabel3.TabIndex = 0;
			this.myLabel3.Text = "4. Click \"Export\" command";
			this.myLabel3.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.myLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(164)), ((System.Byte)(222)), ((System.Byte)(231)));
			this.panel2.Controls.Add(this.bbEnter);
			this.panel2.Controls.Add(this.panel5);
			this.panel2.Controls.Add(this.FileName);
			this.panel2.Group = false;
			this.panel2.Header = false;
			this.panel2.Location = new System.Drawing.Point(4, 256);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(718, 92);
			this.panel2.TabIndex = 21;
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// bbEnter
			// 
			this.bbEnter.AutoHorizontalResize=true;
			this.bbEnter.BackColor = System.Drawing.Color.Transparent;
			this.bbEnter.BitMapImages = null;
			this.bbEnter.ButtonID = -1;
			this.bbEnter.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.bbEnter.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(22)), ((System.Byte)(107)), ((System.Byte)(130)));
			this.bbEnter.Location = new System.Drawing.Point(595, 47);
			this.bbEnter.Name = "bbEnter";
			this.bbEnter.Size = new System.Drawing.Size(104, 31);
			this.bbEnter.TabIndex = 21;
			this.bbEnter.Text = "Browse";
			this.bbEnter.TextAlignmentCentered=true;
			this.bbEnter.TextBorderColor = System.Drawing.Color.Black;
			this.bbEnter.TextBorderWidth = 0;
			this.bbEnter.TextShift = 20;
			this.bbEnter.Click += new System.EventHandler(this.Enter_Click);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(36)), ((System.Byte)(157)), ((System.Byte)(177)));
			this.panel5.Controls.Add(this.myLabel2);
			this.panel5.Group = false;
			this.panel5.Header = true;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(720, 34);
			this.panel5.TabIndex = 0;
			// 
			// myLabel2
			// 
			this.myLabel2.BackColor = System.Drawing.Color.Transparent;
			this.myLabel2.DefaultPaint = false;
			this.myLabel2.Fill_Color = System.Drawing.Color.LightGray;
			this.myLabel2.FillClientRectangle = false;
			this.myLabel2.Font = FontManager.CreateFont("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.myLabel2.ForeColor = System.Drawing.Color.White;
			this.myLabel2.Location = new System.Drawing.Point(8, 0);
			this.myLabel2.Name = "myLabel2";
			this.myLabel2.Size = new System.Drawing.Size(712, 30);
			this.myLabel2.TabIndex = 0;
			this.myLabel2.Text = "3. Specify target location for export file:";
			this.myLabel2.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.myLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FileName
			// 
			this.FileName.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.FileName.Location = new System.Drawing.Point(19, 48);
			this.FileName.Name = "FileName";
			this.FileName.Size = new System.Drawing.Size(544, 25);
			this.FileName.TabIndex = 19;
			this.FileName.Text = "";
			// 
			// TrLngPanel
			// 
			this.TrLngPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(164)), ((System.Byte)(222)), ((System.Byte)(231)));
			this.TrLngPanel.Controls.Add(this.rbRTI);
			this.TrLngPanel.Controls.Add(this.button4);
			this.TrLngPanel.Controls.Add(this.button3);
			this.TrLngPanel.Controls.Add(this.button2);
			this.TrLngPanel.Controls.Add(this.button1);
			this.TrLngPanel.Controls.Add(this.Compressed);
			this.TrLngPanel.Controls.Add(this.XML);
			this.TrLngPanel.Controls.Add(this.Excell);
			this.TrLngPanel.Controls.Add(this.Ascii);
			this.TrLngPanel.Controls.Add(this.panel3);
			this.TrLngPanel.Group = true;
			this.TrLngPanel.Header = false;
			this.TrLngPanel.Location = new System.Drawing.Point(366, 10);
			this.TrLngPanel.Name = "TrLngPanel";
			this.TrLngPanel.Size = new System.Drawing.Size(358, 232);
			this.TrLngPanel.TabIndex = 1;
			this.TrLngPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.TrLngPanel_Paint);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(0, 184);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(8, 8);
			this.button4.TabIndex = 8;
			this.button4.Visible=false;
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(0, 148);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(8, 8);
			this.button3.TabIndex = 7;
			this.button3.Visible=false;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(0, 112);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(8, 8);
			this.button2.TabIndex = 6;
			this.button2.Visible=false;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(0, 76);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(8, 8);
			this.button1.TabIndex = 5;
			this.button1.Visible=false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Compressed
			// 
			this.Compressed.BackColor = System.Drawing.Color.Transparent;
			this.Compressed.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.Compressed.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(22)), ((System.Byte)(107)), ((System.Byte)(130)));
			this.Compressed.Location = new System.Drawing.Point(20, 164);
			this.Compressed.Name = "Compressed";
			this.Compressed.Size = new System.Drawing.Size(332, 24);
			this.Compressed.TabIndex = 4;
			this.Compressed.Text = "Compressed";
			// 
			// XML
			// 
			this.XML.BackColor = System.Drawing.Color.Transparent;
			this.XML.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.XML.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(22)), ((System.Byte)(107)), ((System.Byte)(130)));
			this.XML.Location = new System.Drawing.Point(20, 130);
			this.XML.Name = "XML";
			this.XML.Size = new System.Drawing.Size(332, 24);
			this.XML.TabIndex = 3;
			this.XML.Text = "XML File";
			// 
			// Excell
			// 
			this.Excell.BackColor = System.Drawing.Color.Transparent;
			this.Excell.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.Excell.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(22)), ((System.Byte)(107)), ((System.Byte)(130)));
			this.Excell.Location = new System.Drawing.Point(20, 96);
			this.Excell.Name = "Excell";
			this.Excell.Size = new System.Drawing.Size(332, 24);
			this.Excell.TabIndex = 2;
			this.Excell.Text = "Excell Worksheet";
			// 
			// Ascii
			// 
			this.Ascii.BackColor = System.Drawing.Color.Transparent;
			this.Ascii.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.Ascii.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(22)), ((System.Byte)(107)), ((System.Byte)(130)));
			this.Ascii.Location = new System.Drawing.Point(20, 48);
			this.Ascii.Name = "Ascii";
			this.Ascii.Size = new System.Drawing.Size(332, 48);
			this.Ascii.TabIndex = 1;
			this.Ascii.Text = "Comma Separated Values";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(36)), ((System.Byte)(157)), ((System.Byte)(177)));
			this.panel3.Controls.Add(this.myLabel1);
			this.panel3.Group = false;
			this.panel3.Header = true;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(360, 48);
			this.panel3.TabIndex = 0;
			// 
			// myLabel1
			// 
			this.myLabel1.BackColor = System.Drawing.Color.Transparent;
			this.myLabel1.DefaultPaint = false;
			this.myLabel1.Fill_Color = System.Drawing.Color.LightGray;
			this.myLabel1.FillClientRectangle = false;
			this.myLabel1.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.myLabel1.ForeColor = System.Drawing.Color.White;
			this.myLabel1.Location = new System.Drawing.Point(8, 0);
			this.myLabel1.Name = "myLabel1";
			this.myLabel1.Size = new System.Drawing.Size(352, 46);
			this.myLabel1.TabIndex = 0;
			this.myLabel1.Text = "2.Select export file format";
			this.myLabel1.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.myLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DifPanel
			// 
			this.DifPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(164)), ((System.Byte)(222)), ((System.Byte)(231)));
			this.DifPanel.Controls.Add(this.Comments);
			this.DifPanel.Controls.Add(this.panel4);
			this.DifPanel.Controls.Add(this.ClientInfo);
			this.DifPanel.Controls.Add(this.SessionResults);
			this.DifPanel.Controls.Add(this.HIntervals);
			this.DifPanel.Group = true;
			this.DifPanel.Header = false;
			this.DifPanel.Location = new System.Drawing.Point(4, 10);
			this.DifPanel.Name = "DifPanel";
			this.DifPanel.Size = new System.Drawing.Size(358, 232);
			this.DifPanel.TabIndex = 0;
			this.DifPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DifPanel_Paint);
			// 
			// Comments
			// 
			this.Comments.BackColor = System.Drawing.Color.Transparent;
			this.Comments.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.Comments.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(22)), ((System.Byte)(107)), ((System.Byte)(130)));
			this.Comments.Location = new System.Drawing.Point(20, 132);
			this.Comments.Name = "Comments";
			this.Comments.Size = new System.Drawing.Size(268, 24);
			this.Comments.TabIndex = 6;
			this.Comments.Text = "Comments";
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(36)), ((System.Byte)(157)), ((System.Byte)(177)));
			this.panel4.Controls.Add(this.DifLevel);
			this.panel4.Group = false;
			this.panel4.Header = true;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(360, 48);
			this.panel4.TabIndex = 0;
			// 
			// DifLevel
			// 
			this.DifLevel.BackColor = System.Drawing.Color.Transparent;
			this.DifLevel.DefaultPaint = false;
			this.DifLevel.Fill_Color = System.Drawing.Color.LightGray;
			this.DifLevel.FillClientRectangle = false;
			this.DifLevel.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.DifLevel.ForeColor = System.Drawing.Color.White;
			this.DifLevel.Location = new System.Drawing.Point(0, 2);
			this.DifLevel.Name = "DifLevel";
			this.DifLevel.Size = new System.Drawing.Size(360, 46);
			this.DifLevel.TabIndex = 0;
			this.DifLevel.Text = "1.Select options to export";
			this.DifLevel.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.DifLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ClientInfo
			// 
			this.ClientInfo.BackColor = System.Drawing.Color.Transparent;
			this.ClientInfo.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.ClientInfo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(22)), ((System.Byte)(107)), ((System.Byte)(130)));
			this.ClientInfo.Location = new System.Drawing.Point(20, 60);
			this.ClientInfo.Name = "ClientInfo";
			this.ClientInfo.Size = new System.Drawing.Size(276, 24);
			this.ClientInfo.TabIndex = 3;
			this.ClientInfo.Text = "Client Information";
			// 
			// SessionResults
			// 
			this.SessionResults.BackColor = System.Drawing.Color.Transparent;
			this.SessionResults.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.SessionResults.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(22)), ((System.Byte)(107)), ((System.Byte)(130)));
			this.SessionResults.Location = new System.Drawing.Point(20, 96);
			this.SessionResults.Name = "SessionResults";
			this.SessionResults.Size = new System.Drawing.Size(268, 24);
			this.SessionResults.TabIndex = 4;
			this.SessionResults.Text = "Session Results";
			// 
			// HIntervals
			// 
			this.HIntervals.BackColor = System.Drawing.Color.Transparent;
			this.HIntervals.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.HIntervals.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(22)), ((System.Byte)(107)), ((System.Byte)(130)));
			this.HIntervals.Location = new System.Drawing.Point(20, 156);
			this.HIntervals.Name = "HIntervals";
			this.HIntervals.Size = new System.Drawing.Size(332, 48);
			this.HIntervals.TabIndex = 5;
			this.HIntervals.Text = "Heartbeat Intervals";
			// 
			// MenuIm
			// 
			this.MenuIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.MenuIm.ImageSize = new System.Drawing.Size(104, 63);
			this.MenuIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MenuIm.ImageStream")));
			this.MenuIm.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Header
			// 
			this.Header.BackColor = System.Drawing.Color.Transparent;
			this.Header.DefaultPaint = true;
			this.Header.Fill_Color = System.Drawing.Color.LightGray;
			this.Header.FillClientRectangle = false;
			this.Header.Font = FontManager.CreateFont("Verdana", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.Header.ForeColor = System.Drawing.Color.White;
			this.Header.Location = new System.Drawing.Point(12, 10);
			this.Header.Name = "Header";
			this.Header.Size = new System.Drawing.Size(724, 48);
			this.Header.TabIndex = 0;
			this.Header.Text = "Export Session Data";
			this.Header.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Header.Click += new System.EventHandler(this.Header_Click);
			// 
			// ClientName
			// 
			this.ClientName.BackColor = System.Drawing.Color.Transparent;
			this.ClientName.DefaultPaint = false;
			this.ClientName.Fill_Color = System.Drawing.Color.LightGray;
			this.ClientName.FillClientRectangle = false;
			this.ClientName.Font = FontManager.CreateFont("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.ClientName.ForeColor = System.Drawing.Color.Black;
			this.ClientName.Location = new System.Drawing.Point(16, 8);
			this.ClientName.Name = "ClientName";
			this.ClientName.Size = new System.Drawing.Size(664, 36);
			this.ClientName.TabIndex = 13;
			this.ClientName.Text = "Client:";
			this.ClientName.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.ClientName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(113)), ((System.Byte)(202)), ((System.Byte)(214)));
			this.panel6.Controls.Add(this.myLabel6);
			this.panel6.Controls.Add(this.ClientName);
			this.panel6.Group = false;
			this.panel6.Header = false;
			this.panel6.Location = new System.Drawing.Point(11, 60);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(728, 84);
			this.panel6.TabIndex = 14;
			this.panel6.Paint += new System.Windows.Forms.PaintEventHandler(this.panel6_Paint);
			// 
			// myLabel6
			// 
			this.myLabel6.BackColor = System.Drawing.Color.Transparent;
			this.myLabel6.DefaultPaint = false;
			this.myLabel6.Fill_Color = System.Drawing.Color.LightGray;
			this.myLabel6.FillClientRectangle = false;
			this.myLabel6.Font = FontManager.CreateFont("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.myLabel6.ForeColor = System.Drawing.Color.Black;
			this.myLabel6.Location = new System.Drawing.Point(16, 40);
			this.myLabel6.Name = "myLabel6";
			this.myLabel6.Size = new System.Drawing.Size(664, 36);
			this.myLabel6.TabIndex = 14;
			this.myLabel6.Text = "Total Sessions to Export:";
			this.myLabel6.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
			this.myLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myLabel6.Click += new System.EventHandler(this.myLabel6_Click);
			// 
			// rbRTI
			// 
			this.rbRTI.BackColor = System.Drawing.Color.Transparent;
			this.rbRTI.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.rbRTI.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(22)), ((System.Byte)(107)), ((System.Byte)(130)));
			this.rbRTI.Location = new System.Drawing.Point(20, 198);
			this.rbRTI.Name = "rbRTI";
			this.rbRTI.Size = new System.Drawing.Size(332, 24);
			this.rbRTI.TabIndex = 9;
			this.rbRTI.Text = "RTI";
			// 
			// Export
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(109)), ((System.Byte)(162)), ((System.Byte)(207)));
			this.ClientSize = new System.Drawing.Size(750, 592);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.Header);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.Texture);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Export";
			this.Text = "Trainee";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Export_Load);
			this.panel1.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.TrLngPanel.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.DifPanel.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void panel1_Paint(object sender,PaintEventArgs e)
		{

		}
		private void RoundPanel(ref System.Windows.Forms.Panel Contr)
		{

		}
		
		public void SetRegion()
		{
		}
		



		#region Button Click Handlers
		private void Cancel_Click(object sender,EventArgs e)
		{
		}

		/// <summary>
		/// Returns to the start menu through the host; does nothing when no host is set.
		/// </summary>
		private void Menu_Click(object sender,EventArgs e)
		{
			if (GParent!=null)
				GParent.SetPage(tScreen.STARTMENU_PAGE);
		}

		private void StartSession_Click(object sender,EventArgs e)
		{
		}

		private void SetDefault_Click(object sender,EventArgs e)
		{
		}

		private void GetDefault_Click(object sender,EventArgs e)
		{
		}

		private void Help_Click(object sender,EventArgs e)
		{
		}

		/// <summary>
		/// Switches the host to the new client page; does nothing when no host is set.
		/// </summary>
		private void NewTrainee_Click(object sender,EventArgs e)
		{
			if (GParent!=null)
			{
				GParent.SetPage(tScreen.NEWPATIENT_PAGE);
			}
		}
		#endregion

		private void DifPanel_Paint(object sender,PaintEventArgs e)
		{

		}

		private void HeadPanel_Paint(object sender,PaintEventArgs e)
		{

		}


		/// <summary>
		/// Entry point for commands from the host. Only ID_EXPORT_SESSION, ID_DISCARD and
		/// ID_GO_BACK act. ID_CLEAR, ID_CHANGE_USER_ID, ID_PACER_MODEL and any other value fall
		/// through with no effect.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			switch (Command)
			{
				// Export only runs when a target path has been entered; otherwise a warning is
				// shown and the page stays open.
				case tCommands.ID_EXPORT_SESSION:
                                    if (FileName.Text.Trim().Length > 0)
                                    {
                                        // The wait cursor covers the whole export.
                                        // CompressedExport resets it itself before showing its
                                        // summary box.
                                        Cursor.Current = Cursors.WaitCursor;
                                        try
                                        {
                                            // These are independent checks rather than an else
                                            // chain, so the format radio buttons are relied on to
                                            // be mutually exclusive; any exception from an
                                            // exporter is reported and the page still closes.
                                            if (rbRTI.Checked)
                                                RTIExport();
                                            if (Excell.Checked)
                                            {
                                                ExcellExport();
                                            }
                                            if (Ascii.Checked)
                                            {
                                                AsciiExport();
                                            }
                                            if (XML.Checked)
                                            {
                                                // Only the XML output takes a language, read from
                                                // the main configuration.
                                                XMLExport(CSH.MainConfig.ComSettings.Language);
                                            }
                                            if (Compressed.Checked)
                                            {
                                                // CompressedExport catches its own failures and
                                                // reports them, so they never reach the catch below,
                                                // and the page still goes back afterwards.
                                                CompressedExport();
                                            }

                                        }
                                        catch
                                        {
                                            Cursor.Current = Cursors.Default;
                                            MessageBox.Show(StringRS.GetString(StringID.DTI_EXPORT_FAILURE), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                        }
                                        // Cursor is reset and the previous page shown whether or
                                        // not the export succeeded.
                                        Cursor.Current = Cursors.Default;
                                        GParent.SetPreviousPage();
                                    }
                                    else
                                        MessageBox.Show(StringRS.GetString(StringID.DTI_FILE_DLG_ERR), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    break;

				// Discard and go back both return to the previous page without writing anything.
				case tCommands.ID_DISCARD:
					GParent.SetPreviousPage();
					break;
				case tCommands.ID_GO_BACK:
					GParent.SetPreviousPage();
					break;
				case tCommands.ID_CLEAR:
				case tCommands.ID_CHANGE_USER_ID:
				case tCommands.ID_PACER_MODEL:
					break;
			}
		}

		public void Open()
		{
		}

		/// <summary>
		/// Fills the header labels from the current client and session list, and resets every
		/// option to checked with comma-separated output as the default format.
		/// </summary>
		public void OpenPar(int ID)
		{
			ClientID = ID;
			// The name comes from the static current client, not from ID.
			ClientName.Text=StringRS.GetString(StringID.DTI_SELECT_CLIENT)+":"+Form1.Current_Client.tClient.GetName();
			// Forces a repaint so the updated header labels are drawn.
			this.Invalidate();
			// Selected() is treated as the count of selected sessions, the same bound every
			// exporter loops to.
			myLabel6.Text = StringRS.GetString(StringID.DTI_TOTAL_SESSIONS)+Form1.Current_Session.Selected().ToString();
			ClientInfo.Checked=true;
			SessionResults.Checked=true;
			HIntervals.Checked=true;
            Comments.Checked = true;
			Ascii.Checked=true;		
		}

		public void CloseForm(ref bool bRet)
		{
		}
		/// <summary>
		/// Asks for the target file; the filter follows the selected format, and each later check
		/// overrides an earlier one.
		/// </summary>
		protected void GetFile()
		{
            SaveFileDialog dlg = new SaveFileDialog();
            // The dialog starts in the process working directory; RestoreDirectory makes it put
            // that directory back after closing, so browsing does not move it.
            dlg.InitialDirectory = System.IO.Directory.GetCurrentDirectory();


            if (Excell.Checked)
                dlg.Filter = "Xlc files (*.xlc)|*.xlc";
            // The per-session option shares the .asc filter, which the folder extraction after the
            // dialog relies on.
            if (Ascii.Checked || rbRTI.Checked)
                dlg.Filter = "Asc files (*.asc)|*.asc";
            if (XML.Checked)
                dlg.Filter = "Xml files (*.xml)|*.xml";
            if (Compressed.Checked)
                dlg.Filter = "Ssp files (*.ssp)|*.ssp";


            // Each filter string holds a single entry, so index 2 points past it and the dialog
            // shows the first entry.
            dlg.FilterIndex = 2;
			dlg.RestoreDirectory = true;
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
                // For the per-session export only the folder part of the chosen path is kept,
                // including the trailing backslash; a name without ".asc" or without any backslash
                // clears the field.
                if (rbRTI.Checked) //self-contained directory
                {
                    string dir = dlg.FileName;
                    // Case-sensitive match of ".asc" anywhere in the path. For example,
                    // C:\Data\out.asc passes and keeps C:\Data\.
                    if (dir.IndexOf(".asc") >= 0)
                    {
                        int index = dir.LastIndexOf("\\");
                        if (index >= 0)
                            FileName.Text = dir.Substring(0, index+1);
                        else FileName.Text = "";
                    }
                    else
                        FileName.Text = "";

                }
                else
                    FileName.Text = dlg.FileName;
			}

            // The dialog is disposed whether or not the user confirmed; on cancel FileName keeps
            // its previous text.
            dlg.Dispose();
            dlg = null;
		}
		private void panel2_Paint(object sender,PaintEventArgs e)
		{

		}

		private void Export_Load(object sender,EventArgs e)
		{

		}

		private void button2_Click(object sender,EventArgs e)
		{
			GetFile();
		}

		private void TrLngPanel_Paint(object sender,PaintEventArgs e)
		{

		}

		/// <summary>
		/// Fills ten client slots in fixed order before the session rows; slot 8 is always empty
		/// and slots 2 and 5 both get the birthday.
		/// </summary>
		public void ExcellExport()
		{
			// Client slots are filled from the current client before ExcellExportMain is called.
			Draws.SetExportClient(0,Form1.Current_Client.tClient.FirstName);
			Draws.SetExportClient(1,Form1.Current_Client.tClient.LastName);
			Draws.SetExportClient(2,Form1.Current_Client.tClient.Birthday.ToShortDateString());
			Draws.SetExportClient(3,Form1.Current_Client.tClient.Gender());
			Draws.SetExportClient(4,Form1.Current_Client.tClient.Alias);
			Draws.SetExportClient(5,Form1.Current_Client.tClient.Birthday.ToShortDateString());
			// Street, city and zip are joined with no separator; "Main St", "Town" and "123" give
			// "Main StTown123".
			Draws.SetExportClient(6,Form1.Current_Client.tClient.Street+Form1.Current_Client.tClient.City+Form1.Current_Client.tClient.Zip);
			Draws.SetExportClient(7,Form1.Current_Client.tClient.HomePhone);		
			Draws.SetExportClient(8,"");
			Draws.SetExportClient(9,Form1.Current_Client.tClient.Email);
			// ExcellExportMain receives the session count before the rows for indexes 0 to count-1
			// are added.
			Draws.ExcellExportMain(Form1.Current_Session.Selected());
			// SetSelection switches tData to session i, so the date, time and duration read below
			// belong to that session.
			for (int i=0;i<Form1.Current_Session.Selected();i++)
			{
                Form1.Current_Session.SetSelection(i);
                // Date and time are both taken from DateCreate in short form; the duration is
                // tData.Time as plain text.
                Draws.ExcellExportSession(i, Form1.Current_Session.tData.DateCreate.ToShortDateString(),
                    Form1.Current_Session.tData.DateCreate.ToShortTimeString(),
                    Form1.Current_Session.tData.Time.ToString());
			}

			try
			{
				// Runs only after all ten client slots and every session row have been set.
				Draws.StartExcellExport();
			}
			catch (Exception e)
			{
				// Export errors are passed on to the caller.
				String s=e.Message+e.InnerException;
				// A bare throw rethrows the same exception with its stack, so SendCommand's catch
				// shows the failure message.
				throw;
			}


		}

        /// <summary>
        /// Writes each selected session through AutoExport into the folder part of the path, then
        /// reports how many of the total succeeded.
        /// </summary>
        public void RTIExport() {

            string dir = FileName.Text;
            // Cuts the path back to its last backslash, keeping the separator; a path without one
            // gives an empty folder.
            int index = dir.LastIndexOf("\\");
            // A folder picked through GetFile, such as C:\Data\, already ends with the separator
            // and stays unchanged; a typed C:\Data\out.asc becomes C:\Data\.
            if (index >= 0)
                dir = dir.Substring(0, index+1);
            else 
                dir = "";
            // total counts attempts, so it always ends equal to Selected(). successful counts
            // sessions for which AutoExport returned true.
            int total = 0, successful = 0;
            for(int i=0; i< Form1.Current_Session.Selected(); i++)
            {
                Form1.Current_Session.SetSelection(i);
                // AutoExport works on the session just selected and receives the folder with its
                // trailing backslash.
                if (Form1.Current_Session.AutoExport(dir))
                    successful++;
                total++;
            }
            // successful is passed before total into the localized format string. The box appears
            // while SendCommand's wait cursor is still set.
            MessageBox.Show(string.Format(StringRS.GetString(StringID.DTI_RTI),successful, total), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            }
        

		/// <summary>
		/// Writes the client block, then one block per selected session ending with its heartbeat
		/// intervals, one per line, each block only when its option is ticked; File.CreateText
		/// replaces any existing file.
		/// </summary>
		public void AsciiExport()
		{
			// Every line except the date, level and duration lines ends with this single comma.
			String Delim = ",";
			// The using block closes the writer even when a write throws; the exception then
			// reaches SendCommand's catch.
			using(StreamWriter outputFile = File.CreateText(FileName.Text))
			{
				// The client block is written once, before any session block.
				if (ClientInfo.Checked)
				{
					outputFile.WriteLine(" "+ Delim);
					outputFile.WriteLine(StringRS.GetString(StringID.DTI_SELECT_CLIENT) + Delim);
					outputFile.WriteLine(" " + Delim);
					outputFile.WriteLine(StringRS.GetString(StringID.TI_FIRST_NAME)  + " : " +Form1.Current_Client.tClient.FirstName+ Delim);
					outputFile.WriteLine(StringRS.GetString(StringID.TI_LAST_NAME) + " : " +Form1.Current_Client.tClient.LastName+ Delim);
					// The birthday uses the full ToString, including the time, unlike the short
					// date used by ExcellExport.
					outputFile.WriteLine(StringRS.GetString(StringID.TI_DATE_OF_BRTH) + " : " +Form1.Current_Client.tClient.Birthday.ToString()+ Delim);
					outputFile.WriteLine(StringRS.GetString(StringID.TI_GENDER) + " : " +Form1.Current_Client.tClient.Gender()+ Delim);
					outputFile.WriteLine(StringRS.GetString(StringID.NP_INFO_ALIAS) +" : "+ Form1.Current_Client.tClient.Alias+ Delim);
					outputFile.WriteLine(StringRS.GetString(StringID.NP_INFO_ADDRESS) + " : " +Form1.Current_Client.tClient.Street+Form1.Current_Client.tClient.City+Form1.Current_Client.tClient.Zip+ Delim);
					outputFile.WriteLine(StringRS.GetString(StringID.TI_PHONE_NUMBER) +" : "+ Form1.Current_Client.tClient.HomePhone+ Delim);
					outputFile.WriteLine(StringRS.GetString(StringID.NP_INFO_EMAIL)+" : "+ Form1.Current_Client.tClient.Email+ Delim);
				}
				// The three session header lines are written for every selected session, even when
				// no per-session option is ticked.
				for (int i=0;i<Form1.Current_Session.Selected();i++)
				{
                    Form1.Current_Session.SetSelection(i);
                    outputFile.WriteLine(" " + Delim);
                    outputFile.WriteLine(StringRS.GetString(StringID.DTI_SESIION_INFO) + Delim);
                    outputFile.WriteLine(" " + Delim);
                    if (SessionResults.Checked)
                    {
                        // Date, level and duration lines carry no trailing delimiter, unlike the other
                        // lines in the block.
                        outputFile.WriteLine(StringRS.GetString(StringID.DTI_DATE) + " : " +
                            Form1.Current_Session.tData.DateCreate.ToString());
                        outputFile.WriteLine(StringRS.GetString(StringID.DTI_LEV) + " : " +
                            Score.LevelName(Form1.Current_Session.tData.PartType));
                        outputFile.WriteLine(StringRS.GetString(StringID.DTI_DUR) + " : " +
                            Form1.Current_Session.GetSessionLength(Form1.Current_Session.tData, false));
                        outputFile.WriteLine(StringRS.GetString(StringID.LBL_MRHT) + " : " +
                            Form1.Current_Session.GetMHRT().ToString() + Delim);
                        outputFile.WriteLine(StringRS.GetString(StringID.LBL_ACH) + " : " +
                            Form1.Current_Session.GetAchScore().ToString() + Delim);
                        outputFile.WriteLine(StringRS.GetString(StringID.LBL_COR) + " : " +
                            Form1.Current_Session.GetConsistency().ToString() + Delim);
                        outputFile.WriteLine(StringRS.GetString(StringID.LBL_REP) + " : " +
                            Form1.Current_Session.GetRegPower().ToString() + Delim);
                        outputFile.WriteLine(StringRS.GetString(StringID.LBL_RATE) + " : " +
                            Form1.Current_Session.GetPacerRate().ToString() + Delim);
                    }
                    // The notes line goes after the results and before the intervals, so a block
                    // can hold notes without results.
                    if (Comments.Checked)
                        outputFile.WriteLine(StringRS.GetString(StringID.HI_NOTES) + " : " +
                            Form1.Current_Session.tData.Note + Delim);
                    if (HIntervals.Checked)
                    {
                        outputFile.WriteLine(" " + Delim);
                        outputFile.WriteLine(StringRS.GetString(StringID.TI_HEARTBEAT_INT) + " : " + Delim);
                        outputFile.WriteLine(" " + Delim);
                        // Intervals are written one per line with a trailing comma; the loop reads
                        // tData.RR directly, so it relies on RR being non-null for every selected
                        // session.
                        for (int j = 0; j < Form1.Current_Session.tData.RR.GetLongLength(0); j++)
                        {
                            // Each interval becomes its own line, for example "812,".
                            outputFile.WriteLine(Form1.Current_Session.tData.RR[j].ToString() + Delim);
                        }
                    }
				}
			}
		}

        /// <summary>
        /// Numeric values are written as record type codes in the .ssp file, so existing values
        /// must not change.
        /// </summary>
        public enum RecordType : int
        {
            CLIENT_FIRSTNAME = 1,
            CLIENT_LASTTNAME = 2,
            CLIENT_DOB = 3,
            CLIENT_GENDER = 4,
            SESSION_NUMBER = 5,
            SESSION_TIME = 6,
            SESSION_DURATION = 7,
            SESSION_NOTE = 8,
            /// <summary>
            /// The three RAW_ records close each session group, in this order.
            /// </summary>
            RAW_DEVICE = 9,
            RAW_SAMPLERATE = 10,
            RAW_DATA = 11
        };
        /// <summary>
        /// Six UInt16 fields in sequential layout, in the same order as the payload of the date
        /// record.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME
        {
            public UInt16 Year;
            public UInt16 Month;
            public UInt16 Day;
            public UInt16 Hour;
            public UInt16 Minute;
            public UInt16 Second;
        };
        /// <summary>
        /// Each record is a UInt16 type code, an int byte count, then the payload; this overload
        /// writes the string as UTF-8 bytes, so the count is the number of bytes written.
        /// </summary>
        public void WriteRecord(System.IO.BinaryWriter w, RecordType Type, String Str)
        {
            UInt16 rec = (UInt16)Type;

            w.Write(rec);
            // The count is in bytes, not characters: "Zoë" is three characters but four UTF-8
            // bytes. A null name or note makes GetBytes throw, and CompressedExport's catch turns
            // that into the failure message.
            byte[] tch = System.Text.Encoding.UTF8.GetBytes(Str);
            // BinaryWriter writes this int as four little-endian bytes, after the two-byte type
            // code.
            w.Write((int)tch.GetLongLength(0));
            // Write(byte[]) writes the raw bytes with no length prefix, unlike Write(string), so
            // the int above is the only length.
            w.Write(tch);
            tch = null;
        }
        /// <summary>
        /// Date record payload is six UInt16 fields in year, month, day, hour, minute, second
        /// order, so the byte count is 6 * 2 = 12.
        /// </summary>
        public static void WriteRecord(System.IO.BinaryWriter w, RecordType rType, DateTime Str)
        {
            UInt16 rec = (UInt16)rType;

            w.Write(rec);
            int size = 6 * Marshal.SizeOf(Type.GetType("System.Int16"));
            w.Write(size);
            // Each field is cast to UInt16; seconds are the last field, so milliseconds are not
            // stored.
            w.Write((UInt16)Str.Year);
            w.Write((UInt16)Str.Month);
            w.Write((UInt16)Str.Day);
            w.Write((UInt16)Str.Hour);
            w.Write((UInt16)Str.Minute);
            w.Write((UInt16)Str.Second);
        }
        /// <summary>
        /// Short record: type code, a byte count of 2, then the Int16 value.
        /// </summary>
        public void WriteRecord(System.IO.BinaryWriter w, RecordType rType, Int16 Par)
        {
            UInt16 rec = (UInt16)rType;

            w.Write(rec);
            // nn is 2, and the value follows as two little-endian bytes.
            int nn = Marshal.SizeOf(Type.GetType("System.Int16"));
            w.Write(nn);
            w.Write(Par);
        }
        /// <summary>
        /// Float array record: type code, byte count of 4 per element (e.g. 300 samples gives
        /// 1200), then the values in order; an empty array writes a count of 0 and no payload.
        /// </summary>
        public void WriteRecord(System.IO.BinaryWriter w, RecordType rType, float[] Arr)
        {
            UInt16 rec = (UInt16)rType;

            w.Write(rec);
            // Arr must not be null, because GetLongLength is called on it. Callers pass either
            // tData.Raw after a null check or a new ten-element array.
            int nn = Marshal.SizeOf(Type.GetType("System.Single")) * (int)Arr.GetLongLength(0);
            w.Write(nn);
            // Each float is written as four little-endian bytes, matching the count above.
            for(int i=0; i< Arr.GetLongLength(0); i++)
                w.Write(Arr[i]);
        }
        /// <summary>
        /// Writes one .ssp file holding the client header records, a session count, then a group of
        /// session records for each selected session that has pulse-wave data.
        /// </summary>
        public void CompressedExport()
        {
            // Set by any of the three nested catch blocks; it decides whether the failure box or
            // the summary is shown at the end.
            bool error = false;
            // Holds the selection indexes of qualifying sessions as boxed ints, in ascending
            // order.
            ArrayList indexList = new ArrayList();
            indexList.Clear();

            // The selected count is read once and used both as the bound of the first pass and as
            // the total in the summary.
            int NumberOfDetails = Form1.Current_Session.Selected();

            try
            {
                // The file written is FileName passed through Zip.UpdateFileExt with ".ssp", not
                // FileName as typed.
                String path = Zip.UpdateFileExt(FileName.Text, ".ssp");
                System.IO.FileStream fs = null;
                System.IO.BinaryWriter wr = null;
                try
                {
                    // FileMode.Create truncates an existing file or creates a new one.
                    fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    try
                    {
                        wr = new System.IO.BinaryWriter(fs);
                        // Header record order is first name, last name, date of birth and gender,
                        // followed by the session count.
                        WriteRecord(wr, RecordType.CLIENT_FIRSTNAME, Form1.Current_Client.tClient.FirstName);
                        WriteRecord(wr, RecordType.CLIENT_LASTTNAME, Form1.Current_Client.tClient.LastName);
                        WriteRecord(wr, RecordType.CLIENT_DOB, Form1.Current_Client.tClient.Birthday);
                        // Sex is cast to Int16, giving a two-byte payload.
                        WriteRecord(wr, RecordType.CLIENT_GENDER, (Int16)Form1.Current_Client.tClient.Sex);

                        // First pass only counts qualifying sessions, because SESSION_NUMBER must
                        // be written before any session group and must equal the number of groups
                        // that follow.
                        for (int i = 0; i < NumberOfDetails; i++)
                        {
                            Form1.Current_Session.SetSelection(i);
                            // A session qualifies only if raw data exists and holds more than 200
                            // samples; shorter ones are left out and reported in the summary
                            // message.
                            if ((Form1.Current_Session.tData.bRawExist) && ((Form1.Current_Session.tData.Raw != null)) && (Form1.Current_Session.tData.Raw.GetLongLength(0) > 200))
                                indexList.Add(i);
                        }
                        // actual str to export
                        WriteRecord(wr, RecordType.SESSION_NUMBER, (Int16)indexList.Count);
                        for (int i = 0; i < indexList.Count; i++)
                        {
                            // Selection is re-applied by the stored index; if it returns false
                            // that session's group is skipped, so the file then holds fewer groups
                            // than SESSION_NUMBER announced.
                            if (Form1.Current_Session.SetSelection((int)indexList[i]))
                            {
                                  
                                    // Each group writes these six records in this fixed order.
                                    WriteRecord(wr, RecordType.SESSION_TIME, Form1.Current_Session.tData.DateCreate);
                                    // The Int16 casts are unchecked by default, so a duration,
                                    // device or rate above 32767 would wrap to a negative value.
                                    WriteRecord(wr, RecordType.SESSION_DURATION, (Int16)Form1.Current_Session.tData.Time);
                                    WriteRecord(wr, RecordType.SESSION_NOTE, Form1.Current_Session.tData.Note);
                                    WriteRecord(wr, RecordType.RAW_DEVICE, (Int16)Form1.Current_Session.tData.DeviceType);
                                    WriteRecord(wr, RecordType.RAW_SAMPLERATE, (Int16)Form1.Current_Session.tData.SampleRate);
                                    // After the first pass this test holds for every listed
                                    // session; the ten-zero fallback keeps a RAW_DATA record
                                    // present so each group keeps the same record sequence.
                                    if ((Form1.Current_Session.tData.bRawExist) && ((Form1.Current_Session.tData.Raw != null)))
                                        WriteRecord(wr, RecordType.RAW_DATA, Form1.Current_Session.tData.Raw);
                                    else
                                    {
                                        float[] fr = new float[10];
                                        WriteRecord(wr, RecordType.RAW_DATA, fr);
                                        fr = null;
                                    }

                               
                            }
                        }
                    }
                    catch
                    {
                        // Errors while writing records land here, so the finally below still runs
                        // and closes the file.
                        error = true;
                    }
                }
                catch
                {
                    // Only errors from opening the FileStream reach this catch, because the inner
                    // catch takes all errors raised while writing.
                    error = true;
                }

                finally
                {
                    // The writer is flushed before the stream so buffered records reach the file
                    // before either is closed; this runs on failure too, leaving a partial file on
                    // disk.
                    if (wr != null)
                        wr.Flush();
                    if (fs != null)
                        fs.Flush();
                    // Closing the writer also closes fs; the fs.Close that follows, on an already
                    // closed stream, has no further effect.
                    if (wr != null)
                        wr.Close();
                    if (fs != null)
                        fs.Close();
                    wr = null;
                    fs = null;
                }}
            catch
                {
                    // The outermost catch covers building the path and any failure during the
                    // flush and close in the finally.
                    error = true;
                }


            // Any failure in opening or writing gives only the generic failure message; the
            // partial count is reported only when nothing threw.
            if (error)
            {
                // The cursor is reset here because SendCommand set the wait cursor and this box
                // appears before SendCommand resets it.
                Cursor.Current = Cursors.Default;
                // Uses the Information icon, unlike the Warning icon in SendCommand's failure box.
                MessageBox.Show(StringRS.GetString(StringID.DTI_EXPORT_FAILURE), "Message", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                Cursor.Current = Cursors.Default;
                string messsage = string.Format("{0} sessions out of {1} were successfully exported.", indexList.Count.ToString(), NumberOfDetails);
                string messsageUpd = "\nThe remaining sessions cannot be exported because they do not include pulse wave data.";
                // With 10 selected and 7 qualifying, the message reads "7 sessions out of 10"
                // followed by the line explaining the missing pulse-wave data.
                if (indexList.Count < NumberOfDetails)
                    messsage += messsageUpd;
                // The summary text is a fixed English string rather than a localized StringRS
                // entry.
                MessageBox.Show(messsage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

		/// <summary>
		/// Passes the path, the language and all four content flags to ExportData.XMLExportFile.
		/// Unlike the other exporters, it does not move the session selection here.
		/// </summary>
		public void XMLExport( tLanguage Language)
		{
            ExportData.XMLExportFile(FileName.Text, Language, ClientInfo.Checked, SessionResults.Checked, HIntervals.Checked, Comments.Checked);
		}


		private void panel6_Paint(object sender,PaintEventArgs e)
		{

		}

		private void myLabel6_Click(object sender,EventArgs e)
		{

		}

		private void panel8_Paint(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// Click handler of the Browse button, wired in InitializeComponent.
		/// </summary>
		private void Enter_Click(object sender, EventArgs e)
		{
            GetFile();
		}

		/// <summary>
		/// Wired to Header's Click event; it does nothing.
		/// </summary>
		private void Header_Click(object sender, EventArgs e)
		{

		}

		private void button1_Click(object sender, EventArgs e)
		{

		}

	}
}
