/*
 * Shows one trainee's record and stored training settings as read-only labels on a borderless,
 * topmost form, and turns toolbar commands from the parent form into page changes, an import or a
 * delete. OpenPar stores the trainee ID and calls Get, which reads the client, session and
 * settings stores and writes their values into the labels. Open instead sets ID to 0, the
 * create-new state. The ID field is the state the methods share: SendCommand and DeleteSelected
 * act on a trainee only when it is at least 1. SendCommand ignores every command until GParent is
 * set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Resources;

namespace lanvavik
{
    /// <summary>
    /// Form page with two label panels, user information on the left and user settings on the
    /// right. Each row pairs a bold caption label with a value label at the same height.
    /// </summary>
    public class TraineeInfo : BaseForm
    {
        MyPanel panel1;
        /// <summary>
        /// Parent form that handles page navigation. SendCommand and Cancel do nothing while it is
        /// null, and DeleteSelected passes it to the current client's UnCheck.
        /// </summary>
        public Form1 GParent;
        /// <summary>
        /// The current trainee's ID. 0 means no trainee is loaded, and every ID-based action checks
        /// for a value of at least 1.
        /// </summary>
        int ID = 0;
        private MyLabel UserNm;
        private MyLabel GenderNm;
        private MyLabel NameNm;
        private MyLabel SessionsNm;
        private MyLabel CapabilityNm;
        private MyLabel SustainabilityNm;
        private MyLabel UserName;
        private MyLabel UserID;
        private MyLabel Gender;
        private MyLabel Sessions;
        private MyLabel Capability;
        private MyLabel Sustainability;
        private MyLabel UserInformation;
        /// <summary>
        /// A 16 by 16, 32-bit image list loaded from the form's resources, with fuchsia treated as
        /// transparent.
        /// </summary>
        private ImageList CommandIm;
        private System.ComponentModel.IContainer components;
        MyPanel myPanel1;
        private MyLabel PacerSound;
        private MyLabel ShowPacer;
        private MyLabel StartRecording;
        private MyLabel Duration;
        private MyLabel Level;
        private MyLabel ScoreAudioNm;
        private MyLabel PacerSoundNM;
        private MyLabel ShowPacerNm;
        private MyLabel DurationNm;
        private MyLabel StartRecordingNm;
        private MyLabel LevelNm;
        private MyLabel ScoreAudio;
        private MyLabel UserSettings;
        private MyLabel SaveResults;
        private MyLabel TrainingAudio;
        private MyLabel nmTrainingAudio;
        private MyLabel myLabel2;

        /// <summary>
        /// Client record buffer that Get fills by ref from ClientDB. It is a field, so each Get
        /// call reuses the same value.
        /// </summary>
        private ClientDB.stClient tClient = new ClientDB.stClient(0);

        /// <summary>
        /// InitializeComponent runs first so every label exists before its caption and flags are
        /// set. The resource strings then replace the designer's fixed texts.
        /// </summary>
        public TraineeInfo()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Captions come from the string resources and replace the designer texts. Some of them
            // get a colon appended here and some do not.
            NameNm.Text = StringRS.GetString(StringID.IDS_NAME) + ":";
            GenderNm.Text = StringRS.GetString(StringID.IDS_GENDER);
            UserNm.Text = StringRS.GetString(StringID.IDS_USERID);
            SessionsNm.Text = StringRS.GetString(StringID.IDS_SESSIONS) + ":";
            CapabilityNm.Text = StringRS.GetString(StringID.IDS_CAPACITY) + ":";
            SustainabilityNm.Text = StringRS.GetString(StringID.IDS_SUSTAINABILITY) + ":";
            LevelNm.Text = StringRS.GetString(StringID.IDS_LEVEL) + ":";
            DurationNm.Text = StringRS.GetString(StringID.IDS_DURATION);
            StartRecordingNm.Text = StringRS.GetString(StringID.IDS_STARTRECORDING) + ":";
            myLabel2.Text = StringRS.GetString(StringID.IDS_SAVERESULTS) + ":";
            ShowPacerNm.Text = StringRS.GetString(StringID.IDS_SHOW_PACER) + ":";
            PacerSoundNM.Text = StringRS.GetString(StringID.IDS_PACER_SOUND) + ":";
            ScoreAudioNm.Text = StringRS.GetString(StringID.IDS_SCORE_AUDIO) + ":";
            UserInformation.Text = StringRS.GetString(StringID.IDS_USER_INFO);
            UserSettings.Text = StringRS.GetString(StringID.IDS_USER_SETTINGS);

            UserInformation.bDefaultPaint = true;
            SustainabilityNm.bDefaultPaint = true;
            CapabilityNm.bDefaultPaint = true;
            SessionsNm.bDefaultPaint = true;
            UserNm.bDefaultPaint = true;
            GenderNm.bDefaultPaint = true;
            NameNm.bDefaultPaint = true;
            UserName.bDefaultPaint = true;
            UserID.bDefaultPaint = true;
            Gender.bDefaultPaint = true;
            Sessions.bDefaultPaint = true;
            Capability.bDefaultPaint = true;
            Sustainability.bDefaultPaint = true;

            PacerSound.bDefaultPaint = true;
            ShowPacer.bDefaultPaint = true;
            StartRecording.bDefaultPaint = true;
            Duration.bDefaultPaint = true;
            Level.bDefaultPaint = true;
            ScoreAudioNm.bDefaultPaint = true;
            PacerSoundNM.bDefaultPaint = true;
            ShowPacerNm.bDefaultPaint = true;
            DurationNm.bDefaultPaint = true;
            StartRecordingNm.bDefaultPaint = true;
            LevelNm.bDefaultPaint = true;
            ScoreAudio.bDefaultPaint = true;
            UserSettings.bDefaultPaint = true;
            SaveResults.bDefaultPaint = true;
            myLabel2.bDefaultPaint = true;
            nmTrainingAudio.bDefaultPaint = true;

            // Caption and value labels share the fill setting. Keep new labels in step with both
            // lists.
            UserNm.bFillColor = true;
            GenderNm.bFillColor = true;
            NameNm.bFillColor = true;
            SessionsNm.bFillColor = true;
            CapabilityNm.bFillColor = true;
            SustainabilityNm.bFillColor = true;

            TrainingAudio.bDefaultPaint = true;
            ScoreAudioNm.bFillColor = true;
            PacerSoundNM.bFillColor = true;
            ShowPacerNm.bFillColor = true;
            DurationNm.bFillColor = true;
            StartRecordingNm.bFillColor = true;
            LevelNm.bFillColor = true;
            nmTrainingAudio.bFillColor = true;
            TrainingAudio.bFillColor = true;

            UserName.bFillColor = true;
            UserID.bFillColor = true;
            Gender.bFillColor = true;
            Sessions.bFillColor = true;
            Capability.bFillColor = true;
            Sustainability.bFillColor = true;

            PacerSound.bFillColor = true;
            ShowPacer.bFillColor = true;
            StartRecording.bFillColor = true;
            Duration.bFillColor = true;
            Level.bFillColor = true;
            myLabel2.bFillColor = true;
            SaveResults.bFillColor = true;
            ScoreAudio.bFillColor = true;
            myLabel2.bFillColor = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the image list, so disposing it releases that list
            // too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: a 750 by 354 client area with two 294-pixel-high panels side by
        /// side, the left at x 7 and the right at x 367, each with a title label above it at y 8.
        /// Rows inside each panel start at y 10 and step by 36 (10, 46, 82, 118, 154, 190), and the
        /// right panel adds rows at 224 and 258. Layout is suspended on both panels and on the form
        /// while controls are added, and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TraineeInfo));
            this.panel1 = new MyPanel();
            this.Sustainability = new MyLabel();
            this.Capability = new MyLabel();
            this.Sessions = new MyLabel();
            this.Gender = new MyLabel();
            this.UserID = new MyLabel();
            this.UserName = new MyLabel();
            this.SustainabilityNm = new MyLabel();
            this.CapabilityNm = new MyLabel();
            this.SessionsNm = new MyLabel();
            this.UserNm = new MyLabel();
            this.GenderNm = new MyLabel();
            this.NameNm = new MyLabel();
            this.UserInformation = new MyLabel();
            this.CommandIm = new System.Windows.Forms.ImageList(this.components);
            this.myPanel1 = new MyPanel();
            this.TrainingAudio = new MyLabel();
            this.nmTrainingAudio = new MyLabel();
            this.SaveResults = new MyLabel();
            this.myLabel2 = new MyLabel();
            this.ScoreAudio = new MyLabel();
            this.PacerSound = new MyLabel();
            this.ShowPacer = new MyLabel();
            this.StartRecording = new MyLabel();
            this.Duration = new MyLabel();
            this.Level = new MyLabel();
            this.ScoreAudioNm = new MyLabel();
            this.PacerSoundNM = new MyLabel();
            this.ShowPacerNm = new MyLabel();
            this.DurationNm = new MyLabel();
            this.StartRecordingNm = new MyLabel();
            this.LevelNm = new MyLabel();
            this.UserSettings = new MyLabel();
            this.panel1.SuspendLayout();
            this.myPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(113)), ((System.Byte)(202)), ((System.Byte)(214)));
            this.panel1.Controls.Add(this.Sustainability);
            this.panel1.Controls.Add(this.Capability);
            this.panel1.Controls.Add(this.Sessions);
            this.panel1.Controls.Add(this.Gender);
            this.panel1.Controls.Add(this.UserID);
            this.panel1.Controls.Add(this.UserName);
            this.panel1.Controls.Add(this.SustainabilityNm);
            this.panel1.Controls.Add(this.CapabilityNm);
            this.panel1.Controls.Add(this.SessionsNm);
            this.panel1.Controls.Add(this.UserNm);
            this.panel1.Controls.Add(this.GenderNm);
            this.panel1.Controls.Add(this.NameNm);
            this.panel1.Group = false;
            this.panel1.Header = false;
            this.panel1.Location = new System.Drawing.Point(7, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(358, 294);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // Sustainability
            // 
            this.Sustainability.BackColor = System.Drawing.Color.Transparent;
            this.Sustainability.DefaultPaint = false;
            this.Sustainability.Fill_Color = System.Drawing.Color.LightGray;
            this.Sustainability.FillClientRectangle = false;
            this.Sustainability.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.Sustainability.ForeColor = System.Drawing.Color.Black;
            this.Sustainability.Location = new System.Drawing.Point(166, 190);
            this.Sustainability.Name = "Sustainability";
            this.Sustainability.Size = new System.Drawing.Size(186, 23);
            this.Sustainability.TabIndex = 36;
            this.Sustainability.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.Sustainability.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Capability
            // 
            this.Capability.BackColor = System.Drawing.Color.Transparent;
            this.Capability.DefaultPaint = false;
            this.Capability.Fill_Color = System.Drawing.Color.LightGray;
            this.Capability.FillClientRectangle = false;
            this.Capability.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.Capability.ForeColor = System.Drawing.Color.Black;
            this.Capability.Location = new System.Drawing.Point(166, 154);
            this.Capability.Name = "Capability";
            this.Capability.Size = new System.Drawing.Size(186, 23);
            this.Capability.TabIndex = 35;
            this.Capability.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.Capability.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Sessions
            // 
            this.Sessions.BackColor = System.Drawing.Color.Transparent;
            this.Sessions.DefaultPaint = false;
            this.Sessions.Fill_Color = System.Drawing.Color.LightGray;
            this.Sessions.FillClientRectangle = false;
            this.Sessions.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.Sessions.ForeColor = System.Drawing.Color.Black;
            this.Sessions.Location = new System.Drawing.Point(166, 118);
            this.Sessions.Name = "Sessions";
            this.Sessions.Size = new System.Drawing.Size(186, 23);
            this.Sessions.TabIndex = 34;
            this.Sessions.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.Sessions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Gender
            // 
            this.Gender.BackColor = System.Drawing.Color.Transparent;
            this.Gender.DefaultPaint = false;
            this.Gender.Fill_Color = System.Drawing.Color.LightGray;
            this.Gender.FillClientRectangle = false;
            this.Gender.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.Gender.ForeColor = System.Drawing.Color.Black;
            this.Gender.Location = new System.Drawing.Point(166, 82);
            this.Gender.Name = "Gender";
            this.Gender.Size = new System.Drawing.Size(186, 23);
            this.Gender.TabIndex = 33;
            this.Gender.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.Gender.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserID
            // 
            this.UserID.BackColor = System.Drawing.Color.Transparent;
            this.UserID.DefaultPaint = false;
            this.UserID.Fill_Color = System.Drawing.Color.LightGray;
            this.UserID.FillClientRectangle = false;
            this.UserID.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.UserID.ForeColor = System.Drawing.Color.Black;
            this.UserID.Location = new System.Drawing.Point(166, 46);
            this.UserID.Name = "UserID";
            this.UserID.Size = new System.Drawing.Size(186, 23);
            this.UserID.TabIndex = 32;
            this.UserID.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.UserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.UserID.Click += new System.EventHandler(this.UserID_Click);
            // 
            // UserName
            // 
            this.UserName.BackColor = System.Drawing.Color.Transparent;
            this.UserName.DefaultPaint = false;
            this.UserName.Fill_Color = System.Drawing.Color.LightGray;
            this.UserName.FillClientRectangle = false;
            this.UserName.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.UserName.ForeColor = System.Drawing.Color.Black;
            this.UserName.Location = new System.Drawing.Point(166, 10);
            this.UserName.Name = "UserName";
            this.UserName.Size = new System.Drawing.Size(186, 23);
            this.UserName.TabIndex = 31;
            this.UserName.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.UserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SustainabilityNm
            // 
            this.SustainabilityNm.BackColor = System.Drawing.Color.Transparent;
            this.SustainabilityNm.DefaultPaint = false;
            this.SustainabilityNm.Fill_Color = System.Drawing.Color.LightGray;
            this.SustainabilityNm.FillClientRectangle = false;
            this.SustainabilityNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.SustainabilityNm.ForeColor = System.Drawing.Color.Black;
            this.SustainabilityNm.Location = new System.Drawing.Point(6, 190);
            this.SustainabilityNm.Name = "SustainabilityNm";
            this.SustainabilityNm.Size = new System.Drawing.Size(160, 23);
            this.SustainabilityNm.TabIndex = 30;
            this.SustainabilityNm.Text = "Sustainability:";
            this.SustainabilityNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.SustainabilityNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CapabilityNm
            // 
            this.CapabilityNm.BackColor = System.Drawing.Color.Transparent;
            this.CapabilityNm.DefaultPaint = false;
            this.CapabilityNm.Fill_Color = System.Drawing.Color.LightGray;
            this.CapabilityNm.FillClientRectangle = false;
            this.CapabilityNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.CapabilityNm.ForeColor = System.Drawing.Color.Black;
            this.CapabilityNm.Location = new System.Drawing.Point(6, 154);
            this.CapabilityNm.Name = "CapabilityNm";
            this.CapabilityNm.Size = new System.Drawing.Size(160, 23);
            this.CapabilityNm.TabIndex = 29;
            this.CapabilityNm.Text = "Capability:";
            this.CapabilityNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.CapabilityNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SessionsNm
            // 
            this.SessionsNm.BackColor = System.Drawing.Color.Transparent;
            this.SessionsNm.DefaultPaint = false;
            this.SessionsNm.Fill_Color = System.Drawing.Color.LightGray;
            this.SessionsNm.FillClientRectangle = false;
            this.SessionsNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.SessionsNm.ForeColor = System.Drawing.Color.Black;
            this.SessionsNm.Location = new System.Drawing.Point(6, 118);
            this.SessionsNm.Name = "SessionsNm";
            this.SessionsNm.Size = new System.Drawing.Size(160, 23);
            this.SessionsNm.TabIndex = 28;
            this.SessionsNm.Text = "Sessions:";
            this.SessionsNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.SessionsNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserNm
            // 
            this.UserNm.BackColor = System.Drawing.Color.Transparent;
            this.UserNm.DefaultPaint = false;
            this.UserNm.Fill_Color = System.Drawing.Color.LightGray;
            this.UserNm.FillClientRectangle = false;
            this.UserNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.UserNm.ForeColor = System.Drawing.Color.Black;
            this.UserNm.Location = new System.Drawing.Point(6, 46);
            this.UserNm.Name = "UserNm";
            this.UserNm.Size = new System.Drawing.Size(160, 23);
            this.UserNm.TabIndex = 27;
            this.UserNm.Text = "ID:";
            this.UserNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.UserNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GenderNm
            // 
            this.GenderNm.BackColor = System.Drawing.Color.Transparent;
            this.GenderNm.DefaultPaint = false;
            this.GenderNm.Fill_Color = System.Drawing.Color.LightGray;
            this.GenderNm.FillClientRectangle = false;
            this.GenderNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.GenderNm.ForeColor = System.Drawing.Color.Black;
            this.GenderNm.Location = new System.Drawing.Point(6, 82);
            this.GenderNm.Name = "GenderNm";
            this.GenderNm.Size = new System.Drawing.Size(160, 23);
            this.GenderNm.TabIndex = 10;
            this.GenderNm.Text = "Gender:";
            this.GenderNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.GenderNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NameNm
            // 
            this.NameNm.BackColor = System.Drawing.Color.Transparent;
            this.NameNm.DefaultPaint = false;
            this.NameNm.Fill_Color = System.Drawing.Color.LightGray;
            this.NameNm.FillClientRectangle = false;
            this.NameNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.NameNm.ForeColor = System.Drawing.Color.Black;
            this.NameNm.Location = new System.Drawing.Point(6, 10);
            this.NameNm.Name = "NameNm";
            this.NameNm.Size = new System.Drawing.Size(160, 23);
            this.NameNm.TabIndex = 0;
            this.NameNm.Text = "Name:";
            this.NameNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.NameNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserInformation
            // 
            this.UserInformation.BackColor = System.Drawing.Color.Transparent;
            this.UserInformation.DefaultPaint = true;
            this.UserInformation.Fill_Color = System.Drawing.Color.LightGray;
            this.UserInformation.FillClientRectangle = false;
            this.UserInformation.Font = lanvavik.FontManager.CreateFont("Verdana", 21F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
            this.UserInformation.ForeColor = System.Drawing.Color.White;
            this.UserInformation.Location = new System.Drawing.Point(6, 8);
            this.UserInformation.Name = "UserInformation";
            this.UserInformation.Size = new System.Drawing.Size(296, 40);
            this.UserInformation.TabIndex = 27;
            this.UserInformation.Text = "User Information";
            this.UserInformation.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.UserInformation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.UserInformation.Click += new System.EventHandler(this.UserInformation_Click);
            // 
            // CommandIm
            // 
            this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.CommandIm.ImageSize = new System.Drawing.Size(16, 16);
            this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
            this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // myPanel1
            // 
            this.myPanel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(113)), ((System.Byte)(202)), ((System.Byte)(214)));
            this.myPanel1.Controls.Add(this.TrainingAudio);
            this.myPanel1.Controls.Add(this.nmTrainingAudio);
            this.myPanel1.Controls.Add(this.SaveResults);
            this.myPanel1.Controls.Add(this.myLabel2);
            this.myPanel1.Controls.Add(this.ScoreAudio);
            this.myPanel1.Controls.Add(this.PacerSound);
            this.myPanel1.Controls.Add(this.ShowPacer);
            this.myPanel1.Controls.Add(this.StartRecording);
            this.myPanel1.Controls.Add(this.Duration);
            this.myPanel1.Controls.Add(this.Level);
            this.myPanel1.Controls.Add(this.ScoreAudioNm);
            this.myPanel1.Controls.Add(this.PacerSoundNM);
            this.myPanel1.Controls.Add(this.ShowPacerNm);
            this.myPanel1.Controls.Add(this.DurationNm);
            this.myPanel1.Controls.Add(this.StartRecordingNm);
            this.myPanel1.Controls.Add(this.LevelNm);
            this.myPanel1.Group = false;
            this.myPanel1.Header = false;
            this.myPanel1.Location = new System.Drawing.Point(367, 48);
            this.myPanel1.Name = "myPanel1";
            this.myPanel1.Size = new System.Drawing.Size(376, 294);
            this.myPanel1.TabIndex = 28;
            // 
            // TrainingAudio
            // 
            this.TrainingAudio.BackColor = System.Drawing.Color.Transparent;
            this.TrainingAudio.DefaultPaint = false;
            this.TrainingAudio.Fill_Color = System.Drawing.Color.LightGray;
            this.TrainingAudio.FillClientRectangle = false;
            this.TrainingAudio.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.TrainingAudio.ForeColor = System.Drawing.Color.Black;
            this.TrainingAudio.Location = new System.Drawing.Point(230, 258);
            this.TrainingAudio.Name = "TrainingAudio";
            this.TrainingAudio.Size = new System.Drawing.Size(140, 23);
            this.TrainingAudio.TabIndex = 40;
            this.TrainingAudio.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.TrainingAudio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nmTrainingAudio
            // 
            this.nmTrainingAudio.BackColor = System.Drawing.Color.Transparent;
            this.nmTrainingAudio.DefaultPaint = false;
            this.nmTrainingAudio.Fill_Color = System.Drawing.Color.LightGray;
            this.nmTrainingAudio.FillClientRectangle = false;
            this.nmTrainingAudio.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.nmTrainingAudio.ForeColor = System.Drawing.Color.Black;
            this.nmTrainingAudio.Location = new System.Drawing.Point(6, 258);
            this.nmTrainingAudio.Name = "nmTrainingAudio";
            this.nmTrainingAudio.Size = new System.Drawing.Size(244, 23);
            this.nmTrainingAudio.TabIndex = 39;
            this.nmTrainingAudio.Text = "Training Audio:";
            this.nmTrainingAudio.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.nmTrainingAudio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SaveResults
            // 
            this.SaveResults.BackColor = System.Drawing.Color.Transparent;
            this.SaveResults.DefaultPaint = false;
            this.SaveResults.Fill_Color = System.Drawing.Color.LightGray;
            this.SaveResults.FillClientRectangle = false;
            this.SaveResults.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.SaveResults.ForeColor = System.Drawing.Color.Black;
            this.SaveResults.Location = new System.Drawing.Point(230, 118);
            this.SaveResults.Name = "SaveResults";
            this.SaveResults.Size = new System.Drawing.Size(140, 23);
            this.SaveResults.TabIndex = 38;
            this.SaveResults.Text = "Automatically";
            this.SaveResults.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.SaveResults.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myLabel2
            // 
            this.myLabel2.BackColor = System.Drawing.Color.Transparent;
            this.myLabel2.DefaultPaint = false;
            this.myLabel2.Fill_Color = System.Drawing.Color.LightGray;
            this.myLabel2.FillClientRectangle = false;
            this.myLabel2.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.myLabel2.ForeColor = System.Drawing.Color.Black;
            this.myLabel2.Location = new System.Drawing.Point(6, 118);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(244, 23);
            this.myLabel2.TabIndex = 37;
            this.myLabel2.Text = "Save Results:";
            this.myLabel2.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.myLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ScoreAudio
            // 
            this.ScoreAudio.BackColor = System.Drawing.Color.Transparent;
            this.ScoreAudio.DefaultPaint = false;
            this.ScoreAudio.Fill_Color = System.Drawing.Color.LightGray;
            this.ScoreAudio.FillClientRectangle = false;
            this.ScoreAudio.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.ScoreAudio.ForeColor = System.Drawing.Color.Black;
            this.ScoreAudio.Location = new System.Drawing.Point(230, 224);
            this.ScoreAudio.Name = "ScoreAudio";
            this.ScoreAudio.Size = new System.Drawing.Size(140, 23);
            this.ScoreAudio.TabIndex = 36;
            this.ScoreAudio.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.ScoreAudio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PacerSound
            // 
            this.PacerSound.BackColor = System.Drawing.Color.Transparent;
            this.PacerSound.DefaultPaint = false;
            this.PacerSound.Fill_Color = System.Drawing.Color.LightGray;
            this.PacerSound.FillClientRectangle = false;
            this.PacerSound.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.PacerSound.ForeColor = System.Drawing.Color.Black;
            this.PacerSound.Location = new System.Drawing.Point(230, 190);
            this.PacerSound.Name = "PacerSound";
            this.PacerSound.Size = new System.Drawing.Size(140, 23);
            this.PacerSound.TabIndex = 35;
            this.PacerSound.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.PacerSound.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ShowPacer
            // 
            this.ShowPacer.BackColor = System.Drawing.Color.Transparent;
            this.ShowPacer.DefaultPaint = false;
            this.ShowPacer.Fill_Color = System.Drawing.Color.LightGray;
            this.ShowPacer.FillClientRectangle = false;
            this.ShowPacer.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.ShowPacer.ForeColor = System.Drawing.Color.Black;
            this.ShowPacer.Location = new System.Drawing.Point(230, 154);
            this.ShowPacer.Name = "ShowPacer";
            this.ShowPacer.Size = new System.Drawing.Size(140, 23);
            this.ShowPacer.TabIndex = 34;
            this.ShowPacer.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.ShowPacer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StartRecording
            // 
            this.StartRecording.BackColor = System.Drawing.Color.Transparent;
            this.StartRecording.DefaultPaint = false;
            this.StartRecording.Fill_Color = System.Drawing.Color.LightGray;
            this.StartRecording.FillClientRectangle = false;
            this.StartRecording.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.StartRecording.ForeColor = System.Drawing.Color.Black;
            this.StartRecording.Location = new System.Drawing.Point(230, 82);
            this.StartRecording.Name = "StartRecording";
            this.StartRecording.Size = new System.Drawing.Size(140, 23);
            this.StartRecording.TabIndex = 33;
            this.StartRecording.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.StartRecording.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Duration
            // 
            this.Duration.BackColor = System.Drawing.Color.Transparent;
            this.Duration.DefaultPaint = false;
            this.Duration.Fill_Color = System.Drawing.Color.LightGray;
            this.Duration.FillClientRectangle = false;
            this.Duration.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.Duration.ForeColor = System.Drawing.Color.Black;
            this.Duration.Location = new System.Drawing.Point(230, 46);
            this.Duration.Name = "Duration";
            this.Duration.Size = new System.Drawing.Size(140, 23);
            this.Duration.TabIndex = 32;
            this.Duration.Text = "Duration ilimitada";
            this.Duration.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.Duration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Level
            // 
            this.Level.BackColor = System.Drawing.Color.Transparent;
            this.Level.DefaultPaint = false;
            this.Level.Fill_Color = System.Drawing.Color.LightGray;
            this.Level.FillClientRectangle = false;
            this.Level.Font = lanvavik.FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(204)));
            this.Level.ForeColor = System.Drawing.Color.Black;
            this.Level.Location = new System.Drawing.Point(230, 10);
            this.Level.Name = "Level";
            this.Level.Size = new System.Drawing.Size(140, 23);
            this.Level.TabIndex = 31;
            this.Level.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.Level.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ScoreAudioNm
            // 
            this.ScoreAudioNm.BackColor = System.Drawing.Color.Transparent;
            this.ScoreAudioNm.DefaultPaint = false;
            this.ScoreAudioNm.Fill_Color = System.Drawing.Color.LightGray;
            this.ScoreAudioNm.FillClientRectangle = false;
            this.ScoreAudioNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ScoreAudioNm.ForeColor = System.Drawing.Color.Black;
            this.ScoreAudioNm.Location = new System.Drawing.Point(6, 224);
            this.ScoreAudioNm.Name = "ScoreAudioNm";
            this.ScoreAudioNm.Size = new System.Drawing.Size(244, 23);
            this.ScoreAudioNm.TabIndex = 30;
            this.ScoreAudioNm.Text = "Score Audio:";
            this.ScoreAudioNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.ScoreAudioNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PacerSoundNM
            // 
            this.PacerSoundNM.BackColor = System.Drawing.Color.Transparent;
            this.PacerSoundNM.DefaultPaint = false;
            this.PacerSoundNM.Fill_Color = System.Drawing.Color.LightGray;
            this.PacerSoundNM.FillClientRectangle = false;
            this.PacerSoundNM.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.PacerSoundNM.ForeColor = System.Drawing.Color.Black;
            this.PacerSoundNM.Location = new System.Drawing.Point(6, 190);
            this.PacerSoundNM.Name = "PacerSoundNM";
            this.PacerSoundNM.Size = new System.Drawing.Size(244, 23);
            this.PacerSoundNM.TabIndex = 29;
            this.PacerSoundNM.Text = "Pacer Sound:";
            this.PacerSoundNM.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.PacerSoundNM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ShowPacerNm
            // 
            this.ShowPacerNm.BackColor = System.Drawing.Color.Transparent;
            this.ShowPacerNm.DefaultPaint = false;
            this.ShowPacerNm.Fill_Color = System.Drawing.Color.LightGray;
            this.ShowPacerNm.FillClientRectangle = false;
            this.ShowPacerNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ShowPacerNm.ForeColor = System.Drawing.Color.Black;
            this.ShowPacerNm.Location = new System.Drawing.Point(6, 154);
            this.ShowPacerNm.Name = "ShowPacerNm";
            this.ShowPacerNm.Size = new System.Drawing.Size(244, 23);
            this.ShowPacerNm.TabIndex = 28;
            this.ShowPacerNm.Text = "Show Pacer:";
            this.ShowPacerNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.ShowPacerNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DurationNm
            // 
            this.DurationNm.BackColor = System.Drawing.Color.Transparent;
            this.DurationNm.DefaultPaint = false;
            this.DurationNm.Fill_Color = System.Drawing.Color.LightGray;
            this.DurationNm.FillClientRectangle = false;
            this.DurationNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.DurationNm.ForeColor = System.Drawing.Color.Black;
            this.DurationNm.Location = new System.Drawing.Point(6, 46);
            this.DurationNm.Name = "DurationNm";
            this.DurationNm.Size = new System.Drawing.Size(244, 23);
            this.DurationNm.TabIndex = 27;
            this.DurationNm.Text = "Duration:";
            this.DurationNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.DurationNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StartRecordingNm
            // 
            this.StartRecordingNm.BackColor = System.Drawing.Color.Transparent;
            this.StartRecordingNm.DefaultPaint = false;
            this.StartRecordingNm.Fill_Color = System.Drawing.Color.LightGray;
            this.StartRecordingNm.FillClientRectangle = false;
            this.StartRecordingNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.StartRecordingNm.ForeColor = System.Drawing.Color.Black;
            this.StartRecordingNm.Location = new System.Drawing.Point(6, 82);
            this.StartRecordingNm.Name = "StartRecordingNm";
            this.StartRecordingNm.Size = new System.Drawing.Size(244, 23);
            this.StartRecordingNm.TabIndex = 10;
            this.StartRecordingNm.Text = "Démarrer l’enregistrement:";
            this.StartRecordingNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.StartRecordingNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LevelNm
            // 
            this.LevelNm.BackColor = System.Drawing.Color.Transparent;
            this.LevelNm.DefaultPaint = false;
            this.LevelNm.Fill_Color = System.Drawing.Color.LightGray;
            this.LevelNm.FillClientRectangle = false;
            this.LevelNm.Font = lanvavik.FontManager.CreateFont("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.LevelNm.ForeColor = System.Drawing.Color.Black;
            this.LevelNm.Location = new System.Drawing.Point(6, 10);
            this.LevelNm.Name = "LevelNm";
            this.LevelNm.Size = new System.Drawing.Size(244, 23);
            this.LevelNm.TabIndex = 0;
            this.LevelNm.Text = "Level:";
            this.LevelNm.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.LevelNm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserSettings
            // 
            this.UserSettings.BackColor = System.Drawing.Color.Transparent;
            this.UserSettings.DefaultPaint = true;
            this.UserSettings.Fill_Color = System.Drawing.Color.LightGray;
            this.UserSettings.FillClientRectangle = false;
            this.UserSettings.Font = lanvavik.FontManager.CreateFont("Verdana", 21F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
            this.UserSettings.ForeColor = System.Drawing.Color.White;
            this.UserSettings.Location = new System.Drawing.Point(368, 8);
            this.UserSettings.Name = "UserSettings";
            this.UserSettings.Size = new System.Drawing.Size(296, 40);
            this.UserSettings.TabIndex = 29;
            this.UserSettings.Text = "User Settings";
            this.UserSettings.Text_Color = System.Drawing.Color.FromArgb(((System.Byte)(71)), ((System.Byte)(102)), ((System.Byte)(142)));
            this.UserSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TraineeInfo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(109)), ((System.Byte)(162)), ((System.Byte)(207)));
            this.ClientSize = new System.Drawing.Size(750, 354);
            this.Controls.Add(this.myPanel1);
            this.Controls.Add(this.UserSettings);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.UserInformation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TraineeInfo";
            this.Text = "Automatically";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Trainee_Load);
            this.panel1.ResumeLayout(false);
            this.myPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Wired to the form's Load event in InitializeComponent. The labels are filled by OpenPar,
        /// not on load.
        /// </summary>
        private void Trainee_Load(object sender, System.EventArgs e)
        {
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shows a modal warning with only an OK button. It checks nothing itself and returns
        /// nothing, so the caller decides when to show it. CheckName, CheckZIP and CheckDOB below
        /// follow the same pattern, each with its own message.
        /// </summary>
        private void CheckInfo()
        {
            MessageBox.Show(StringRS.GetString(StringID.IDS_ALL_REQUIRED_FIELDS),
                "Message",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button1);
        }

        private void CheckName()
        {
            MessageBox.Show(StringRS.GetString(StringID.IDS_CHECK_FIRST_LAST),
                "Message",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button1);
        }

        private void CheckZIP()
        {
            MessageBox.Show(StringRS.GetString(StringID.IDS_CHECK_ZIP),
                "Message",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button1);
        }

        private void CheckDOB()
        {
            MessageBox.Show(StringRS.GetString(StringID.IDS_CHECK_DOB),
                "Message",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Turns a stored flag into the localized Automatic or Manual text.
        /// </summary>
        private string Automatic(bool bFlag)
        {
            // true gives the IDS_AUTOMATIC string and false gives IDS_MANUAL. Get uses this for
            // the start-recording and save-results rows.
            if (bFlag) return StringRS.GetString(StringID.IDS_AUTOMATIC);
            return StringRS.GetString(StringID.IDS_MANUAL);
        }

        /// <summary>
        /// Turns a stored flag into the localized Yes or No text.
        /// </summary>
        private string YesNo(bool bFlag)
        {
            // Get uses this for the pacer, pacer sound, score audio and training audio rows.
            if (bFlag) return StringRS.GetString(StringID.IDS_YES);
            return StringRS.GetString(StringID.IDS_NO);
        }

        /// <summary>
        /// Goes back to the previous page, and only when a parent form is attached.
        /// </summary>
        private void Cancel()
        {
            if (GParent != null)
                GParent.SetPreviousPage();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Resets the page to the create-new state. With ID at 0, the edit, settings and delete
        /// commands do nothing.
        /// </summary>
        public void Open()
        {
            Invalidate();

            // With ID at 0, SendCommand still allows discard, import and create-new, which need no
            // trainee.
            ID = 0;

            // Get restores the user-info header on the next OpenPar. The value labels are not
            // cleared here, so they keep any earlier trainee's text.
            UserInformation.Text = StringRS.GetString(StringID.IDS_CREATE_NEW);

            bool bNewUser = Form1.bNewTempUser;
            // Sets the inherited bCheckChanges flag, the same final step as OpenPar.
            bCheckChanges = true;
        }

        /// <summary>
        /// Fills the labels from the trainee's record, its sessions and its stored settings.
        /// </summary>
        private void Get(int ID)
        {
            // A new ClientDB is created on each call and fills tClient for this ID.
            ClientDB db = new ClientDB();
            db.GetRecord(ID, ref tClient);
            UserName.Text = tClient.GetName();
            UserID.Text = tClient.UserID;
            // Sex 0 maps to the male string, and every other value maps to female.
            Gender.Text = StringRS.GetString(tClient.Sex == 0 ? StringID.IDS_MALE : StringID.IDS_FEMALE);
            ArrayList Arr = new ArrayList();
            new DataDB().GetList(ID, ref Arr, true);
            // The session count is the number of entries DataDB puts into Arr, so a trainee with
            // no sessions shows 0.
            Sessions.Text = Arr.Count.ToString();

            SettingsDB.stSettings Set = new SettingsDB.stSettings(0);
            // The settings rows are written only when GetList returns true. Otherwise they keep
            // their previous text, which may be the designer text or another trainee's values.
            if (new SettingsDB().GetList(ID, ref Set))
            {
                Level.Text = Set.DifLevel.ToString();
                // SessionTime is divided by 60 using integer division, so 150 shows as 2 followed
                // by the minutes unit, and 59 shows as 0.
                Duration.Text = (Set.SessionTime / 60).ToString() + " " + StringRS.GetString(StringID.ID_MIN);
                StartRecording.Text = Automatic(Set.AutoStart());
                SaveResults.Text = Automatic(Set.AutoSave());
                ShowPacer.Text = YesNo(Set.ShowPacer());
                PacerSound.Text = YesNo(Set.PacerAudio());
                ScoreAudio.Text = YesNo(Set.ScoreAudio());
                TrainingAudio.Text = YesNo(Set.BkAudio());
            }
            // Restores the header that Open replaced with the create-new caption.
            UserInformation.Text = StringRS.GetString(StringID.IDS_USER_INFO);
        }

        /// <summary>
        /// Loads the trainee with the given ID. Get runs before Invalidate so the repaint shows the
        /// loaded values.
        /// </summary>
        public void OpenPar(int _ID)
        {
            ID = _ID;

            Get(ID);

            Invalidate();

            bCheckChanges = true;
        }

        /// <summary>
        /// Leaves bRet unchanged, so the caller keeps whatever value it passed in.
        /// </summary>
        public void CloseForm(ref bool bRet)
        {
        }

        /// <summary>
        /// Always reports success, since every control on this page is a label with nothing to save
        /// or check.
        /// </summary>
        public override bool SaveAfterCheck()
        {
            return true;
        }


        /// <summary>
        /// Both click handlers are wired in InitializeComponent and are empty, so clicks on these
        /// labels have no effect.
        /// </summary>
        private void UserID_Click(object sender, EventArgs e)
        {

        }

        private void UserInformation_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Forwards a toolbar command to the parent form. Without a parent there is nowhere to
        /// navigate, so every command is ignored.
        /// </summary>
        public void SendCommand(tCommands Command)
        {
            if (GParent == null) return;

            switch (Command)
            {
                case tCommands.ID_DISCARD:
                    // Discard goes back to the previous page through Cancel, which checks GParent
                    // again.
                    Cancel();
                    break;

                case tCommands.ID_IMPORT_SESSION:
                    // The import runs on the UI thread, so the wait cursor is shown for as long as
                    // it blocks.
                    Cursor.Current = Cursors.WaitCursor;
                    ImportData.Import();
                    Cursor.Current = Cursors.Default;
                    break;

                case tCommands.ID_SETTINGS_PATIENT:
                    // Edit, settings and delete need a loaded trainee (ID > 0). Creating a new
                    // trainee does not, so that case has no ID check.
                    if (ID > 0) GParent.SetPage(tScreen.MODIFYSETT_PAGE, ID);
                    break;

                case tCommands.ID_EDIT_PATIENT:
                    // Editing reuses the new-patient page and passes the current ID to it.
                    if (ID > 0) GParent.SetPage(tScreen.NEWPATIENT_PAGE, ID);
                    break;

                case tCommands.ID_CREATE_NEW_PATIENT:
                    // Uses the SetPage overload without an ID, unlike the edit case, which opens
                    // the same page with the current ID.
                    GParent.SetPage(tScreen.NEWPATIENT_PAGE);
                    break;

                case tCommands.ID_DELETE_PATIENT:
                    if (ID > 0) DeleteSelected();
                    break;
            }
        }



        /// <summary>
        /// Asks for confirmation, then deletes the shown trainee. Does nothing when no trainee is
        /// loaded, because ID stays 0 until OpenPar sets it.
        /// </summary>
        public void DeleteSelected()
        {
            if (ID < 1) return;

            // The confirmation's default button is Yes (Button1). Any other answer skips the whole
            // block and changes nothing.
            if (MessageBox.Show(StringRS.GetString(StringID.IDS_PATIENT_DELETE),
                "Message",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) 
                == System.Windows.Forms.DialogResult.Yes)
            {
                // The wait cursor covers all three deletes. It is restored after them whether or
                // not the client delete succeeded.
                Cursor.Current = Cursors.WaitCursor;
                ClientDB DB = new ClientDB();
                DataDB DataDB = new DataDB();
                SettingsDB SetDB = new SettingsDB();
                // The trainee's session data and settings are removed only if the client record
                // itself was deleted. A failed delete leaves all three stores as they were.
                if (DB.DeleteRecord(ID))
                {
                    DataDB.DeleteClientRecords(ID);
                    SetDB.DeleteClientRecords(ID);

                    // Runs only after a successful delete, so the current client is cleared only
                    // when the record is really gone.
                    Form1.Current_Client.UnCheck(GParent);
                }
                SetDB = null;
                DataDB = null;
                Cursor.Current = Cursors.Default;

                // Non-admin users are sent to the client switch page with a refreshed list.
                // bNoGoBack is set before SetPage so that this page switch sees it.
                if (!Form1.bAdmin)
                {
                    // Admin users skip this block and stay on this page. ID is not reset here.
                    Form1.Current_Client.GetList();
                    Form1.bNoGoBack = true;
                    GParent.SetPage(tScreen.SWITCHCLIENT_PAGE);
                }
            }
        }
    }
}
