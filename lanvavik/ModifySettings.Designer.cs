namespace lanvavik
{
    partial class ModifySettings
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifySettings));
            this.Texture = new System.Windows.Forms.PictureBox();
            this.MenuIm = new System.Windows.Forms.ImageList(this.components);
            this.Header = new lanvavik.MyLabel();
            this.General = new lanvavik.MyPanel();
            this.DifPanel = new lanvavik.MyPanel();
            this.panel4 = new lanvavik.MyPanel();
            this.DifLevel = new lanvavik.MyLabel();
            this.Beginner = new lanvavik.MyRadioButton();
            this.Intermidiate = new lanvavik.MyRadioButton();
            this.Advanced = new lanvavik.MyRadioButton();
            this.TrLngPanel = new lanvavik.MyPanel();
            this.panel3 = new lanvavik.MyPanel();
            this.myLabel1 = new lanvavik.MyLabel();
            this.Length5 = new lanvavik.MyRadioButton();
            this.Length10 = new lanvavik.MyRadioButton();
            this.Length15 = new lanvavik.MyRadioButton();
            this.Unlimited = new lanvavik.MyRadioButton();
            this.myPanel2 = new lanvavik.MyPanel();
            this.myPanel1 = new lanvavik.MyPanel();
            this.myLabel6 = new lanvavik.MyLabel();
            this.ATime30S = new lanvavik.MyRadioButton();
            this.ATime1 = new lanvavik.MyRadioButton();
            this.ATime2 = new lanvavik.MyRadioButton();
            this.ATime5 = new lanvavik.MyRadioButton();
            this.AutoStartRecord = new lanvavik.MyCheckBox();
            this.AutoSave = new lanvavik.MyCheckBox();
            this.ShowPacer = new lanvavik.MyCheckBox();
            this.HRTFiltr = new lanvavik.MyCheckBox();
            this.nmBBTrainingAudio = new lanvavik.MyLabel();
            this.rbBBNoAudio = new lanvavik.MyRadioButton();
            this.rbBB5minAudio = new lanvavik.MyRadioButton();
            this.rbBB10minAudio = new lanvavik.MyRadioButton();
            this.cbAutoExport = new lanvavik.MyCheckBox();
            this.PacerPanel4 = new lanvavik.MyPanel();
            this.UsePacerSound = new lanvavik.MyCheckBox();
            this.PacerSoundCB = new lanvavik.MyComboBox();
            this.lbPacerSoundFile = new lanvavik.MyLabel();
            this.cbPacerSoundFile = new lanvavik.MyComboBox();
            this.AddPacerSoundFile = new lanvavik.BitmapButton();
            this.myLabel8 = new lanvavik.MyLabel();
            this.cbMIDIDevices = new lanvavik.MyComboBox();
            this.Training1 = new lanvavik.MyPanel();
            this.UseScoreSound = new lanvavik.MyCheckBox();
            this.myLabel2 = new lanvavik.MyLabel();
            this.LowSoundCB = new lanvavik.MyComboBox();
            this.AddLow = new lanvavik.BitmapButton();
            this.LoopLow = new lanvavik.MyCheckBox();
            this.myLabel3 = new lanvavik.MyLabel();
            this.MediumSoundCB = new lanvavik.MyComboBox();
            this.AddMed = new lanvavik.BitmapButton();
            this.LoopMed = new lanvavik.MyCheckBox();
            this.myLabel5 = new lanvavik.MyLabel();
            this.HighSoundCB = new lanvavik.MyComboBox();
            this.AddHigh = new lanvavik.BitmapButton();
            this.LoopHigh = new lanvavik.MyCheckBox();
            this.myLabel4 = new lanvavik.MyLabel();
            this.SuperbSoundCB = new lanvavik.MyComboBox();
            this.AddSuperb = new lanvavik.BitmapButton();
            this.LoopSuperb = new lanvavik.MyCheckBox();
            this.Training2 = new lanvavik.MyPanel();
            this.UseBkSound = new lanvavik.MyCheckBox();
            this.BkSoundCB = new lanvavik.MyComboBox();
            this.AddBkSound = new lanvavik.BitmapButton();
            this.StartBKScore = new lanvavik.MyCheckBox();
            this.StartBKScoreNm = new lanvavik.MyLabel();
            this.BKScore = new System.Windows.Forms.TextBox();
            this.Continue = new lanvavik.MyCheckBox();
            this.ScoreAvr_AT = new lanvavik.MyLabel();
            this.ScoreAvr_AT_CB = new lanvavik.MyComboBox();
            this.Training4 = new lanvavik.MyPanel();
            this.UseFBImage = new lanvavik.MyCheckBox();
            this.FBImageCB = new lanvavik.MyComboBox();
            this.AddFBImage = new lanvavik.BitmapButton();
            this.StartFBImageScore = new lanvavik.MyCheckBox();
            this.StartFBImageScoreNm = new lanvavik.MyLabel();
            this.FBIScore = new System.Windows.Forms.TextBox();
            this.ScoreAvr_FB = new lanvavik.MyLabel();
            this.ScoreAvr_FB_CB = new lanvavik.MyComboBox();
            this.Subliminal = new lanvavik.MyPanel();
            this.UseSLImage = new lanvavik.MyCheckBox();
            this.SLImageCB = new lanvavik.MyComboBox();
            this.AddSLImage = new lanvavik.BitmapButton();
            this.StartSLImageScore = new lanvavik.MyCheckBox();
            this.StartSLImageScoreNm = new lanvavik.MyLabel();
            this.SLIScore = new System.Windows.Forms.TextBox();
            this.ScoreAvr_SL = new lanvavik.MyLabel();
            this.ScoreAvr_SL_CB = new lanvavik.MyComboBox();
            this.myLabel7 = new lanvavik.MyLabel();
            this.SLBkImageCB = new lanvavik.MyComboBox();
            this.AddSLBackImage = new lanvavik.BitmapButton();
            this.Random = new lanvavik.MyCheckBox();
            this.UseSLText = new lanvavik.MyCheckBox();
            this.SLTextTB = new System.Windows.Forms.TextBox();
            this.UsePersonalSLText = new lanvavik.MyCheckBox();
            this.PersonalSLTextTB = new System.Windows.Forms.TextBox();
            this.SLDuration = new lanvavik.MyLabel();
            this.Duration = new System.Windows.Forms.TextBox();
            this.SLFreq = new lanvavik.MyLabel();
            this.Freq = new System.Windows.Forms.TextBox();
            this.SlDelay = new lanvavik.MyLabel();
            this.Delay = new System.Windows.Forms.TextBox();
            this.OpacityNm = new lanvavik.MyLabel();
            this.tbOpacity = new System.Windows.Forms.TextBox();
            this.ColorNm = new lanvavik.MyLabel();
            this.Color = new System.Windows.Forms.Button();
            this.PacerPanel1 = new lanvavik.MyPanel();
            this.AlternativePacer = new lanvavik.MyLabel();
            this.cbStandardPacer = new lanvavik.MyCheckBox();
            this.myLabel9 = new lanvavik.MyLabel();
            this.InhaleText = new System.Windows.Forms.TextBox();
            this.InhalePauseText = new System.Windows.Forms.TextBox();
            this.ExhaleText = new System.Windows.Forms.TextBox();
            this.ExhalePauseText = new System.Windows.Forms.TextBox();
            this.PacerPanel2 = new lanvavik.MyPanel();
            this.chbTextPacer = new lanvavik.MyCheckBox();
            this.lbText = new lanvavik.MyLabel();
            this.tbMovingText = new System.Windows.Forms.TextBox();
            this.lbTextExhale = new lanvavik.MyLabel();
            this.tbMovingTextExhale = new System.Windows.Forms.TextBox();
            this.chbTextInBall = new lanvavik.MyCheckBox();
            this.chbFontChangeColor = new lanvavik.MyCheckBox();
            this.MovingFontSize = new lanvavik.MyLabel();
            this.MovingFontSizeVal = new System.Windows.Forms.TextBox();
            this.MovingColor = new lanvavik.MyLabel();
            this.MovingColorVal = new System.Windows.Forms.Button();
            this.MovingDirectionNm = new lanvavik.MyLabel();
            this.MovingDirecton = new lanvavik.MyCheckBox();
            this.Horizontal = new lanvavik.MyCheckBox();
            this.lbBackgroundImage = new lanvavik.MyLabel();
            this.cbBackgroundImage = new lanvavik.MyComboBox();
            this.AddBackgroundImage = new lanvavik.BitmapButton();
            this.PacerPanel3 = new lanvavik.MyPanel();
            this.chbExpandingText = new lanvavik.MyCheckBox();
            this.lbMaximizeSize = new lanvavik.MyLabel();
            this.tbExpandingTextMaximizeSize = new System.Windows.Forms.TextBox();
            this.lbMinimizeSize = new lanvavik.MyLabel();
            this.tbExpandingTextMinimizeSize = new System.Windows.Forms.TextBox();
            this.chbExpandingTextRandom = new lanvavik.MyCheckBox();
            this.ExpandingColor = new lanvavik.MyLabel();
            this.ExpandingColorVal = new System.Windows.Forms.Button();
            this.ExpandingTextVal = new System.Windows.Forms.TextBox();
            this.PacerPanel5 = new lanvavik.MyPanel();
            this.chbFadingTextImage = new lanvavik.MyCheckBox();
            this.chbFadingImage = new lanvavik.MyCheckBox();
            this.cbFadingImageFile = new lanvavik.MyComboBox();
            this.AddFadingImage = new lanvavik.BitmapButton();
            this.lbMinimalOpacity = new lanvavik.MyLabel();
            this.tbFadingMinimalOpacity = new System.Windows.Forms.TextBox();
            this.lbMaximalOpacity = new lanvavik.MyLabel();
            this.tbFadingMaximalOpacity = new System.Windows.Forms.TextBox();
            this.chbFadingTextRandom = new lanvavik.MyCheckBox();
            this.tbFadingText = new lanvavik.MyLabel();
            this.tbFadingTextVal = new System.Windows.Forms.TextBox();
            this.FadingFontSize = new lanvavik.MyLabel();
            this.FadingFontSizeVal = new System.Windows.Forms.TextBox();
            this.FadingColor = new lanvavik.MyLabel();
            this.FadingColorVal = new System.Windows.Forms.Button();
            this.SchedulePanel = new lanvavik.MyPanel();
            this.EnableSchedule = new lanvavik.MyCheckBox();
            this.StartTime = new lanvavik.MyDateTimePicker();
            this.RepeatAction = new lanvavik.MyCheckBox();
            this.RepeatInterval = new lanvavik.MyComboBox();
            this.ScheduleBkImage = new lanvavik.MyLabel();
            this.ScheduleBk = new lanvavik.MyComboBox();
            this.AddScheduleBkImage = new lanvavik.BitmapButton();
            this.lbMessage = new lanvavik.MyLabel();
            this.Message = new System.Windows.Forms.TextBox();
            this.lbMessageColor = new lanvavik.MyLabel();
            this.ScheduleTextColor = new System.Windows.Forms.Button();
            this.lbMessageFontSize = new lanvavik.MyLabel();
            this.MessageFontSize = new System.Windows.Forms.TextBox();
            this.lbMessageDuration = new lanvavik.MyLabel();
            this.MessageDuration = new System.Windows.Forms.TextBox();
            this.lbMessagePosition = new lanvavik.MyLabel();
            this.lbHorizontal = new lanvavik.MyLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.MessagePositionLeft = new System.Windows.Forms.RadioButton();
            this.MessagePositionHCenter = new System.Windows.Forms.RadioButton();
            this.MessagePositionRight = new System.Windows.Forms.RadioButton();
            this.lbVertical = new lanvavik.MyLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.MessagePositionTop = new System.Windows.Forms.RadioButton();
            this.MessagePositionVCenter = new System.Windows.Forms.RadioButton();
            this.MessagePositionBottom = new System.Windows.Forms.RadioButton();
            this.Preview = new lanvavik.BitmapButton();
            this.General.SuspendLayout();
            this.DifPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.TrLngPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.myPanel2.SuspendLayout();
            this.myPanel1.SuspendLayout();
            this.PacerPanel4.SuspendLayout();
            this.Training1.SuspendLayout();
            this.Training2.SuspendLayout();
            this.Training4.SuspendLayout();
            this.Subliminal.SuspendLayout();
            this.PacerPanel1.SuspendLayout();
            this.PacerPanel2.SuspendLayout();
            this.PacerPanel3.SuspendLayout();
            this.PacerPanel5.SuspendLayout();
            this.SchedulePanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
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
            this.Header.Font = global::lanvavik.FontManager.CreateFont("Verdana", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Header.ForeColor = System.Drawing.Color.White;
            this.Header.Location = new System.Drawing.Point(12, 8);
            this.Header.Name = "Header";
            this.Header.Size = new System.Drawing.Size(724, 46);
            this.Header.TabIndex = 0;
            this.Header.Text = "Client Settings";
            this.Header.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // General
            // 
            this.General.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(202)))), ((int)(((byte)(214)))));
            this.General.Controls.Add(this.DifPanel);
            this.General.Controls.Add(this.TrLngPanel);
            this.General.Controls.Add(this.myPanel2);
            this.General.Controls.Add(this.AutoStartRecord);
            this.General.Controls.Add(this.AutoSave);
            this.General.Controls.Add(this.ShowPacer);
            this.General.Controls.Add(this.HRTFiltr);
            this.General.Controls.Add(this.nmBBTrainingAudio);
            this.General.Controls.Add(this.rbBBNoAudio);
            this.General.Controls.Add(this.rbBB5minAudio);
            this.General.Controls.Add(this.rbBB10minAudio);
            this.General.Controls.Add(this.cbAutoExport);
            this.General.Group = false;
            this.General.Header = false;
            this.General.Location = new System.Drawing.Point(12, 60);
            this.General.Name = "General";
            this.General.Size = new System.Drawing.Size(724, 318);
            this.General.TabIndex = 3;
            // 
            // DifPanel
            // 
            this.DifPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.DifPanel.Controls.Add(this.panel4);
            this.DifPanel.Controls.Add(this.Beginner);
            this.DifPanel.Controls.Add(this.Intermidiate);
            this.DifPanel.Controls.Add(this.Advanced);
            this.DifPanel.Group = true;
            this.DifPanel.Header = false;
            this.DifPanel.Location = new System.Drawing.Point(4, 4);
            this.DifPanel.Name = "DifPanel";
            this.DifPanel.Size = new System.Drawing.Size(236, 176);
            this.DifPanel.TabIndex = 0;
            this.DifPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DifPanel_Paint);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(157)))), ((int)(((byte)(177)))));
            this.panel4.Controls.Add(this.DifLevel);
            this.panel4.Group = false;
            this.panel4.Header = true;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(236, 34);
            this.panel4.TabIndex = 0;
            // 
            // DifLevel
            // 
            this.DifLevel.BackColor = System.Drawing.Color.Transparent;
            this.DifLevel.DefaultPaint = false;
            this.DifLevel.Fill_Color = System.Drawing.Color.LightGray;
            this.DifLevel.FillClientRectangle = false;
            this.DifLevel.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.DifLevel.ForeColor = System.Drawing.Color.White;
            this.DifLevel.Location = new System.Drawing.Point(8, 0);
            this.DifLevel.Name = "DifLevel";
            this.DifLevel.Size = new System.Drawing.Size(226, 34);
            this.DifLevel.TabIndex = 0;
            this.DifLevel.Text = "Difficulty Level";
            this.DifLevel.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.DifLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Beginner
            // 
            this.Beginner.BackColor = System.Drawing.Color.Transparent;
            this.Beginner.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Beginner.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Beginner.Location = new System.Drawing.Point(16, 44);
            this.Beginner.Name = "Beginner";
            this.Beginner.Size = new System.Drawing.Size(214, 24);
            this.Beginner.TabIndex = 1;
            this.Beginner.Text = "Beginner";
            this.Beginner.CheckedChanged += new System.EventHandler(this.Beginner_CheckedChanged);
            // 
            // Intermidiate
            // 
            this.Intermidiate.BackColor = System.Drawing.Color.Transparent;
            this.Intermidiate.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Intermidiate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Intermidiate.Location = new System.Drawing.Point(16, 78);
            this.Intermidiate.Name = "Intermidiate";
            this.Intermidiate.Size = new System.Drawing.Size(214, 24);
            this.Intermidiate.TabIndex = 2;
            this.Intermidiate.Text = "Intermediate";
            this.Intermidiate.CheckedChanged += new System.EventHandler(this.Intermidiate_CheckedChanged);
            // 
            // Advanced
            // 
            this.Advanced.BackColor = System.Drawing.Color.Transparent;
            this.Advanced.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Advanced.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Advanced.Location = new System.Drawing.Point(16, 112);
            this.Advanced.Name = "Advanced";
            this.Advanced.Size = new System.Drawing.Size(214, 24);
            this.Advanced.TabIndex = 3;
            this.Advanced.Text = "Advanced";
            this.Advanced.CheckedChanged += new System.EventHandler(this.Advanced_CheckedChanged);
            // 
            // TrLngPanel
            // 
            this.TrLngPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.TrLngPanel.Controls.Add(this.panel3);
            this.TrLngPanel.Controls.Add(this.Length5);
            this.TrLngPanel.Controls.Add(this.Length10);
            this.TrLngPanel.Controls.Add(this.Length15);
            this.TrLngPanel.Controls.Add(this.Unlimited);
            this.TrLngPanel.Group = true;
            this.TrLngPanel.Header = false;
            this.TrLngPanel.Location = new System.Drawing.Point(244, 4);
            this.TrLngPanel.Name = "TrLngPanel";
            this.TrLngPanel.Size = new System.Drawing.Size(236, 176);
            this.TrLngPanel.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(157)))), ((int)(((byte)(177)))));
            this.panel3.Controls.Add(this.myLabel1);
            this.panel3.Group = false;
            this.panel3.Header = true;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(236, 34);
            this.panel3.TabIndex = 0;
            // 
            // myLabel1
            // 
            this.myLabel1.BackColor = System.Drawing.Color.Transparent;
            this.myLabel1.DefaultPaint = false;
            this.myLabel1.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel1.FillClientRectangle = false;
            this.myLabel1.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.myLabel1.ForeColor = System.Drawing.Color.White;
            this.myLabel1.Location = new System.Drawing.Point(8, 0);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(226, 34);
            this.myLabel1.TabIndex = 0;
            this.myLabel1.Text = "Training Length";
            this.myLabel1.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Length5
            // 
            this.Length5.BackColor = System.Drawing.Color.Transparent;
            this.Length5.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Length5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Length5.Location = new System.Drawing.Point(16, 44);
            this.Length5.Name = "Length5";
            this.Length5.Size = new System.Drawing.Size(214, 24);
            this.Length5.TabIndex = 1;
            this.Length5.Text = "5 min";
            this.Length5.CheckedChanged += new System.EventHandler(this.Length5_CheckedChanged);
            // 
            // Length10
            // 
            this.Length10.BackColor = System.Drawing.Color.Transparent;
            this.Length10.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Length10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Length10.Location = new System.Drawing.Point(16, 78);
            this.Length10.Name = "Length10";
            this.Length10.Size = new System.Drawing.Size(214, 24);
            this.Length10.TabIndex = 2;
            this.Length10.Text = "10 min";
            this.Length10.CheckedChanged += new System.EventHandler(this.Length10_CheckedChanged);
            // 
            // Length15
            // 
            this.Length15.BackColor = System.Drawing.Color.Transparent;
            this.Length15.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Length15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Length15.Location = new System.Drawing.Point(16, 112);
            this.Length15.Name = "Length15";
            this.Length15.Size = new System.Drawing.Size(214, 24);
            this.Length15.TabIndex = 3;
            this.Length15.Text = "15 min";
            this.Length15.CheckedChanged += new System.EventHandler(this.Length15_CheckedChanged);
            // 
            // Unlimited
            // 
            this.Unlimited.BackColor = System.Drawing.Color.Transparent;
            this.Unlimited.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Unlimited.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Unlimited.Location = new System.Drawing.Point(16, 146);
            this.Unlimited.Name = "Unlimited";
            this.Unlimited.Size = new System.Drawing.Size(214, 24);
            this.Unlimited.TabIndex = 4;
            this.Unlimited.Text = "Unlimited";
            this.Unlimited.CheckedChanged += new System.EventHandler(this.Unlimited_CheckedChanged);
            // 
            // myPanel2
            // 
            this.myPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.myPanel2.Controls.Add(this.myPanel1);
            this.myPanel2.Controls.Add(this.ATime30S);
            this.myPanel2.Controls.Add(this.ATime1);
            this.myPanel2.Controls.Add(this.ATime2);
            this.myPanel2.Controls.Add(this.ATime5);
            this.myPanel2.Group = true;
            this.myPanel2.Header = false;
            this.myPanel2.Location = new System.Drawing.Point(484, 4);
            this.myPanel2.Name = "myPanel2";
            this.myPanel2.Size = new System.Drawing.Size(236, 176);
            this.myPanel2.TabIndex = 2;
            // 
            // myPanel1
            // 
            this.myPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(157)))), ((int)(((byte)(177)))));
            this.myPanel1.Controls.Add(this.myLabel6);
            this.myPanel1.Group = false;
            this.myPanel1.Header = true;
            this.myPanel1.Location = new System.Drawing.Point(0, 0);
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Size = new System.Drawing.Size(236, 34);
            this.myPanel1.TabIndex = 0;
            // 
            // myLabel6
            // 
            this.myLabel6.BackColor = System.Drawing.Color.Transparent;
            this.myLabel6.DefaultPaint = false;
            this.myLabel6.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel6.FillClientRectangle = false;
            this.myLabel6.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.myLabel6.ForeColor = System.Drawing.Color.White;
            this.myLabel6.Location = new System.Drawing.Point(8, 0);
            this.myLabel6.Name = "myLabel6";
            this.myLabel6.Size = new System.Drawing.Size(226, 34);
            this.myLabel6.TabIndex = 0;
            this.myLabel6.Text = "Accumulation Time";
            this.myLabel6.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ATime30S
            // 
            this.ATime30S.BackColor = System.Drawing.Color.Transparent;
            this.ATime30S.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ATime30S.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.ATime30S.Location = new System.Drawing.Point(16, 44);
            this.ATime30S.Name = "ATime30S";
            this.ATime30S.Size = new System.Drawing.Size(214, 24);
            this.ATime30S.TabIndex = 1;
            this.ATime30S.Text = "30 sec";
            this.ATime30S.CheckedChanged += new System.EventHandler(this.ATime30S_CheckedChanged);
            // 
            // ATime1
            // 
            this.ATime1.BackColor = System.Drawing.Color.Transparent;
            this.ATime1.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ATime1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.ATime1.Location = new System.Drawing.Point(16, 78);
            this.ATime1.Name = "ATime1";
            this.ATime1.Size = new System.Drawing.Size(214, 24);
            this.ATime1.TabIndex = 2;
            this.ATime1.Text = "1 min";
            this.ATime1.CheckedChanged += new System.EventHandler(this.ATime1_CheckedChanged);
            // 
            // ATime2
            // 
            this.ATime2.BackColor = System.Drawing.Color.Transparent;
            this.ATime2.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ATime2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.ATime2.Location = new System.Drawing.Point(16, 112);
            this.ATime2.Name = "ATime2";
            this.ATime2.Size = new System.Drawing.Size(214, 24);
            this.ATime2.TabIndex = 3;
            this.ATime2.Text = "2 min";
            this.ATime2.CheckedChanged += new System.EventHandler(this.ATime2_CheckedChanged);
            // 
            // ATime5
            // 
            this.ATime5.BackColor = System.Drawing.Color.Transparent;
            this.ATime5.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ATime5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.ATime5.Location = new System.Drawing.Point(16, 146);
            this.ATime5.Name = "ATime5";
            this.ATime5.Size = new System.Drawing.Size(214, 24);
            this.ATime5.TabIndex = 4;
            this.ATime5.Text = "5 min";
            this.ATime5.CheckedChanged += new System.EventHandler(this.ATime5_CheckedChanged);
            // 
            // AutoStartRecord
            // 
            this.AutoStartRecord.BackColor = System.Drawing.Color.Transparent;
            this.AutoStartRecord.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AutoStartRecord.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AutoStartRecord.Location = new System.Drawing.Point(20, 188);
            this.AutoStartRecord.Name = "AutoStartRecord";
            this.AutoStartRecord.Size = new System.Drawing.Size(340, 24);
            this.AutoStartRecord.TabIndex = 3;
            this.AutoStartRecord.Text = "Auto Start Record";
            this.AutoStartRecord.CheckedChanged += new System.EventHandler(this.AutoStartRecord_CheckedChanged);
            // 
            // AutoSave
            // 
            this.AutoSave.BackColor = System.Drawing.Color.Transparent;
            this.AutoSave.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AutoSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AutoSave.Location = new System.Drawing.Point(20, 214);
            this.AutoSave.Name = "AutoSave";
            this.AutoSave.Size = new System.Drawing.Size(340, 24);
            this.AutoSave.TabIndex = 4;
            this.AutoSave.Text = "Auto Save";
            this.AutoSave.CheckedChanged += new System.EventHandler(this.AutoSave_CheckedChanged);
            // 
            // ShowPacer
            // 
            this.ShowPacer.BackColor = System.Drawing.Color.Transparent;
            this.ShowPacer.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ShowPacer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.ShowPacer.Location = new System.Drawing.Point(20, 240);
            this.ShowPacer.Name = "ShowPacer";
            this.ShowPacer.Size = new System.Drawing.Size(340, 24);
            this.ShowPacer.TabIndex = 5;
            this.ShowPacer.Text = "Show Pacer";
            this.ShowPacer.CheckedChanged += new System.EventHandler(this.ShowPacer_CheckedChanged);
            // 
            // HRTFiltr
            // 
            this.HRTFiltr.BackColor = System.Drawing.Color.Transparent;
            this.HRTFiltr.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.HRTFiltr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.HRTFiltr.Location = new System.Drawing.Point(20, 266);
            this.HRTFiltr.Name = "HRTFiltr";
            this.HRTFiltr.Size = new System.Drawing.Size(340, 24);
            this.HRTFiltr.TabIndex = 6;
            this.HRTFiltr.Text = "Use HRT Filter";
            this.HRTFiltr.CheckedChanged += new System.EventHandler(this.HRTFiltr_CheckedChanged);
            // 
            // nmBBTrainingAudio
            // 
            this.nmBBTrainingAudio.BackColor = System.Drawing.Color.Transparent;
            this.nmBBTrainingAudio.DefaultPaint = true;
            this.nmBBTrainingAudio.Fill_Color = System.Drawing.Color.LightGray;
            this.nmBBTrainingAudio.FillClientRectangle = false;
            this.nmBBTrainingAudio.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.nmBBTrainingAudio.ForeColor = System.Drawing.Color.Black;
            this.nmBBTrainingAudio.Location = new System.Drawing.Point(380, 186);
            this.nmBBTrainingAudio.Name = "nmBBTrainingAudio";
            this.nmBBTrainingAudio.Size = new System.Drawing.Size(330, 26);
            this.nmBBTrainingAudio.TabIndex = 7;
            this.nmBBTrainingAudio.Text = "Training Audio";
            this.nmBBTrainingAudio.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.nmBBTrainingAudio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbBBNoAudio
            // 
            this.rbBBNoAudio.BackColor = System.Drawing.Color.Transparent;
            this.rbBBNoAudio.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbBBNoAudio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.rbBBNoAudio.Location = new System.Drawing.Point(396, 212);
            this.rbBBNoAudio.Name = "rbBBNoAudio";
            this.rbBBNoAudio.Size = new System.Drawing.Size(310, 24);
            this.rbBBNoAudio.TabIndex = 8;
            this.rbBBNoAudio.Text = "No Audio";
            // 
            // rbBB5minAudio
            // 
            this.rbBB5minAudio.BackColor = System.Drawing.Color.Transparent;
            this.rbBB5minAudio.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbBB5minAudio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.rbBB5minAudio.Location = new System.Drawing.Point(396, 238);
            this.rbBB5minAudio.Name = "rbBB5minAudio";
            this.rbBB5minAudio.Size = new System.Drawing.Size(310, 24);
            this.rbBB5minAudio.TabIndex = 9;
            this.rbBB5minAudio.Text = "5 min Audio";
            // 
            // rbBB10minAudio
            // 
            this.rbBB10minAudio.BackColor = System.Drawing.Color.Transparent;
            this.rbBB10minAudio.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbBB10minAudio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.rbBB10minAudio.Location = new System.Drawing.Point(396, 264);
            this.rbBB10minAudio.Name = "rbBB10minAudio";
            this.rbBB10minAudio.Size = new System.Drawing.Size(310, 24);
            this.rbBB10minAudio.TabIndex = 10;
            this.rbBB10minAudio.Text = "10 min Audio";
            // 
            // cbAutoExport
            // 
            this.cbAutoExport.BackColor = System.Drawing.Color.Transparent;
            this.cbAutoExport.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbAutoExport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.cbAutoExport.Location = new System.Drawing.Point(380, 290);
            this.cbAutoExport.Name = "cbAutoExport";
            this.cbAutoExport.Size = new System.Drawing.Size(330, 24);
            this.cbAutoExport.TabIndex = 11;
            this.cbAutoExport.Text = "Auto Export";
            // 
            // PacerPanel4
            // 
            this.PacerPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.PacerPanel4.Controls.Add(this.UsePacerSound);
            this.PacerPanel4.Controls.Add(this.PacerSoundCB);
            this.PacerPanel4.Controls.Add(this.lbPacerSoundFile);
            this.PacerPanel4.Controls.Add(this.cbPacerSoundFile);
            this.PacerPanel4.Controls.Add(this.AddPacerSoundFile);
            this.PacerPanel4.Controls.Add(this.myLabel8);
            this.PacerPanel4.Controls.Add(this.cbMIDIDevices);
            this.PacerPanel4.Group = true;
            this.PacerPanel4.Header = false;
            this.PacerPanel4.Location = new System.Drawing.Point(12, 384);
            this.PacerPanel4.Name = "PacerPanel4";
            this.PacerPanel4.Size = new System.Drawing.Size(724, 124);
            this.PacerPanel4.TabIndex = 4;
            // 
            // UsePacerSound
            // 
            this.UsePacerSound.BackColor = System.Drawing.Color.Transparent;
            this.UsePacerSound.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.UsePacerSound.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.UsePacerSound.Location = new System.Drawing.Point(16, 10);
            this.UsePacerSound.Name = "UsePacerSound";
            this.UsePacerSound.Size = new System.Drawing.Size(330, 24);
            this.UsePacerSound.TabIndex = 0;
            this.UsePacerSound.Text = "Use Pacer Sound";
            this.UsePacerSound.CheckedChanged += new System.EventHandler(this.UsePacerSound_CheckedChanged);
            // 
            // PacerSoundCB
            // 
            this.PacerSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.PacerSoundCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PacerSoundCB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.PacerSoundCB.Location = new System.Drawing.Point(360, 8);
            this.PacerSoundCB.Name = "PacerSoundCB";
            this.PacerSoundCB.Size = new System.Drawing.Size(350, 26);
            this.PacerSoundCB.TabIndex = 1;
            this.PacerSoundCB.SelectedIndexChanged += new System.EventHandler(this.PacerSoundCB_SelectedIndexChanged);
            // 
            // lbPacerSoundFile
            // 
            this.lbPacerSoundFile.BackColor = System.Drawing.Color.Transparent;
            this.lbPacerSoundFile.DefaultPaint = true;
            this.lbPacerSoundFile.Fill_Color = System.Drawing.Color.LightGray;
            this.lbPacerSoundFile.FillClientRectangle = false;
            this.lbPacerSoundFile.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbPacerSoundFile.ForeColor = System.Drawing.Color.Black;
            this.lbPacerSoundFile.Location = new System.Drawing.Point(16, 48);
            this.lbPacerSoundFile.Name = "lbPacerSoundFile";
            this.lbPacerSoundFile.Size = new System.Drawing.Size(330, 26);
            this.lbPacerSoundFile.TabIndex = 2;
            this.lbPacerSoundFile.Text = "Pacer Sound File:";
            this.lbPacerSoundFile.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbPacerSoundFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbPacerSoundFile
            // 
            this.cbPacerSoundFile.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbPacerSoundFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPacerSoundFile.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbPacerSoundFile.Location = new System.Drawing.Point(360, 46);
            this.cbPacerSoundFile.Name = "cbPacerSoundFile";
            this.cbPacerSoundFile.Size = new System.Drawing.Size(270, 26);
            this.cbPacerSoundFile.TabIndex = 3;
            this.cbPacerSoundFile.SelectedIndexChanged += new System.EventHandler(this.cbPacerSoundFile_SelectedIndexChanged);
            // 
            // AddPacerSoundFile
            // 
            this.AddPacerSoundFile.AutoHorizontalResize = true;
            this.AddPacerSoundFile.BackColor = System.Drawing.Color.Transparent;
            this.AddPacerSoundFile.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddPacerSoundFile.BitMapImages")));
            this.AddPacerSoundFile.ButtonID = -1;
            this.AddPacerSoundFile.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddPacerSoundFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddPacerSoundFile.Location = new System.Drawing.Point(638, 46);
            this.AddPacerSoundFile.Name = "AddPacerSoundFile";
            this.AddPacerSoundFile.Size = new System.Drawing.Size(72, 26);
            this.AddPacerSoundFile.TabIndex = 4;
            this.AddPacerSoundFile.Text = "Add";
            this.AddPacerSoundFile.TextAlignmentCentered = true;
            this.AddPacerSoundFile.TextBorderColor = System.Drawing.Color.Black;
            this.AddPacerSoundFile.TextBorderWidth = 0;
            this.AddPacerSoundFile.TextShift = 20;
            this.AddPacerSoundFile.UseVisualStyleBackColor = false;
            this.AddPacerSoundFile.Click += new System.EventHandler(this.AddPacerSoundFile_Click);
            // 
            // myLabel8
            // 
            this.myLabel8.BackColor = System.Drawing.Color.Transparent;
            this.myLabel8.DefaultPaint = true;
            this.myLabel8.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel8.FillClientRectangle = false;
            this.myLabel8.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.myLabel8.ForeColor = System.Drawing.Color.Black;
            this.myLabel8.Location = new System.Drawing.Point(16, 86);
            this.myLabel8.Name = "myLabel8";
            this.myLabel8.Size = new System.Drawing.Size(330, 26);
            this.myLabel8.TabIndex = 5;
            this.myLabel8.Text = "MIDI Device:";
            this.myLabel8.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbMIDIDevices
            // 
            this.cbMIDIDevices.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbMIDIDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMIDIDevices.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbMIDIDevices.Location = new System.Drawing.Point(360, 84);
            this.cbMIDIDevices.Name = "cbMIDIDevices";
            this.cbMIDIDevices.Size = new System.Drawing.Size(350, 26);
            this.cbMIDIDevices.TabIndex = 6;
            this.cbMIDIDevices.SelectedIndexChanged += new System.EventHandler(this.cbMIDIDevices_SelectedIndexChanged);
            // 
            // Training1
            // 
            this.Training1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.Training1.Controls.Add(this.UseScoreSound);
            this.Training1.Controls.Add(this.myLabel2);
            this.Training1.Controls.Add(this.LowSoundCB);
            this.Training1.Controls.Add(this.AddLow);
            this.Training1.Controls.Add(this.LoopLow);
            this.Training1.Controls.Add(this.myLabel3);
            this.Training1.Controls.Add(this.MediumSoundCB);
            this.Training1.Controls.Add(this.AddMed);
            this.Training1.Controls.Add(this.LoopMed);
            this.Training1.Controls.Add(this.myLabel5);
            this.Training1.Controls.Add(this.HighSoundCB);
            this.Training1.Controls.Add(this.AddHigh);
            this.Training1.Controls.Add(this.LoopHigh);
            this.Training1.Controls.Add(this.myLabel4);
            this.Training1.Controls.Add(this.SuperbSoundCB);
            this.Training1.Controls.Add(this.AddSuperb);
            this.Training1.Controls.Add(this.LoopSuperb);
            this.Training1.Group = true;
            this.Training1.Header = false;
            this.Training1.Location = new System.Drawing.Point(12, 60);
            this.Training1.Name = "Training1";
            this.Training1.Size = new System.Drawing.Size(724, 180);
            this.Training1.TabIndex = 5;
            // 
            // UseScoreSound
            // 
            this.UseScoreSound.BackColor = System.Drawing.Color.Transparent;
            this.UseScoreSound.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.UseScoreSound.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.UseScoreSound.Location = new System.Drawing.Point(16, 8);
            this.UseScoreSound.Name = "UseScoreSound";
            this.UseScoreSound.Size = new System.Drawing.Size(400, 24);
            this.UseScoreSound.TabIndex = 0;
            this.UseScoreSound.Text = "Use Score Sound";
            this.UseScoreSound.CheckedChanged += new System.EventHandler(this.UseScoreSound_CheckedChanged);
            // 
            // myLabel2
            // 
            this.myLabel2.BackColor = System.Drawing.Color.Transparent;
            this.myLabel2.DefaultPaint = true;
            this.myLabel2.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel2.FillClientRectangle = false;
            this.myLabel2.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(16, 40);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(110, 26);
            this.myLabel2.TabIndex = 1;
            this.myLabel2.Text = "Low:";
            this.myLabel2.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LowSoundCB
            // 
            this.LowSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.LowSoundCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LowSoundCB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LowSoundCB.Location = new System.Drawing.Point(130, 40);
            this.LowSoundCB.Name = "LowSoundCB";
            this.LowSoundCB.Size = new System.Drawing.Size(330, 26);
            this.LowSoundCB.TabIndex = 2;
            this.LowSoundCB.SelectedIndexChanged += new System.EventHandler(this.LowSoundCB_SelectedIndexChanged);
            // 
            // AddLow
            // 
            this.AddLow.AutoHorizontalResize = true;
            this.AddLow.BackColor = System.Drawing.Color.Transparent;
            this.AddLow.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddLow.BitMapImages")));
            this.AddLow.ButtonID = -1;
            this.AddLow.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddLow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddLow.Location = new System.Drawing.Point(470, 40);
            this.AddLow.Name = "AddLow";
            this.AddLow.Size = new System.Drawing.Size(72, 26);
            this.AddLow.TabIndex = 3;
            this.AddLow.Text = "Add";
            this.AddLow.TextAlignmentCentered = true;
            this.AddLow.TextBorderColor = System.Drawing.Color.Black;
            this.AddLow.TextBorderWidth = 0;
            this.AddLow.TextShift = 20;
            this.AddLow.UseVisualStyleBackColor = false;
            this.AddLow.Click += new System.EventHandler(this.AddLow_Click);
            // 
            // LoopLow
            // 
            this.LoopLow.BackColor = System.Drawing.Color.Transparent;
            this.LoopLow.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LoopLow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.LoopLow.Location = new System.Drawing.Point(556, 41);
            this.LoopLow.Name = "LoopLow";
            this.LoopLow.Size = new System.Drawing.Size(160, 24);
            this.LoopLow.TabIndex = 4;
            this.LoopLow.Text = "Loop";
            this.LoopLow.CheckedChanged += new System.EventHandler(this.LoopLow_CheckedChanged);
            // 
            // myLabel3
            // 
            this.myLabel3.BackColor = System.Drawing.Color.Transparent;
            this.myLabel3.DefaultPaint = true;
            this.myLabel3.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel3.FillClientRectangle = false;
            this.myLabel3.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.myLabel3.ForeColor = System.Drawing.Color.Black;
            this.myLabel3.Location = new System.Drawing.Point(16, 74);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(110, 26);
            this.myLabel3.TabIndex = 5;
            this.myLabel3.Text = "Medium:";
            this.myLabel3.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MediumSoundCB
            // 
            this.MediumSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.MediumSoundCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MediumSoundCB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MediumSoundCB.Location = new System.Drawing.Point(130, 74);
            this.MediumSoundCB.Name = "MediumSoundCB";
            this.MediumSoundCB.Size = new System.Drawing.Size(330, 26);
            this.MediumSoundCB.TabIndex = 6;
            this.MediumSoundCB.SelectedIndexChanged += new System.EventHandler(this.MediumSoundCB_SelectedIndexChanged);
            // 
            // AddMed
            // 
            this.AddMed.AutoHorizontalResize = true;
            this.AddMed.BackColor = System.Drawing.Color.Transparent;
            this.AddMed.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddMed.BitMapImages")));
            this.AddMed.ButtonID = -1;
            this.AddMed.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddMed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddMed.Location = new System.Drawing.Point(470, 74);
            this.AddMed.Name = "AddMed";
            this.AddMed.Size = new System.Drawing.Size(72, 26);
            this.AddMed.TabIndex = 7;
            this.AddMed.Text = "Add";
            this.AddMed.TextAlignmentCentered = true;
            this.AddMed.TextBorderColor = System.Drawing.Color.Black;
            this.AddMed.TextBorderWidth = 0;
            this.AddMed.TextShift = 20;
            this.AddMed.UseVisualStyleBackColor = false;
            this.AddMed.Click += new System.EventHandler(this.AddMed_Click);
            // 
            // LoopMed
            // 
            this.LoopMed.BackColor = System.Drawing.Color.Transparent;
            this.LoopMed.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LoopMed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.LoopMed.Location = new System.Drawing.Point(556, 75);
            this.LoopMed.Name = "LoopMed";
            this.LoopMed.Size = new System.Drawing.Size(160, 24);
            this.LoopMed.TabIndex = 8;
            this.LoopMed.Text = "Loop";
            this.LoopMed.CheckedChanged += new System.EventHandler(this.LoopMed_CheckedChanged);
            // 
            // myLabel5
            // 
            this.myLabel5.BackColor = System.Drawing.Color.Transparent;
            this.myLabel5.DefaultPaint = true;
            this.myLabel5.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel5.FillClientRectangle = false;
            this.myLabel5.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.myLabel5.ForeColor = System.Drawing.Color.Black;
            this.myLabel5.Location = new System.Drawing.Point(16, 108);
            this.myLabel5.Name = "myLabel5";
            this.myLabel5.Size = new System.Drawing.Size(110, 26);
            this.myLabel5.TabIndex = 9;
            this.myLabel5.Text = "High:";
            this.myLabel5.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HighSoundCB
            // 
            this.HighSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.HighSoundCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HighSoundCB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.HighSoundCB.Location = new System.Drawing.Point(130, 108);
            this.HighSoundCB.Name = "HighSoundCB";
            this.HighSoundCB.Size = new System.Drawing.Size(330, 26);
            this.HighSoundCB.TabIndex = 10;
            this.HighSoundCB.SelectedIndexChanged += new System.EventHandler(this.HighSoundCB_SelectedIndexChanged);
            // 
            // AddHigh
            // 
            this.AddHigh.AutoHorizontalResize = true;
            this.AddHigh.BackColor = System.Drawing.Color.Transparent;
            this.AddHigh.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddHigh.BitMapImages")));
            this.AddHigh.ButtonID = -1;
            this.AddHigh.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddHigh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddHigh.Location = new System.Drawing.Point(470, 108);
            this.AddHigh.Name = "AddHigh";
            this.AddHigh.Size = new System.Drawing.Size(72, 26);
            this.AddHigh.TabIndex = 11;
            this.AddHigh.Text = "Add";
            this.AddHigh.TextAlignmentCentered = true;
            this.AddHigh.TextBorderColor = System.Drawing.Color.Black;
            this.AddHigh.TextBorderWidth = 0;
            this.AddHigh.TextShift = 20;
            this.AddHigh.UseVisualStyleBackColor = false;
            this.AddHigh.Click += new System.EventHandler(this.AddHigh_Click);
            // 
            // LoopHigh
            // 
            this.LoopHigh.BackColor = System.Drawing.Color.Transparent;
            this.LoopHigh.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LoopHigh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.LoopHigh.Location = new System.Drawing.Point(556, 109);
            this.LoopHigh.Name = "LoopHigh";
            this.LoopHigh.Size = new System.Drawing.Size(160, 24);
            this.LoopHigh.TabIndex = 12;
            this.LoopHigh.Text = "Loop";
            this.LoopHigh.CheckedChanged += new System.EventHandler(this.LoopHigh_CheckedChanged);
            // 
            // myLabel4
            // 
            this.myLabel4.BackColor = System.Drawing.Color.Transparent;
            this.myLabel4.DefaultPaint = true;
            this.myLabel4.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel4.FillClientRectangle = false;
            this.myLabel4.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.myLabel4.ForeColor = System.Drawing.Color.Black;
            this.myLabel4.Location = new System.Drawing.Point(16, 142);
            this.myLabel4.Name = "myLabel4";
            this.myLabel4.Size = new System.Drawing.Size(110, 26);
            this.myLabel4.TabIndex = 13;
            this.myLabel4.Text = "Superb:";
            this.myLabel4.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SuperbSoundCB
            // 
            this.SuperbSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SuperbSoundCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SuperbSoundCB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SuperbSoundCB.Location = new System.Drawing.Point(130, 142);
            this.SuperbSoundCB.Name = "SuperbSoundCB";
            this.SuperbSoundCB.Size = new System.Drawing.Size(330, 26);
            this.SuperbSoundCB.TabIndex = 14;
            this.SuperbSoundCB.SelectedIndexChanged += new System.EventHandler(this.SuperbSoundCB_SelectedIndexChanged);
            // 
            // AddSuperb
            // 
            this.AddSuperb.AutoHorizontalResize = true;
            this.AddSuperb.BackColor = System.Drawing.Color.Transparent;
            this.AddSuperb.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddSuperb.BitMapImages")));
            this.AddSuperb.ButtonID = -1;
            this.AddSuperb.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddSuperb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddSuperb.Location = new System.Drawing.Point(470, 142);
            this.AddSuperb.Name = "AddSuperb";
            this.AddSuperb.Size = new System.Drawing.Size(72, 26);
            this.AddSuperb.TabIndex = 15;
            this.AddSuperb.Text = "Add";
            this.AddSuperb.TextAlignmentCentered = true;
            this.AddSuperb.TextBorderColor = System.Drawing.Color.Black;
            this.AddSuperb.TextBorderWidth = 0;
            this.AddSuperb.TextShift = 20;
            this.AddSuperb.UseVisualStyleBackColor = false;
            this.AddSuperb.Click += new System.EventHandler(this.AddSuperb_Click);
            // 
            // LoopSuperb
            // 
            this.LoopSuperb.BackColor = System.Drawing.Color.Transparent;
            this.LoopSuperb.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.LoopSuperb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.LoopSuperb.Location = new System.Drawing.Point(556, 143);
            this.LoopSuperb.Name = "LoopSuperb";
            this.LoopSuperb.Size = new System.Drawing.Size(160, 24);
            this.LoopSuperb.TabIndex = 16;
            this.LoopSuperb.Text = "Loop";
            this.LoopSuperb.CheckedChanged += new System.EventHandler(this.LoopSuperb_CheckedChanged);
            // 
            // Training2
            // 
            this.Training2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.Training2.Controls.Add(this.UseBkSound);
            this.Training2.Controls.Add(this.BkSoundCB);
            this.Training2.Controls.Add(this.AddBkSound);
            this.Training2.Controls.Add(this.StartBKScore);
            this.Training2.Controls.Add(this.StartBKScoreNm);
            this.Training2.Controls.Add(this.BKScore);
            this.Training2.Controls.Add(this.Continue);
            this.Training2.Controls.Add(this.ScoreAvr_AT);
            this.Training2.Controls.Add(this.ScoreAvr_AT_CB);
            this.Training2.Group = true;
            this.Training2.Header = false;
            this.Training2.Location = new System.Drawing.Point(12, 240);
            this.Training2.Name = "Training2";
            this.Training2.Size = new System.Drawing.Size(358, 310);
            this.Training2.TabIndex = 6;
            // 
            // UseBkSound
            // 
            this.UseBkSound.BackColor = System.Drawing.Color.Transparent;
            this.UseBkSound.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.UseBkSound.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.UseBkSound.Location = new System.Drawing.Point(12, 10);
            this.UseBkSound.Name = "UseBkSound";
            this.UseBkSound.Size = new System.Drawing.Size(334, 24);
            this.UseBkSound.TabIndex = 0;
            this.UseBkSound.Text = "Use Background Sound";
            this.UseBkSound.CheckedChanged += new System.EventHandler(this.UseBkSound_CheckedChanged);
            // 
            // BkSoundCB
            // 
            this.BkSoundCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.BkSoundCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BkSoundCB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.BkSoundCB.Location = new System.Drawing.Point(12, 42);
            this.BkSoundCB.Name = "BkSoundCB";
            this.BkSoundCB.Size = new System.Drawing.Size(254, 26);
            this.BkSoundCB.TabIndex = 1;
            this.BkSoundCB.SelectedIndexChanged += new System.EventHandler(this.BkSoundCB_SelectedIndexChanged);
            // 
            // AddBkSound
            // 
            this.AddBkSound.AutoHorizontalResize = true;
            this.AddBkSound.BackColor = System.Drawing.Color.Transparent;
            this.AddBkSound.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddBkSound.BitMapImages")));
            this.AddBkSound.ButtonID = -1;
            this.AddBkSound.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddBkSound.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddBkSound.Location = new System.Drawing.Point(274, 42);
            this.AddBkSound.Name = "AddBkSound";
            this.AddBkSound.Size = new System.Drawing.Size(72, 26);
            this.AddBkSound.TabIndex = 2;
            this.AddBkSound.Text = "Add";
            this.AddBkSound.TextAlignmentCentered = true;
            this.AddBkSound.TextBorderColor = System.Drawing.Color.Black;
            this.AddBkSound.TextBorderWidth = 0;
            this.AddBkSound.TextShift = 20;
            this.AddBkSound.UseVisualStyleBackColor = false;
            this.AddBkSound.Click += new System.EventHandler(this.AddBkSound_Click);
            // 
            // StartBKScore
            // 
            this.StartBKScore.BackColor = System.Drawing.Color.Transparent;
            this.StartBKScore.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.StartBKScore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.StartBKScore.Location = new System.Drawing.Point(12, 80);
            this.StartBKScore.Name = "StartBKScore";
            this.StartBKScore.Size = new System.Drawing.Size(254, 24);
            this.StartBKScore.TabIndex = 3;
            this.StartBKScore.Text = "Start on score";
            // 
            // StartBKScoreNm
            // 
            this.StartBKScoreNm.BackColor = System.Drawing.Color.Transparent;
            this.StartBKScoreNm.DefaultPaint = true;
            this.StartBKScoreNm.Fill_Color = System.Drawing.Color.LightGray;
            this.StartBKScoreNm.FillClientRectangle = false;
            this.StartBKScoreNm.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.StartBKScoreNm.ForeColor = System.Drawing.Color.Black;
            this.StartBKScoreNm.Location = new System.Drawing.Point(12, 80);
            this.StartBKScoreNm.Name = "StartBKScoreNm";
            this.StartBKScoreNm.Size = new System.Drawing.Size(254, 24);
            this.StartBKScoreNm.TabIndex = 4;
            this.StartBKScoreNm.Text = "Start on score";
            this.StartBKScoreNm.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.StartBKScoreNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BKScore
            // 
            this.BKScore.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.BKScore.Location = new System.Drawing.Point(274, 78);
            this.BKScore.Name = "BKScore";
            this.BKScore.Size = new System.Drawing.Size(72, 25);
            this.BKScore.TabIndex = 5;
            this.BKScore.TextChanged += new System.EventHandler(this.BKScore_TextChanged);
            // 
            // Continue
            // 
            this.Continue.BackColor = System.Drawing.Color.Transparent;
            this.Continue.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Continue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Continue.Location = new System.Drawing.Point(12, 114);
            this.Continue.Name = "Continue";
            this.Continue.Size = new System.Drawing.Size(334, 24);
            this.Continue.TabIndex = 6;
            this.Continue.Text = "Continue";
            this.Continue.CheckedChanged += new System.EventHandler(this.Continue_CheckedChanged);
            // 
            // ScoreAvr_AT
            // 
            this.ScoreAvr_AT.BackColor = System.Drawing.Color.Transparent;
            this.ScoreAvr_AT.DefaultPaint = true;
            this.ScoreAvr_AT.Fill_Color = System.Drawing.Color.LightGray;
            this.ScoreAvr_AT.FillClientRectangle = false;
            this.ScoreAvr_AT.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ScoreAvr_AT.ForeColor = System.Drawing.Color.Black;
            this.ScoreAvr_AT.Location = new System.Drawing.Point(12, 150);
            this.ScoreAvr_AT.Name = "ScoreAvr_AT";
            this.ScoreAvr_AT.Size = new System.Drawing.Size(254, 26);
            this.ScoreAvr_AT.TabIndex = 7;
            this.ScoreAvr_AT.Text = "Score Average:";
            this.ScoreAvr_AT.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.ScoreAvr_AT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ScoreAvr_AT_CB
            // 
            this.ScoreAvr_AT_CB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ScoreAvr_AT_CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ScoreAvr_AT_CB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ScoreAvr_AT_CB.Location = new System.Drawing.Point(274, 150);
            this.ScoreAvr_AT_CB.Name = "ScoreAvr_AT_CB";
            this.ScoreAvr_AT_CB.Size = new System.Drawing.Size(72, 26);
            this.ScoreAvr_AT_CB.TabIndex = 8;
            this.ScoreAvr_AT_CB.SelectedIndexChanged += new System.EventHandler(this.ScoreAvr_AT_CB_SelectedIndexChanged);
            // 
            // Training4
            // 
            this.Training4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.Training4.Controls.Add(this.UseFBImage);
            this.Training4.Controls.Add(this.FBImageCB);
            this.Training4.Controls.Add(this.AddFBImage);
            this.Training4.Controls.Add(this.StartFBImageScore);
            this.Training4.Controls.Add(this.StartFBImageScoreNm);
            this.Training4.Controls.Add(this.FBIScore);
            this.Training4.Controls.Add(this.ScoreAvr_FB);
            this.Training4.Controls.Add(this.ScoreAvr_FB_CB);
            this.Training4.Group = true;
            this.Training4.Header = false;
            this.Training4.Location = new System.Drawing.Point(378, 240);
            this.Training4.Name = "Training4";
            this.Training4.Size = new System.Drawing.Size(358, 310);
            this.Training4.TabIndex = 7;
            // 
            // UseFBImage
            // 
            this.UseFBImage.BackColor = System.Drawing.Color.Transparent;
            this.UseFBImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.UseFBImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.UseFBImage.Location = new System.Drawing.Point(12, 10);
            this.UseFBImage.Name = "UseFBImage";
            this.UseFBImage.Size = new System.Drawing.Size(334, 24);
            this.UseFBImage.TabIndex = 0;
            this.UseFBImage.Text = "Use Feedback Image";
            // 
            // FBImageCB
            // 
            this.FBImageCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FBImageCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FBImageCB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FBImageCB.Location = new System.Drawing.Point(12, 42);
            this.FBImageCB.Name = "FBImageCB";
            this.FBImageCB.Size = new System.Drawing.Size(254, 26);
            this.FBImageCB.TabIndex = 1;
            this.FBImageCB.SelectedIndexChanged += new System.EventHandler(this.FBImageCB_SelectedIndexChanged);
            // 
            // AddFBImage
            // 
            this.AddFBImage.AutoHorizontalResize = true;
            this.AddFBImage.BackColor = System.Drawing.Color.Transparent;
            this.AddFBImage.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddFBImage.BitMapImages")));
            this.AddFBImage.ButtonID = -1;
            this.AddFBImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddFBImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddFBImage.Location = new System.Drawing.Point(274, 42);
            this.AddFBImage.Name = "AddFBImage";
            this.AddFBImage.Size = new System.Drawing.Size(72, 26);
            this.AddFBImage.TabIndex = 2;
            this.AddFBImage.Text = "Add";
            this.AddFBImage.TextAlignmentCentered = true;
            this.AddFBImage.TextBorderColor = System.Drawing.Color.Black;
            this.AddFBImage.TextBorderWidth = 0;
            this.AddFBImage.TextShift = 20;
            this.AddFBImage.UseVisualStyleBackColor = false;
            this.AddFBImage.Click += new System.EventHandler(this.AddFBImage_Click);
            // 
            // StartFBImageScore
            // 
            this.StartFBImageScore.BackColor = System.Drawing.Color.Transparent;
            this.StartFBImageScore.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.StartFBImageScore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.StartFBImageScore.Location = new System.Drawing.Point(12, 80);
            this.StartFBImageScore.Name = "StartFBImageScore";
            this.StartFBImageScore.Size = new System.Drawing.Size(254, 24);
            this.StartFBImageScore.TabIndex = 3;
            this.StartFBImageScore.Text = "Start on score";
            // 
            // StartFBImageScoreNm
            // 
            this.StartFBImageScoreNm.BackColor = System.Drawing.Color.Transparent;
            this.StartFBImageScoreNm.DefaultPaint = true;
            this.StartFBImageScoreNm.Fill_Color = System.Drawing.Color.LightGray;
            this.StartFBImageScoreNm.FillClientRectangle = false;
            this.StartFBImageScoreNm.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.StartFBImageScoreNm.ForeColor = System.Drawing.Color.Black;
            this.StartFBImageScoreNm.Location = new System.Drawing.Point(12, 80);
            this.StartFBImageScoreNm.Name = "StartFBImageScoreNm";
            this.StartFBImageScoreNm.Size = new System.Drawing.Size(254, 24);
            this.StartFBImageScoreNm.TabIndex = 4;
            this.StartFBImageScoreNm.Text = "Start on score";
            this.StartFBImageScoreNm.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.StartFBImageScoreNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FBIScore
            // 
            this.FBIScore.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.FBIScore.Location = new System.Drawing.Point(274, 78);
            this.FBIScore.Name = "FBIScore";
            this.FBIScore.Size = new System.Drawing.Size(72, 25);
            this.FBIScore.TabIndex = 5;
            this.FBIScore.TextChanged += new System.EventHandler(this.FBIScore_TextChanged);
            // 
            // ScoreAvr_FB
            // 
            this.ScoreAvr_FB.BackColor = System.Drawing.Color.Transparent;
            this.ScoreAvr_FB.DefaultPaint = true;
            this.ScoreAvr_FB.Fill_Color = System.Drawing.Color.LightGray;
            this.ScoreAvr_FB.FillClientRectangle = false;
            this.ScoreAvr_FB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ScoreAvr_FB.ForeColor = System.Drawing.Color.Black;
            this.ScoreAvr_FB.Location = new System.Drawing.Point(12, 114);
            this.ScoreAvr_FB.Name = "ScoreAvr_FB";
            this.ScoreAvr_FB.Size = new System.Drawing.Size(254, 26);
            this.ScoreAvr_FB.TabIndex = 6;
            this.ScoreAvr_FB.Text = "Score Average:";
            this.ScoreAvr_FB.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.ScoreAvr_FB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ScoreAvr_FB_CB
            // 
            this.ScoreAvr_FB_CB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ScoreAvr_FB_CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ScoreAvr_FB_CB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ScoreAvr_FB_CB.Location = new System.Drawing.Point(274, 114);
            this.ScoreAvr_FB_CB.Name = "ScoreAvr_FB_CB";
            this.ScoreAvr_FB_CB.Size = new System.Drawing.Size(72, 26);
            this.ScoreAvr_FB_CB.TabIndex = 7;
            this.ScoreAvr_FB_CB.SelectedIndexChanged += new System.EventHandler(this.ScoreAvr_FB_CB_SelectedIndexChanged);
            // 
            // Subliminal
            // 
            this.Subliminal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.Subliminal.Controls.Add(this.UseSLImage);
            this.Subliminal.Controls.Add(this.SLImageCB);
            this.Subliminal.Controls.Add(this.AddSLImage);
            this.Subliminal.Controls.Add(this.StartSLImageScore);
            this.Subliminal.Controls.Add(this.StartSLImageScoreNm);
            this.Subliminal.Controls.Add(this.SLIScore);
            this.Subliminal.Controls.Add(this.ScoreAvr_SL);
            this.Subliminal.Controls.Add(this.ScoreAvr_SL_CB);
            this.Subliminal.Controls.Add(this.myLabel7);
            this.Subliminal.Controls.Add(this.SLBkImageCB);
            this.Subliminal.Controls.Add(this.AddSLBackImage);
            this.Subliminal.Controls.Add(this.Random);
            this.Subliminal.Controls.Add(this.UseSLText);
            this.Subliminal.Controls.Add(this.SLTextTB);
            this.Subliminal.Controls.Add(this.UsePersonalSLText);
            this.Subliminal.Controls.Add(this.PersonalSLTextTB);
            this.Subliminal.Controls.Add(this.SLDuration);
            this.Subliminal.Controls.Add(this.Duration);
            this.Subliminal.Controls.Add(this.SLFreq);
            this.Subliminal.Controls.Add(this.Freq);
            this.Subliminal.Controls.Add(this.SlDelay);
            this.Subliminal.Controls.Add(this.Delay);
            this.Subliminal.Controls.Add(this.OpacityNm);
            this.Subliminal.Controls.Add(this.tbOpacity);
            this.Subliminal.Controls.Add(this.ColorNm);
            this.Subliminal.Controls.Add(this.Color);
            this.Subliminal.Group = true;
            this.Subliminal.Header = false;
            this.Subliminal.Location = new System.Drawing.Point(12, 60);
            this.Subliminal.Name = "Subliminal";
            this.Subliminal.Size = new System.Drawing.Size(724, 490);
            this.Subliminal.TabIndex = 8;
            // 
            // UseSLImage
            // 
            this.UseSLImage.BackColor = System.Drawing.Color.Transparent;
            this.UseSLImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.UseSLImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.UseSLImage.Location = new System.Drawing.Point(16, 10);
            this.UseSLImage.Name = "UseSLImage";
            this.UseSLImage.Size = new System.Drawing.Size(340, 24);
            this.UseSLImage.TabIndex = 0;
            this.UseSLImage.Text = "Use Subliminal Image";
            // 
            // SLImageCB
            // 
            this.SLImageCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SLImageCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SLImageCB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SLImageCB.Location = new System.Drawing.Point(16, 42);
            this.SLImageCB.Name = "SLImageCB";
            this.SLImageCB.Size = new System.Drawing.Size(262, 26);
            this.SLImageCB.TabIndex = 1;
            this.SLImageCB.SelectedIndexChanged += new System.EventHandler(this.SLImageCB_SelectedIndexChanged);
            // 
            // AddSLImage
            // 
            this.AddSLImage.AutoHorizontalResize = true;
            this.AddSLImage.BackColor = System.Drawing.Color.Transparent;
            this.AddSLImage.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddSLImage.BitMapImages")));
            this.AddSLImage.ButtonID = -1;
            this.AddSLImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddSLImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddSLImage.Location = new System.Drawing.Point(286, 42);
            this.AddSLImage.Name = "AddSLImage";
            this.AddSLImage.Size = new System.Drawing.Size(72, 26);
            this.AddSLImage.TabIndex = 2;
            this.AddSLImage.Text = "Add";
            this.AddSLImage.TextAlignmentCentered = true;
            this.AddSLImage.TextBorderColor = System.Drawing.Color.Black;
            this.AddSLImage.TextBorderWidth = 0;
            this.AddSLImage.TextShift = 20;
            this.AddSLImage.UseVisualStyleBackColor = false;
            this.AddSLImage.Click += new System.EventHandler(this.AddSLImage_Click);
            // 
            // StartSLImageScore
            // 
            this.StartSLImageScore.BackColor = System.Drawing.Color.Transparent;
            this.StartSLImageScore.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.StartSLImageScore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.StartSLImageScore.Location = new System.Drawing.Point(16, 80);
            this.StartSLImageScore.Name = "StartSLImageScore";
            this.StartSLImageScore.Size = new System.Drawing.Size(262, 24);
            this.StartSLImageScore.TabIndex = 3;
            this.StartSLImageScore.Text = "Start on score";
            // 
            // StartSLImageScoreNm
            // 
            this.StartSLImageScoreNm.BackColor = System.Drawing.Color.Transparent;
            this.StartSLImageScoreNm.DefaultPaint = true;
            this.StartSLImageScoreNm.Fill_Color = System.Drawing.Color.LightGray;
            this.StartSLImageScoreNm.FillClientRectangle = false;
            this.StartSLImageScoreNm.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.StartSLImageScoreNm.ForeColor = System.Drawing.Color.Black;
            this.StartSLImageScoreNm.Location = new System.Drawing.Point(16, 80);
            this.StartSLImageScoreNm.Name = "StartSLImageScoreNm";
            this.StartSLImageScoreNm.Size = new System.Drawing.Size(262, 24);
            this.StartSLImageScoreNm.TabIndex = 4;
            this.StartSLImageScoreNm.Text = "Start on score";
            this.StartSLImageScoreNm.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.StartSLImageScoreNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SLIScore
            // 
            this.SLIScore.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.SLIScore.Location = new System.Drawing.Point(286, 78);
            this.SLIScore.Name = "SLIScore";
            this.SLIScore.Size = new System.Drawing.Size(72, 25);
            this.SLIScore.TabIndex = 5;
            this.SLIScore.TextChanged += new System.EventHandler(this.SLIScore_TextChanged);
            // 
            // ScoreAvr_SL
            // 
            this.ScoreAvr_SL.BackColor = System.Drawing.Color.Transparent;
            this.ScoreAvr_SL.DefaultPaint = true;
            this.ScoreAvr_SL.Fill_Color = System.Drawing.Color.LightGray;
            this.ScoreAvr_SL.FillClientRectangle = false;
            this.ScoreAvr_SL.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ScoreAvr_SL.ForeColor = System.Drawing.Color.Black;
            this.ScoreAvr_SL.Location = new System.Drawing.Point(16, 114);
            this.ScoreAvr_SL.Name = "ScoreAvr_SL";
            this.ScoreAvr_SL.Size = new System.Drawing.Size(262, 26);
            this.ScoreAvr_SL.TabIndex = 6;
            this.ScoreAvr_SL.Text = "Score Average:";
            this.ScoreAvr_SL.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.ScoreAvr_SL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ScoreAvr_SL_CB
            // 
            this.ScoreAvr_SL_CB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ScoreAvr_SL_CB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ScoreAvr_SL_CB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ScoreAvr_SL_CB.Location = new System.Drawing.Point(286, 114);
            this.ScoreAvr_SL_CB.Name = "ScoreAvr_SL_CB";
            this.ScoreAvr_SL_CB.Size = new System.Drawing.Size(72, 26);
            this.ScoreAvr_SL_CB.TabIndex = 7;
            this.ScoreAvr_SL_CB.SelectedIndexChanged += new System.EventHandler(this.ScoreAvr_SL_CB_SelectedIndexChanged);
            // 
            // myLabel7
            // 
            this.myLabel7.BackColor = System.Drawing.Color.Transparent;
            this.myLabel7.DefaultPaint = true;
            this.myLabel7.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel7.FillClientRectangle = false;
            this.myLabel7.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.myLabel7.ForeColor = System.Drawing.Color.Black;
            this.myLabel7.Location = new System.Drawing.Point(376, 10);
            this.myLabel7.Name = "myLabel7";
            this.myLabel7.Size = new System.Drawing.Size(334, 24);
            this.myLabel7.TabIndex = 8;
            this.myLabel7.Text = "Background Image:";
            this.myLabel7.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SLBkImageCB
            // 
            this.SLBkImageCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SLBkImageCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SLBkImageCB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SLBkImageCB.Location = new System.Drawing.Point(376, 42);
            this.SLBkImageCB.Name = "SLBkImageCB";
            this.SLBkImageCB.Size = new System.Drawing.Size(254, 26);
            this.SLBkImageCB.TabIndex = 9;
            this.SLBkImageCB.SelectedIndexChanged += new System.EventHandler(this.SLBkImageCB_SelectedIndexChanged);
            // 
            // AddSLBackImage
            // 
            this.AddSLBackImage.AutoHorizontalResize = true;
            this.AddSLBackImage.BackColor = System.Drawing.Color.Transparent;
            this.AddSLBackImage.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddSLBackImage.BitMapImages")));
            this.AddSLBackImage.ButtonID = -1;
            this.AddSLBackImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddSLBackImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddSLBackImage.Location = new System.Drawing.Point(638, 42);
            this.AddSLBackImage.Name = "AddSLBackImage";
            this.AddSLBackImage.Size = new System.Drawing.Size(72, 26);
            this.AddSLBackImage.TabIndex = 10;
            this.AddSLBackImage.Text = "Add";
            this.AddSLBackImage.TextAlignmentCentered = true;
            this.AddSLBackImage.TextBorderColor = System.Drawing.Color.Black;
            this.AddSLBackImage.TextBorderWidth = 0;
            this.AddSLBackImage.TextShift = 20;
            this.AddSLBackImage.UseVisualStyleBackColor = false;
            this.AddSLBackImage.Click += new System.EventHandler(this.AddSLBackImage_Click);
            // 
            // Random
            // 
            this.Random.BackColor = System.Drawing.Color.Transparent;
            this.Random.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Random.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Random.Location = new System.Drawing.Point(376, 80);
            this.Random.Name = "Random";
            this.Random.Size = new System.Drawing.Size(334, 24);
            this.Random.TabIndex = 11;
            this.Random.Text = "Random Position";
            this.Random.CheckedChanged += new System.EventHandler(this.Random_CheckedChanged);
            // 
            // UseSLText
            // 
            this.UseSLText.BackColor = System.Drawing.Color.Transparent;
            this.UseSLText.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.UseSLText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.UseSLText.Location = new System.Drawing.Point(16, 160);
            this.UseSLText.Name = "UseSLText";
            this.UseSLText.Size = new System.Drawing.Size(340, 24);
            this.UseSLText.TabIndex = 12;
            this.UseSLText.Text = "Use Subliminal Text";
            // 
            // SLTextTB
            // 
            this.SLTextTB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.SLTextTB.Location = new System.Drawing.Point(16, 190);
            this.SLTextTB.Name = "SLTextTB";
            this.SLTextTB.Size = new System.Drawing.Size(692, 25);
            this.SLTextTB.TabIndex = 13;
            this.SLTextTB.TextChanged += new System.EventHandler(this.SLTextTB_TextChanged);
            // 
            // UsePersonalSLText
            // 
            this.UsePersonalSLText.BackColor = System.Drawing.Color.Transparent;
            this.UsePersonalSLText.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.UsePersonalSLText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.UsePersonalSLText.Location = new System.Drawing.Point(16, 228);
            this.UsePersonalSLText.Name = "UsePersonalSLText";
            this.UsePersonalSLText.Size = new System.Drawing.Size(340, 24);
            this.UsePersonalSLText.TabIndex = 14;
            this.UsePersonalSLText.Text = "Use Personal Text";
            this.UsePersonalSLText.CheckedChanged += new System.EventHandler(this.UsePersonalSLText_CheckedChanged);
            // 
            // PersonalSLTextTB
            // 
            this.PersonalSLTextTB.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.PersonalSLTextTB.Location = new System.Drawing.Point(16, 258);
            this.PersonalSLTextTB.Name = "PersonalSLTextTB";
            this.PersonalSLTextTB.Size = new System.Drawing.Size(692, 25);
            this.PersonalSLTextTB.TabIndex = 15;
            this.PersonalSLTextTB.TextChanged += new System.EventHandler(this.PersonalSLTextTB_TextChanged);
            // 
            // SLDuration
            // 
            this.SLDuration.BackColor = System.Drawing.Color.Transparent;
            this.SLDuration.DefaultPaint = true;
            this.SLDuration.Fill_Color = System.Drawing.Color.LightGray;
            this.SLDuration.FillClientRectangle = false;
            this.SLDuration.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SLDuration.ForeColor = System.Drawing.Color.Black;
            this.SLDuration.Location = new System.Drawing.Point(16, 304);
            this.SLDuration.Name = "SLDuration";
            this.SLDuration.Size = new System.Drawing.Size(262, 26);
            this.SLDuration.TabIndex = 16;
            this.SLDuration.Text = "Duration:";
            this.SLDuration.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.SLDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Duration
            // 
            this.Duration.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Duration.Location = new System.Drawing.Point(286, 304);
            this.Duration.Name = "Duration";
            this.Duration.Size = new System.Drawing.Size(72, 25);
            this.Duration.TabIndex = 17;
            this.Duration.TextChanged += new System.EventHandler(this.Duration_TextChanged);
            // 
            // SLFreq
            // 
            this.SLFreq.BackColor = System.Drawing.Color.Transparent;
            this.SLFreq.DefaultPaint = true;
            this.SLFreq.Fill_Color = System.Drawing.Color.LightGray;
            this.SLFreq.FillClientRectangle = false;
            this.SLFreq.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SLFreq.ForeColor = System.Drawing.Color.Black;
            this.SLFreq.Location = new System.Drawing.Point(16, 338);
            this.SLFreq.Name = "SLFreq";
            this.SLFreq.Size = new System.Drawing.Size(262, 26);
            this.SLFreq.TabIndex = 18;
            this.SLFreq.Text = "Period:";
            this.SLFreq.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.SLFreq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Freq
            // 
            this.Freq.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Freq.Location = new System.Drawing.Point(286, 338);
            this.Freq.Name = "Freq";
            this.Freq.Size = new System.Drawing.Size(72, 25);
            this.Freq.TabIndex = 19;
            this.Freq.TextChanged += new System.EventHandler(this.Freq_TextChanged);
            // 
            // SlDelay
            // 
            this.SlDelay.BackColor = System.Drawing.Color.Transparent;
            this.SlDelay.DefaultPaint = true;
            this.SlDelay.Fill_Color = System.Drawing.Color.LightGray;
            this.SlDelay.FillClientRectangle = false;
            this.SlDelay.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.SlDelay.ForeColor = System.Drawing.Color.Black;
            this.SlDelay.Location = new System.Drawing.Point(16, 372);
            this.SlDelay.Name = "SlDelay";
            this.SlDelay.Size = new System.Drawing.Size(262, 26);
            this.SlDelay.TabIndex = 20;
            this.SlDelay.Text = "Delay:";
            this.SlDelay.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.SlDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Delay
            // 
            this.Delay.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Delay.Location = new System.Drawing.Point(286, 372);
            this.Delay.Name = "Delay";
            this.Delay.Size = new System.Drawing.Size(72, 25);
            this.Delay.TabIndex = 21;
            this.Delay.TextChanged += new System.EventHandler(this.Delay_TextChanged);
            // 
            // OpacityNm
            // 
            this.OpacityNm.BackColor = System.Drawing.Color.Transparent;
            this.OpacityNm.DefaultPaint = true;
            this.OpacityNm.Fill_Color = System.Drawing.Color.LightGray;
            this.OpacityNm.FillClientRectangle = false;
            this.OpacityNm.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.OpacityNm.ForeColor = System.Drawing.Color.Black;
            this.OpacityNm.Location = new System.Drawing.Point(376, 304);
            this.OpacityNm.Name = "OpacityNm";
            this.OpacityNm.Size = new System.Drawing.Size(254, 26);
            this.OpacityNm.TabIndex = 22;
            this.OpacityNm.Text = "Opacity:";
            this.OpacityNm.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.OpacityNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbOpacity
            // 
            this.tbOpacity.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.tbOpacity.Location = new System.Drawing.Point(638, 304);
            this.tbOpacity.Name = "tbOpacity";
            this.tbOpacity.Size = new System.Drawing.Size(72, 25);
            this.tbOpacity.TabIndex = 23;
            this.tbOpacity.TextChanged += new System.EventHandler(this.tbOpacity_TextChanged);
            // 
            // ColorNm
            // 
            this.ColorNm.BackColor = System.Drawing.Color.Transparent;
            this.ColorNm.DefaultPaint = true;
            this.ColorNm.Fill_Color = System.Drawing.Color.LightGray;
            this.ColorNm.FillClientRectangle = false;
            this.ColorNm.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ColorNm.ForeColor = System.Drawing.Color.Black;
            this.ColorNm.Location = new System.Drawing.Point(376, 338);
            this.ColorNm.Name = "ColorNm";
            this.ColorNm.Size = new System.Drawing.Size(254, 26);
            this.ColorNm.TabIndex = 24;
            this.ColorNm.Text = "Color:";
            this.ColorNm.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.ColorNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Color
            // 
            this.Color.BackColor = System.Drawing.Color.Blue;
            this.Color.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Color.Location = new System.Drawing.Point(638, 338);
            this.Color.Name = "Color";
            this.Color.Size = new System.Drawing.Size(72, 25);
            this.Color.TabIndex = 25;
            this.Color.UseVisualStyleBackColor = false;
            this.Color.Click += new System.EventHandler(this.Color_Click);
            // 
            // PacerPanel1
            // 
            this.PacerPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.PacerPanel1.Controls.Add(this.AlternativePacer);
            this.PacerPanel1.Controls.Add(this.cbStandardPacer);
            this.PacerPanel1.Controls.Add(this.myLabel9);
            this.PacerPanel1.Controls.Add(this.InhaleText);
            this.PacerPanel1.Controls.Add(this.InhalePauseText);
            this.PacerPanel1.Controls.Add(this.ExhaleText);
            this.PacerPanel1.Controls.Add(this.ExhalePauseText);
            this.PacerPanel1.Group = true;
            this.PacerPanel1.Header = false;
            this.PacerPanel1.Location = new System.Drawing.Point(12, 60);
            this.PacerPanel1.Name = "PacerPanel1";
            this.PacerPanel1.Size = new System.Drawing.Size(724, 96);
            this.PacerPanel1.TabIndex = 9;
            this.PacerPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.PacerPanel1_Paint);
            // 
            // AlternativePacer
            // 
            this.AlternativePacer.BackColor = System.Drawing.Color.Transparent;
            this.AlternativePacer.DefaultPaint = true;
            this.AlternativePacer.Fill_Color = System.Drawing.Color.LightGray;
            this.AlternativePacer.FillClientRectangle = false;
            this.AlternativePacer.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.AlternativePacer.ForeColor = System.Drawing.Color.Black;
            this.AlternativePacer.Location = new System.Drawing.Point(8, 4);
            this.AlternativePacer.Name = "AlternativePacer";
            this.AlternativePacer.Size = new System.Drawing.Size(700, 26);
            this.AlternativePacer.TabIndex = 0;
            this.AlternativePacer.Text = "Pacer";
            this.AlternativePacer.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.AlternativePacer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbStandardPacer
            // 
            this.cbStandardPacer.BackColor = System.Drawing.Color.Transparent;
            this.cbStandardPacer.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbStandardPacer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.cbStandardPacer.Location = new System.Drawing.Point(16, 34);
            this.cbStandardPacer.Name = "cbStandardPacer";
            this.cbStandardPacer.Size = new System.Drawing.Size(340, 24);
            this.cbStandardPacer.TabIndex = 1;
            this.cbStandardPacer.Text = "Standard Pacer";
            this.cbStandardPacer.CheckedChanged += new System.EventHandler(this.cbStandardPacer_CheckedChanged);
            // 
            // myLabel9
            // 
            this.myLabel9.BackColor = System.Drawing.Color.Transparent;
            this.myLabel9.DefaultPaint = true;
            this.myLabel9.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel9.FillClientRectangle = false;
            this.myLabel9.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.myLabel9.ForeColor = System.Drawing.Color.Black;
            this.myLabel9.Location = new System.Drawing.Point(16, 64);
            this.myLabel9.Name = "myLabel9";
            this.myLabel9.Size = new System.Drawing.Size(196, 26);
            this.myLabel9.TabIndex = 2;
            this.myLabel9.Text = "Pacer Text:";
            this.myLabel9.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.myLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myLabel9.Click += new System.EventHandler(this.myLabel9_Click);
            // 
            // InhaleText
            // 
            this.InhaleText.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.InhaleText.Location = new System.Drawing.Point(216, 64);
            this.InhaleText.Name = "InhaleText";
            this.InhaleText.Size = new System.Drawing.Size(118, 25);
            this.InhaleText.TabIndex = 3;
            this.InhaleText.TextChanged += new System.EventHandler(this.InhaleText_TextChanged);
            // 
            // InhalePauseText
            // 
            this.InhalePauseText.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.InhalePauseText.Location = new System.Drawing.Point(338, 64);
            this.InhalePauseText.Name = "InhalePauseText";
            this.InhalePauseText.Size = new System.Drawing.Size(118, 25);
            this.InhalePauseText.TabIndex = 4;
            this.InhalePauseText.TextChanged += new System.EventHandler(this.InhalePauseText_TextChanged);
            // 
            // ExhaleText
            // 
            this.ExhaleText.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.ExhaleText.Location = new System.Drawing.Point(460, 64);
            this.ExhaleText.Name = "ExhaleText";
            this.ExhaleText.Size = new System.Drawing.Size(118, 25);
            this.ExhaleText.TabIndex = 5;
            this.ExhaleText.TextChanged += new System.EventHandler(this.ExhaleText_TextChanged);
            // 
            // ExhalePauseText
            // 
            this.ExhalePauseText.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.ExhalePauseText.Location = new System.Drawing.Point(582, 64);
            this.ExhalePauseText.Name = "ExhalePauseText";
            this.ExhalePauseText.Size = new System.Drawing.Size(118, 25);
            this.ExhalePauseText.TabIndex = 6;
            this.ExhalePauseText.TextChanged += new System.EventHandler(this.ExhalePauseText_TextChanged);
            // 
            // PacerPanel2
            // 
            this.PacerPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.PacerPanel2.Controls.Add(this.chbTextPacer);
            this.PacerPanel2.Controls.Add(this.lbText);
            this.PacerPanel2.Controls.Add(this.tbMovingText);
            this.PacerPanel2.Controls.Add(this.lbTextExhale);
            this.PacerPanel2.Controls.Add(this.tbMovingTextExhale);
            this.PacerPanel2.Controls.Add(this.chbTextInBall);
            this.PacerPanel2.Controls.Add(this.chbFontChangeColor);
            this.PacerPanel2.Controls.Add(this.MovingFontSize);
            this.PacerPanel2.Controls.Add(this.MovingFontSizeVal);
            this.PacerPanel2.Controls.Add(this.MovingColor);
            this.PacerPanel2.Controls.Add(this.MovingColorVal);
            this.PacerPanel2.Controls.Add(this.MovingDirectionNm);
            this.PacerPanel2.Controls.Add(this.MovingDirecton);
            this.PacerPanel2.Controls.Add(this.Horizontal);
            this.PacerPanel2.Controls.Add(this.lbBackgroundImage);
            this.PacerPanel2.Controls.Add(this.cbBackgroundImage);
            this.PacerPanel2.Controls.Add(this.AddBackgroundImage);
            this.PacerPanel2.Group = true;
            this.PacerPanel2.Header = false;
            this.PacerPanel2.Location = new System.Drawing.Point(12, 160);
            this.PacerPanel2.Name = "PacerPanel2";
            this.PacerPanel2.Size = new System.Drawing.Size(724, 158);
            this.PacerPanel2.TabIndex = 10;
            // 
            // chbTextPacer
            // 
            this.chbTextPacer.BackColor = System.Drawing.Color.Transparent;
            this.chbTextPacer.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chbTextPacer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.chbTextPacer.Location = new System.Drawing.Point(16, 8);
            this.chbTextPacer.Name = "chbTextPacer";
            this.chbTextPacer.Size = new System.Drawing.Size(340, 24);
            this.chbTextPacer.TabIndex = 0;
            this.chbTextPacer.Text = "Text Pacer";
            this.chbTextPacer.CheckedChanged += new System.EventHandler(this.chbTextPacer_CheckedChanged);
            // 
            // lbText
            // 
            this.lbText.BackColor = System.Drawing.Color.Transparent;
            this.lbText.DefaultPaint = true;
            this.lbText.Fill_Color = System.Drawing.Color.LightGray;
            this.lbText.FillClientRectangle = false;
            this.lbText.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbText.ForeColor = System.Drawing.Color.Black;
            this.lbText.Location = new System.Drawing.Point(16, 38);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(150, 26);
            this.lbText.TabIndex = 1;
            this.lbText.Text = "Text:";
            this.lbText.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbMovingText
            // 
            this.tbMovingText.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.tbMovingText.Location = new System.Drawing.Point(170, 38);
            this.tbMovingText.Name = "tbMovingText";
            this.tbMovingText.Size = new System.Drawing.Size(180, 25);
            this.tbMovingText.TabIndex = 2;
            this.tbMovingText.TextChanged += new System.EventHandler(this.tbMovingText_TextChanged);
            // 
            // lbTextExhale
            // 
            this.lbTextExhale.BackColor = System.Drawing.Color.Transparent;
            this.lbTextExhale.DefaultPaint = true;
            this.lbTextExhale.Fill_Color = System.Drawing.Color.LightGray;
            this.lbTextExhale.FillClientRectangle = false;
            this.lbTextExhale.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbTextExhale.ForeColor = System.Drawing.Color.Black;
            this.lbTextExhale.Location = new System.Drawing.Point(370, 38);
            this.lbTextExhale.Name = "lbTextExhale";
            this.lbTextExhale.Size = new System.Drawing.Size(150, 26);
            this.lbTextExhale.TabIndex = 3;
            this.lbTextExhale.Text = "Text Exhale:";
            this.lbTextExhale.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbTextExhale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbMovingTextExhale
            // 
            this.tbMovingTextExhale.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.tbMovingTextExhale.Location = new System.Drawing.Point(524, 38);
            this.tbMovingTextExhale.Name = "tbMovingTextExhale";
            this.tbMovingTextExhale.Size = new System.Drawing.Size(184, 25);
            this.tbMovingTextExhale.TabIndex = 4;
            this.tbMovingTextExhale.TextChanged += new System.EventHandler(this.tbMovingTextExhale_TextChanged);
            // 
            // chbTextInBall
            // 
            this.chbTextInBall.BackColor = System.Drawing.Color.Transparent;
            this.chbTextInBall.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chbTextInBall.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.chbTextInBall.Location = new System.Drawing.Point(16, 68);
            this.chbTextInBall.Name = "chbTextInBall";
            this.chbTextInBall.Size = new System.Drawing.Size(340, 24);
            this.chbTextInBall.TabIndex = 5;
            this.chbTextInBall.Text = "Text in Ball";
            this.chbTextInBall.CheckedChanged += new System.EventHandler(this.chbTextInBall_CheckedChanged);
            // 
            // chbFontChangeColor
            // 
            this.chbFontChangeColor.BackColor = System.Drawing.Color.Transparent;
            this.chbFontChangeColor.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chbFontChangeColor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.chbFontChangeColor.Location = new System.Drawing.Point(370, 68);
            this.chbFontChangeColor.Name = "chbFontChangeColor";
            this.chbFontChangeColor.Size = new System.Drawing.Size(338, 24);
            this.chbFontChangeColor.TabIndex = 6;
            this.chbFontChangeColor.Text = "Font Color Change";
            this.chbFontChangeColor.CheckedChanged += new System.EventHandler(this.chbFontChangeColor_CheckedChanged);
            // 
            // MovingFontSize
            // 
            this.MovingFontSize.BackColor = System.Drawing.Color.Transparent;
            this.MovingFontSize.DefaultPaint = true;
            this.MovingFontSize.Fill_Color = System.Drawing.Color.LightGray;
            this.MovingFontSize.FillClientRectangle = false;
            this.MovingFontSize.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MovingFontSize.ForeColor = System.Drawing.Color.Black;
            this.MovingFontSize.Location = new System.Drawing.Point(16, 96);
            this.MovingFontSize.Name = "MovingFontSize";
            this.MovingFontSize.Size = new System.Drawing.Size(150, 26);
            this.MovingFontSize.TabIndex = 7;
            this.MovingFontSize.Text = "Font Size:";
            this.MovingFontSize.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.MovingFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MovingFontSizeVal
            // 
            this.MovingFontSizeVal.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.MovingFontSizeVal.Location = new System.Drawing.Point(170, 96);
            this.MovingFontSizeVal.Name = "MovingFontSizeVal";
            this.MovingFontSizeVal.Size = new System.Drawing.Size(56, 25);
            this.MovingFontSizeVal.TabIndex = 8;
            this.MovingFontSizeVal.TextChanged += new System.EventHandler(this.MovingFontSizeVal_TextChanged);
            // 
            // MovingColor
            // 
            this.MovingColor.BackColor = System.Drawing.Color.Transparent;
            this.MovingColor.DefaultPaint = true;
            this.MovingColor.Fill_Color = System.Drawing.Color.LightGray;
            this.MovingColor.FillClientRectangle = false;
            this.MovingColor.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MovingColor.ForeColor = System.Drawing.Color.Black;
            this.MovingColor.Location = new System.Drawing.Point(240, 96);
            this.MovingColor.Name = "MovingColor";
            this.MovingColor.Size = new System.Drawing.Size(120, 26);
            this.MovingColor.TabIndex = 9;
            this.MovingColor.Text = "Font Color:";
            this.MovingColor.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.MovingColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MovingColorVal
            // 
            this.MovingColorVal.BackColor = System.Drawing.Color.Blue;
            this.MovingColorVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MovingColorVal.Location = new System.Drawing.Point(364, 96);
            this.MovingColorVal.Name = "MovingColorVal";
            this.MovingColorVal.Size = new System.Drawing.Size(40, 25);
            this.MovingColorVal.TabIndex = 10;
            this.MovingColorVal.UseVisualStyleBackColor = false;
            this.MovingColorVal.Click += new System.EventHandler(this.MovingColorVal_Click);
            // 
            // MovingDirectionNm
            // 
            this.MovingDirectionNm.BackColor = System.Drawing.Color.Transparent;
            this.MovingDirectionNm.DefaultPaint = true;
            this.MovingDirectionNm.Fill_Color = System.Drawing.Color.LightGray;
            this.MovingDirectionNm.FillClientRectangle = false;
            this.MovingDirectionNm.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MovingDirectionNm.ForeColor = System.Drawing.Color.Black;
            this.MovingDirectionNm.Location = new System.Drawing.Point(416, 96);
            this.MovingDirectionNm.Name = "MovingDirectionNm";
            this.MovingDirectionNm.Size = new System.Drawing.Size(130, 26);
            this.MovingDirectionNm.TabIndex = 11;
            this.MovingDirectionNm.Text = "Direction:";
            this.MovingDirectionNm.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.MovingDirectionNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MovingDirecton
            // 
            this.MovingDirecton.BackColor = System.Drawing.Color.Transparent;
            this.MovingDirecton.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MovingDirecton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.MovingDirecton.Location = new System.Drawing.Point(550, 97);
            this.MovingDirecton.Name = "MovingDirecton";
            this.MovingDirecton.Size = new System.Drawing.Size(76, 24);
            this.MovingDirecton.TabIndex = 12;
            this.MovingDirecton.Text = "Vertical";
            this.MovingDirecton.CheckedChanged += new System.EventHandler(this.MovingDirecton_CheckedChanged);
            // 
            // Horizontal
            // 
            this.Horizontal.BackColor = System.Drawing.Color.Transparent;
            this.Horizontal.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Horizontal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Horizontal.Location = new System.Drawing.Point(628, 97);
            this.Horizontal.Name = "Horizontal";
            this.Horizontal.Size = new System.Drawing.Size(88, 24);
            this.Horizontal.TabIndex = 13;
            this.Horizontal.Text = "Horizontal";
            this.Horizontal.CheckedChanged += new System.EventHandler(this.Horizontal_CheckedChanged);
            // 
            // lbBackgroundImage
            // 
            this.lbBackgroundImage.BackColor = System.Drawing.Color.Transparent;
            this.lbBackgroundImage.DefaultPaint = true;
            this.lbBackgroundImage.Fill_Color = System.Drawing.Color.LightGray;
            this.lbBackgroundImage.FillClientRectangle = false;
            this.lbBackgroundImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbBackgroundImage.ForeColor = System.Drawing.Color.Black;
            this.lbBackgroundImage.Location = new System.Drawing.Point(16, 126);
            this.lbBackgroundImage.Name = "lbBackgroundImage";
            this.lbBackgroundImage.Size = new System.Drawing.Size(150, 26);
            this.lbBackgroundImage.TabIndex = 14;
            this.lbBackgroundImage.Text = "Background Image:";
            this.lbBackgroundImage.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbBackgroundImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbBackgroundImage
            // 
            this.cbBackgroundImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBackgroundImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBackgroundImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbBackgroundImage.Location = new System.Drawing.Point(170, 126);
            this.cbBackgroundImage.Name = "cbBackgroundImage";
            this.cbBackgroundImage.Size = new System.Drawing.Size(300, 26);
            this.cbBackgroundImage.TabIndex = 15;
            this.cbBackgroundImage.SelectedIndexChanged += new System.EventHandler(this.cbBackgroundImage_SelectedIndexChanged);
            // 
            // AddBackgroundImage
            // 
            this.AddBackgroundImage.AutoHorizontalResize = true;
            this.AddBackgroundImage.BackColor = System.Drawing.Color.Transparent;
            this.AddBackgroundImage.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddBackgroundImage.BitMapImages")));
            this.AddBackgroundImage.ButtonID = -1;
            this.AddBackgroundImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddBackgroundImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddBackgroundImage.Location = new System.Drawing.Point(478, 126);
            this.AddBackgroundImage.Name = "AddBackgroundImage";
            this.AddBackgroundImage.Size = new System.Drawing.Size(72, 26);
            this.AddBackgroundImage.TabIndex = 16;
            this.AddBackgroundImage.Text = "Add";
            this.AddBackgroundImage.TextAlignmentCentered = true;
            this.AddBackgroundImage.TextBorderColor = System.Drawing.Color.Black;
            this.AddBackgroundImage.TextBorderWidth = 0;
            this.AddBackgroundImage.TextShift = 20;
            this.AddBackgroundImage.UseVisualStyleBackColor = false;
            this.AddBackgroundImage.Click += new System.EventHandler(this.AddBackgroundImage_Click);
            // 
            // PacerPanel3
            // 
            this.PacerPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.PacerPanel3.Controls.Add(this.chbExpandingText);
            this.PacerPanel3.Controls.Add(this.lbMaximizeSize);
            this.PacerPanel3.Controls.Add(this.tbExpandingTextMaximizeSize);
            this.PacerPanel3.Controls.Add(this.lbMinimizeSize);
            this.PacerPanel3.Controls.Add(this.tbExpandingTextMinimizeSize);
            this.PacerPanel3.Controls.Add(this.chbExpandingTextRandom);
            this.PacerPanel3.Controls.Add(this.ExpandingColor);
            this.PacerPanel3.Controls.Add(this.ExpandingColorVal);
            this.PacerPanel3.Controls.Add(this.ExpandingTextVal);
            this.PacerPanel3.Group = true;
            this.PacerPanel3.Header = false;
            this.PacerPanel3.Location = new System.Drawing.Point(12, 322);
            this.PacerPanel3.Name = "PacerPanel3";
            this.PacerPanel3.Size = new System.Drawing.Size(358, 228);
            this.PacerPanel3.TabIndex = 11;
            // 
            // chbExpandingText
            // 
            this.chbExpandingText.BackColor = System.Drawing.Color.Transparent;
            this.chbExpandingText.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chbExpandingText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.chbExpandingText.Location = new System.Drawing.Point(12, 8);
            this.chbExpandingText.Name = "chbExpandingText";
            this.chbExpandingText.Size = new System.Drawing.Size(334, 24);
            this.chbExpandingText.TabIndex = 0;
            this.chbExpandingText.Text = "Expanding Text";
            this.chbExpandingText.CheckedChanged += new System.EventHandler(this.chbExpandingText_CheckedChanged);
            // 
            // lbMaximizeSize
            // 
            this.lbMaximizeSize.BackColor = System.Drawing.Color.Transparent;
            this.lbMaximizeSize.DefaultPaint = true;
            this.lbMaximizeSize.Fill_Color = System.Drawing.Color.LightGray;
            this.lbMaximizeSize.FillClientRectangle = false;
            this.lbMaximizeSize.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbMaximizeSize.ForeColor = System.Drawing.Color.Black;
            this.lbMaximizeSize.Location = new System.Drawing.Point(12, 40);
            this.lbMaximizeSize.Name = "lbMaximizeSize";
            this.lbMaximizeSize.Size = new System.Drawing.Size(220, 26);
            this.lbMaximizeSize.TabIndex = 1;
            this.lbMaximizeSize.Text = "Maximize Size:";
            this.lbMaximizeSize.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbMaximizeSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbExpandingTextMaximizeSize
            // 
            this.tbExpandingTextMaximizeSize.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.tbExpandingTextMaximizeSize.Location = new System.Drawing.Point(286, 40);
            this.tbExpandingTextMaximizeSize.Name = "tbExpandingTextMaximizeSize";
            this.tbExpandingTextMaximizeSize.Size = new System.Drawing.Size(60, 25);
            this.tbExpandingTextMaximizeSize.TabIndex = 2;
            this.tbExpandingTextMaximizeSize.TextChanged += new System.EventHandler(this.tbExpandingTextMaximizeSize_TextChanged);
            this.tbExpandingTextMaximizeSize.Leave += new System.EventHandler(this.tbExpandingTextMaximizeSize_Leave);
            // 
            // lbMinimizeSize
            // 
            this.lbMinimizeSize.BackColor = System.Drawing.Color.Transparent;
            this.lbMinimizeSize.DefaultPaint = true;
            this.lbMinimizeSize.Fill_Color = System.Drawing.Color.LightGray;
            this.lbMinimizeSize.FillClientRectangle = false;
            this.lbMinimizeSize.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbMinimizeSize.ForeColor = System.Drawing.Color.Black;
            this.lbMinimizeSize.Location = new System.Drawing.Point(12, 72);
            this.lbMinimizeSize.Name = "lbMinimizeSize";
            this.lbMinimizeSize.Size = new System.Drawing.Size(220, 26);
            this.lbMinimizeSize.TabIndex = 3;
            this.lbMinimizeSize.Text = "Minimize Size:";
            this.lbMinimizeSize.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbMinimizeSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbExpandingTextMinimizeSize
            // 
            this.tbExpandingTextMinimizeSize.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.tbExpandingTextMinimizeSize.Location = new System.Drawing.Point(286, 72);
            this.tbExpandingTextMinimizeSize.Name = "tbExpandingTextMinimizeSize";
            this.tbExpandingTextMinimizeSize.Size = new System.Drawing.Size(60, 25);
            this.tbExpandingTextMinimizeSize.TabIndex = 4;
            this.tbExpandingTextMinimizeSize.TextChanged += new System.EventHandler(this.tbExpandingTextMinimizeSize_TextChanged);
            this.tbExpandingTextMinimizeSize.Leave += new System.EventHandler(this.tbExpandingTextMinimizeSize_Leave);
            // 
            // chbExpandingTextRandom
            // 
            this.chbExpandingTextRandom.BackColor = System.Drawing.Color.Transparent;
            this.chbExpandingTextRandom.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chbExpandingTextRandom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.chbExpandingTextRandom.Location = new System.Drawing.Point(12, 104);
            this.chbExpandingTextRandom.Name = "chbExpandingTextRandom";
            this.chbExpandingTextRandom.Size = new System.Drawing.Size(334, 24);
            this.chbExpandingTextRandom.TabIndex = 5;
            this.chbExpandingTextRandom.Text = "Random";
            this.chbExpandingTextRandom.CheckedChanged += new System.EventHandler(this.chbExpandingTextRandom_CheckedChanged);
            // 
            // ExpandingColor
            // 
            this.ExpandingColor.BackColor = System.Drawing.Color.Transparent;
            this.ExpandingColor.DefaultPaint = true;
            this.ExpandingColor.Fill_Color = System.Drawing.Color.LightGray;
            this.ExpandingColor.FillClientRectangle = false;
            this.ExpandingColor.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ExpandingColor.ForeColor = System.Drawing.Color.Black;
            this.ExpandingColor.Location = new System.Drawing.Point(12, 136);
            this.ExpandingColor.Name = "ExpandingColor";
            this.ExpandingColor.Size = new System.Drawing.Size(220, 26);
            this.ExpandingColor.TabIndex = 6;
            this.ExpandingColor.Text = "Text Color:";
            this.ExpandingColor.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.ExpandingColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ExpandingColorVal
            // 
            this.ExpandingColorVal.BackColor = System.Drawing.Color.Blue;
            this.ExpandingColorVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExpandingColorVal.Location = new System.Drawing.Point(286, 136);
            this.ExpandingColorVal.Name = "ExpandingColorVal";
            this.ExpandingColorVal.Size = new System.Drawing.Size(60, 25);
            this.ExpandingColorVal.TabIndex = 7;
            this.ExpandingColorVal.UseVisualStyleBackColor = false;
            this.ExpandingColorVal.Click += new System.EventHandler(this.ExpandingColorVal_Click);
            // 
            // ExpandingTextVal
            // 
            this.ExpandingTextVal.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.ExpandingTextVal.Location = new System.Drawing.Point(12, 170);
            this.ExpandingTextVal.Name = "ExpandingTextVal";
            this.ExpandingTextVal.Size = new System.Drawing.Size(334, 25);
            this.ExpandingTextVal.TabIndex = 8;
            this.ExpandingTextVal.TextChanged += new System.EventHandler(this.tbExpandingText_TextChanged);
            // 
            // PacerPanel5
            // 
            this.PacerPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.PacerPanel5.Controls.Add(this.chbFadingTextImage);
            this.PacerPanel5.Controls.Add(this.chbFadingImage);
            this.PacerPanel5.Controls.Add(this.cbFadingImageFile);
            this.PacerPanel5.Controls.Add(this.AddFadingImage);
            this.PacerPanel5.Controls.Add(this.lbMinimalOpacity);
            this.PacerPanel5.Controls.Add(this.tbFadingMinimalOpacity);
            this.PacerPanel5.Controls.Add(this.lbMaximalOpacity);
            this.PacerPanel5.Controls.Add(this.tbFadingMaximalOpacity);
            this.PacerPanel5.Controls.Add(this.chbFadingTextRandom);
            this.PacerPanel5.Controls.Add(this.tbFadingText);
            this.PacerPanel5.Controls.Add(this.tbFadingTextVal);
            this.PacerPanel5.Controls.Add(this.FadingFontSize);
            this.PacerPanel5.Controls.Add(this.FadingFontSizeVal);
            this.PacerPanel5.Controls.Add(this.FadingColor);
            this.PacerPanel5.Controls.Add(this.FadingColorVal);
            this.PacerPanel5.Group = true;
            this.PacerPanel5.Header = false;
            this.PacerPanel5.Location = new System.Drawing.Point(378, 322);
            this.PacerPanel5.Name = "PacerPanel5";
            this.PacerPanel5.Size = new System.Drawing.Size(358, 228);
            this.PacerPanel5.TabIndex = 12;
            // 
            // chbFadingTextImage
            // 
            this.chbFadingTextImage.BackColor = System.Drawing.Color.Transparent;
            this.chbFadingTextImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chbFadingTextImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.chbFadingTextImage.Location = new System.Drawing.Point(12, 6);
            this.chbFadingTextImage.Name = "chbFadingTextImage";
            this.chbFadingTextImage.Size = new System.Drawing.Size(334, 24);
            this.chbFadingTextImage.TabIndex = 0;
            this.chbFadingTextImage.Text = "Fading Text";
            this.chbFadingTextImage.CheckedChanged += new System.EventHandler(this.chbFadingTextImage_CheckedChanged);
            // 
            // chbFadingImage
            // 
            this.chbFadingImage.BackColor = System.Drawing.Color.Transparent;
            this.chbFadingImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chbFadingImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.chbFadingImage.Location = new System.Drawing.Point(12, 32);
            this.chbFadingImage.Name = "chbFadingImage";
            this.chbFadingImage.Size = new System.Drawing.Size(334, 24);
            this.chbFadingImage.TabIndex = 1;
            this.chbFadingImage.Text = "Fading Image";
            this.chbFadingImage.CheckedChanged += new System.EventHandler(this.chbFadingImage_CheckedChanged);
            // 
            // cbFadingImageFile
            // 
            this.cbFadingImageFile.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFadingImageFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFadingImageFile.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbFadingImageFile.Location = new System.Drawing.Point(12, 58);
            this.cbFadingImageFile.Name = "cbFadingImageFile";
            this.cbFadingImageFile.Size = new System.Drawing.Size(254, 26);
            this.cbFadingImageFile.TabIndex = 2;
            this.cbFadingImageFile.SelectedIndexChanged += new System.EventHandler(this.cbFadingImageFile_SelectedIndexChanged);
            // 
            // AddFadingImage
            // 
            this.AddFadingImage.AutoHorizontalResize = true;
            this.AddFadingImage.BackColor = System.Drawing.Color.Transparent;
            this.AddFadingImage.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddFadingImage.BitMapImages")));
            this.AddFadingImage.ButtonID = -1;
            this.AddFadingImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddFadingImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddFadingImage.Location = new System.Drawing.Point(274, 58);
            this.AddFadingImage.Name = "AddFadingImage";
            this.AddFadingImage.Size = new System.Drawing.Size(72, 26);
            this.AddFadingImage.TabIndex = 3;
            this.AddFadingImage.Text = "Add";
            this.AddFadingImage.TextAlignmentCentered = true;
            this.AddFadingImage.TextBorderColor = System.Drawing.Color.Black;
            this.AddFadingImage.TextBorderWidth = 0;
            this.AddFadingImage.TextShift = 20;
            this.AddFadingImage.UseVisualStyleBackColor = false;
            this.AddFadingImage.Click += new System.EventHandler(this.AddFadingImage_Click);
            // 
            // lbMinimalOpacity
            // 
            this.lbMinimalOpacity.BackColor = System.Drawing.Color.Transparent;
            this.lbMinimalOpacity.DefaultPaint = true;
            this.lbMinimalOpacity.Fill_Color = System.Drawing.Color.LightGray;
            this.lbMinimalOpacity.FillClientRectangle = false;
            this.lbMinimalOpacity.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbMinimalOpacity.ForeColor = System.Drawing.Color.Black;
            this.lbMinimalOpacity.Location = new System.Drawing.Point(12, 90);
            this.lbMinimalOpacity.Name = "lbMinimalOpacity";
            this.lbMinimalOpacity.Size = new System.Drawing.Size(220, 24);
            this.lbMinimalOpacity.TabIndex = 4;
            this.lbMinimalOpacity.Text = "Minimal Opacity:";
            this.lbMinimalOpacity.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbMinimalOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbFadingMinimalOpacity
            // 
            this.tbFadingMinimalOpacity.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.tbFadingMinimalOpacity.Location = new System.Drawing.Point(286, 90);
            this.tbFadingMinimalOpacity.Name = "tbFadingMinimalOpacity";
            this.tbFadingMinimalOpacity.Size = new System.Drawing.Size(60, 25);
            this.tbFadingMinimalOpacity.TabIndex = 5;
            this.tbFadingMinimalOpacity.TextChanged += new System.EventHandler(this.tbFadingMinimalOpacity_TextChanged);
            this.tbFadingMinimalOpacity.Leave += new System.EventHandler(this.tbFadingMinimalOpacity_Leave);
            // 
            // lbMaximalOpacity
            // 
            this.lbMaximalOpacity.BackColor = System.Drawing.Color.Transparent;
            this.lbMaximalOpacity.DefaultPaint = true;
            this.lbMaximalOpacity.Fill_Color = System.Drawing.Color.LightGray;
            this.lbMaximalOpacity.FillClientRectangle = false;
            this.lbMaximalOpacity.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbMaximalOpacity.ForeColor = System.Drawing.Color.Black;
            this.lbMaximalOpacity.Location = new System.Drawing.Point(12, 118);
            this.lbMaximalOpacity.Name = "lbMaximalOpacity";
            this.lbMaximalOpacity.Size = new System.Drawing.Size(220, 24);
            this.lbMaximalOpacity.TabIndex = 6;
            this.lbMaximalOpacity.Text = "Maximal Opacity:";
            this.lbMaximalOpacity.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbMaximalOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbFadingMaximalOpacity
            // 
            this.tbFadingMaximalOpacity.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.tbFadingMaximalOpacity.Location = new System.Drawing.Point(286, 118);
            this.tbFadingMaximalOpacity.Name = "tbFadingMaximalOpacity";
            this.tbFadingMaximalOpacity.Size = new System.Drawing.Size(60, 25);
            this.tbFadingMaximalOpacity.TabIndex = 7;
            this.tbFadingMaximalOpacity.TextChanged += new System.EventHandler(this.tbFadingMaximalOpacity_TextChanged);
            this.tbFadingMaximalOpacity.Leave += new System.EventHandler(this.tbFadingMaximalOpacity_Leave);
            // 
            // chbFadingTextRandom
            // 
            this.chbFadingTextRandom.BackColor = System.Drawing.Color.Transparent;
            this.chbFadingTextRandom.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chbFadingTextRandom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.chbFadingTextRandom.Location = new System.Drawing.Point(12, 146);
            this.chbFadingTextRandom.Name = "chbFadingTextRandom";
            this.chbFadingTextRandom.Size = new System.Drawing.Size(334, 24);
            this.chbFadingTextRandom.TabIndex = 8;
            this.chbFadingTextRandom.Text = "Random";
            this.chbFadingTextRandom.CheckedChanged += new System.EventHandler(this.chbFadingTextRandom_CheckedChanged);
            // 
            // tbFadingText
            // 
            this.tbFadingText.BackColor = System.Drawing.Color.Transparent;
            this.tbFadingText.DefaultPaint = true;
            this.tbFadingText.Fill_Color = System.Drawing.Color.LightGray;
            this.tbFadingText.FillClientRectangle = false;
            this.tbFadingText.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbFadingText.ForeColor = System.Drawing.Color.Black;
            this.tbFadingText.Location = new System.Drawing.Point(12, 176);
            this.tbFadingText.Name = "tbFadingText";
            this.tbFadingText.Size = new System.Drawing.Size(88, 26);
            this.tbFadingText.TabIndex = 9;
            this.tbFadingText.Text = "Text:";
            this.tbFadingText.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.tbFadingText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbFadingTextVal
            // 
            this.tbFadingTextVal.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.tbFadingTextVal.Location = new System.Drawing.Point(104, 176);
            this.tbFadingTextVal.Name = "tbFadingTextVal";
            this.tbFadingTextVal.Size = new System.Drawing.Size(242, 25);
            this.tbFadingTextVal.TabIndex = 10;
            // 
            // FadingFontSize
            // 
            this.FadingFontSize.BackColor = System.Drawing.Color.Transparent;
            this.FadingFontSize.DefaultPaint = true;
            this.FadingFontSize.Fill_Color = System.Drawing.Color.LightGray;
            this.FadingFontSize.FillClientRectangle = false;
            this.FadingFontSize.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FadingFontSize.ForeColor = System.Drawing.Color.Black;
            this.FadingFontSize.Location = new System.Drawing.Point(12, 202);
            this.FadingFontSize.Name = "FadingFontSize";
            this.FadingFontSize.Size = new System.Drawing.Size(140, 24);
            this.FadingFontSize.TabIndex = 11;
            this.FadingFontSize.Text = "Font Size:";
            this.FadingFontSize.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.FadingFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FadingFontSizeVal
            // 
            this.FadingFontSizeVal.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.FadingFontSizeVal.Location = new System.Drawing.Point(156, 200);
            this.FadingFontSizeVal.Name = "FadingFontSizeVal";
            this.FadingFontSizeVal.Size = new System.Drawing.Size(50, 25);
            this.FadingFontSizeVal.TabIndex = 12;
            this.FadingFontSizeVal.TextChanged += new System.EventHandler(this.FadingFontSizeVal_TextChanged);
            // 
            // FadingColor
            // 
            this.FadingColor.BackColor = System.Drawing.Color.Transparent;
            this.FadingColor.DefaultPaint = true;
            this.FadingColor.Fill_Color = System.Drawing.Color.LightGray;
            this.FadingColor.FillClientRectangle = false;
            this.FadingColor.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FadingColor.ForeColor = System.Drawing.Color.Black;
            this.FadingColor.Location = new System.Drawing.Point(216, 202);
            this.FadingColor.Name = "FadingColor";
            this.FadingColor.Size = new System.Drawing.Size(80, 24);
            this.FadingColor.TabIndex = 13;
            this.FadingColor.Text = "Color:";
            this.FadingColor.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.FadingColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FadingColorVal
            // 
            this.FadingColorVal.BackColor = System.Drawing.Color.Blue;
            this.FadingColorVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FadingColorVal.Location = new System.Drawing.Point(300, 200);
            this.FadingColorVal.Name = "FadingColorVal";
            this.FadingColorVal.Size = new System.Drawing.Size(46, 25);
            this.FadingColorVal.TabIndex = 14;
            this.FadingColorVal.UseVisualStyleBackColor = false;
            this.FadingColorVal.Click += new System.EventHandler(this.FadingColorVal_Click);
            // 
            // SchedulePanel
            // 
            this.SchedulePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(222)))), ((int)(((byte)(231)))));
            this.SchedulePanel.Controls.Add(this.EnableSchedule);
            this.SchedulePanel.Controls.Add(this.StartTime);
            this.SchedulePanel.Controls.Add(this.RepeatAction);
            this.SchedulePanel.Controls.Add(this.RepeatInterval);
            this.SchedulePanel.Controls.Add(this.ScheduleBkImage);
            this.SchedulePanel.Controls.Add(this.ScheduleBk);
            this.SchedulePanel.Controls.Add(this.AddScheduleBkImage);
            this.SchedulePanel.Controls.Add(this.lbMessage);
            this.SchedulePanel.Controls.Add(this.Message);
            this.SchedulePanel.Controls.Add(this.lbMessageColor);
            this.SchedulePanel.Controls.Add(this.ScheduleTextColor);
            this.SchedulePanel.Controls.Add(this.lbMessageFontSize);
            this.SchedulePanel.Controls.Add(this.MessageFontSize);
            this.SchedulePanel.Controls.Add(this.lbMessageDuration);
            this.SchedulePanel.Controls.Add(this.MessageDuration);
            this.SchedulePanel.Controls.Add(this.lbMessagePosition);
            this.SchedulePanel.Controls.Add(this.lbHorizontal);
            this.SchedulePanel.Controls.Add(this.panel1);
            this.SchedulePanel.Controls.Add(this.lbVertical);
            this.SchedulePanel.Controls.Add(this.panel2);
            this.SchedulePanel.Controls.Add(this.Preview);
            this.SchedulePanel.Group = true;
            this.SchedulePanel.Header = false;
            this.SchedulePanel.Location = new System.Drawing.Point(12, 60);
            this.SchedulePanel.Name = "SchedulePanel";
            this.SchedulePanel.Size = new System.Drawing.Size(724, 490);
            this.SchedulePanel.TabIndex = 13;
            this.SchedulePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.SchedulePanel_Paint);
            // 
            // EnableSchedule
            // 
            this.EnableSchedule.BackColor = System.Drawing.Color.Transparent;
            this.EnableSchedule.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.EnableSchedule.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.EnableSchedule.Location = new System.Drawing.Point(16, 12);
            this.EnableSchedule.Name = "EnableSchedule";
            this.EnableSchedule.Size = new System.Drawing.Size(330, 24);
            this.EnableSchedule.TabIndex = 0;
            this.EnableSchedule.Text = "Enable Schedule";
            this.EnableSchedule.CheckedChanged += new System.EventHandler(this.EnableSchedule_CheckedChanged);
            // 
            // StartTime
            // 
            this.StartTime.CalendarFont = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.StartTime.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.StartTime.Location = new System.Drawing.Point(360, 10);
            this.StartTime.Name = "StartTime";
            this.StartTime.ShowUpDown = true;
            this.StartTime.Size = new System.Drawing.Size(150, 25);
            this.StartTime.TabIndex = 1;
            this.StartTime.ValueChanged += new System.EventHandler(this.StartTime_ValueChanged);
            // 
            // RepeatAction
            // 
            this.RepeatAction.BackColor = System.Drawing.Color.Transparent;
            this.RepeatAction.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.RepeatAction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.RepeatAction.Location = new System.Drawing.Point(16, 46);
            this.RepeatAction.Name = "RepeatAction";
            this.RepeatAction.Size = new System.Drawing.Size(330, 24);
            this.RepeatAction.TabIndex = 2;
            this.RepeatAction.Text = "Repeat";
            this.RepeatAction.CheckedChanged += new System.EventHandler(this.RepeatAction_CheckedChanged);
            // 
            // RepeatInterval
            // 
            this.RepeatInterval.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.RepeatInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RepeatInterval.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.RepeatInterval.Location = new System.Drawing.Point(360, 44);
            this.RepeatInterval.Name = "RepeatInterval";
            this.RepeatInterval.Size = new System.Drawing.Size(150, 26);
            this.RepeatInterval.TabIndex = 3;
            this.RepeatInterval.SelectedIndexChanged += new System.EventHandler(this.RepeatInterval_SelectedIndexChanged);
            // 
            // ScheduleBkImage
            // 
            this.ScheduleBkImage.BackColor = System.Drawing.Color.Transparent;
            this.ScheduleBkImage.DefaultPaint = true;
            this.ScheduleBkImage.Fill_Color = System.Drawing.Color.LightGray;
            this.ScheduleBkImage.FillClientRectangle = false;
            this.ScheduleBkImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ScheduleBkImage.ForeColor = System.Drawing.Color.Black;
            this.ScheduleBkImage.Location = new System.Drawing.Point(16, 84);
            this.ScheduleBkImage.Name = "ScheduleBkImage";
            this.ScheduleBkImage.Size = new System.Drawing.Size(330, 26);
            this.ScheduleBkImage.TabIndex = 4;
            this.ScheduleBkImage.Text = "Background Image:";
            this.ScheduleBkImage.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.ScheduleBkImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ScheduleBk
            // 
            this.ScheduleBk.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ScheduleBk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ScheduleBk.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ScheduleBk.Location = new System.Drawing.Point(360, 82);
            this.ScheduleBk.Name = "ScheduleBk";
            this.ScheduleBk.Size = new System.Drawing.Size(270, 26);
            this.ScheduleBk.TabIndex = 5;
            this.ScheduleBk.SelectedIndexChanged += new System.EventHandler(this.ScheduleBk_SelectedIndexChanged);
            // 
            // AddScheduleBkImage
            // 
            this.AddScheduleBkImage.AutoHorizontalResize = true;
            this.AddScheduleBkImage.BackColor = System.Drawing.Color.Transparent;
            this.AddScheduleBkImage.BitMapImages = ((System.Drawing.Image)(resources.GetObject("AddScheduleBkImage.BitMapImages")));
            this.AddScheduleBkImage.ButtonID = -1;
            this.AddScheduleBkImage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.AddScheduleBkImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.AddScheduleBkImage.Location = new System.Drawing.Point(638, 82);
            this.AddScheduleBkImage.Name = "AddScheduleBkImage";
            this.AddScheduleBkImage.Size = new System.Drawing.Size(72, 26);
            this.AddScheduleBkImage.TabIndex = 6;
            this.AddScheduleBkImage.Text = "Add";
            this.AddScheduleBkImage.TextAlignmentCentered = true;
            this.AddScheduleBkImage.TextBorderColor = System.Drawing.Color.Black;
            this.AddScheduleBkImage.TextBorderWidth = 0;
            this.AddScheduleBkImage.TextShift = 20;
            this.AddScheduleBkImage.UseVisualStyleBackColor = false;
            this.AddScheduleBkImage.Click += new System.EventHandler(this.AddScheduleBkImage_Click);
            // 
            // lbMessage
            // 
            this.lbMessage.BackColor = System.Drawing.Color.Transparent;
            this.lbMessage.DefaultPaint = true;
            this.lbMessage.Fill_Color = System.Drawing.Color.LightGray;
            this.lbMessage.FillClientRectangle = false;
            this.lbMessage.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbMessage.ForeColor = System.Drawing.Color.Black;
            this.lbMessage.Location = new System.Drawing.Point(16, 120);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(330, 26);
            this.lbMessage.TabIndex = 7;
            this.lbMessage.Text = "Message:";
            this.lbMessage.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Message
            // 
            this.Message.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Message.Location = new System.Drawing.Point(16, 148);
            this.Message.Multiline = true;
            this.Message.Name = "Message";
            this.Message.Size = new System.Drawing.Size(692, 60);
            this.Message.TabIndex = 8;
            this.Message.TextChanged += new System.EventHandler(this.Message_TextChanged);
            // 
            // lbMessageColor
            // 
            this.lbMessageColor.BackColor = System.Drawing.Color.Transparent;
            this.lbMessageColor.DefaultPaint = true;
            this.lbMessageColor.Fill_Color = System.Drawing.Color.LightGray;
            this.lbMessageColor.FillClientRectangle = false;
            this.lbMessageColor.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbMessageColor.ForeColor = System.Drawing.Color.Black;
            this.lbMessageColor.Location = new System.Drawing.Point(16, 222);
            this.lbMessageColor.Name = "lbMessageColor";
            this.lbMessageColor.Size = new System.Drawing.Size(330, 26);
            this.lbMessageColor.TabIndex = 9;
            this.lbMessageColor.Text = "Message Color:";
            this.lbMessageColor.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbMessageColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ScheduleTextColor
            // 
            this.ScheduleTextColor.BackColor = System.Drawing.Color.Blue;
            this.ScheduleTextColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ScheduleTextColor.Location = new System.Drawing.Point(360, 222);
            this.ScheduleTextColor.Name = "ScheduleTextColor";
            this.ScheduleTextColor.Size = new System.Drawing.Size(60, 25);
            this.ScheduleTextColor.TabIndex = 10;
            this.ScheduleTextColor.UseVisualStyleBackColor = false;
            this.ScheduleTextColor.Click += new System.EventHandler(this.ScheduleTextColor_Click);
            // 
            // lbMessageFontSize
            // 
            this.lbMessageFontSize.BackColor = System.Drawing.Color.Transparent;
            this.lbMessageFontSize.DefaultPaint = true;
            this.lbMessageFontSize.Fill_Color = System.Drawing.Color.LightGray;
            this.lbMessageFontSize.FillClientRectangle = false;
            this.lbMessageFontSize.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbMessageFontSize.ForeColor = System.Drawing.Color.Black;
            this.lbMessageFontSize.Location = new System.Drawing.Point(16, 256);
            this.lbMessageFontSize.Name = "lbMessageFontSize";
            this.lbMessageFontSize.Size = new System.Drawing.Size(330, 26);
            this.lbMessageFontSize.TabIndex = 11;
            this.lbMessageFontSize.Text = "Message Font Size:";
            this.lbMessageFontSize.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbMessageFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessageFontSize
            // 
            this.MessageFontSize.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.MessageFontSize.Location = new System.Drawing.Point(360, 256);
            this.MessageFontSize.Name = "MessageFontSize";
            this.MessageFontSize.Size = new System.Drawing.Size(60, 25);
            this.MessageFontSize.TabIndex = 12;
            this.MessageFontSize.TextChanged += new System.EventHandler(this.MessageFontSize_TextChanged);
            // 
            // lbMessageDuration
            // 
            this.lbMessageDuration.BackColor = System.Drawing.Color.Transparent;
            this.lbMessageDuration.DefaultPaint = true;
            this.lbMessageDuration.Fill_Color = System.Drawing.Color.LightGray;
            this.lbMessageDuration.FillClientRectangle = false;
            this.lbMessageDuration.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbMessageDuration.ForeColor = System.Drawing.Color.Black;
            this.lbMessageDuration.Location = new System.Drawing.Point(16, 290);
            this.lbMessageDuration.Name = "lbMessageDuration";
            this.lbMessageDuration.Size = new System.Drawing.Size(330, 26);
            this.lbMessageDuration.TabIndex = 13;
            this.lbMessageDuration.Text = "Message Duration:";
            this.lbMessageDuration.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbMessageDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessageDuration
            // 
            this.MessageDuration.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.MessageDuration.Location = new System.Drawing.Point(360, 290);
            this.MessageDuration.Name = "MessageDuration";
            this.MessageDuration.Size = new System.Drawing.Size(60, 25);
            this.MessageDuration.TabIndex = 14;
            this.MessageDuration.TextChanged += new System.EventHandler(this.MessageDuration_TextChanged);
            // 
            // lbMessagePosition
            // 
            this.lbMessagePosition.BackColor = System.Drawing.Color.Transparent;
            this.lbMessagePosition.DefaultPaint = true;
            this.lbMessagePosition.Fill_Color = System.Drawing.Color.LightGray;
            this.lbMessagePosition.FillClientRectangle = false;
            this.lbMessagePosition.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbMessagePosition.ForeColor = System.Drawing.Color.Black;
            this.lbMessagePosition.Location = new System.Drawing.Point(16, 326);
            this.lbMessagePosition.Name = "lbMessagePosition";
            this.lbMessagePosition.Size = new System.Drawing.Size(330, 26);
            this.lbMessagePosition.TabIndex = 15;
            this.lbMessagePosition.Text = "Message Position:";
            this.lbMessagePosition.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbMessagePosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbHorizontal
            // 
            this.lbHorizontal.BackColor = System.Drawing.Color.Transparent;
            this.lbHorizontal.DefaultPaint = true;
            this.lbHorizontal.Fill_Color = System.Drawing.Color.LightGray;
            this.lbHorizontal.FillClientRectangle = false;
            this.lbHorizontal.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbHorizontal.ForeColor = System.Drawing.Color.Black;
            this.lbHorizontal.Location = new System.Drawing.Point(16, 358);
            this.lbHorizontal.Name = "lbHorizontal";
            this.lbHorizontal.Size = new System.Drawing.Size(120, 26);
            this.lbHorizontal.TabIndex = 16;
            this.lbHorizontal.Text = "Horizontal";
            this.lbHorizontal.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbHorizontal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.MessagePositionLeft);
            this.panel1.Controls.Add(this.MessagePositionHCenter);
            this.panel1.Controls.Add(this.MessagePositionRight);
            this.panel1.Location = new System.Drawing.Point(140, 356);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(568, 30);
            this.panel1.TabIndex = 17;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // MessagePositionLeft
            // 
            this.MessagePositionLeft.BackColor = System.Drawing.Color.Transparent;
            this.MessagePositionLeft.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MessagePositionLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.MessagePositionLeft.Location = new System.Drawing.Point(0, 3);
            this.MessagePositionLeft.Name = "MessagePositionLeft";
            this.MessagePositionLeft.Size = new System.Drawing.Size(180, 24);
            this.MessagePositionLeft.TabIndex = 0;
            this.MessagePositionLeft.Text = "Left";
            this.MessagePositionLeft.CheckedChanged += new System.EventHandler(this.MessagePositionLeft_CheckedChanged);
            // 
            // MessagePositionHCenter
            // 
            this.MessagePositionHCenter.BackColor = System.Drawing.Color.Transparent;
            this.MessagePositionHCenter.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MessagePositionHCenter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.MessagePositionHCenter.Location = new System.Drawing.Point(188, 3);
            this.MessagePositionHCenter.Name = "MessagePositionHCenter";
            this.MessagePositionHCenter.Size = new System.Drawing.Size(180, 24);
            this.MessagePositionHCenter.TabIndex = 1;
            this.MessagePositionHCenter.Text = "Center";
            this.MessagePositionHCenter.CheckedChanged += new System.EventHandler(this.MessagePositionHCenter_CheckedChanged);
            // 
            // MessagePositionRight
            // 
            this.MessagePositionRight.BackColor = System.Drawing.Color.Transparent;
            this.MessagePositionRight.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MessagePositionRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.MessagePositionRight.Location = new System.Drawing.Point(376, 3);
            this.MessagePositionRight.Name = "MessagePositionRight";
            this.MessagePositionRight.Size = new System.Drawing.Size(180, 24);
            this.MessagePositionRight.TabIndex = 2;
            this.MessagePositionRight.Text = "Right";
            this.MessagePositionRight.CheckedChanged += new System.EventHandler(this.MessagePositionRight_CheckedChanged);
            // 
            // lbVertical
            // 
            this.lbVertical.BackColor = System.Drawing.Color.Transparent;
            this.lbVertical.DefaultPaint = true;
            this.lbVertical.Fill_Color = System.Drawing.Color.LightGray;
            this.lbVertical.FillClientRectangle = false;
            this.lbVertical.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbVertical.ForeColor = System.Drawing.Color.Black;
            this.lbVertical.Location = new System.Drawing.Point(16, 394);
            this.lbVertical.Name = "lbVertical";
            this.lbVertical.Size = new System.Drawing.Size(120, 26);
            this.lbVertical.TabIndex = 18;
            this.lbVertical.Text = "Vertical";
            this.lbVertical.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.lbVertical.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.MessagePositionTop);
            this.panel2.Controls.Add(this.MessagePositionVCenter);
            this.panel2.Controls.Add(this.MessagePositionBottom);
            this.panel2.Location = new System.Drawing.Point(140, 392);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(568, 30);
            this.panel2.TabIndex = 19;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // MessagePositionTop
            // 
            this.MessagePositionTop.BackColor = System.Drawing.Color.Transparent;
            this.MessagePositionTop.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MessagePositionTop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.MessagePositionTop.Location = new System.Drawing.Point(0, 3);
            this.MessagePositionTop.Name = "MessagePositionTop";
            this.MessagePositionTop.Size = new System.Drawing.Size(180, 24);
            this.MessagePositionTop.TabIndex = 0;
            this.MessagePositionTop.Text = "Top";
            this.MessagePositionTop.CheckedChanged += new System.EventHandler(this.MessagePositionTop_CheckedChanged);
            // 
            // MessagePositionVCenter
            // 
            this.MessagePositionVCenter.BackColor = System.Drawing.Color.Transparent;
            this.MessagePositionVCenter.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MessagePositionVCenter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.MessagePositionVCenter.Location = new System.Drawing.Point(188, 3);
            this.MessagePositionVCenter.Name = "MessagePositionVCenter";
            this.MessagePositionVCenter.Size = new System.Drawing.Size(180, 24);
            this.MessagePositionVCenter.TabIndex = 1;
            this.MessagePositionVCenter.Text = "Center";
            this.MessagePositionVCenter.CheckedChanged += new System.EventHandler(this.MessagePositionVCenter_CheckedChanged);
            // 
            // MessagePositionBottom
            // 
            this.MessagePositionBottom.BackColor = System.Drawing.Color.Transparent;
            this.MessagePositionBottom.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.MessagePositionBottom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.MessagePositionBottom.Location = new System.Drawing.Point(376, 3);
            this.MessagePositionBottom.Name = "MessagePositionBottom";
            this.MessagePositionBottom.Size = new System.Drawing.Size(180, 24);
            this.MessagePositionBottom.TabIndex = 2;
            this.MessagePositionBottom.Text = "Bottom";
            this.MessagePositionBottom.CheckedChanged += new System.EventHandler(this.MessagePositionBottom_CheckedChanged);
            // 
            // Preview
            // 
            this.Preview.AutoHorizontalResize = true;
            this.Preview.BackColor = System.Drawing.Color.Transparent;
            this.Preview.BitMapImages = ((System.Drawing.Image)(resources.GetObject("Preview.BitMapImages")));
            this.Preview.ButtonID = -1;
            this.Preview.Font = global::lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(107)))), ((int)(((byte)(130)))));
            this.Preview.Location = new System.Drawing.Point(16, 440);
            this.Preview.Name = "Preview";
            this.Preview.Size = new System.Drawing.Size(160, 31);
            this.Preview.TabIndex = 20;
            this.Preview.Text = "Preview";
            this.Preview.TextAlignmentCentered = true;
            this.Preview.TextBorderColor = System.Drawing.Color.Black;
            this.Preview.TextBorderWidth = 0;
            this.Preview.TextShift = 20;
            this.Preview.UseVisualStyleBackColor = false;
            this.Preview.Click += new System.EventHandler(this.Preview_Click);
            // 
            // ModifySettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(162)))), ((int)(((byte)(207)))));
            this.ClientSize = new System.Drawing.Size(750, 560);
            this.Controls.Add(this.SchedulePanel);
            this.Controls.Add(this.PacerPanel5);
            this.Controls.Add(this.PacerPanel3);
            this.Controls.Add(this.PacerPanel2);
            this.Controls.Add(this.PacerPanel1);
            this.Controls.Add(this.Subliminal);
            this.Controls.Add(this.Training4);
            this.Controls.Add(this.Training2);
            this.Controls.Add(this.Training1);
            this.Controls.Add(this.PacerPanel4);
            this.Controls.Add(this.General);
            this.Controls.Add(this.Header);
            this.Controls.Add(this.Texture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ModifySettings";
            this.Text = "ModifySettings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ModifySettings_Load);
            this.General.ResumeLayout(false);
            this.DifPanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.TrLngPanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.myPanel2.ResumeLayout(false);
            this.myPanel1.ResumeLayout(false);
            this.PacerPanel4.ResumeLayout(false);
            this.Training1.ResumeLayout(false);
            this.Training2.ResumeLayout(false);
            this.Training2.PerformLayout();
            this.Training4.ResumeLayout(false);
            this.Training4.PerformLayout();
            this.Subliminal.ResumeLayout(false);
            this.Subliminal.PerformLayout();
            this.PacerPanel1.ResumeLayout(false);
            this.PacerPanel1.PerformLayout();
            this.PacerPanel2.ResumeLayout(false);
            this.PacerPanel2.PerformLayout();
            this.PacerPanel3.ResumeLayout(false);
            this.PacerPanel3.PerformLayout();
            this.PacerPanel5.ResumeLayout(false);
            this.PacerPanel5.PerformLayout();
            this.SchedulePanel.ResumeLayout(false);
            this.SchedulePanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
