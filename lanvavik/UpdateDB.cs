/*
 * A borderless, centred dialog with a header, a status label, two progress bars and a button that
 * closes it, plus file helpers for database upgrading. GetAccessDB lists candidate .mdb files in
 * the working directory. DeleteDB removes a database file, and SaveDB moves one into a DBO
 * subfolder beside it. NeedSQLUpdate always returns false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.OleDb;

using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
namespace lanvavik
{
    public class UpdateDB : BaseForm
    {
        private Button button1;
        private GroupBox groupBox1;
        private MyLabel UpgradeText;
        private lanvavik.MyPanel panel5;
        private MyLabel Header;
        private System.Windows.Forms.ProgressBar Progress;
        private System.Windows.Forms.ProgressBar Progress2;
        int TotalDataBases = 0;
        int TotalClients = 0;
        int TotalTests = 0;
        int TotalBadTests = 0;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Sets up the controls, then relabels the button from the designer's "Close" to "OK" and
        /// switches the status label to default painting.
        /// </summary>
        public UpdateDB()
        {
           InitializeComponent();
            if (Form1.ST.BTPPG() && !CSH.bStressSweeperHomeEdition)
            {
                string szBTPMessage = StringRS.GetString(StringID.IDS_BTPNEEDSUPGRADE);
            }
            else
            {
                if ((Form1.ST.Code > 0) && Form1.ST.PCPPG() && !CSH.bStressSweeperHomeEdition)
                {
                    string szPCPMessage = StringRS.GetString(StringID.IDS_BTPNEEDSUPGRADE);
                }
            }
            button1.Text = "OK";
            UpgradeText.bDefaultPaint = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null unless it has been assigned, so it is checked before disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UpgradeText = new MyLabel();
            this.panel5 = new lanvavik.MyPanel();
            this.Progress2 = new System.Windows.Forms.ProgressBar();
            this.Progress = new System.Windows.Forms.ProgressBar();
            this.Header = new MyLabel();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.Font = FontManager.CreateFont("Verdana", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button1.Location = new System.Drawing.Point(564, 177);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(93, 26);
            this.button1.TabIndex = 19;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Location = new System.Drawing.Point(16, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(640, 7);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            // 
            // UpgradeText
            // 
            this.UpgradeText.BackColor = System.Drawing.Color.Transparent;
            this.UpgradeText.DefaultPaint = false;
            this.UpgradeText.Fill_Color = System.Drawing.Color.LightGray;
            this.UpgradeText.FillClientRectangle = false;
            this.UpgradeText.Font = FontManager.CreateFont("Verdana", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.UpgradeText.ForeColor = System.Drawing.Color.Black;
            this.UpgradeText.Location = new System.Drawing.Point(16, 15);
            this.UpgradeText.Name = "UpgradeText";
            this.UpgradeText.Size = new System.Drawing.Size(640, 33);
            this.UpgradeText.TabIndex = 14;
            this.UpgradeText.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.Progress2);
            this.panel5.Controls.Add(this.Progress);
            this.panel5.Controls.Add(this.UpgradeText);
            this.panel5.Controls.Add(this.button1);
            this.panel5.Controls.Add(this.groupBox1);
            this.panel5.Group = false;
            this.panel5.Header = false;
            this.panel5.Location = new System.Drawing.Point(8, 52);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(664, 211);
            this.panel5.TabIndex = 24;
            // 
            // Progress2
            // 
            this.Progress2.Location = new System.Drawing.Point(19, 142);
            this.Progress2.Name = "Progress2";
            this.Progress2.Size = new System.Drawing.Size(633, 23);
            this.Progress2.TabIndex = 21;
            // 
            // Progress
            // 
            this.Progress.Location = new System.Drawing.Point(19, 112);
            this.Progress.Name = "Progress";
            this.Progress.Size = new System.Drawing.Size(633, 23);
            this.Progress.TabIndex = 20;
            // 
            // Header
            // 
            this.Header.BackColor = System.Drawing.Color.Transparent;
            this.Header.DefaultPaint = true;
            this.Header.Fill_Color = System.Drawing.Color.LightGray;
            this.Header.FillClientRectangle = false;
            this.Header.Font = FontManager.CreateFont("Verdana", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Header.ForeColor = System.Drawing.Color.White;
            this.Header.Location = new System.Drawing.Point(20, 7);
            this.Header.Name = "Header";
            this.Header.Size = new System.Drawing.Size(640, 37);
            this.Header.TabIndex = 20;
            this.Header.Text = "Upgrading the Heart Tracker databases";
            this.Header.Text_Color = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(102)))), ((int)(((byte)(142)))));
            this.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Header.Click += new System.EventHandler(this.Header_Click);
            // 
            // UpdateDB
            // 
            this.BackColor = System.Drawing.Color.FromArgb(109, 162, 207);
            this.ClientSize = new System.Drawing.Size(679, 275);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.Header);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UpdateDB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UpdateDB ";
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void HRVScan_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the status line for one database; for Name "Client" it returns "Upgrading Client
        /// database...".
        /// </summary>
        private string UpgradeDB(string Name)
        {
            return string.Format("Upgrading {0} database...", Name);
        }

        private bool Copy_UserDB()
        {
            return false;
        }
        private bool Copy_ConfigDB()
        {
            return false;
        }
        private bool Copy_ScoreSndDB()
        {
            return false;
        }
        private bool Copy_PacerSndDB()
        {
            return false;
        }
        private bool Copy_ClientDB(string DBName, string SortDBName)
        {
            return true;
        }
        private bool Copy_DataDB(int ClientID, int NewClientID)
        {
            bool Result = true;
            return (Result);
        }
        private bool Copy_SettingsDB(long ClientID, int NewClientID)
        {
            bool Result = true;
            return (Result);
        }
        /// <summary>
        /// Resolves the language database path through Util and deletes it via DeleteDB, which
        /// succeeds quietly if the file is absent.
        /// </summary>
        private void Delete_LangDB(tLanguage Language)
        {
            string Src = Util.GetLanguageDBFullName(Language);
            DeleteDB(Src);
        }
        private bool Copy_LangDB(tLanguage Language)
        {
            return false;
        }

        
        /// <summary>
        /// Collects the .mdb files in the current working directory, skipping those whose path
        /// contains "sspsnd" or "lang". Each result holds the full path and the file name after the
        /// last backslash, so a path ending in \client.mdb gives ShortSrc "client.mdb".
        /// </summary>
        private List<ConvertDBPar> GetAccessDB()
        {
            List<ConvertDBPar> Arr = new List<ConvertDBPar>();
            Arr.Clear();
            string DBPath = System.IO.Directory.GetCurrentDirectory() + "\\";
            String[] mdbInDir = null;
            try { mdbInDir = System.IO.Directory.GetFiles(DBPath, "*.mdb"); }
            catch (System.Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); }
            for (int I = 0; I < mdbInDir.GetLongLength(0); I++)
            {
                string Src = mdbInDir[I];
                string Low = mdbInDir[I].ToLower();
                // The test runs on the full lower-cased path, so a directory name containing
                // either word also excludes the file.
                if ((Low.IndexOf("sspsnd") < 0) && (Low.IndexOf("lang") < 0))
                {
                    int Index = Src.LastIndexOf("\\");
                    if (Index >= 0)
                    {
                        string ShortSrc = Src.Substring(Index + 1);
                        ListViewItem NewItem = new ListViewItem();
                        if (ShortSrc.IndexOf(".mdb") >= 0)
                        {
                            ConvertDBPar Par = new ConvertDBPar();
                            Par.Src = Src;
                            Par.ShortSrc = ShortSrc;
                            Arr.Add(Par);
                        }
                    }
                }
            }
            return Arr;
        }
        /// <summary>
        /// Always returns false, so callers never see an upgrade as needed.
        /// </summary>
        public static bool NeedSQLUpdate()
        {
            return (false);
        }
        public void UpdateAll()
        {

        }
        /// <summary>
        /// Returns the form's ProductVersion, or an empty string if reading it throws.
        /// </summary>
        public string GetVersion()
        {
            string Str = "";
            try
            {
                Str = this.ProductVersion;
            }
            catch { }
            return Str;
        }
        /// <summary>
        /// Close Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Closes the dialog; it is wired to the button's Click event in InitializeComponent.
            Close();
        }
        public void SetRegion()
        {
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }
        /// <summary>
        /// Returns true when the file no longer exists afterwards, including when it was already
        /// absent. On an exception it shows the message and returns false.
        /// </summary>
        private bool DeleteDB(string DBName)
        {
            bool Result = false;
            try
            {
                if (File.Exists(DBName))
                    File.Delete(DBName);
                Result = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Result = false;
            }
            return (Result);
        }
        private bool SaveDB(string DBName)
        {
            bool Result = false;
            try
            {
                int Index = DBName.LastIndexOf("\\");
                if (Index >= 0)
                {
                    string Old = DBName.Substring(0, Index);
                    // New keeps its leading backslash, so it can be appended directly after
                    // "\DBO".
                    string New = DBName.Substring(Index);
                    string DataDir = Old + "\\DBO";
                    if (!Directory.Exists(DataDir))
                        Directory.CreateDirectory(DataDir);
                    string NewName = Old + "\\DBO" + New;
                    // File.Move fails if the target already exists, so an earlier copy is removed
                    // first.
                    if(File.Exists(NewName))
                        File.Delete(NewName);
                    File.Move(DBName, NewName);
                    Result = true;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Result = false;
            }
            return (Result);
        }

        private void Header_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// One candidate database from GetAccessDB: Src is the full path and ShortSrc is the file
        /// name only.
        /// </summary>
        public struct ConvertDBPar
        {
            public String Src;
            public String ShortSrc;
            
        }




    }
}
