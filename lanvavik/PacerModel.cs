/*
 * Edits a client's breath pacer model (rate, plus inhale, hold, exhale and pause seconds) in five
 * NumericUpDown controls. Open fills them from the shared common configuration and OpenPar from
 * the client's SettingsDB record, both through SetValue. SendCommand then routes each page command
 * to Save, SaveAsDefaults, ResetDefaults, SendToAll or a return to the previous page. Save,
 * SaveAsDefaults and SendToAll each run CheckValues before writing anything. ClientID and Set
 * persist from OpenPar to Save, so Save writes to the client last opened, or to ID 0 after Open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
	{
	/// <summary>
	/// Pacer model page (PACER_MODEL), opened from the client settings with the client's ID: the
	/// pacer rate in breaths per minute and the inhale, hold, exhale and pause times of one breath,
	/// stored in the client's settings record (NeedBR, InhaleTime, HoldInhaleTime, ExhaleTime,
	/// HoldExhaleTime) that StartTraining hands to the pacer.
	/// </summary>
	public class PacerModel : BaseForm
	{
		private MyPanel panel1;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		/// <summary>
		/// Breaths per minute from 4 to 9 in steps of 0.5 with one decimal place; the four time
		/// controls take whole seconds from 0 to 60.
		/// </summary>
		private NumericUpDown Rate;
		private NumericUpDown Inhale;
		private NumericUpDown HoldInhale;
		private NumericUpDown Exhale;
		private NumericUpDown HoldExhale;
		public Form1 GParent;
		private Label label13;
		private System.ComponentModel.IContainer components;

		private int ClientID;
		/// <summary>
		/// Save reads the client's record into this again before setting the five pacer fields, so
		/// an existing record's other fields are written back as GetList returned them.
		/// </summary>
		private SettingsDB.stSettings Set = new SettingsDB.stSettings(0);

		public PacerModel()
		{
			InitializeComponent();

			label13.Text = StringRS.GetString(StringID.ID_CONF_PACER_MODEL);
			label1.Text = StringRS.GetString(StringID.ID_PACER_RATE) + ":";
			label2.Text = StringRS.GetString(StringID.ID_INHALE) + ":";
			label3.Text = StringRS.GetString(StringID.ID_HOLD) + ":";
			label4.Text = StringRS.GetString(StringID.ID_EXHALE) + ":";
			label5.Text = StringRS.GetString(StringID.ID_PAUSE) + ":";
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
			this.components = new System.ComponentModel.Container();
			this.panel1 = new MyPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.Rate = new System.Windows.Forms.NumericUpDown();
			this.Inhale = new System.Windows.Forms.NumericUpDown();
			this.HoldInhale = new System.Windows.Forms.NumericUpDown();
			this.Exhale = new System.Windows.Forms.NumericUpDown();
			this.HoldExhale = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(224)), ((byte)(224)));
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.Rate);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.Inhale);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.HoldInhale);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.Exhale);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.HoldExhale);
			this.panel1.Group = false;
			this.panel1.Header = false;
			this.panel1.Location = new System.Drawing.Point(16, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(744, 272);
			this.panel1.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(68, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(260, 27);
			this.label1.TabIndex = 0;
			this.label1.Text = "Pacer rate:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Rate
			// 
			this.Rate.DecimalPlaces = 1;
			this.Rate.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.Rate.Increment = new decimal(new int[] {5, 0, 0, 65536});
			this.Rate.Location = new System.Drawing.Point(336, 20);
			this.Rate.Maximum = new decimal(new int[] {9, 0, 0, 0});
			this.Rate.Minimum = new decimal(new int[] {4, 0, 0, 0});
			this.Rate.Name = "Rate";
			this.Rate.Size = new System.Drawing.Size(100, 27);
			this.Rate.TabIndex = 1;
			this.Rate.Value = new decimal(new int[] {6, 0, 0, 0});
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(68, 70);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(260, 27);
			this.label2.TabIndex = 2;
			this.label2.Text = "Inhale:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Inhale
			// 
			this.Inhale.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.Inhale.Location = new System.Drawing.Point(336, 70);
			this.Inhale.Maximum = new decimal(new int[] {60, 0, 0, 0});
			this.Inhale.Name = "Inhale";
			this.Inhale.Size = new System.Drawing.Size(100, 27);
			this.Inhale.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(68, 115);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(260, 27);
			this.label3.TabIndex = 4;
			this.label3.Text = "Hold:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// HoldInhale
			// 
			this.HoldInhale.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.HoldInhale.Location = new System.Drawing.Point(336, 115);
			this.HoldInhale.Maximum = new decimal(new int[] {60, 0, 0, 0});
			this.HoldInhale.Name = "HoldInhale";
			this.HoldInhale.Size = new System.Drawing.Size(100, 27);
			this.HoldInhale.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(68, 160);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(260, 27);
			this.label4.TabIndex = 6;
			this.label4.Text = "Exhale:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Exhale
			// 
			this.Exhale.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.Exhale.Location = new System.Drawing.Point(336, 160);
			this.Exhale.Maximum = new decimal(new int[] {60, 0, 0, 0});
			this.Exhale.Name = "Exhale";
			this.Exhale.Size = new System.Drawing.Size(100, 27);
			this.Exhale.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(68, 205);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(260, 27);
			this.label5.TabIndex = 8;
			this.label5.Text = "Pause:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// HoldExhale
			// 
			this.HoldExhale.Font = FontManager.CreateFont("Verdana", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.HoldExhale.Location = new System.Drawing.Point(336, 205);
			this.HoldExhale.Maximum = new decimal(new int[] {60, 0, 0, 0});
			this.HoldExhale.Name = "HoldExhale";
			this.HoldExhale.Size = new System.Drawing.Size(100, 27);
			this.HoldExhale.TabIndex = 9;
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.Font = FontManager.CreateFont("Verdana", 21F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label13.ForeColor = System.Drawing.Color.White;
			this.label13.Location = new System.Drawing.Point(36, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(704, 40);
			this.label13.TabIndex = 27;
			this.label13.Text = "Configure settings - pacer model";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PacerModel
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((byte)(67)), ((byte)(166)), ((byte)(183)));
			this.ClientSize = new System.Drawing.Size(776, 344);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label13);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PacerModel";
			this.Text = "Trainee";
			this.TopMost = true;
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Save stores the model for the client and returns to the settings page; Discard returns
		/// without saving. Save As Default, Reset and Send To All act on the program's common
		/// settings and on every client's settings.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			switch (Command)
			{
				case tCommands.ID_SAVE:
					if (Save())
					{
						// Only a successful save leaves the page; after a failed check the warning
						// shows and the page stays open.
						if (GParent != null) GParent.SetPreviousPage();
					}
					break;
				case tCommands.ID_DISCARD:
				case tCommands.ID_GO_BACK:
					if (GParent != null) GParent.SetPreviousPage();
					break;
				case tCommands.ID_SAVE_AS_DEFAULTS:
					SaveAsDefaults();
					break;
				case tCommands.ID_RESET_DEFAULTS:
					ResetDefaults();
					break;
				case tCommands.ID_SEND_TO_ALL:
					SendToAll();
					break;
			}
		}

		/// <summary>
		/// Without a client the page shows the common settings.
		/// </summary>
		public void Open()
		{
			ClientID = 0;
			SetConfigValues();
			Invalidate();
		}

		/// <summary>
		/// Shows the client's stored model, or the common settings when the client has no
		/// settings record yet.
		/// </summary>
		public void OpenPar(int ID)
		{
			ClientID = ID;
			SettingsDB settingsDB = new SettingsDB();
			// When the client has no record, the common settings are shown instead, and Save will
			// later add a record.
			if (settingsDB.GetList(ClientID, ref Set))
			{
				SetValue(Rate, (decimal)Set.NeedBR);
				SetValue(Inhale, Set.InhaleTime);
				SetValue(HoldInhale, Set.HoldInhaleTime);
				SetValue(Exhale, Set.ExhaleTime);
				SetValue(HoldExhale, Set.HoldExhaleTime);
			}
			else
			{
				SetConfigValues();
			}
			Invalidate();
		}

		public void CloseForm(ref bool bRet)
		{
		}

		/// <summary>
		/// NumericUpDown.Value throws on out-of-range values, so stored numbers are clamped first:
		/// a stored rate of 12 shows as 9, and one of 2 shows as 4.
		/// </summary>
		private void SetValue(NumericUpDown Ctrl, decimal V)
		{
			if (V < Ctrl.Minimum) V = Ctrl.Minimum;
			if (V > Ctrl.Maximum) V = Ctrl.Maximum;
			Ctrl.Value = V;
		}

		private void SetConfigValues()
		{
			SetValue(Rate, (decimal)CSH.MainConfig.stSettings.nNeedBR);
			SetValue(Inhale, CSH.MainConfig.stSettings.nInhale);
			SetValue(HoldInhale, CSH.MainConfig.stSettings.nHoldInhale);
			SetValue(Exhale, CSH.MainConfig.stSettings.nExhale);
			SetValue(HoldExhale, CSH.MainConfig.stSettings.nHoldExhale);
		}

		/// <summary>
		/// Inhale and exhale need at least one second each (the limits Config.Check keeps).
		/// </summary>
		private bool CheckValues()
		{
			// A time of 0 can reach the controls from stored data, since their Minimum is 0; it is
			// caught here rather than by the control.
			if (Inhale.Value < 1 || Exhale.Value < 1)
			{
				MessageBox.Show(StringRS.GetString(StringID.ID_WRONG_PACER_PAR), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return false;
			}
			return true;
		}

		private void GetValues(ref SettingsDB.stSettings S)
		{
			S.NeedBR = (float)Rate.Value;
			S.InhaleTime = (int)Inhale.Value;
			S.HoldInhaleTime = (int)HoldInhale.Value;
			S.ExhaleTime = (int)Exhale.Value;
			S.HoldExhaleTime = (int)HoldExhale.Value;
		}

		/// <summary>
		/// Writes the model into the client's settings record, updating the record when it exists
		/// and adding one otherwise.
		/// </summary>
		private bool Save()
		{
			if (!CheckValues())
				return false;
			SettingsDB settingsDB = new SettingsDB();
			bool bExist = settingsDB.GetList(ClientID, ref Set);
			// ClientID is set explicitly because a record that GetList did not find carries no
			// client ID for AddRecord.
			Set.ClientID = ClientID;
			GetValues(ref Set);
			if (bExist)
			{
				settingsDB.UpdateRecord(ref Set);
			}
			else
			{
				settingsDB.AddRecord(ref Set);
			}
			return true;
		}

		private void SaveAsDefaults()
		{
			if (!CheckValues())
				return;
			CSH.MainConfig.stSettings.nNeedBR = (float)Rate.Value;
			// The controls never go below 0, so these casts to uint cannot wrap.
			CSH.MainConfig.stSettings.nInhale = (uint)Inhale.Value;
			CSH.MainConfig.stSettings.nHoldInhale = (uint)HoldInhale.Value;
			CSH.MainConfig.stSettings.nExhale = (uint)Exhale.Value;
			CSH.MainConfig.stSettings.nHoldExhale = (uint)HoldExhale.Value;
			CSH.MainConfig.SaveAsCommonSettings();
		}

		private void ResetDefaults()
		{
			// Reloading the common settings, then Check, then refreshing the controls makes the
			// page show the values as Check left them.
			CSH.MainConfig.SetCommonSettings();
			CSH.MainConfig.Check();
			SetConfigValues();
		}

		/// <summary>
		/// Writes the model into the settings record of every client that has one; clients
		/// without a record keep following the common settings.
		/// </summary>
		private void SendToAll()
		{
			if (!CheckValues())
				return;
			ArrayList Lst = new ArrayList();
			ClientDB clientDB = new ClientDB();
			clientDB.GetList(ref Lst);
			SettingsDB settingsDB = new SettingsDB();
			for (int i = 0; i < Lst.Count; i++)
			{
				// A fresh record per client keeps each client's other fields; clients whose
				// GetList fails are skipped, not given a new record.
				SettingsDB.stSettings S = new SettingsDB.stSettings(0);
				if (settingsDB.GetList(((ClientDB.stClient)Lst[i]).ClientID, ref S))
				{
					GetValues(ref S);
					settingsDB.UpdateRecord(ref S);
				}
			}
		}
	}
}
