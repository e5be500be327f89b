/*
 * Adds or edits one client record. The form copies its controls into the shared tClient buffer,
 * checks the first name, date of birth, user ID/password and hint fields, and then writes the
 * record with ClientDB.AddRecord or UpdateRecord. The host first calls Open for a new record (ID
 * 0) or OpenPar for an existing ID, which loads the record through Get. SendCommand then routes
 * toolbar commands, using ID to choose between Save and Edit. bCheckPW controls whether CheckPW
 * validates credentials, and bNeedToSave tells SaveAfterCheck whether the write got through. The
 * static AddFirstTempUser writes a temporary-user record without any form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanvavik
{
	/// <summary>
	/// Summary description for Trainee.
	/// </summary>
	public partial class TraineeCompactOV : BaseForm
	{
        private System.Windows.Forms.PictureBox Texture;
        private lanvavik.MyPanel panel1;
        private lanvavik.MyLabel label1;
        private lanvavik.MyLabel label4;
        private lanvavik.MyLabel label5;
        private RadioButton Male;
        private RadioButton Female;
        /// <summary>
        /// Host form that receives navigation and refresh calls after a save or cancel. When it is
        /// null, Save, Edit and Cancel still act on the record but skip all of those calls.
        /// </summary>
        public Form1 GParent;
        private lanvavik.MyLabel label13;
        private ImageList CommandIm;
        private lanvavik.MyLabel label14;
        private TextBox UserID;
        /// <summary>
        /// Record buffer shared by Get, Save, Edit, Cancel and CheckPW. After Get it holds the
        /// stored record, so Edit updates that same ClientID and keeps its DateCreated, and CheckPW
        /// compares against its stored PW.
        /// </summary>
        private ClientDB.stClient tClient = new ClientDB.stClient(0);
        private TextBox FirstName;
        private TextBox PW;
        private TextBox PWNew;
        private TextBox PWNewReenter;
        private TextBox LastName;
        private TextBox SendEmail;
        private lanvavik.MyLabel PWNM;
        private lanvavik.MyLabel label15;
        private lanvavik.MyLabel label16;
        /// <summary>
        /// 0 means add mode and any other value is the ClientID being edited. It picks Save or
        /// Edit, changes which password CheckPW validates, and decides whether Clear empties the
        /// login fields.
        /// </summary>
        private int ID;
        private DateTimePicker DOB_DTP;
        private MyLabel label2;
        private MyLabel label17;
        private MyLabel label3;
        private CheckBox TempUser;
        private MyLabel myLabel1;
        private MyLabel myLabel2;
        private TextBox Response;
        private TextBox Hint;
        /// <summary>
        /// When false, CheckPW accepts without any checks. It is set true by Open, by OpenPar with
        /// ID 0, and by the change-user-ID and change-password commands; elsewhere it keeps its
        /// previous value.
        /// </summary>
        private bool bCheckPW;
		public TraineeCompactOV()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Replaces the designer texts with localized strings. An asterisk is prefixed to the
            // user ID, password, first name, date of birth and hint labels.
            label17.Text = StringRS.GetString(StringID.IDS_EMAIL) + ":";
            label13.Text = StringRS.GetString(StringID.IDS_EDIT_CLIENT_INFORMATION);
            label5.Text = StringRS.GetString(StringID.IDS_GENDER);
            label2.Text = StringRS.GetString(StringID.IDS_LAST_NAME);
            label15.Text = StringRS.GetString(StringID.IDS_NEW_PASSWORD);
            label16.Text = StringRS.GetString(StringID.IDS_VERIFY);
            Female.Text = StringRS.GetString(StringID.IDS_FEMALE);
			Male.Text   = StringRS.GetString(StringID.IDS_MALE);
			label14.Text= "*" + StringRS.GetString(StringID.IDS_USER_ID);
			PWNM.Text   = "*" + StringRS.GetString(StringID.IDS_PASSWORD);
			label1.Text = "*" + StringRS.GetString(StringID.IDS_FIRST_NAME);
            label4.Text = "*" + StringRS.GetString(StringID.IDS_DATE_OF_BIRTH);
            label3.Text = StringRS.GetString(StringID.IDS_STATUS) + ":";
            // The heading label13 gets bDefaultPaint but is not in the bFillColor list below. This
            // matches its FillClientRectangle = false in the designer.
            label13.bDefaultPaint = true;
            label17.bDefaultPaint = true;
            label13.bDefaultPaint = true;
            label5.bDefaultPaint = true;
            label2.bDefaultPaint = true;
            label15.bDefaultPaint = true;
            label16.bDefaultPaint = true;
            label14.bDefaultPaint = true;
            PWNM.bDefaultPaint = true;
            label1.bDefaultPaint = true;
            label4.bDefaultPaint = true;
            label3.bDefaultPaint = true;

            label17.bFillColor = true;
            label3.bFillColor = true;
            label5.bFillColor = true;
            label2.bFillColor = true;
            label15.bFillColor = true;
            label16.bFillColor = true;
            label14.bFillColor = true;
            PWNM.bFillColor = true;
            label1.bFillColor = true;
            label4.bFillColor = true;
            myLabel2.Text = "*" + StringRS.GetString(StringID.IDS_HINT_QUESTION) + ":";
            myLabel1.Text = "*" + StringRS.GetString(StringID.IDS_HINT_RESPONSE) + ":";
		}

		private void Trainee_Load(object sender, System.EventArgs e)
		{			
		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{
		}
        /// <summary>
        /// These Check* helpers only show a localized warning box. Each caller stops its save right
        /// after showing one.
        /// </summary>
        private void CheckInfo()
        {
            MessageBox.Show(StringRS.GetString(StringID.IDS_PLZ_ENTER_VALID_INFORMATION), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        private void CheckQuestion()
        {
            System.Windows.Forms.MessageBox.Show(StringRS.GetString(StringID.IDS_ENTER_HINT_QUESTION), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        private void CheckResponse()
        {
            MessageBox.Show(StringRS.GetString(StringID.IDS_ENTER_PASSWORD_HINT_RESPONSE), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        private void CheckName()
        {
            MessageBox.Show(StringRS.GetString(StringID.IDS_PLZ_ENTER_VALID_NAME), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        private void CheckZIP()
        {
            MessageBox.Show(StringRS.GetString(StringID.IDS_PLZ_ENTER_VALID_ZIP), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        private void CheckDOB()
        {
            MessageBox.Show(StringRS.GetString(StringID.IDS_PLZ_ENTER_IS_VALID_DOB), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// DT is passed by ref, so callers write the picked date straight into tClient.Birthday,
        /// even when the check then fails. Dates less than 365 days before now are rejected. For
        /// example, a birth date six months ago gives about 182 days and shows the DOB warning; a
        /// future date gives a negative total and is rejected too.
        /// </summary>
        private bool GetDOB(ref DateTime DT)
        {
            try
            {
                DT = DOB_DTP.Value;
                if ((System.DateTime.Now - DT).TotalDays < 365)
                {
                    CheckDOB();
                    return false;
                }
                return true;
            }
            catch
            {
                CheckInfo();
                return false;
            }

        }
        /// <summary>
        /// DateTimePicker throws when a value lies outside MinDate/MaxDate. The empty catch then
        /// leaves the picker on its previous value instead of stopping the load.
        /// </summary>
        private void SetDOB(ref DateTime DT)
        {
            try
            {
                DOB_DTP.Value = DT;
            }
            catch 
            {
            }

        }
        /// <summary>
        /// Adds a new record in this order: first name, date of birth, credentials, field copy,
        /// hint checks, write. Any failed check returns before AddRecord, which leaves bNeedToSave
        /// unchanged.
        /// </summary>
        private void Save()
        {
            if (FirstName.Text.Trim().Length == 0)
            {
                CheckName();
                return;
            }
            if (!GetDOB(ref tClient.Birthday))
                return;
            // This must run before PW.Text is read below. On success with PWNew enabled, CheckPW
            // copies the new password into PW.Text, and that is the value stored.
            if (!CheckPW())
                return;
            if (TempUser.Checked)
                tClient.TempUser = 1;
            else
                tClient.TempUser = 0;
            tClient.Alias = "";
            tClient.City = "";
            tClient.AddInfo = "";
            // Both timestamps are set on insert. Edit refreshes only DateUpdated.
            tClient.DateCreated = System.DateTime.Now;
            tClient.DateUpdated = System.DateTime.Now;
            tClient.Email = "";
            tClient.SEmail = SendEmail.Text;
            tClient.FirstName = FirstName.Text;
            tClient.LastName = LastName.Text;
            tClient.HomePhone = "";
            // Sex is 0 only when Male is checked. Female, or neither button (as after Clear),
            // stores 1.
            if (Male.Checked)
                tClient.Sex = 0;
            else
                tClient.Sex = 1;
            tClient.State = "";
            tClient.Street = "";
            tClient.Zip = 0;
            tClient.UserID = UserID.Text;
            tClient.PW = PW.Text;
            // Question and Response are trimmed here, so a hint of only spaces fails the check
            // below. Temporary users may leave both fields empty.
            tClient.Question = Hint.Text.Trim();
            tClient.Response = Response.Text.Trim();
            if (!TempUser.Checked)
            {
                if (tClient.Question.Length == 0)
                {
                    CheckQuestion();
                    return;
                }
                if (tClient.Response.Length == 0)
                {
                    CheckResponse();
                    return;
                }
            }
            ClientDB DB = new ClientDB();
            // A result of zero or less counts as a failed insert. bNeedToSave then stays true, so
            // SaveAfterCheck reports failure.
            if (DB.AddRecord(ref tClient) <= 0)
                return;
            bNeedToSave = false;
            if (GParent != null)
            {
                // When a new temporary user was just created, the client list is reloaded before
                // the host is told about the temporary user. Otherwise the list is reloaded only
                // in the home edition.
                if (Form1.bNewTempUser && tClient.IsTemporaryUser())
                {
                    Form1.Current_Client.GetList();
                    GParent.SetTemporaryUser();
                }
                else
                {
                    if (CSH.bStressSweeperHomeEdition)
                        Form1.Current_Client.GetList();
                    if (tClient.IsTemporaryUser())
                        GParent.SetTemporaryUser();
                }
                // If the form was reached from the main screen, the flag is cleared and the host
                // logs in with the new user ID and password. Otherwise it returns to the previous
                // page.
                if (GParent.bFromMain)
                {
                    GParent.bFromMain = false;
                    GParent.SetUser(tClient.UserID, tClient.PW);

                }
                else
                    GParent.SetPreviousPage();
                // bNewTempUser is cleared only when a host exists to receive the calls above.
                Form1.bNewTempUser = false;
            }
        }
        /// <summary>
        /// Updates the loaded record, checking the credentials before the date of birth, which is
        /// the reverse of Save. tClient still carries ClientID and DateCreated from Get, so those
        /// are written back unchanged.
        /// </summary>
        private void Edit()
        {
            if (FirstName.Text.Trim().Length == 0)
            {
                CheckName();
                return;
            }
            if (!CheckPW())
                return;
            tClient.Alias = "";
            if (!GetDOB(ref tClient.Birthday))
                return;

            if (TempUser.Checked)
                tClient.TempUser = 1;
            else
                tClient.TempUser = 0;
            tClient.City = "";
            tClient.AddInfo = "";
            tClient.DateUpdated = System.DateTime.Now;
            tClient.Email = "";
            tClient.SEmail = SendEmail.Text;
            tClient.FirstName = FirstName.Text;
            tClient.LastName = LastName.Text;
            tClient.HomePhone = "";
            // Unlike Save, no trimming is done here, so a hint of only spaces passes the checks
            // below.
            tClient.Question = Hint.Text;
            tClient.Response = Response.Text;

            if (!TempUser.Checked)
            {
                if (tClient.Question.Length == 0)
                {
                    CheckQuestion();
                    return;
                }
                if (tClient.Response.Length == 0)
                {
                    CheckResponse();
                    return;
                }
            }

            if (Male.Checked)
                tClient.Sex = 0;
            else
                tClient.Sex = 1;
            tClient.State = "";
            tClient.Street = "";
            tClient.Zip = 0;
            tClient.UserID = UserID.Text;
            tClient.PW = PW.Text;
            ClientDB DB = new ClientDB();
            // The return value is not checked, so bNeedToSave is cleared once the call returns.
            DB.UpdateRecord(ref tClient);
            bNeedToSave = false;
            if (GParent != null)
            {
                // In the home edition the list is reloaded and this client is selected again by
                // ClientID before the title is refreshed, so the title reflects the edited data.
                if (CSH.bStressSweeperHomeEdition)
                {
                    Form1.Current_Client.GetList();
                    Form1.Current_Client.SetCurrentClient((int)tClient.ClientID);
                    GParent.UpdateTitle();
                }
                if (tClient.IsTemporaryUser())
                    GParent.SetTemporaryUser();
                GParent.SetPreviousPage();
            }
        }
        /// <summary>
        /// Loads the record into tClient and copies it into the controls. Female is set as the
        /// opposite of Male, so exactly one gender button is checked after loading. PW receives the
        /// stored password, which CheckPW later compares with tClient.PW.
        /// </summary>
        private void Get(int ID)
        {
            ClientDB DB = new ClientDB();
            DB.GetRecord(ID, ref tClient);
            SetDOB(ref tClient.Birthday);
            SendEmail.Text = tClient.SEmail;
            FirstName.Text = tClient.FirstName;
            LastName.Text = tClient.LastName;
            Hint.Text = tClient.Question;
            Response.Text = tClient.Response;
            Male.Checked = (tClient.Sex == 0);
            Female.Checked = !Male.Checked;
            UserID.Text = tClient.UserID;
            PW.Text = tClient.PW;
            if (tClient.IsTemporaryUser())
                TempUser.Checked = true;
            else
                TempUser.Checked = false;
            // Temporary status is shown but cannot be changed on this form.
            TempUser.Enabled = false;
        }
        /// <summary>
        /// Nothing is written to the database. TempUser is copied into tClient only so that
        /// IsTemporaryUser reflects the checkbox before the host is told.
        /// </summary>
        private void Cancel()
        {
            if (GParent != null)
            {
                if (TempUser.Checked)
                    tClient.TempUser = 1;
                else
                    tClient.TempUser = 0;
                if (tClient.IsTemporaryUser())
                    GParent.SetTemporaryUser();
                GParent.SetPreviousPage();
            }
        }
        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Commands not listed, and ID_GO_BACK, do nothing here.
        /// </summary>
        public void SendCommand(lanvavik.tCommands Command)
        {
            switch (Command)
            {
                case tCommands.ID_SAVE:
                    if (ID == 0)
                        Save();
                    else
                        Edit();
                    break;

                case tCommands.ID_DISCARD:
                    // While a new temporary user is being created, Discard still saves, so the
                    // temporary record gets written.
                    if (Form1.bNewTempUser)
                        Save();
                    else
                        Cancel();
                    break;
                case tCommands.ID_CLEAR:
                    Clear();
                    break;
                case tCommands.ID_CHANGE_USER_ID:
                    // Re-enables an empty user ID box and turns on credential checks, so CheckPW
                    // must accept the new ID before saving.
                    this.bCheckPW = true;
                    UserID.Enabled = true;
                    UserID.Text = "";
                    break;
                case tCommands.ID_CHANGE_PASSWORD:
                    this.bCheckPW = true;
                    // Only admins get the current-password box back, emptied. For an existing
                    // record, CheckPW then requires an admin to retype the stored password.
                    if (Form1.bAdmin)
                    {
                        PW.Enabled = true;
                        PW.Text = "";
                    }
                    PWNew.Enabled = true;
                    PWNew.Text = "";
                    PWNewReenter.Enabled = true;
                    PWNewReenter.Text = "";
                    break;
                case tCommands.ID_GO_BACK:
                    break;
            }

        }
        /// <summary>
        /// Prepares add mode. PW is disabled because the new password and verify boxes carry the
        /// password, and CheckPW copies it into PW on success.
        /// </summary>
        public  void Open()
        {
            this.Invalidate();
            ID = 0;
            bCheckPW = true;
            PW.Enabled = false;
            PWNew.Enabled = true;
            PWNewReenter.Enabled = true;
            label13.Text = StringRS.GetString(StringID.IDS_ADD_CLIENT_INFORMATION);
            if (Form1.bNewTempUser)
            {
                FirstName.Text = StringRS.GetString(StringID.IDS_TEMPORARY_USER);
                this.TempUser.Checked = true;
                UserID.Text = StringRS.GetString(StringID.IDS_TEMPORARY_USER);
                // Twenty years back easily passes the 365-day check in GetDOB.
                DOB_DTP.Value = System.DateTime.Now.AddYears(-20);
            }
            this.bCheckChanges = true;
            TempUser.Enabled = false;
            // In a temporary-user session, every text field and password box is locked. Only the
            // date of birth and the gender buttons stay editable.
            if (Form1.bTemporaryUser)
            {
                UserID.Enabled = false;
                FirstName.Enabled = false;
                PW.Enabled = false;
                PWNew.Enabled = false;
                PWNewReenter.Enabled = false;
                LastName.Enabled = false;
                SendEmail.Enabled = false;
                Response.Enabled = false;
                Hint.Enabled = false;
            }
            // This explicit call comes after bCheckChanges is turned on, unlike the handler calls
            // fired by the prefills above.
            if (Form1.bNewTempUser)
                this.ChangedData();
        }
        /// <summary>
        /// Opens the record with the given ID; Get runs even when the ID is 0. For an existing
        /// record, the user ID and all password boxes stay disabled until a change command
        /// re-enables them.
        /// </summary>
        public void OpenPar(int _ID)
        {
            this.ID = _ID;
            Get(ID);
            this.Invalidate();
            if (ID != 0)
            {
                UserID.Enabled = false;
                PW.Enabled = false;
                PWNew.Enabled = false;
                PWNewReenter.Enabled = false;
            }
            else
            {
                bCheckPW = true;
                PWNew.Enabled = false;
                PWNewReenter.Enabled = false;
                label13.Text = StringRS.GetString(StringID.IDS_ADD_CLIENT_INFORMATION);
            }
            if (Form1.bTemporaryUser)
            {
                UserID.Enabled = false;
                FirstName.Enabled = false;
                PW.Enabled = false;
                PWNew.Enabled = false;
                PWNewReenter.Enabled = false;
                LastName.Enabled = false;
                SendEmail.Enabled = false;
                Response.Enabled = false;
                Hint.Enabled = false;
            }
            bCheckChanges = true;
        }
        public void CloseForm(ref bool bRet)
        {
            // The result of the base form's CheckSave is handed back through bRet.
            bRet = this.CheckSave();
        }
        /// <summary>
        /// Clearing leaves neither gender button checked, and it sets the date of birth to now,
        /// which GetDOB rejects until it is changed. The user ID and password are cleared only in
        /// add mode, so an edited record keeps its login.
        /// </summary>
        public void Clear()
        {
            SendEmail.Text = "";
            FirstName.Text = "";
            LastName.Text = "";
            Male.Checked = false;
            TempUser.Checked = false;
            Female.Checked = false;
            DOB_DTP.Value = System.DateTime.Now;
            Hint.Text = "";
            Response.Text = "";
            if (ID == 0)
            {
                UserID.Text = "";
                PW.Text = "";
            }
        }

        /// <summary>
        /// Returns true when the user ID and password may be stored. The candidate password is
        /// PWNew, or the current PW when editing with PWNew disabled. New and verify must match;
        /// both disabled and empty also counts as a match. For an existing record, an admin must
        /// also have PW equal to the stored password. A true result from Current_Client.CheckPW is
        /// reported as an existing client and rejected.
        /// </summary>
        private bool CheckPW()
        {
            if (!bCheckPW)
                return true;
            string UID = UserID.Text;
            string ID_PW = PWNew.Text;
            if (ID_PW == null)
                ID_PW = "";
            if (ID != 0 && !PWNew.Enabled)
            {
                ID_PW = PW.Text;
                if (ID_PW == null)
                    ID_PW = "";
            }
            ID_PW.Trim();
            UID.Trim();
            if (UID.Length == 0)
            {
                MessageBox.Show(StringRS.GetString(StringID.IDS_PLZ_ENTER_VALID_USERID), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (this.PWNew.Text == this.PWNewReenter.Text && UID.Length > 0)
            {
                if (ID != 0)
                {
                    if (this.tClient.PW != this.PW.Text && Form1.bAdmin)
                    {
                        MessageBox.Show(StringRS.GetString(StringID.IDS_PW_NOT_THE_SAME), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                }
                if (Form1.Current_Client.CheckPW(this.ID, UID, ID_PW))
                {
                    MessageBox.Show(StringRS.GetString(StringID.IDS_CLIENT_EXIST), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else
                {
                    // Example: an edit after ID_CHANGE_PASSWORD with new and verify both "abc"
                    // reaches here. PW becomes "abc", and Edit then stores it.
                    if (PWNew.Enabled)
                        this.PW.Text = this.PWNew.Text;
                    return true;
                }
            }
            else
            {
                MessageBox.Show(StringRS.GetString(StringID.IDS_PW_NOT_THE_SAME), "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void PWNM_Click(object sender, EventArgs e)
        {

        }

        private void label16_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The designer wires these change handlers to the form controls. Each one reports an edit
        /// to the base form through ChangedData.
        /// </summary>
        private void FirstName_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void LastName_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void Nickname_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void DOB_DTP_ValueChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void Male_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void Female_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void Street_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void City_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void State_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void Zip_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void Phone_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void Email_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void Comment_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void UserID_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void PW_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void PWNew_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void PWNewReenter_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }
        /// <summary>
        /// Called after the base form confirms that changes should be saved. It returns false
        /// when Save or Edit stopped on a failed check.
        /// </summary>
        public override bool SaveAfterCheck()
        {
            // bNeedToSave is forced true first, so any early return inside Save or Edit leaves it
            // true and makes this method return false. For example, an empty first name shows the
            // name warning and the result is false.
            bNeedToSave = true;
            if (ID == 0)
                Save();
            else
                Edit();
            return !bNeedToSave;
        }

        private void SendEmail_TextChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }

        private void label17_Click(object sender, EventArgs e)
        {

        }

        private void TempUser_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangedData();
        }
        /// <summary>
        /// Writes a temporary-user record without any form, using the same defaults Open prefills:
        /// the localized name and user ID, a birthday twenty years back, TempUser 1, and an empty
        /// password and hint. The new ClientID is returned through ID, and the method returns true
        /// only when it is positive.
        /// </summary>
        public static bool AddFirstTempUser(ref long ID)
        {

            ClientDB.stClient Client = new ClientDB.stClient(0);
            Client.FirstName = StringRS.GetString(StringID.IDS_TEMPORARY_USER);
            Client.UserID = StringRS.GetString(StringID.IDS_TEMPORARY_USER);
            Client.Birthday = System.DateTime.Now.AddYears(-20);
            Client.TempUser = 1;
            Client.Alias = "";
            Client.City = "";
            Client.AddInfo = "";
            Client.DateCreated = System.DateTime.Now;
            Client.DateUpdated = System.DateTime.Now;
            Client.Email = "";
            Client.SEmail = "";
            Client.LastName = "";
            Client.HomePhone = "";
            Client.Sex = 0;
            Client.State = "";
            Client.Street = "";
            Client.Zip = 0;
            Client.PW = "";
            Client.Question = "";
            Client.Response = "";

            ClientDB DB = new ClientDB();
            ID = DB.AddRecord(ref Client);
            DB = null;
            return (ID > 0);
        }

	}
}
