/*
 * Keeps the signed-in account record and a cached account list, both read from the local UserDB
 * only. GetList fills Arr; CheckAndSet and CheckPW search it. CheckAndSet loads the match by ID,
 * remembers it in CurrentID and refreshes the title. It then stores the user ID in both settings
 * blocks, clears the client ID and sets log type 1. UpdateCurrentClient reloads the record by
 * CurrentID, and AWSConnected reports a remote link for the loaded account.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using HeartTracker;

namespace lanvavik
{
	/// <summary>
	/// Summary description for CurrentUser.
	/// </summary>
	public class CurrentUser  
	{
		public UserDB.stUser tClient = new UserDB.stUser(0);
		public ArrayList Arr = new ArrayList();

		/// <summary>
		/// Set only by SetCurrentClient. A value of 0 means no account has been loaded.
		/// </summary>
		private int CurrentID = 0;

		public CurrentUser() 
		{
			LogFile.Append("Start Current User");
		}

		public void SetCurrentClient(int ID)
		{
			CurrentID = ID;
			UserDB Cl = new UserDB();
			Cl.GetRecord(ID, ref tClient);
		}

        public void UpdateCurrentClient()
        {
            // Does nothing until an account has been loaded.
            if (CurrentID > 0)
                {
                    UserDB Cl = new UserDB();
                    Cl.GetRecord(CurrentID, ref tClient);
                }
        }

        /// <summary>
        /// Returns true when an account with a different ID has the same UserID and password,
        /// compared case-insensitively without trimming.
        /// </summary>
        public bool CheckPW(long ID, string UserID, string PW)
        {
            bool bFound = false;

            UserDB.stUser tCl = new UserDB.stUser(0);
            for (int i = 0; i < Arr.Count; i++)
            {
                tCl = (UserDB.stUser)Arr[i];
                if (ID != tCl.ClientID)
                {
                    if (tCl.UserID.ToLower() == UserID.ToLower())
                    {
                        if (tCl.PW.ToLower() == PW.ToLower())
                        {
                            //found
                            bFound = true;
                            break;
                        }
                    }
                }
            }
            return bFound;
        }

        public bool AWSConnected()
        {
            // Requires a loaded account, a non-blank Tag and an AWS value above 0. Tag must not be
            // null.
            if (CurrentID > 0 && tClient.Tag.Trim().Length > 0 && tClient.AWS > 0)
            { 
                return true;
            }
            return false;
        }

		public void GetList()
		{
			UserDB Cl = new UserDB();
			
			Cl.GetList(ref Arr);
		}
		public void GetList(ref ArrayList AL)
		{
			GetList();
			AL.Clear();
			AL.AddRange(Arr);
		}
		public bool CheckAndSet(string UserID, string PW, Form1 Main)
		{
			long ID = 0;
			bool	bFound = false;

			UserDB.stUser tCl = new UserDB.stUser(0);
			// Only the password is trimmed; UserID is compared as given, case-insensitively.
			PW = PW.Trim();
			for (int i=0; i<Arr.Count; i++)
				{
					tCl = (UserDB.stUser)Arr[i];
					if (tCl.UserID.ToLower() == UserID.ToLower())
						{
							if (tCl.PW.ToLower() == PW.ToLower())
								{
									//found
									ID = tCl.ClientID;
									bFound = true;
									// An account sign-in always clears the temporary-client flag.
									Form1.bTemporaryUser = false;
									break;
								}
						}
				}

			if (!bFound) 
				{
					return false; //not found
				}
		
			SetCurrentClient((int)ID);
			Main.UpdateTitle();

			// Log type 1 marks an account sign-in; the client ID is cleared.
			CSH.MainConfig.ComSettings.ID_Client_ = 0;
			CSH.MainConfig.ComSettings.ID_User_ = (int)ID;
			CSH.MainConfig.stSettings.ID_Client_ = 0;
			CSH.MainConfig.stSettings.ID_User_ = (int)ID;
			CSH.MainConfig.ComSettings.LogType = 1;
			CSH.MainConfig.stSettings.LogType = 1;
			return true;
		}
	}
}
