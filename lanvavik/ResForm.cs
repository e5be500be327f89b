/*
 * Builds a fixed form of forty ImageRes controls and one picture box, each given its images from
 * the form's resource file by resource key. InitializeComponent creates the controls, sets their
 * images, position, size and tab order, then adds them to the form. Every Load handler the form
 * wires up has an empty body.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Summary description for ResForm.
	/// </summary>
	public class ResForm : BaseForm
	{
        /// <summary>
        /// Each of these forty controls gets four images, keyed by its name plus ".Image1" to
        /// ".Image4", and a 120 by 32 size, in columns at x 40, 202 or 352.
        /// </summary>
        private ImageRes M_LogOut;
        private ImageRes M_Backup;
        private ImageRes M_ChangePassword;
        private ImageRes M_ChangeUserID;
        private ImageRes M_CreateNew;
        private ImageRes M_Clear;
        private ImageRes M_Discard;
        private ImageRes M_Compact;
        private ImageRes M_Delete;
        private ImageRes M_Edit;
        private ImageRes M_PrintableReport;
        private ImageRes M_PrintReport;
        private ImageRes M_PacerAudio;
        private ImageRes M_PrintView;
        private ImageRes M_Open;
        private ImageRes M_PacerModel;
        private ImageRes M_HrScoreGraph;
        private ImageRes M_HrSpectrum;
        private ImageRes M_GoBack;
        private ImageRes M_Export;
        private ImageRes M_ScoreAudio;
        private ImageRes M_SaveAsDefault;
        private ImageRes M_Restore;
        private ImageRes M_Save;
        private ImageRes M_RunNew;
        private ImageRes M_RestartSession;
        private ImageRes M_ResetDefaults;
        private ImageRes M_Rename;
        private ImageRes M_StartRecording;
        private ImageRes M_ShowPacer;
        private ImageRes M_StartNew;
        private ImageRes M_SessionSummary;
        private ImageRes M_Settings;
        private ImageRes M_SelectAll;
        private ImageRes M_ScoreAndBands;
        private ImageRes M_ScoreGraph;
        private ImageRes M_ScoreBands;
        private ImageRes M_ViewSelected;
        private ImageRes M_ViewHistory;
        private ImageRes M_StartSession;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Every control field stays null until InitializeComponent runs here.
		/// </summary>
		public ResForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Nothing in this form assigns components, so it stays null and only the base Dispose
			// runs.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResForm));
            this.M_LogOut = new lanvavik.ImageRes();
            this.M_Backup = new lanvavik.ImageRes();
            this.M_ChangePassword = new lanvavik.ImageRes();
            this.M_ChangeUserID = new lanvavik.ImageRes();
            this.M_CreateNew = new lanvavik.ImageRes();
            this.M_Clear = new lanvavik.ImageRes();
            this.M_Discard = new lanvavik.ImageRes();
            this.M_Compact = new lanvavik.ImageRes();
            this.M_Delete = new lanvavik.ImageRes();
            this.M_Edit = new lanvavik.ImageRes();
            this.M_PrintableReport = new lanvavik.ImageRes();
            this.M_PrintReport = new lanvavik.ImageRes();
            this.M_PacerAudio = new lanvavik.ImageRes();
            this.M_PrintView = new lanvavik.ImageRes();
            this.M_Open = new lanvavik.ImageRes();
            this.M_PacerModel = new lanvavik.ImageRes();
            this.M_HrScoreGraph = new lanvavik.ImageRes();
            this.M_HrSpectrum = new lanvavik.ImageRes();
            this.M_GoBack = new lanvavik.ImageRes();
            this.M_Export = new lanvavik.ImageRes();
            this.M_ScoreAudio = new lanvavik.ImageRes();
            this.M_SaveAsDefault = new lanvavik.ImageRes();
            this.M_Restore = new lanvavik.ImageRes();
            this.M_Save = new lanvavik.ImageRes();
            this.M_RunNew = new lanvavik.ImageRes();
            this.M_RestartSession = new lanvavik.ImageRes();
            this.M_ResetDefaults = new lanvavik.ImageRes();
            this.M_Rename = new lanvavik.ImageRes();
            this.M_StartRecording = new lanvavik.ImageRes();
            this.M_ShowPacer = new lanvavik.ImageRes();
            this.M_StartNew = new lanvavik.ImageRes();
            this.M_SessionSummary = new lanvavik.ImageRes();
            this.M_Settings = new lanvavik.ImageRes();
            this.M_SelectAll = new lanvavik.ImageRes();
            this.M_ScoreAndBands = new lanvavik.ImageRes();
            this.M_ScoreGraph = new lanvavik.ImageRes();
            this.M_ScoreBands = new lanvavik.ImageRes();
            this.M_ViewSelected = new lanvavik.ImageRes();
            this.M_ViewHistory = new lanvavik.ImageRes();
            this.M_StartSession = new lanvavik.ImageRes();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // M_LogOut
            // 
            this.M_LogOut.Image1 = ((System.Drawing.Image)(resources.GetObject("M_LogOut.Image1")));
            this.M_LogOut.Image2 = ((System.Drawing.Image)(resources.GetObject("M_LogOut.Image2")));
            this.M_LogOut.Image3 = ((System.Drawing.Image)(resources.GetObject("M_LogOut.Image3")));
            this.M_LogOut.Image4 = ((System.Drawing.Image)(resources.GetObject("M_LogOut.Image4")));
            this.M_LogOut.Location = new System.Drawing.Point(40, 32);
            this.M_LogOut.Name = "M_LogOut";
            this.M_LogOut.Size = new System.Drawing.Size(120, 32);
            this.M_LogOut.TabIndex = 2;
            // 
            // M_Backup
            // 
            this.M_Backup.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Backup.Image1")));
            this.M_Backup.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Backup.Image2")));
            this.M_Backup.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Backup.Image3")));
            this.M_Backup.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Backup.Image4")));
            this.M_Backup.Location = new System.Drawing.Point(40, 71);
            this.M_Backup.Name = "M_Backup";
            this.M_Backup.Size = new System.Drawing.Size(120, 32);
            this.M_Backup.TabIndex = 4;
            this.M_Backup.Load += new System.EventHandler(this.M_Backup_Load);
            // 
            // M_ChangePassword
            // 
            this.M_ChangePassword.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ChangePassword.Image1")));
            this.M_ChangePassword.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ChangePassword.Image2")));
            this.M_ChangePassword.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ChangePassword.Image3")));
            this.M_ChangePassword.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ChangePassword.Image4")));
            this.M_ChangePassword.Location = new System.Drawing.Point(40, 110);
            this.M_ChangePassword.Name = "M_ChangePassword";
            this.M_ChangePassword.Size = new System.Drawing.Size(120, 32);
            this.M_ChangePassword.TabIndex = 5;
            this.M_ChangePassword.Load += new System.EventHandler(this.M_ChangePassword_Load);
            // 
            // M_ChangeUserID
            // 
            this.M_ChangeUserID.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ChangeUserID.Image1")));
            this.M_ChangeUserID.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ChangeUserID.Image2")));
            this.M_ChangeUserID.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ChangeUserID.Image3")));
            this.M_ChangeUserID.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ChangeUserID.Image4")));
            this.M_ChangeUserID.Location = new System.Drawing.Point(40, 149);
            this.M_ChangeUserID.Name = "M_ChangeUserID";
            this.M_ChangeUserID.Size = new System.Drawing.Size(120, 32);
            this.M_ChangeUserID.TabIndex = 6;
            // 
            // M_CreateNew
            // 
            this.M_CreateNew.Image1 = ((System.Drawing.Image)(resources.GetObject("M_CreateNew.Image1")));
            this.M_CreateNew.Image2 = ((System.Drawing.Image)(resources.GetObject("M_CreateNew.Image2")));
            this.M_CreateNew.Image3 = ((System.Drawing.Image)(resources.GetObject("M_CreateNew.Image3")));
            this.M_CreateNew.Image4 = ((System.Drawing.Image)(resources.GetObject("M_CreateNew.Image4")));
            this.M_CreateNew.Location = new System.Drawing.Point(40, 266);
            this.M_CreateNew.Name = "M_CreateNew";
            this.M_CreateNew.Size = new System.Drawing.Size(120, 32);
            this.M_CreateNew.TabIndex = 7;
            // 
            // M_Clear
            // 
            this.M_Clear.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Clear.Image1")));
            this.M_Clear.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Clear.Image2")));
            this.M_Clear.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Clear.Image3")));
            this.M_Clear.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Clear.Image4")));
            this.M_Clear.Location = new System.Drawing.Point(40, 188);
            this.M_Clear.Name = "M_Clear";
            this.M_Clear.Size = new System.Drawing.Size(120, 32);
            this.M_Clear.TabIndex = 8;
            // 
            // M_Discard
            // 
            this.M_Discard.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Discard.Image1")));
            this.M_Discard.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Discard.Image2")));
            this.M_Discard.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Discard.Image3")));
            this.M_Discard.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Discard.Image4")));
            this.M_Discard.Location = new System.Drawing.Point(40, 344);
            this.M_Discard.Name = "M_Discard";
            this.M_Discard.Size = new System.Drawing.Size(120, 32);
            this.M_Discard.TabIndex = 9;
            // 
            // M_Compact
            // 
            this.M_Compact.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Compact.Image1")));
            this.M_Compact.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Compact.Image2")));
            this.M_Compact.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Compact.Image3")));
            this.M_Compact.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Compact.Image4")));
            this.M_Compact.Location = new System.Drawing.Point(40, 227);
            this.M_Compact.Name = "M_Compact";
            this.M_Compact.Size = new System.Drawing.Size(120, 32);
            this.M_Compact.TabIndex = 10;
            // 
            // M_Delete
            // 
            this.M_Delete.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Delete.Image1")));
            this.M_Delete.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Delete.Image2")));
            this.M_Delete.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Delete.Image3")));
            this.M_Delete.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Delete.Image4")));
            this.M_Delete.Location = new System.Drawing.Point(40, 305);
            this.M_Delete.Name = "M_Delete";
            this.M_Delete.Size = new System.Drawing.Size(120, 32);
            this.M_Delete.TabIndex = 11;
            // 
            // M_Edit
            // 
            this.M_Edit.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Edit.Image1")));
            this.M_Edit.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Edit.Image2")));
            this.M_Edit.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Edit.Image3")));
            this.M_Edit.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Edit.Image4")));
            this.M_Edit.Location = new System.Drawing.Point(40, 383);
            this.M_Edit.Name = "M_Edit";
            this.M_Edit.Size = new System.Drawing.Size(120, 32);
            this.M_Edit.TabIndex = 12;
            // 
            // M_PrintableReport
            // 
            this.M_PrintableReport.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PrintableReport.Image1")));
            this.M_PrintableReport.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PrintableReport.Image2")));
            this.M_PrintableReport.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PrintableReport.Image3")));
            this.M_PrintableReport.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PrintableReport.Image4")));
            this.M_PrintableReport.Location = new System.Drawing.Point(202, 114);
            this.M_PrintableReport.Name = "M_PrintableReport";
            this.M_PrintableReport.Size = new System.Drawing.Size(120, 32);
            this.M_PrintableReport.TabIndex = 22;
            // 
            // M_PrintReport
            // 
            this.M_PrintReport.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PrintReport.Image1")));
            this.M_PrintReport.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PrintReport.Image2")));
            this.M_PrintReport.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PrintReport.Image3")));
            this.M_PrintReport.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PrintReport.Image4")));
            this.M_PrintReport.Location = new System.Drawing.Point(202, 32);
            this.M_PrintReport.Name = "M_PrintReport";
            this.M_PrintReport.Size = new System.Drawing.Size(120, 32);
            this.M_PrintReport.TabIndex = 21;
            // 
            // M_PacerAudio
            // 
            this.M_PacerAudio.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image1")));
            this.M_PacerAudio.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image2")));
            this.M_PacerAudio.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image3")));
            this.M_PacerAudio.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PacerAudio.Image4")));
            this.M_PacerAudio.Location = new System.Drawing.Point(40, 617);
            this.M_PacerAudio.Name = "M_PacerAudio";
            this.M_PacerAudio.Size = new System.Drawing.Size(120, 32);
            this.M_PacerAudio.TabIndex = 20;
            // 
            // M_PrintView
            // 
            this.M_PrintView.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PrintView.Image1")));
            this.M_PrintView.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PrintView.Image2")));
            this.M_PrintView.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PrintView.Image3")));
            this.M_PrintView.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PrintView.Image4")));
            this.M_PrintView.Location = new System.Drawing.Point(202, 73);
            this.M_PrintView.Name = "M_PrintView";
            this.M_PrintView.Size = new System.Drawing.Size(120, 32);
            this.M_PrintView.TabIndex = 19;
            // 
            // M_Open
            // 
            this.M_Open.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Open.Image1")));
            this.M_Open.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Open.Image2")));
            this.M_Open.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Open.Image3")));
            this.M_Open.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Open.Image4")));
            this.M_Open.Location = new System.Drawing.Point(40, 578);
            this.M_Open.Name = "M_Open";
            this.M_Open.Size = new System.Drawing.Size(120, 32);
            this.M_Open.TabIndex = 18;
            // 
            // M_PacerModel
            // 
            this.M_PacerModel.Image1 = ((System.Drawing.Image)(resources.GetObject("M_PacerModel.Image1")));
            this.M_PacerModel.Image2 = ((System.Drawing.Image)(resources.GetObject("M_PacerModel.Image2")));
            this.M_PacerModel.Image3 = ((System.Drawing.Image)(resources.GetObject("M_PacerModel.Image3")));
            this.M_PacerModel.Image4 = ((System.Drawing.Image)(resources.GetObject("M_PacerModel.Image4")));
            this.M_PacerModel.Location = new System.Drawing.Point(40, 656);
            this.M_PacerModel.Name = "M_PacerModel";
            this.M_PacerModel.Size = new System.Drawing.Size(120, 32);
            this.M_PacerModel.TabIndex = 17;
            // 
            // M_HrScoreGraph
            // 
            this.M_HrScoreGraph.Image1 = ((System.Drawing.Image)(resources.GetObject("M_HrScoreGraph.Image1")));
            this.M_HrScoreGraph.Image2 = ((System.Drawing.Image)(resources.GetObject("M_HrScoreGraph.Image2")));
            this.M_HrScoreGraph.Image3 = ((System.Drawing.Image)(resources.GetObject("M_HrScoreGraph.Image3")));
            this.M_HrScoreGraph.Image4 = ((System.Drawing.Image)(resources.GetObject("M_HrScoreGraph.Image4")));
            this.M_HrScoreGraph.Location = new System.Drawing.Point(40, 539);
            this.M_HrScoreGraph.Name = "M_HrScoreGraph";
            this.M_HrScoreGraph.Size = new System.Drawing.Size(120, 32);
            this.M_HrScoreGraph.TabIndex = 16;
            // 
            // M_HrSpectrum
            // 
            this.M_HrSpectrum.Image1 = ((System.Drawing.Image)(resources.GetObject("M_HrSpectrum.Image1")));
            this.M_HrSpectrum.Image2 = ((System.Drawing.Image)(resources.GetObject("M_HrSpectrum.Image2")));
            this.M_HrSpectrum.Image3 = ((System.Drawing.Image)(resources.GetObject("M_HrSpectrum.Image3")));
            this.M_HrSpectrum.Image4 = ((System.Drawing.Image)(resources.GetObject("M_HrSpectrum.Image4")));
            this.M_HrSpectrum.Location = new System.Drawing.Point(40, 500);
            this.M_HrSpectrum.Name = "M_HrSpectrum";
            this.M_HrSpectrum.Size = new System.Drawing.Size(120, 32);
            this.M_HrSpectrum.TabIndex = 15;
            // 
            // M_GoBack
            // 
            this.M_GoBack.Image1 = ((System.Drawing.Image)(resources.GetObject("M_GoBack.Image1")));
            this.M_GoBack.Image2 = ((System.Drawing.Image)(resources.GetObject("M_GoBack.Image2")));
            this.M_GoBack.Image3 = ((System.Drawing.Image)(resources.GetObject("M_GoBack.Image3")));
            this.M_GoBack.Image4 = ((System.Drawing.Image)(resources.GetObject("M_GoBack.Image4")));
            this.M_GoBack.Location = new System.Drawing.Point(40, 461);
            this.M_GoBack.Name = "M_GoBack";
            this.M_GoBack.Size = new System.Drawing.Size(120, 32);
            this.M_GoBack.TabIndex = 14;
            // 
            // M_Export
            // 
            this.M_Export.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Export.Image1")));
            this.M_Export.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Export.Image2")));
            this.M_Export.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Export.Image3")));
            this.M_Export.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Export.Image4")));
            this.M_Export.Location = new System.Drawing.Point(40, 422);
            this.M_Export.Name = "M_Export";
            this.M_Export.Size = new System.Drawing.Size(120, 32);
            this.M_Export.TabIndex = 13;
            // 
            // M_ScoreAudio
            // 
            this.M_ScoreAudio.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAudio.Image1")));
            this.M_ScoreAudio.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAudio.Image2")));
            this.M_ScoreAudio.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAudio.Image3")));
            this.M_ScoreAudio.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAudio.Image4")));
            this.M_ScoreAudio.Location = new System.Drawing.Point(202, 442);
            this.M_ScoreAudio.Name = "M_ScoreAudio";
            this.M_ScoreAudio.Size = new System.Drawing.Size(120, 32);
            this.M_ScoreAudio.TabIndex = 32;
            // 
            // M_SaveAsDefault
            // 
            this.M_SaveAsDefault.Image1 = ((System.Drawing.Image)(resources.GetObject("M_SaveAsDefault.Image1")));
            this.M_SaveAsDefault.Image2 = ((System.Drawing.Image)(resources.GetObject("M_SaveAsDefault.Image2")));
            this.M_SaveAsDefault.Image3 = ((System.Drawing.Image)(resources.GetObject("M_SaveAsDefault.Image3")));
            this.M_SaveAsDefault.Image4 = ((System.Drawing.Image)(resources.GetObject("M_SaveAsDefault.Image4")));
            this.M_SaveAsDefault.Location = new System.Drawing.Point(202, 360);
            this.M_SaveAsDefault.Name = "M_SaveAsDefault";
            this.M_SaveAsDefault.Size = new System.Drawing.Size(120, 32);
            this.M_SaveAsDefault.TabIndex = 31;
            // 
            // M_Restore
            // 
            this.M_Restore.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Restore.Image1")));
            this.M_Restore.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Restore.Image2")));
            this.M_Restore.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Restore.Image3")));
            this.M_Restore.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Restore.Image4")));
            this.M_Restore.Location = new System.Drawing.Point(202, 278);
            this.M_Restore.Name = "M_Restore";
            this.M_Restore.Size = new System.Drawing.Size(120, 32);
            this.M_Restore.TabIndex = 30;
            // 
            // M_Save
            // 
            this.M_Save.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Save.Image1")));
            this.M_Save.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Save.Image2")));
            this.M_Save.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Save.Image3")));
            this.M_Save.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Save.Image4")));
            this.M_Save.Location = new System.Drawing.Point(202, 401);
            this.M_Save.Name = "M_Save";
            this.M_Save.Size = new System.Drawing.Size(120, 32);
            this.M_Save.TabIndex = 29;
            // 
            // M_RunNew
            // 
            this.M_RunNew.Image1 = ((System.Drawing.Image)(resources.GetObject("M_RunNew.Image1")));
            this.M_RunNew.Image2 = ((System.Drawing.Image)(resources.GetObject("M_RunNew.Image2")));
            this.M_RunNew.Image3 = ((System.Drawing.Image)(resources.GetObject("M_RunNew.Image3")));
            this.M_RunNew.Image4 = ((System.Drawing.Image)(resources.GetObject("M_RunNew.Image4")));
            this.M_RunNew.Location = new System.Drawing.Point(202, 319);
            this.M_RunNew.Name = "M_RunNew";
            this.M_RunNew.Size = new System.Drawing.Size(120, 32);
            this.M_RunNew.TabIndex = 27;
            // 
            // M_RestartSession
            // 
            this.M_RestartSession.Image1 = ((System.Drawing.Image)(resources.GetObject("M_RestartSession.Image1")));
            this.M_RestartSession.Image2 = ((System.Drawing.Image)(resources.GetObject("M_RestartSession.Image2")));
            this.M_RestartSession.Image3 = ((System.Drawing.Image)(resources.GetObject("M_RestartSession.Image3")));
            this.M_RestartSession.Image4 = ((System.Drawing.Image)(resources.GetObject("M_RestartSession.Image4")));
            this.M_RestartSession.Location = new System.Drawing.Point(202, 237);
            this.M_RestartSession.Name = "M_RestartSession";
            this.M_RestartSession.Size = new System.Drawing.Size(120, 32);
            this.M_RestartSession.TabIndex = 26;
            // 
            // M_ResetDefaults
            // 
            this.M_ResetDefaults.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ResetDefaults.Image1")));
            this.M_ResetDefaults.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ResetDefaults.Image2")));
            this.M_ResetDefaults.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ResetDefaults.Image3")));
            this.M_ResetDefaults.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ResetDefaults.Image4")));
            this.M_ResetDefaults.Location = new System.Drawing.Point(202, 196);
            this.M_ResetDefaults.Name = "M_ResetDefaults";
            this.M_ResetDefaults.Size = new System.Drawing.Size(120, 32);
            this.M_ResetDefaults.TabIndex = 24;
            // 
            // M_Rename
            // 
            this.M_Rename.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Rename.Image1")));
            this.M_Rename.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Rename.Image2")));
            this.M_Rename.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Rename.Image3")));
            this.M_Rename.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Rename.Image4")));
            this.M_Rename.Location = new System.Drawing.Point(202, 155);
            this.M_Rename.Name = "M_Rename";
            this.M_Rename.Size = new System.Drawing.Size(120, 32);
            this.M_Rename.TabIndex = 23;
            // 
            // M_StartRecording
            // 
            this.M_StartRecording.Image1 = ((System.Drawing.Image)(resources.GetObject("M_StartRecording.Image1")));
            this.M_StartRecording.Image2 = ((System.Drawing.Image)(resources.GetObject("M_StartRecording.Image2")));
            this.M_StartRecording.Image3 = ((System.Drawing.Image)(resources.GetObject("M_StartRecording.Image3")));
            this.M_StartRecording.Image4 = ((System.Drawing.Image)(resources.GetObject("M_StartRecording.Image4")));
            this.M_StartRecording.Location = new System.Drawing.Point(352, 178);
            this.M_StartRecording.Name = "M_StartRecording";
            this.M_StartRecording.Size = new System.Drawing.Size(120, 32);
            this.M_StartRecording.TabIndex = 42;
            // 
            // M_ShowPacer
            // 
            this.M_ShowPacer.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ShowPacer.Image1")));
            this.M_ShowPacer.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ShowPacer.Image2")));
            this.M_ShowPacer.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ShowPacer.Image3")));
            this.M_ShowPacer.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ShowPacer.Image4")));
            this.M_ShowPacer.Location = new System.Drawing.Point(352, 82);
            this.M_ShowPacer.Name = "M_ShowPacer";
            this.M_ShowPacer.Size = new System.Drawing.Size(120, 32);
            this.M_ShowPacer.TabIndex = 41;
            // 
            // M_StartNew
            // 
            this.M_StartNew.Image1 = ((System.Drawing.Image)(resources.GetObject("M_StartNew.Image1")));
            this.M_StartNew.Image2 = ((System.Drawing.Image)(resources.GetObject("M_StartNew.Image2")));
            this.M_StartNew.Image3 = ((System.Drawing.Image)(resources.GetObject("M_StartNew.Image3")));
            this.M_StartNew.Image4 = ((System.Drawing.Image)(resources.GetObject("M_StartNew.Image4")));
            this.M_StartNew.Location = new System.Drawing.Point(352, 130);
            this.M_StartNew.Name = "M_StartNew";
            this.M_StartNew.Size = new System.Drawing.Size(120, 32);
            this.M_StartNew.TabIndex = 39;
            // 
            // M_SessionSummary
            // 
            this.M_SessionSummary.Image1 = ((System.Drawing.Image)(resources.GetObject("M_SessionSummary.Image1")));
            this.M_SessionSummary.Image2 = ((System.Drawing.Image)(resources.GetObject("M_SessionSummary.Image2")));
            this.M_SessionSummary.Image3 = ((System.Drawing.Image)(resources.GetObject("M_SessionSummary.Image3")));
            this.M_SessionSummary.Image4 = ((System.Drawing.Image)(resources.GetObject("M_SessionSummary.Image4")));
            this.M_SessionSummary.Location = new System.Drawing.Point(202, 647);
            this.M_SessionSummary.Name = "M_SessionSummary";
            this.M_SessionSummary.Size = new System.Drawing.Size(120, 32);
            this.M_SessionSummary.TabIndex = 38;
            // 
            // M_Settings
            // 
            this.M_Settings.Image1 = ((System.Drawing.Image)(resources.GetObject("M_Settings.Image1")));
            this.M_Settings.Image2 = ((System.Drawing.Image)(resources.GetObject("M_Settings.Image2")));
            this.M_Settings.Image3 = ((System.Drawing.Image)(resources.GetObject("M_Settings.Image3")));
            this.M_Settings.Image4 = ((System.Drawing.Image)(resources.GetObject("M_Settings.Image4")));
            this.M_Settings.Location = new System.Drawing.Point(352, 34);
            this.M_Settings.Name = "M_Settings";
            this.M_Settings.Size = new System.Drawing.Size(120, 32);
            this.M_Settings.TabIndex = 37;
            // 
            // M_SelectAll
            // 
            this.M_SelectAll.Image1 = ((System.Drawing.Image)(resources.GetObject("M_SelectAll.Image1")));
            this.M_SelectAll.Image2 = ((System.Drawing.Image)(resources.GetObject("M_SelectAll.Image2")));
            this.M_SelectAll.Image3 = ((System.Drawing.Image)(resources.GetObject("M_SelectAll.Image3")));
            this.M_SelectAll.Image4 = ((System.Drawing.Image)(resources.GetObject("M_SelectAll.Image4")));
            this.M_SelectAll.Location = new System.Drawing.Point(202, 606);
            this.M_SelectAll.Name = "M_SelectAll";
            this.M_SelectAll.Size = new System.Drawing.Size(120, 32);
            this.M_SelectAll.TabIndex = 36;
            // 
            // M_ScoreAndBands
            // 
            this.M_ScoreAndBands.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAndBands.Image1")));
            this.M_ScoreAndBands.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAndBands.Image2")));
            this.M_ScoreAndBands.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAndBands.Image3")));
            this.M_ScoreAndBands.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ScoreAndBands.Image4")));
            this.M_ScoreAndBands.Location = new System.Drawing.Point(202, 565);
            this.M_ScoreAndBands.Name = "M_ScoreAndBands";
            this.M_ScoreAndBands.Size = new System.Drawing.Size(120, 32);
            this.M_ScoreAndBands.TabIndex = 35;
            // 
            // M_ScoreGraph
            // 
            this.M_ScoreGraph.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ScoreGraph.Image1")));
            this.M_ScoreGraph.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ScoreGraph.Image2")));
            this.M_ScoreGraph.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ScoreGraph.Image3")));
            this.M_ScoreGraph.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ScoreGraph.Image4")));
            this.M_ScoreGraph.Location = new System.Drawing.Point(202, 524);
            this.M_ScoreGraph.Name = "M_ScoreGraph";
            this.M_ScoreGraph.Size = new System.Drawing.Size(120, 32);
            this.M_ScoreGraph.TabIndex = 34;
            // 
            // M_ScoreBands
            // 
            this.M_ScoreBands.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ScoreBands.Image1")));
            this.M_ScoreBands.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ScoreBands.Image2")));
            this.M_ScoreBands.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ScoreBands.Image3")));
            this.M_ScoreBands.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ScoreBands.Image4")));
            this.M_ScoreBands.Location = new System.Drawing.Point(202, 483);
            this.M_ScoreBands.Name = "M_ScoreBands";
            this.M_ScoreBands.Size = new System.Drawing.Size(120, 32);
            this.M_ScoreBands.TabIndex = 33;
            // 
            // M_ViewSelected
            // 
            this.M_ViewSelected.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ViewSelected.Image1")));
            this.M_ViewSelected.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ViewSelected.Image2")));
            this.M_ViewSelected.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ViewSelected.Image3")));
            this.M_ViewSelected.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ViewSelected.Image4")));
            this.M_ViewSelected.Location = new System.Drawing.Point(352, 322);
            this.M_ViewSelected.Name = "M_ViewSelected";
            this.M_ViewSelected.Size = new System.Drawing.Size(120, 32);
            this.M_ViewSelected.TabIndex = 45;
            // 
            // M_ViewHistory
            // 
            this.M_ViewHistory.Image1 = ((System.Drawing.Image)(resources.GetObject("M_ViewHistory.Image1")));
            this.M_ViewHistory.Image2 = ((System.Drawing.Image)(resources.GetObject("M_ViewHistory.Image2")));
            this.M_ViewHistory.Image3 = ((System.Drawing.Image)(resources.GetObject("M_ViewHistory.Image3")));
            this.M_ViewHistory.Image4 = ((System.Drawing.Image)(resources.GetObject("M_ViewHistory.Image4")));
            this.M_ViewHistory.Location = new System.Drawing.Point(352, 274);
            this.M_ViewHistory.Name = "M_ViewHistory";
            this.M_ViewHistory.Size = new System.Drawing.Size(120, 32);
            this.M_ViewHistory.TabIndex = 44;
            // 
            // M_StartSession
            // 
            this.M_StartSession.Image1 = ((System.Drawing.Image)(resources.GetObject("M_StartSession.Image1")));
            this.M_StartSession.Image2 = ((System.Drawing.Image)(resources.GetObject("M_StartSession.Image2")));
            this.M_StartSession.Image3 = ((System.Drawing.Image)(resources.GetObject("M_StartSession.Image3")));
            this.M_StartSession.Image4 = ((System.Drawing.Image)(resources.GetObject("M_StartSession.Image4")));
            this.M_StartSession.Location = new System.Drawing.Point(352, 226);
            this.M_StartSession.Name = "M_StartSession";
            this.M_StartSession.Size = new System.Drawing.Size(120, 32);
            this.M_StartSession.TabIndex = 43;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(408, 444);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(230, 10);
            this.pictureBox1.TabIndex = 46;
            this.pictureBox1.TabStop = false;
            // 
            // ResForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(720, 738);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.M_ViewSelected);
            this.Controls.Add(this.M_ViewHistory);
            this.Controls.Add(this.M_StartSession);
            this.Controls.Add(this.M_StartRecording);
            this.Controls.Add(this.M_ShowPacer);
            this.Controls.Add(this.M_StartNew);
            this.Controls.Add(this.M_SessionSummary);
            this.Controls.Add(this.M_Settings);
            this.Controls.Add(this.M_SelectAll);
            this.Controls.Add(this.M_ScoreAndBands);
            this.Controls.Add(this.M_ScoreGraph);
            this.Controls.Add(this.M_ScoreBands);
            this.Controls.Add(this.M_ScoreAudio);
            this.Controls.Add(this.M_SaveAsDefault);
            this.Controls.Add(this.M_Restore);
            this.Controls.Add(this.M_Save);
            this.Controls.Add(this.M_RunNew);
            this.Controls.Add(this.M_RestartSession);
            this.Controls.Add(this.M_ResetDefaults);
            this.Controls.Add(this.M_Rename);
            this.Controls.Add(this.M_PrintableReport);
            this.Controls.Add(this.M_PrintReport);
            this.Controls.Add(this.M_PacerAudio);
            this.Controls.Add(this.M_PrintView);
            this.Controls.Add(this.M_Open);
            this.Controls.Add(this.M_PacerModel);
            this.Controls.Add(this.M_HrScoreGraph);
            this.Controls.Add(this.M_HrSpectrum);
            this.Controls.Add(this.M_GoBack);
            this.Controls.Add(this.M_Export);
            this.Controls.Add(this.M_Edit);
            this.Controls.Add(this.M_Delete);
            this.Controls.Add(this.M_Compact);
            this.Controls.Add(this.M_Discard);
            this.Controls.Add(this.M_Clear);
            this.Controls.Add(this.M_CreateNew);
            this.Controls.Add(this.M_ChangeUserID);
            this.Controls.Add(this.M_ChangePassword);
            this.Controls.Add(this.M_Backup);
            this.Controls.Add(this.M_LogOut);
            this.Name = "ResForm";
            this.Text = "ResForm";
            this.Load += new System.EventHandler(this.ResForm_Load);
            this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Attached to the form's Load event at the end of InitializeComponent; it does nothing.
        /// </summary>
        private void ResForm_Load(object sender, System.EventArgs e)
        {
        }
        private void imageRes1_Load(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Attached to M_Backup's Load event, like M_ChangePassword_Load below for its control;
        /// both are empty.
        /// </summary>
        private void M_Backup_Load(object sender, System.EventArgs e)
        {
        }

        private void M_ChangePassword_Load(object sender, System.EventArgs e)
        {
        }
    }
}
