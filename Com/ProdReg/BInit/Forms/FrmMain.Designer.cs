using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Com.Rise.Cryptography;


namespace Com.ProdReg.BInit.Forms
{
	public partial class FrmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tcMain;
		private System.Windows.Forms.TabPage tpWelcome;
		private System.Windows.Forms.TabPage tpRequestActivation;
		private System.Windows.Forms.TabPage tpActivationMethod;
		private System.Windows.Forms.TabPage tpOnlineActivation;
		private System.Windows.Forms.TabPage tpEmailActivation;
		private System.Windows.Forms.Button btnWelcomeNext;
		private System.Windows.Forms.Label labWelcomeTitle;
		private System.Windows.Forms.RichTextBox rtbWelcomeMsg;
		private System.Windows.Forms.Label labRequestTitle;
		private System.Windows.Forms.RichTextBox rtbRequestMsg;
		private System.Windows.Forms.Button btnRequestNext;
		private Com.ProdReg.BInit.BInitTextBox tbRequestSN0;
		private System.Windows.Forms.Button btnRequestPrev;
		private System.Windows.Forms.Label labRequestSNSpace0;
		private Com.ProdReg.BInit.BInitTextBox tbRequestSN1;
		private System.Windows.Forms.Label labRequestSNSpace1;
		private Com.ProdReg.BInit.BInitTextBox tbRequestSN2;
		private System.Windows.Forms.Label labRequestSNSpace2;
		private Com.ProdReg.BInit.BInitTextBox tbRequestSN3;
		private System.Windows.Forms.Label labRequestSNSpace3;
		private Com.ProdReg.BInit.BInitTextBox tbRequestSN4;
		private System.Windows.Forms.Label labMethodTitle;
		private System.Windows.Forms.RichTextBox rtbMethodMsg;
		private System.Windows.Forms.GroupBox gbMethod;
		private System.Windows.Forms.RadioButton rbMethodInternet;
		private System.Windows.Forms.RadioButton rbMethodEmail;
		private System.Windows.Forms.Button btnMethodNext;
		private System.Windows.Forms.Button btnMethodPrev;
		private System.Windows.Forms.Label labOnlineTitle;
		private System.Windows.Forms.RichTextBox rtbOnlineMsg;
		private System.Windows.Forms.Button btnOnlineNext;
		private System.Windows.Forms.Button btnOnlinePrev;
		public System.Windows.Forms.ProgressBar pbOnline;
		private System.Windows.Forms.Label labEmailTitle;
		private System.Windows.Forms.RichTextBox rtbEmailMsg;
		private System.Windows.Forms.RichTextBox rtbEmailData;
		private System.Windows.Forms.Button btnEmailNext;
		private System.Windows.Forms.Button btnEmailPrev;
		private System.Windows.Forms.Label labActivationTitle;
		private System.Windows.Forms.RichTextBox rtbActivationMsg;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnActivationNext;
		private System.Windows.Forms.Button btnActivationPrev;
		private System.Windows.Forms.Label labActivationAKLabelA;
		private System.Windows.Forms.Label labActivationAKLabelB;
		private System.Windows.Forms.Label labActivationAKLabelC;
		private System.Windows.Forms.Label labActivationAKLabelD;
		private System.Windows.Forms.Label labResultTitle;
		private System.Windows.Forms.Button btnResultPrev;
		private System.Windows.Forms.RichTextBox rtbResultMsg;
		private System.Windows.Forms.TabPage tpEnterActivationKey;
		private System.Windows.Forms.TabPage tpResult;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKD3;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKD2;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKD1;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKD0;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKC3;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKC2;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKC1;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKC0;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKB3;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKB2;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKB1;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKB0;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKA3;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKA2;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKA1;
		private Com.ProdReg.BInit.BInitTextBox tbActivationAKA0;
		private System.Windows.Forms.Button btnResultNext;
		private System.Windows.Forms.Button btnEmailPrint;
		private System.Windows.Forms.Button btnEmailRunClient;
		private System.Drawing.Printing.PrintDocument PrintDocEmailActivationInfo;
		private System.Windows.Forms.Button btnWelcomeExit;
		private System.Windows.Forms.Button btnMethodExit;
		private System.Windows.Forms.Button btnActivationExit;
		private System.Windows.Forms.Button btnRequestExit;
		private System.Windows.Forms.Button btnOnlineExit;
		private System.Windows.Forms.Label labMethodEmailClientContactEmail;
		private System.Windows.Forms.TextBox tbMethodEmailClientContactEmail;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.Button btnEmailExit;
		private System.Windows.Forms.Button btnRequestEval;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
			this.tcMain = new System.Windows.Forms.TabControl();
			this.tpWelcome = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labWelcomeTitle = new System.Windows.Forms.Label();
			this.btnWelcomeExit = new System.Windows.Forms.Button();
			this.rtbWelcomeMsg = new System.Windows.Forms.RichTextBox();
			this.btnWelcomeNext = new System.Windows.Forms.Button();
			this.tpRequestActivation = new System.Windows.Forms.TabPage();
			this.btnRequestEval = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.labRequestTitle = new System.Windows.Forms.Label();
			this.btnRequestExit = new System.Windows.Forms.Button();
			this.btnRequestPrev = new System.Windows.Forms.Button();
			this.btnRequestNext = new System.Windows.Forms.Button();
			this.rtbRequestMsg = new System.Windows.Forms.RichTextBox();
			this.labRequestSNSpace2 = new System.Windows.Forms.Label();
			this.tbRequestSN2 = new Com.ProdReg.BInit.BInitTextBox();
			this.tbRequestSN4 = new Com.ProdReg.BInit.BInitTextBox();
			this.labRequestSNSpace1 = new System.Windows.Forms.Label();
			this.tbRequestSN1 = new Com.ProdReg.BInit.BInitTextBox();
			this.labRequestSNSpace3 = new System.Windows.Forms.Label();
			this.labRequestSNSpace0 = new System.Windows.Forms.Label();
			this.tbRequestSN0 = new Com.ProdReg.BInit.BInitTextBox();
			this.tbRequestSN3 = new Com.ProdReg.BInit.BInitTextBox();
			this.tpActivationMethod = new System.Windows.Forms.TabPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.labMethodTitle = new System.Windows.Forms.Label();
			this.tbMethodEmailClientContactEmail = new System.Windows.Forms.TextBox();
			this.labMethodEmailClientContactEmail = new System.Windows.Forms.Label();
			this.btnMethodExit = new System.Windows.Forms.Button();
			this.btnMethodPrev = new System.Windows.Forms.Button();
			this.btnMethodNext = new System.Windows.Forms.Button();
			this.gbMethod = new System.Windows.Forms.GroupBox();
			this.rbMethodInternet = new System.Windows.Forms.RadioButton();
			this.rbMethodEmail = new System.Windows.Forms.RadioButton();
			this.rtbMethodMsg = new System.Windows.Forms.RichTextBox();
			this.tpOnlineActivation = new System.Windows.Forms.TabPage();
			this.panel6 = new System.Windows.Forms.Panel();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.labOnlineTitle = new System.Windows.Forms.Label();
			this.btnOnlineExit = new System.Windows.Forms.Button();
			this.pbOnline = new System.Windows.Forms.ProgressBar();
			this.btnOnlinePrev = new System.Windows.Forms.Button();
			this.btnOnlineNext = new System.Windows.Forms.Button();
			this.rtbOnlineMsg = new System.Windows.Forms.RichTextBox();
			this.tpEmailActivation = new System.Windows.Forms.TabPage();
			this.btnEmailExit = new System.Windows.Forms.Button();
			this.panel7 = new System.Windows.Forms.Panel();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.labEmailTitle = new System.Windows.Forms.Label();
			this.btnEmailRunClient = new System.Windows.Forms.Button();
			this.btnEmailPrint = new System.Windows.Forms.Button();
			this.btnEmailPrev = new System.Windows.Forms.Button();
			this.btnEmailNext = new System.Windows.Forms.Button();
			this.rtbEmailData = new System.Windows.Forms.RichTextBox();
			this.rtbEmailMsg = new System.Windows.Forms.RichTextBox();
			this.tpEnterActivationKey = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.labActivationTitle = new System.Windows.Forms.Label();
			this.btnActivationExit = new System.Windows.Forms.Button();
			this.rtbActivationMsg = new System.Windows.Forms.RichTextBox();
			this.btnActivationNext = new System.Windows.Forms.Button();
			this.btnActivationPrev = new System.Windows.Forms.Button();
			this.tbActivationAKB1 = new Com.ProdReg.BInit.BInitTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tbActivationAKC1 = new Com.ProdReg.BInit.BInitTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.tbActivationAKC0 = new Com.ProdReg.BInit.BInitTextBox();
			this.tbActivationAKB3 = new Com.ProdReg.BInit.BInitTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbActivationAKA2 = new Com.ProdReg.BInit.BInitTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbActivationAKB2 = new Com.ProdReg.BInit.BInitTextBox();
			this.tbActivationAKB0 = new Com.ProdReg.BInit.BInitTextBox();
			this.tbActivationAKC3 = new Com.ProdReg.BInit.BInitTextBox();
			this.tbActivationAKA1 = new Com.ProdReg.BInit.BInitTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.labActivationAKLabelD = new System.Windows.Forms.Label();
			this.labActivationAKLabelC = new System.Windows.Forms.Label();
			this.labActivationAKLabelB = new System.Windows.Forms.Label();
			this.labActivationAKLabelA = new System.Windows.Forms.Label();
			this.tbActivationAKD3 = new Com.ProdReg.BInit.BInitTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tbActivationAKD2 = new Com.ProdReg.BInit.BInitTextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tbActivationAKD1 = new Com.ProdReg.BInit.BInitTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tbActivationAKD0 = new Com.ProdReg.BInit.BInitTextBox();
			this.tbActivationAKA3 = new Com.ProdReg.BInit.BInitTextBox();
			this.tbActivationAKA0 = new Com.ProdReg.BInit.BInitTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.tbActivationAKC2 = new Com.ProdReg.BInit.BInitTextBox();
			this.tpResult = new System.Windows.Forms.TabPage();
			this.panel5 = new System.Windows.Forms.Panel();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.labResultTitle = new System.Windows.Forms.Label();
			this.btnResultNext = new System.Windows.Forms.Button();
			this.rtbResultMsg = new System.Windows.Forms.RichTextBox();
			this.btnResultPrev = new System.Windows.Forms.Button();
			this.PrintDocEmailActivationInfo = new System.Drawing.Printing.PrintDocument();
			this.tcMain.SuspendLayout();
			this.tpWelcome.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.tpRequestActivation.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.tpActivationMethod.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.gbMethod.SuspendLayout();
			this.tpOnlineActivation.SuspendLayout();
			this.panel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			this.tpEmailActivation.SuspendLayout();
			this.panel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			this.tpEnterActivationKey.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.tpResult.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			this.SuspendLayout();
			// 
			// tcMain
			// 
			this.tcMain.Controls.Add(this.tpWelcome);
			this.tcMain.Controls.Add(this.tpRequestActivation);
			this.tcMain.Controls.Add(this.tpActivationMethod);
			this.tcMain.Controls.Add(this.tpOnlineActivation);
			this.tcMain.Controls.Add(this.tpEmailActivation);
			this.tcMain.Controls.Add(this.tpEnterActivationKey);
			this.tcMain.Controls.Add(this.tpResult);
			this.tcMain.Location = new System.Drawing.Point(0, 0);
			this.tcMain.Name = "tcMain";
			this.tcMain.SelectedIndex = 0;
			this.tcMain.Size = new System.Drawing.Size(640, 400);
			this.tcMain.TabIndex = 0;
			// 
			// tpWelcome
			// 
			this.tpWelcome.Controls.Add(this.panel2);
			this.tpWelcome.Controls.Add(this.btnWelcomeExit);
			this.tpWelcome.Controls.Add(this.rtbWelcomeMsg);
			this.tpWelcome.Controls.Add(this.btnWelcomeNext);
			this.tpWelcome.Location = new System.Drawing.Point(4, 22);
			this.tpWelcome.Name = "tpWelcome";
			this.tpWelcome.Size = new System.Drawing.Size(632, 374);
			this.tpWelcome.TabIndex = 0;
			this.tpWelcome.Text = "Welcome";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.pictureBox1);
			this.panel2.Controls.Add(this.labWelcomeTitle);
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(632, 56);
			this.panel2.TabIndex = 6;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(480, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(143, 46);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// labWelcomeTitle
			// 
			this.labWelcomeTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labWelcomeTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(130)), ((System.Byte)(200)));
			this.labWelcomeTitle.Location = new System.Drawing.Point(16, 16);
			this.labWelcomeTitle.Name = "labWelcomeTitle";
			this.labWelcomeTitle.Size = new System.Drawing.Size(456, 32);
			this.labWelcomeTitle.TabIndex = 1;
			// 
			// btnWelcomeExit
			// 
			this.btnWelcomeExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnWelcomeExit.Location = new System.Drawing.Point(520, 312);
			this.btnWelcomeExit.Name = "btnWelcomeExit";
			this.btnWelcomeExit.Size = new System.Drawing.Size(96, 24);
			this.btnWelcomeExit.TabIndex = 4;
			this.btnWelcomeExit.Text = "Cancel";
			this.btnWelcomeExit.Click += new System.EventHandler(this.btnWelcomeExit_Click);
			// 
			// rtbWelcomeMsg
			// 
			this.rtbWelcomeMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbWelcomeMsg.Cursor = System.Windows.Forms.Cursors.Default;
			this.rtbWelcomeMsg.Location = new System.Drawing.Point(16, 72);
			this.rtbWelcomeMsg.Name = "rtbWelcomeMsg";
			this.rtbWelcomeMsg.ReadOnly = true;
			this.rtbWelcomeMsg.Size = new System.Drawing.Size(600, 216);
			this.rtbWelcomeMsg.TabIndex = 3;
			this.rtbWelcomeMsg.TabStop = false;
			this.rtbWelcomeMsg.Text = "";
			// 
			// btnWelcomeNext
			// 
			this.btnWelcomeNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnWelcomeNext.Location = new System.Drawing.Point(16, 312);
			this.btnWelcomeNext.Name = "btnWelcomeNext";
			this.btnWelcomeNext.Size = new System.Drawing.Size(96, 24);
			this.btnWelcomeNext.TabIndex = 0;
			this.btnWelcomeNext.Text = "Continue >>";
			this.btnWelcomeNext.Click += new System.EventHandler(this.btnWelcomeNext_Click);
			// 
			// tpRequestActivation
			// 
			this.tpRequestActivation.Controls.Add(this.btnRequestEval);
			this.tpRequestActivation.Controls.Add(this.panel3);
			this.tpRequestActivation.Controls.Add(this.btnRequestExit);
			this.tpRequestActivation.Controls.Add(this.btnRequestPrev);
			this.tpRequestActivation.Controls.Add(this.btnRequestNext);
			this.tpRequestActivation.Controls.Add(this.rtbRequestMsg);
			this.tpRequestActivation.Controls.Add(this.labRequestSNSpace2);
			this.tpRequestActivation.Controls.Add(this.tbRequestSN2);
			this.tpRequestActivation.Controls.Add(this.tbRequestSN4);
			this.tpRequestActivation.Controls.Add(this.labRequestSNSpace1);
			this.tpRequestActivation.Controls.Add(this.tbRequestSN1);
			this.tpRequestActivation.Controls.Add(this.labRequestSNSpace3);
			this.tpRequestActivation.Controls.Add(this.labRequestSNSpace0);
			this.tpRequestActivation.Controls.Add(this.tbRequestSN0);
			this.tpRequestActivation.Controls.Add(this.tbRequestSN3);
			this.tpRequestActivation.Location = new System.Drawing.Point(4, 22);
			this.tpRequestActivation.Name = "tpRequestActivation";
			this.tpRequestActivation.Size = new System.Drawing.Size(632, 374);
			this.tpRequestActivation.TabIndex = 1;
			this.tpRequestActivation.Text = "Request Product Activation";
			this.tpRequestActivation.Enter += new System.EventHandler(this.tpRequestActivation_Enter);
			// 
			// btnRequestEval
			// 
			this.btnRequestEval.Enabled = false;
			this.btnRequestEval.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnRequestEval.Location = new System.Drawing.Point(240, 312);
			this.btnRequestEval.Name = "btnRequestEval";
			this.btnRequestEval.Size = new System.Drawing.Size(120, 24);
			this.btnRequestEval.TabIndex = 27;
			this.btnRequestEval.Text = "Trial Use";
			this.btnRequestEval.Visible = false;
			this.btnRequestEval.Click += new System.EventHandler(this.btnRequestEval_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.Controls.Add(this.pictureBox3);
			this.panel3.Controls.Add(this.labRequestTitle);
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(632, 56);
			this.panel3.TabIndex = 31;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(480, 5);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(143, 46);
			this.pictureBox3.TabIndex = 8;
			this.pictureBox3.TabStop = false;
			// 
			// labRequestTitle
			// 
			this.labRequestTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labRequestTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(130)), ((System.Byte)(200)));
			this.labRequestTitle.Location = new System.Drawing.Point(16, 16);
			this.labRequestTitle.Name = "labRequestTitle";
			this.labRequestTitle.Size = new System.Drawing.Size(456, 32);
			this.labRequestTitle.TabIndex = 2;
			// 
			// btnRequestExit
			// 
			this.btnRequestExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnRequestExit.Location = new System.Drawing.Point(520, 312);
			this.btnRequestExit.Name = "btnRequestExit";
			this.btnRequestExit.Size = new System.Drawing.Size(96, 24);
			this.btnRequestExit.TabIndex = 30;
			this.btnRequestExit.Text = "Cancel";
			this.btnRequestExit.Click += new System.EventHandler(this.btnRequestExit_Click);
			// 
			// btnRequestPrev
			// 
			this.btnRequestPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnRequestPrev.Location = new System.Drawing.Point(16, 312);
			this.btnRequestPrev.Name = "btnRequestPrev";
			this.btnRequestPrev.Size = new System.Drawing.Size(96, 24);
			this.btnRequestPrev.TabIndex = 28;
			this.btnRequestPrev.Text = "<< Back";
			this.btnRequestPrev.Click += new System.EventHandler(this.btnRequestPrev_Click);
			// 
			// btnRequestNext
			// 
			this.btnRequestNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnRequestNext.Location = new System.Drawing.Point(128, 312);
			this.btnRequestNext.Name = "btnRequestNext";
			this.btnRequestNext.Size = new System.Drawing.Size(96, 24);
			this.btnRequestNext.TabIndex = 26;
			this.btnRequestNext.Text = "Continue >>";
			this.btnRequestNext.Click += new System.EventHandler(this.btnRequestNext_Click);
			// 
			// rtbRequestMsg
			// 
			this.rtbRequestMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbRequestMsg.Cursor = System.Windows.Forms.Cursors.Default;
			this.rtbRequestMsg.Location = new System.Drawing.Point(16, 72);
			this.rtbRequestMsg.Name = "rtbRequestMsg";
			this.rtbRequestMsg.ReadOnly = true;
			this.rtbRequestMsg.Size = new System.Drawing.Size(600, 104);
			this.rtbRequestMsg.TabIndex = 4;
			this.rtbRequestMsg.TabStop = false;
			this.rtbRequestMsg.Text = "";
			// 
			// labRequestSNSpace2
			// 
			this.labRequestSNSpace2.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labRequestSNSpace2.Location = new System.Drawing.Point(344, 210);
			this.labRequestSNSpace2.Name = "labRequestSNSpace2";
			this.labRequestSNSpace2.Size = new System.Drawing.Size(16, 24);
			this.labRequestSNSpace2.TabIndex = 18;
			this.labRequestSNSpace2.Text = "-";
			// 
			// tbRequestSN2
			// 
			this.tbRequestSN2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbRequestSN2.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbRequestSN2.Location = new System.Drawing.Point(272, 216);
			this.tbRequestSN2.MaxLength = 5;
			this.tbRequestSN2.Name = "tbRequestSN2";
			this.tbRequestSN2.Size = new System.Drawing.Size(72, 23);
			this.tbRequestSN2.TabIndex = 16;
			this.tbRequestSN2.TextAlign = HorizontalAlignment.Center;
			this.tbRequestSN2.TextChanged += new System.EventHandler(this.tbRequestSN2_TextChanged);
			this.tbRequestSN2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRequestSN2_KeyPress);
			this.tbRequestSN2.Enter += new System.EventHandler(this.tbRequestSN2_Enter);
			// 
			// tbRequestSN4
			// 
			this.tbRequestSN4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbRequestSN4.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbRequestSN4.Location = new System.Drawing.Point(448, 216);
			this.tbRequestSN4.MaxLength = 5;
			this.tbRequestSN4.Name = "tbRequestSN4";
			this.tbRequestSN4.Size = new System.Drawing.Size(72, 23);
			this.tbRequestSN4.TabIndex = 24;
			this.tbRequestSN4.TextAlign = HorizontalAlignment.Center;
			this.tbRequestSN4.TextChanged += new System.EventHandler(this.tbRequestSN4_TextChanged);
			this.tbRequestSN4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRequestSN4_KeyPress);
			this.tbRequestSN4.Enter += new System.EventHandler(this.tbRequestSN4_Enter);
			// 
			// labRequestSNSpace1
			// 
			this.labRequestSNSpace1.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labRequestSNSpace1.Location = new System.Drawing.Point(256, 210);
			this.labRequestSNSpace1.Name = "labRequestSNSpace1";
			this.labRequestSNSpace1.Size = new System.Drawing.Size(16, 24);
			this.labRequestSNSpace1.TabIndex = 14;
			this.labRequestSNSpace1.Text = "-";
			// 
			// tbRequestSN1
			// 
			this.tbRequestSN1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbRequestSN1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbRequestSN1.Location = new System.Drawing.Point(184, 216);
			this.tbRequestSN1.MaxLength = 5;
			this.tbRequestSN1.Name = "tbRequestSN1";
			this.tbRequestSN1.Size = new System.Drawing.Size(72, 23);
			this.tbRequestSN1.TabIndex = 12;
			this.tbRequestSN1.TextAlign = HorizontalAlignment.Center;
			this.tbRequestSN1.TextChanged += new System.EventHandler(this.tbRequestSN1_TextChanged);
			this.tbRequestSN1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRequestSN1_KeyPress);
			this.tbRequestSN1.Enter += new System.EventHandler(this.tbRequestSN1_Enter);
			// 
			// labRequestSNSpace3
			// 
			this.labRequestSNSpace3.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labRequestSNSpace3.Location = new System.Drawing.Point(432, 210);
			this.labRequestSNSpace3.Name = "labRequestSNSpace3";
			this.labRequestSNSpace3.Size = new System.Drawing.Size(16, 24);
			this.labRequestSNSpace3.TabIndex = 22;
			this.labRequestSNSpace3.Text = "-";
			// 
			// labRequestSNSpace0
			// 
			this.labRequestSNSpace0.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labRequestSNSpace0.Location = new System.Drawing.Point(168, 210);
			this.labRequestSNSpace0.Name = "labRequestSNSpace0";
			this.labRequestSNSpace0.Size = new System.Drawing.Size(16, 24);
			this.labRequestSNSpace0.TabIndex = 10;
			this.labRequestSNSpace0.Text = "-";
			// 
			// tbRequestSN0
			// 
			this.tbRequestSN0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbRequestSN0.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbRequestSN0.Location = new System.Drawing.Point(96, 216);
			this.tbRequestSN0.MaxLength = 5;
			this.tbRequestSN0.Name = "tbRequestSN0";
			this.tbRequestSN0.Size = new System.Drawing.Size(72, 23);
			this.tbRequestSN0.TabIndex = 8;
			this.tbRequestSN0.TextAlign = HorizontalAlignment.Center;
			this.tbRequestSN0.TextChanged += new System.EventHandler(this.tbRequestSN0_TextChanged);
			this.tbRequestSN0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRequestSN0_KeyPress);
			this.tbRequestSN0.Enter += new System.EventHandler(this.tbRequestSN0_Enter);
			// 
			// tbRequestSN3
			// 
			this.tbRequestSN3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbRequestSN3.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbRequestSN3.Location = new System.Drawing.Point(360, 216);
			this.tbRequestSN3.MaxLength = 5;
			this.tbRequestSN3.Name = "tbRequestSN3";
			this.tbRequestSN3.Size = new System.Drawing.Size(72, 23);
			this.tbRequestSN3.TabIndex = 20;
			this.tbRequestSN3.TextAlign = HorizontalAlignment.Center;
			this.tbRequestSN3.TextChanged += new System.EventHandler(this.tbRequestSN3_TextChanged);
			this.tbRequestSN3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRequestSN3_KeyPress);
			this.tbRequestSN3.Enter += new System.EventHandler(this.tbRequestSN3_Enter);
			// 
			// tpActivationMethod
			// 
			this.tpActivationMethod.Controls.Add(this.panel4);
			this.tpActivationMethod.Controls.Add(this.tbMethodEmailClientContactEmail);
			this.tpActivationMethod.Controls.Add(this.labMethodEmailClientContactEmail);
			this.tpActivationMethod.Controls.Add(this.btnMethodExit);
			this.tpActivationMethod.Controls.Add(this.btnMethodPrev);
			this.tpActivationMethod.Controls.Add(this.btnMethodNext);
			this.tpActivationMethod.Controls.Add(this.gbMethod);
			this.tpActivationMethod.Controls.Add(this.rtbMethodMsg);
			this.tpActivationMethod.Location = new System.Drawing.Point(4, 22);
			this.tpActivationMethod.Name = "tpActivationMethod";
			this.tpActivationMethod.Size = new System.Drawing.Size(632, 374);
			this.tpActivationMethod.TabIndex = 2;
			this.tpActivationMethod.Text = "Activation method";
			this.tpActivationMethod.Enter += new System.EventHandler(this.tpActivationMethod_Enter);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.Controls.Add(this.pictureBox4);
			this.panel4.Controls.Add(this.labMethodTitle);
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(632, 56);
			this.panel4.TabIndex = 12;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(480, 5);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(143, 46);
			this.pictureBox4.TabIndex = 9;
			this.pictureBox4.TabStop = false;
			// 
			// labMethodTitle
			// 
			this.labMethodTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labMethodTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(130)), ((System.Byte)(200)));
			this.labMethodTitle.Location = new System.Drawing.Point(16, 16);
			this.labMethodTitle.Name = "labMethodTitle";
			this.labMethodTitle.Size = new System.Drawing.Size(456, 32);
			this.labMethodTitle.TabIndex = 3;
			// 
			// tbMethodEmailClientContactEmail
			// 
			this.tbMethodEmailClientContactEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbMethodEmailClientContactEmail.Location = new System.Drawing.Point(288, 248);
			this.tbMethodEmailClientContactEmail.Name = "tbMethodEmailClientContactEmail";
			this.tbMethodEmailClientContactEmail.Size = new System.Drawing.Size(328, 20);
			this.tbMethodEmailClientContactEmail.TabIndex = 11;
			// 
			// labMethodEmailClientContactEmail
			// 
			this.labMethodEmailClientContactEmail.Location = new System.Drawing.Point(288, 192);
			this.labMethodEmailClientContactEmail.Name = "labMethodEmailClientContactEmail";
			this.labMethodEmailClientContactEmail.Size = new System.Drawing.Size(312, 56);
			this.labMethodEmailClientContactEmail.TabIndex = 10;
			// 
			// btnMethodExit
			// 
			this.btnMethodExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnMethodExit.Location = new System.Drawing.Point(520, 312);
			this.btnMethodExit.Name = "btnMethodExit";
			this.btnMethodExit.Size = new System.Drawing.Size(96, 24);
			this.btnMethodExit.TabIndex = 9;
			this.btnMethodExit.Text = "Cancel";
			this.btnMethodExit.Click += new System.EventHandler(this.btnMethodExit_Click);
			// 
			// btnMethodPrev
			// 
			this.btnMethodPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnMethodPrev.Location = new System.Drawing.Point(16, 312);
			this.btnMethodPrev.Name = "btnMethodPrev";
			this.btnMethodPrev.Size = new System.Drawing.Size(96, 24);
			this.btnMethodPrev.TabIndex = 8;
			this.btnMethodPrev.Text = "<< Back";
			this.btnMethodPrev.Click += new System.EventHandler(this.btnMethodPrev_Click);
			// 
			// btnMethodNext
			// 
			this.btnMethodNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnMethodNext.Location = new System.Drawing.Point(128, 312);
			this.btnMethodNext.Name = "btnMethodNext";
			this.btnMethodNext.Size = new System.Drawing.Size(96, 24);
			this.btnMethodNext.TabIndex = 7;
			this.btnMethodNext.Text = "Continue >>";
			this.btnMethodNext.Click += new System.EventHandler(this.btnMethodNext_Click);
			// 
			// gbMethod
			// 
			this.gbMethod.Controls.Add(this.rbMethodInternet);
			this.gbMethod.Controls.Add(this.rbMethodEmail);
			this.gbMethod.Location = new System.Drawing.Point(16, 184);
			this.gbMethod.Name = "gbMethod";
			this.gbMethod.Size = new System.Drawing.Size(256, 96);
			this.gbMethod.TabIndex = 6;
			this.gbMethod.TabStop = false;
			// 
			// rbMethodInternet
			// 
			this.rbMethodInternet.Checked = true;
			this.rbMethodInternet.Location = new System.Drawing.Point(16, 24);
			this.rbMethodInternet.Name = "rbMethodInternet";
			this.rbMethodInternet.Size = new System.Drawing.Size(224, 24);
			this.rbMethodInternet.TabIndex = 0;
			this.rbMethodInternet.TabStop = true;
			this.rbMethodInternet.Text = "Activate via the Internet";
			this.rbMethodInternet.CheckedChanged += new System.EventHandler(this.rbMethodInternet_CheckedChanged);
			// 
			// rbMethodEmail
			// 
			this.rbMethodEmail.Location = new System.Drawing.Point(16, 56);
			this.rbMethodEmail.Name = "rbMethodEmail";
			this.rbMethodEmail.Size = new System.Drawing.Size(224, 24);
			this.rbMethodEmail.TabIndex = 7;
			this.rbMethodEmail.Text = "Activate via e-mail";
			this.rbMethodEmail.CheckedChanged += new System.EventHandler(this.rbMethodEmail_CheckedChanged);
			// 
			// rtbMethodMsg
			// 
			this.rtbMethodMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbMethodMsg.Cursor = System.Windows.Forms.Cursors.Default;
			this.rtbMethodMsg.Location = new System.Drawing.Point(16, 72);
			this.rtbMethodMsg.Name = "rtbMethodMsg";
			this.rtbMethodMsg.ReadOnly = true;
			this.rtbMethodMsg.Size = new System.Drawing.Size(600, 104);
			this.rtbMethodMsg.TabIndex = 5;
			this.rtbMethodMsg.TabStop = false;
			this.rtbMethodMsg.Text = "";
			// 
			// tpOnlineActivation
			// 
			this.tpOnlineActivation.Controls.Add(this.panel6);
			this.tpOnlineActivation.Controls.Add(this.btnOnlineExit);
			this.tpOnlineActivation.Controls.Add(this.pbOnline);
			this.tpOnlineActivation.Controls.Add(this.btnOnlinePrev);
			this.tpOnlineActivation.Controls.Add(this.btnOnlineNext);
			this.tpOnlineActivation.Controls.Add(this.rtbOnlineMsg);
			this.tpOnlineActivation.Location = new System.Drawing.Point(4, 22);
			this.tpOnlineActivation.Name = "tpOnlineActivation";
			this.tpOnlineActivation.Size = new System.Drawing.Size(632, 374);
			this.tpOnlineActivation.TabIndex = 3;
			this.tpOnlineActivation.Text = "Online Activation";
			this.tpOnlineActivation.Enter += new System.EventHandler(this.tpOnlineActivation_Enter);
			// 
			// panel6
			// 
			this.panel6.BackColor = System.Drawing.Color.White;
			this.panel6.Controls.Add(this.pictureBox6);
			this.panel6.Controls.Add(this.labOnlineTitle);
			this.panel6.Location = new System.Drawing.Point(0, 0);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(632, 56);
			this.panel6.TabIndex = 12;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
			this.pictureBox6.Location = new System.Drawing.Point(480, 5);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(143, 46);
			this.pictureBox6.TabIndex = 11;
			this.pictureBox6.TabStop = false;
			// 
			// labOnlineTitle
			// 
			this.labOnlineTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labOnlineTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(130)), ((System.Byte)(200)));
			this.labOnlineTitle.Location = new System.Drawing.Point(16, 16);
			this.labOnlineTitle.Name = "labOnlineTitle";
			this.labOnlineTitle.Size = new System.Drawing.Size(456, 32);
			this.labOnlineTitle.TabIndex = 4;
			// 
			// btnOnlineExit
			// 
			this.btnOnlineExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnOnlineExit.Location = new System.Drawing.Point(520, 312);
			this.btnOnlineExit.Name = "btnOnlineExit";
			this.btnOnlineExit.Size = new System.Drawing.Size(96, 24);
			this.btnOnlineExit.TabIndex = 11;
			this.btnOnlineExit.Text = "Cancel";
			this.btnOnlineExit.Click += new System.EventHandler(this.btnOnlineExit_Click);
			// 
			// pbOnline
			// 
			this.pbOnline.Location = new System.Drawing.Point(56, 192);
			this.pbOnline.Name = "pbOnline";
			this.pbOnline.Size = new System.Drawing.Size(512, 16);
			this.pbOnline.Step = 2;
			this.pbOnline.TabIndex = 10;
			// 
			// btnOnlinePrev
			// 
			this.btnOnlinePrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnOnlinePrev.Location = new System.Drawing.Point(16, 312);
			this.btnOnlinePrev.Name = "btnOnlinePrev";
			this.btnOnlinePrev.Size = new System.Drawing.Size(96, 24);
			this.btnOnlinePrev.TabIndex = 9;
			this.btnOnlinePrev.Text = "<< Back";
			this.btnOnlinePrev.Click += new System.EventHandler(this.btnOnlinePrev_Click);
			// 
			// btnOnlineNext
			// 
			this.btnOnlineNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnOnlineNext.Location = new System.Drawing.Point(128, 312);
			this.btnOnlineNext.Name = "btnOnlineNext";
			this.btnOnlineNext.Size = new System.Drawing.Size(96, 24);
			this.btnOnlineNext.TabIndex = 8;
			this.btnOnlineNext.Text = "Continue >>";
			this.btnOnlineNext.Click += new System.EventHandler(this.btnOnlineNext_Click);
			// 
			// rtbOnlineMsg
			// 
			this.rtbOnlineMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbOnlineMsg.Cursor = System.Windows.Forms.Cursors.Default;
			this.rtbOnlineMsg.Location = new System.Drawing.Point(16, 72);
			this.rtbOnlineMsg.Name = "rtbOnlineMsg";
			this.rtbOnlineMsg.ReadOnly = true;
			this.rtbOnlineMsg.Size = new System.Drawing.Size(600, 48);
			this.rtbOnlineMsg.TabIndex = 6;
			this.rtbOnlineMsg.TabStop = false;
			this.rtbOnlineMsg.Text = "";
			// 
			// tpEmailActivation
			// 
			this.tpEmailActivation.Controls.Add(this.btnEmailExit);
			this.tpEmailActivation.Controls.Add(this.panel7);
			this.tpEmailActivation.Controls.Add(this.btnEmailRunClient);
			this.tpEmailActivation.Controls.Add(this.btnEmailPrint);
			this.tpEmailActivation.Controls.Add(this.btnEmailPrev);
			this.tpEmailActivation.Controls.Add(this.btnEmailNext);
			this.tpEmailActivation.Controls.Add(this.rtbEmailData);
			this.tpEmailActivation.Controls.Add(this.rtbEmailMsg);
			this.tpEmailActivation.Location = new System.Drawing.Point(4, 22);
			this.tpEmailActivation.Name = "tpEmailActivation";
			this.tpEmailActivation.Size = new System.Drawing.Size(632, 374);
			this.tpEmailActivation.TabIndex = 4;
			this.tpEmailActivation.Text = "Activation by E-Mail";
			this.tpEmailActivation.Enter += new System.EventHandler(this.tpEmailActivation_Enter);
			// 
			// btnEmailExit
			// 
			this.btnEmailExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnEmailExit.Location = new System.Drawing.Point(520, 312);
			this.btnEmailExit.Name = "btnEmailExit";
			this.btnEmailExit.Size = new System.Drawing.Size(96, 24);
			this.btnEmailExit.TabIndex = 14;
			this.btnEmailExit.Text = "Cancel";
			this.btnEmailExit.Click += new System.EventHandler(this.btnEmailExit_Click);
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.White;
			this.panel7.Controls.Add(this.pictureBox7);
			this.panel7.Controls.Add(this.labEmailTitle);
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(632, 56);
			this.panel7.TabIndex = 13;
			// 
			// pictureBox7
			// 
			this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
			this.pictureBox7.Location = new System.Drawing.Point(480, 5);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(143, 46);
			this.pictureBox7.TabIndex = 12;
			this.pictureBox7.TabStop = false;
			// 
			// labEmailTitle
			// 
			this.labEmailTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labEmailTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(130)), ((System.Byte)(200)));
			this.labEmailTitle.Location = new System.Drawing.Point(16, 16);
			this.labEmailTitle.Name = "labEmailTitle";
			this.labEmailTitle.Size = new System.Drawing.Size(456, 32);
			this.labEmailTitle.TabIndex = 5;
			// 
			// btnEmailRunClient
			// 
			this.btnEmailRunClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnEmailRunClient.Location = new System.Drawing.Point(408, 312);
			this.btnEmailRunClient.Name = "btnEmailRunClient";
			this.btnEmailRunClient.Size = new System.Drawing.Size(96, 24);
			this.btnEmailRunClient.TabIndex = 12;
			this.btnEmailRunClient.Text = "Send e-mail";
			this.btnEmailRunClient.Click += new System.EventHandler(this.btnEmailRunClient_Click);
			// 
			// btnEmailPrint
			// 
			this.btnEmailPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnEmailPrint.Location = new System.Drawing.Point(296, 312);
			this.btnEmailPrint.Name = "btnEmailPrint";
			this.btnEmailPrint.Size = new System.Drawing.Size(96, 24);
			this.btnEmailPrint.TabIndex = 11;
			this.btnEmailPrint.Text = "Print...";
			this.btnEmailPrint.Click += new System.EventHandler(this.btnEmailPrint_Click);
			// 
			// btnEmailPrev
			// 
			this.btnEmailPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnEmailPrev.Location = new System.Drawing.Point(16, 312);
			this.btnEmailPrev.Name = "btnEmailPrev";
			this.btnEmailPrev.Size = new System.Drawing.Size(96, 24);
			this.btnEmailPrev.TabIndex = 10;
			this.btnEmailPrev.Text = "<< Back";
			this.btnEmailPrev.Click += new System.EventHandler(this.btnEmailPrev_Click);
			// 
			// btnEmailNext
			// 
			this.btnEmailNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnEmailNext.Location = new System.Drawing.Point(128, 312);
			this.btnEmailNext.Name = "btnEmailNext";
			this.btnEmailNext.Size = new System.Drawing.Size(96, 24);
			this.btnEmailNext.TabIndex = 9;
			this.btnEmailNext.Text = "Continue >>";
			this.btnEmailNext.Click += new System.EventHandler(this.btnEmailNext_Click);
			// 
			// rtbEmailData
			// 
			this.rtbEmailData.BackColor = System.Drawing.Color.White;
			this.rtbEmailData.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.rtbEmailData.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(130)), ((System.Byte)(200)));
			this.rtbEmailData.Location = new System.Drawing.Point(16, 192);
			this.rtbEmailData.Name = "rtbEmailData";
			this.rtbEmailData.ReadOnly = true;
			this.rtbEmailData.Size = new System.Drawing.Size(600, 88);
			this.rtbEmailData.TabIndex = 8;
			this.rtbEmailData.Text = "";
			// 
			// rtbEmailMsg
			// 
			this.rtbEmailMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbEmailMsg.Cursor = System.Windows.Forms.Cursors.Default;
			this.rtbEmailMsg.Location = new System.Drawing.Point(16, 72);
			this.rtbEmailMsg.Name = "rtbEmailMsg";
			this.rtbEmailMsg.ReadOnly = true;
			this.rtbEmailMsg.Size = new System.Drawing.Size(600, 112);
			this.rtbEmailMsg.TabIndex = 7;
			this.rtbEmailMsg.TabStop = false;
			this.rtbEmailMsg.Text = "";
			// 
			// tpEnterActivationKey
			// 
			this.tpEnterActivationKey.Controls.Add(this.panel1);
			this.tpEnterActivationKey.Controls.Add(this.btnActivationExit);
			this.tpEnterActivationKey.Controls.Add(this.rtbActivationMsg);
			this.tpEnterActivationKey.Controls.Add(this.btnActivationNext);
			this.tpEnterActivationKey.Controls.Add(this.btnActivationPrev);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKB1);
			this.tpEnterActivationKey.Controls.Add(this.label8);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKC1);
			this.tpEnterActivationKey.Controls.Add(this.label6);
			this.tpEnterActivationKey.Controls.Add(this.label9);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKC0);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKB3);
			this.tpEnterActivationKey.Controls.Add(this.label3);
			this.tpEnterActivationKey.Controls.Add(this.label2);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKA2);
			this.tpEnterActivationKey.Controls.Add(this.label1);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKB2);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKB0);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKC3);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKA1);
			this.tpEnterActivationKey.Controls.Add(this.label5);
			this.tpEnterActivationKey.Controls.Add(this.labActivationAKLabelD);
			this.tpEnterActivationKey.Controls.Add(this.labActivationAKLabelC);
			this.tpEnterActivationKey.Controls.Add(this.labActivationAKLabelB);
			this.tpEnterActivationKey.Controls.Add(this.labActivationAKLabelA);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKD3);
			this.tpEnterActivationKey.Controls.Add(this.label10);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKD2);
			this.tpEnterActivationKey.Controls.Add(this.label11);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKD1);
			this.tpEnterActivationKey.Controls.Add(this.label4);
			this.tpEnterActivationKey.Controls.Add(this.label12);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKD0);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKA3);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKA0);
			this.tpEnterActivationKey.Controls.Add(this.label7);
			this.tpEnterActivationKey.Controls.Add(this.tbActivationAKC2);
			this.tpEnterActivationKey.Location = new System.Drawing.Point(4, 22);
			this.tpEnterActivationKey.Name = "tpEnterActivationKey";
			this.tpEnterActivationKey.Size = new System.Drawing.Size(632, 374);
			this.tpEnterActivationKey.TabIndex = 5;
			this.tpEnterActivationKey.Text = "Enter Activation Key";
			this.tpEnterActivationKey.Enter += new System.EventHandler(this.tpEnterActivationKey_Enter);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.pictureBox2);
			this.panel1.Controls.Add(this.labActivationTitle);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(632, 56);
			this.panel1.TabIndex = 32;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(480, 5);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(143, 46);
			this.pictureBox2.TabIndex = 7;
			this.pictureBox2.TabStop = false;
			// 
			// labActivationTitle
			// 
			this.labActivationTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labActivationTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(130)), ((System.Byte)(200)));
			this.labActivationTitle.Location = new System.Drawing.Point(16, 16);
			this.labActivationTitle.Name = "labActivationTitle";
			this.labActivationTitle.Size = new System.Drawing.Size(456, 32);
			this.labActivationTitle.TabIndex = 6;
			// 
			// btnActivationExit
			// 
			this.btnActivationExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnActivationExit.Location = new System.Drawing.Point(520, 312);
			this.btnActivationExit.Name = "btnActivationExit";
			this.btnActivationExit.Size = new System.Drawing.Size(96, 24);
			this.btnActivationExit.TabIndex = 29;
			this.btnActivationExit.Text = "Cancel";
			this.btnActivationExit.Click += new System.EventHandler(this.btnActivationExit_Click);
			// 
			// rtbActivationMsg
			// 
			this.rtbActivationMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbActivationMsg.Cursor = System.Windows.Forms.Cursors.Default;
			this.rtbActivationMsg.Location = new System.Drawing.Point(16, 72);
			this.rtbActivationMsg.Name = "rtbActivationMsg";
			this.rtbActivationMsg.ReadOnly = true;
			this.rtbActivationMsg.Size = new System.Drawing.Size(600, 48);
			this.rtbActivationMsg.TabIndex = 8;
			this.rtbActivationMsg.TabStop = false;
			this.rtbActivationMsg.Text = "";
			// 
			// btnActivationNext
			// 
			this.btnActivationNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnActivationNext.Location = new System.Drawing.Point(128, 312);
			this.btnActivationNext.Name = "btnActivationNext";
			this.btnActivationNext.Size = new System.Drawing.Size(96, 24);
			this.btnActivationNext.TabIndex = 28;
			this.btnActivationNext.Text = "Continue >>";
			this.btnActivationNext.Click += new System.EventHandler(this.btnActivationNext_Click);
			// 
			// btnActivationPrev
			// 
			this.btnActivationPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnActivationPrev.Location = new System.Drawing.Point(16, 312);
			this.btnActivationPrev.Name = "btnActivationPrev";
			this.btnActivationPrev.Size = new System.Drawing.Size(96, 24);
			this.btnActivationPrev.TabIndex = 28;
			this.btnActivationPrev.Text = "<< Back";
			this.btnActivationPrev.Click += new System.EventHandler(this.btnActivationPrev_Click);
			// 
			// tbActivationAKB1
			// 
			this.tbActivationAKB1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKB1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKB1.Location = new System.Drawing.Point(264, 176);
			this.tbActivationAKB1.MaxLength = 5;
			this.tbActivationAKB1.Name = "tbActivationAKB1";
			this.tbActivationAKB1.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKB1.TabIndex = 9;
			this.tbActivationAKB1.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKB1.TextChanged += new System.EventHandler(this.tbActivationAKB1_TextChanged);
			this.tbActivationAKB1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKB1_KeyPress);
			this.tbActivationAKB1.Enter += new System.EventHandler(this.tbActivationAKB1_Enter);
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label8.Location = new System.Drawing.Point(336, 210);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(16, 24);
			this.label8.TabIndex = 17;
			this.label8.Text = "-";
			// 
			// tbActivationAKC1
			// 
			this.tbActivationAKC1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKC1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKC1.Location = new System.Drawing.Point(264, 216);
			this.tbActivationAKC1.MaxLength = 5;
			this.tbActivationAKC1.Name = "tbActivationAKC1";
			this.tbActivationAKC1.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKC1.TabIndex = 16;
			this.tbActivationAKC1.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKC1.TextChanged += new System.EventHandler(this.tbActivationAKC1_TextChanged);
			this.tbActivationAKC1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKC1_KeyPress);
			this.tbActivationAKC1.Enter += new System.EventHandler(this.tbActivationAKC1_Enter);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label6.Location = new System.Drawing.Point(248, 170);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(16, 24);
			this.label6.TabIndex = 8;
			this.label6.Text = "-";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label9.Location = new System.Drawing.Point(248, 210);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(16, 24);
			this.label9.TabIndex = 15;
			this.label9.Text = "-";
			// 
			// tbActivationAKC0
			// 
			this.tbActivationAKC0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKC0.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKC0.Location = new System.Drawing.Point(176, 216);
			this.tbActivationAKC0.MaxLength = 5;
			this.tbActivationAKC0.Name = "tbActivationAKC0";
			this.tbActivationAKC0.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKC0.TabIndex = 14;
			this.tbActivationAKC0.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKC0.TextChanged += new System.EventHandler(this.tbActivationAKC0_TextChanged);
			this.tbActivationAKC0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKC0_KeyPress);
			this.tbActivationAKC0.Enter += new System.EventHandler(this.tbActivationAKC0_Enter);
			// 
			// tbActivationAKB3
			// 
			this.tbActivationAKB3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKB3.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKB3.Location = new System.Drawing.Point(440, 176);
			this.tbActivationAKB3.MaxLength = 5;
			this.tbActivationAKB3.Name = "tbActivationAKB3";
			this.tbActivationAKB3.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKB3.TabIndex = 13;
			this.tbActivationAKB3.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKB3.TextChanged += new System.EventHandler(this.tbActivationAKB3_TextChanged);
			this.tbActivationAKB3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKB3_KeyPress);
			this.tbActivationAKB3.Enter += new System.EventHandler(this.tbActivationAKB3_Enter);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label3.Location = new System.Drawing.Point(336, 130);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(16, 24);
			this.label3.TabIndex = 3;
			this.label3.Text = "-";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label2.Location = new System.Drawing.Point(424, 130);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 24);
			this.label2.TabIndex = 5;
			this.label2.Text = "-";
			// 
			// tbActivationAKA2
			// 
			this.tbActivationAKA2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKA2.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKA2.Location = new System.Drawing.Point(352, 136);
			this.tbActivationAKA2.MaxLength = 5;
			this.tbActivationAKA2.Name = "tbActivationAKA2";
			this.tbActivationAKA2.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKA2.TabIndex = 4;
			this.tbActivationAKA2.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKA2.TextChanged += new System.EventHandler(this.tbActivationAKA2_TextChanged);
			this.tbActivationAKA2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKA2_KeyPress);
			this.tbActivationAKA2.Enter += new System.EventHandler(this.tbActivationAKA2_Enter);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label1.Location = new System.Drawing.Point(424, 170);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 24);
			this.label1.TabIndex = 12;
			this.label1.Text = "-";
			// 
			// tbActivationAKB2
			// 
			this.tbActivationAKB2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKB2.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKB2.Location = new System.Drawing.Point(352, 176);
			this.tbActivationAKB2.MaxLength = 5;
			this.tbActivationAKB2.Name = "tbActivationAKB2";
			this.tbActivationAKB2.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKB2.TabIndex = 11;
			this.tbActivationAKB2.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKB2.TextChanged += new System.EventHandler(this.tbActivationAKB2_TextChanged);
			this.tbActivationAKB2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKB2_KeyPress);
			this.tbActivationAKB2.Enter += new System.EventHandler(this.tbActivationAKB2_Enter);
			// 
			// tbActivationAKB0
			// 
			this.tbActivationAKB0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKB0.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKB0.Location = new System.Drawing.Point(176, 176);
			this.tbActivationAKB0.MaxLength = 5;
			this.tbActivationAKB0.Name = "tbActivationAKB0";
			this.tbActivationAKB0.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKB0.TabIndex = 7;
			this.tbActivationAKB0.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKB0.TextChanged += new System.EventHandler(this.tbActivationAKB0_TextChanged);
			this.tbActivationAKB0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKB0_KeyPress);
			this.tbActivationAKB0.Enter += new System.EventHandler(this.tbActivationAKB0_Enter);
			// 
			// tbActivationAKC3
			// 
			this.tbActivationAKC3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKC3.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKC3.Location = new System.Drawing.Point(440, 216);
			this.tbActivationAKC3.MaxLength = 5;
			this.tbActivationAKC3.Name = "tbActivationAKC3";
			this.tbActivationAKC3.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKC3.TabIndex = 20;
			this.tbActivationAKC3.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKC3.TextChanged += new System.EventHandler(this.tbActivationAKC3_TextChanged);
			this.tbActivationAKC3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKC3_KeyPress);
			this.tbActivationAKC3.Enter += new System.EventHandler(this.tbActivationAKC3_Enter);
			// 
			// tbActivationAKA1
			// 
			this.tbActivationAKA1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKA1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKA1.Location = new System.Drawing.Point(264, 136);
			this.tbActivationAKA1.MaxLength = 5;
			this.tbActivationAKA1.Name = "tbActivationAKA1";
			this.tbActivationAKA1.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKA1.TabIndex = 2;
			this.tbActivationAKA1.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKA1.TextChanged += new System.EventHandler(this.tbActivationAKA1_TextChanged);
			this.tbActivationAKA1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKA1_KeyPress);
			this.tbActivationAKA1.Enter += new System.EventHandler(this.tbActivationAKA1_Enter);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label5.Location = new System.Drawing.Point(336, 170);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(16, 24);
			this.label5.TabIndex = 10;
			this.label5.Text = "-";
			// 
			// labActivationAKLabelD
			// 
			this.labActivationAKLabelD.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labActivationAKLabelD.Location = new System.Drawing.Point(96, 256);
			this.labActivationAKLabelD.Name = "labActivationAKLabelD";
			this.labActivationAKLabelD.Size = new System.Drawing.Size(72, 23);
			this.labActivationAKLabelD.TabIndex = 31;
			this.labActivationAKLabelD.Text = "Part D :";
			// 
			// labActivationAKLabelC
			// 
			this.labActivationAKLabelC.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labActivationAKLabelC.Location = new System.Drawing.Point(96, 216);
			this.labActivationAKLabelC.Name = "labActivationAKLabelC";
			this.labActivationAKLabelC.Size = new System.Drawing.Size(72, 23);
			this.labActivationAKLabelC.TabIndex = 30;
			this.labActivationAKLabelC.Text = "Part C :";
			// 
			// labActivationAKLabelB
			// 
			this.labActivationAKLabelB.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labActivationAKLabelB.Location = new System.Drawing.Point(96, 176);
			this.labActivationAKLabelB.Name = "labActivationAKLabelB";
			this.labActivationAKLabelB.Size = new System.Drawing.Size(72, 23);
			this.labActivationAKLabelB.TabIndex = 29;
			this.labActivationAKLabelB.Text = "Part B :";
			// 
			// labActivationAKLabelA
			// 
			this.labActivationAKLabelA.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labActivationAKLabelA.Location = new System.Drawing.Point(96, 136);
			this.labActivationAKLabelA.Name = "labActivationAKLabelA";
			this.labActivationAKLabelA.Size = new System.Drawing.Size(72, 23);
			this.labActivationAKLabelA.TabIndex = 28;
			this.labActivationAKLabelA.Text = "Part A :";
			// 
			// tbActivationAKD3
			// 
			this.tbActivationAKD3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKD3.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKD3.Location = new System.Drawing.Point(440, 256);
			this.tbActivationAKD3.MaxLength = 5;
			this.tbActivationAKD3.Name = "tbActivationAKD3";
			this.tbActivationAKD3.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKD3.TabIndex = 27;
			this.tbActivationAKD3.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKD3.TextChanged += new System.EventHandler(this.tbActivationAKD3_TextChanged);
			this.tbActivationAKD3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKD3_KeyPress);
			this.tbActivationAKD3.Enter += new System.EventHandler(this.tbActivationAKD3_Enter);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label10.Location = new System.Drawing.Point(424, 250);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(16, 24);
			this.label10.TabIndex = 26;
			this.label10.Text = "-";
			// 
			// tbActivationAKD2
			// 
			this.tbActivationAKD2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKD2.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKD2.Location = new System.Drawing.Point(352, 256);
			this.tbActivationAKD2.MaxLength = 5;
			this.tbActivationAKD2.Name = "tbActivationAKD2";
			this.tbActivationAKD2.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKD2.TabIndex = 25;
			this.tbActivationAKD2.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKD2.TextChanged += new System.EventHandler(this.tbActivationAKD2_TextChanged);
			this.tbActivationAKD2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKD2_KeyPress);
			this.tbActivationAKD2.Enter += new System.EventHandler(this.tbActivationAKD2_Enter);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label11.Location = new System.Drawing.Point(336, 250);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(16, 24);
			this.label11.TabIndex = 24;
			this.label11.Text = "-";
			// 
			// tbActivationAKD1
			// 
			this.tbActivationAKD1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKD1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKD1.Location = new System.Drawing.Point(264, 256);
			this.tbActivationAKD1.MaxLength = 5;
			this.tbActivationAKD1.Name = "tbActivationAKD1";
			this.tbActivationAKD1.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKD1.TabIndex = 23;
			this.tbActivationAKD1.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKD1.TextChanged += new System.EventHandler(this.tbActivationAKD1_TextChanged);
			this.tbActivationAKD1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKD1_KeyPress);
			this.tbActivationAKD1.Enter += new System.EventHandler(this.tbActivationAKD1_Enter);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label4.Location = new System.Drawing.Point(248, 130);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(16, 24);
			this.label4.TabIndex = 1;
			this.label4.Text = "-";
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label12.Location = new System.Drawing.Point(248, 250);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(16, 24);
			this.label12.TabIndex = 22;
			this.label12.Text = "-";
			// 
			// tbActivationAKD0
			// 
			this.tbActivationAKD0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKD0.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKD0.Location = new System.Drawing.Point(176, 256);
			this.tbActivationAKD0.MaxLength = 5;
			this.tbActivationAKD0.Name = "tbActivationAKD0";
			this.tbActivationAKD0.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKD0.TabIndex = 21;
			this.tbActivationAKD0.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKD0.TextChanged += new System.EventHandler(this.tbActivationAKD0_TextChanged);
			this.tbActivationAKD0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKD0_KeyPress);
			this.tbActivationAKD0.Enter += new System.EventHandler(this.tbActivationAKD0_Enter);
			// 
			// tbActivationAKA3
			// 
			this.tbActivationAKA3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKA3.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKA3.Location = new System.Drawing.Point(440, 136);
			this.tbActivationAKA3.MaxLength = 5;
			this.tbActivationAKA3.Name = "tbActivationAKA3";
			this.tbActivationAKA3.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKA3.TabIndex = 6;
			this.tbActivationAKA3.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKA3.TextChanged += new System.EventHandler(this.tbActivationAKA3_TextChanged);
			this.tbActivationAKA3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKA3_KeyPress);
			this.tbActivationAKA3.Enter += new System.EventHandler(this.tbActivationAKA3_Enter);
			// 
			// tbActivationAKA0
			// 
			this.tbActivationAKA0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKA0.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKA0.Location = new System.Drawing.Point(176, 136);
			this.tbActivationAKA0.MaxLength = 5;
			this.tbActivationAKA0.Name = "tbActivationAKA0";
			this.tbActivationAKA0.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKA0.TabIndex = 0;
			this.tbActivationAKA0.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKA0.TextChanged += new System.EventHandler(this.tbActivationAKA0_TextChanged);
			this.tbActivationAKA0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKA0_KeyPress);
			this.tbActivationAKA0.Enter += new System.EventHandler(this.tbActivationAKA0_Enter);
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.label7.Location = new System.Drawing.Point(424, 210);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(16, 24);
			this.label7.TabIndex = 19;
			this.label7.Text = "-";
			// 
			// tbActivationAKC2
			// 
			this.tbActivationAKC2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbActivationAKC2.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.tbActivationAKC2.Location = new System.Drawing.Point(352, 216);
			this.tbActivationAKC2.MaxLength = 5;
			this.tbActivationAKC2.Name = "tbActivationAKC2";
			this.tbActivationAKC2.Size = new System.Drawing.Size(72, 23);
			this.tbActivationAKC2.TabIndex = 18;
			this.tbActivationAKC2.TextAlign = HorizontalAlignment.Center;
			this.tbActivationAKC2.TextChanged += new System.EventHandler(this.tbActivationAKC2_TextChanged);
			this.tbActivationAKC2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbActivationAKC2_KeyPress);
			this.tbActivationAKC2.Enter += new System.EventHandler(this.tbActivationAKC2_Enter);
			// 
			// tpResult
			// 
			this.tpResult.Controls.Add(this.panel5);
			this.tpResult.Controls.Add(this.btnResultNext);
			this.tpResult.Controls.Add(this.rtbResultMsg);
			this.tpResult.Controls.Add(this.btnResultPrev);
			this.tpResult.Location = new System.Drawing.Point(4, 22);
			this.tpResult.Name = "tpResult";
			this.tpResult.Size = new System.Drawing.Size(632, 374);
			this.tpResult.TabIndex = 6;
			this.tpResult.Text = "ActivationResult";
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.White;
			this.panel5.Controls.Add(this.pictureBox5);
			this.panel5.Controls.Add(this.labResultTitle);
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(632, 56);
			this.panel5.TabIndex = 32;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
			this.pictureBox5.Location = new System.Drawing.Point(480, 5);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(143, 46);
			this.pictureBox5.TabIndex = 10;
			this.pictureBox5.TabStop = false;
			// 
			// labResultTitle
			// 
			this.labResultTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.labResultTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(130)), ((System.Byte)(200)));
			this.labResultTitle.Location = new System.Drawing.Point(16, 16);
			this.labResultTitle.Name = "labResultTitle";
			this.labResultTitle.Size = new System.Drawing.Size(456, 32);
			this.labResultTitle.TabIndex = 7;
			// 
			// btnResultNext
			// 
			this.btnResultNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnResultNext.Location = new System.Drawing.Point(520, 312);
			this.btnResultNext.Name = "btnResultNext";
			this.btnResultNext.Size = new System.Drawing.Size(96, 24);
			this.btnResultNext.TabIndex = 31;
			this.btnResultNext.Text = "Run Product >>";
			this.btnResultNext.Click += new System.EventHandler(this.btnResultNext_Click);
			// 
			// rtbResultMsg
			// 
			this.rtbResultMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbResultMsg.Cursor = System.Windows.Forms.Cursors.Default;
			this.rtbResultMsg.Location = new System.Drawing.Point(16, 72);
			this.rtbResultMsg.Name = "rtbResultMsg";
			this.rtbResultMsg.ReadOnly = true;
			this.rtbResultMsg.Size = new System.Drawing.Size(600, 80);
			this.rtbResultMsg.TabIndex = 30;
			this.rtbResultMsg.TabStop = false;
			this.rtbResultMsg.Text = "";
			// 
			// btnResultPrev
			// 
			this.btnResultPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
			this.btnResultPrev.Location = new System.Drawing.Point(16, 312);
			this.btnResultPrev.Name = "btnResultPrev";
			this.btnResultPrev.Size = new System.Drawing.Size(96, 24);
			this.btnResultPrev.TabIndex = 29;
			this.btnResultPrev.Text = "<< Back";
			this.btnResultPrev.Click += new System.EventHandler(this.btnResultPrev_Click);
			// 
			// PrintDocEmailActivationInfo
			// 
			this.PrintDocEmailActivationInfo.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocEmailActivationInfo_PrintPage);
			// 
			// FrmMain
			// 
			this.ClientSize = new System.Drawing.Size(634, 374);
			this.Controls.Add(this.tcMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FrmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Product Activation";
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.Closing += new CancelEventHandler(this.FrmMain_Closing);
			this.tcMain.ResumeLayout(false);
			this.tpWelcome.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tpRequestActivation.ResumeLayout(false);
			this.tpRequestActivation.PerformLayout();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.tpActivationMethod.ResumeLayout(false);
			this.tpActivationMethod.PerformLayout();
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.gbMethod.ResumeLayout(false);
			this.tpOnlineActivation.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			this.tpEmailActivation.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			this.tpEnterActivationKey.ResumeLayout(false);
			this.tpEnterActivationKey.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.tpResult.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
