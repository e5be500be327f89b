/*
 * Keeps the selected client record and a cached list of clients, read either from the remote data
 * service or from the local ClientDB depending on the bAWS setting. GetList fills Arr, and
 * CheckAndSet, CheckPW, TestImportClient, GetTemporaryUserID and SetTemoraryUser only search Arr,
 * so GetList has to run before them. A successful sign-in through CheckAndSet or SetTemoraryUser
 * reloads the record by ID through SetCurrentClient and refreshes the main form title. It then
 * writes the client ID into both settings blocks, clears the user ID and sets a log type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using HeartTracker;

namespace lanvavik
{
	/// <summary>
	/// Summary description for CurrentClient.
	/// </summary>
	public class CurrentClient  
	{
		/// <summary>
		/// The selected client. A ClientID of 0 means no client is selected, which is the test
		/// IsSelected uses.
		/// </summary>
		public ClientDB.stClient tClient = new ClientDB.stClient(0);
		/// <summary>
		/// Holds boxed ClientDB.stClient values, and every search casts each element back.
		/// </summary>
		public ArrayList Arr = new ArrayList();

		public CurrentClient() 
		{
			LogFile.Append("Start Current Client");
		}

		/// <summary>
		/// In remote mode the record comes from DataService and Form1.bTemporaryUser is left as it
		/// was. In local mode the flag is set from the record only when GetRecord reports success.
		/// </summary>
		public void SetCurrentClient(int ID)
		{
			if (CSH.MainConfig.stSettings.bAWS)
			{
				DataService S = new DataService();
				S.GetUser(ID, ref tClient);
			}
			else
			{
				ClientDB Cl = new ClientDB();
				if (Cl.GetRecord(ID, ref tClient))
				{
					if (tClient.IsTemporaryUser())
					{
						Form1.bTemporaryUser = true;
					}
					else
					{
						Form1.bTemporaryUser = false;
					}
				}
			}
		}
		public void GetList()
		{
			if (CSH.MainConfig.stSettings.bAWS)
			{
				// The remote list is scoped by the Tag of the signed-in user in
				// Form1.Current_User, so a user must already be loaded.
				string IDD = Form1.Current_User.tClient.Tag;
				DataService S = new DataService();
				S.GetUsers(IDD, ref Arr);
			}
			else
			{
				ClientDB Cl = new ClientDB();
			
				Cl.GetList(ref Arr);
			}
		}
		/// <summary>
		/// Refreshes Arr first and then replaces the caller's list contents with it. AL must not be
		/// null.
		/// </summary>
		public void GetList(ref ArrayList AL)
		{
			GetList();
			AL.Clear();
			AL.AddRange(Arr);
		}
		/// <summary>
		/// UserID and password are compared case-insensitively without trimming. When
		/// CSH.bBioBalance is set, the password check is skipped. The non-short-circuit | evaluates
		/// both sides, and only the first matching entry is used.
		/// </summary>
		public bool CheckAndSet(string UserID, string PW, Form1 Main)
		{
			long ID = 0;
			bool	bFound = false;

			ClientDB.stClient tCl = new ClientDB.stClient(0);
			for (int i=0; i<Arr.Count; i++)
				{
					tCl = (ClientDB.stClient)Arr[i];
					if (tCl.UserID.ToLower() == UserID.ToLower())
						{
              if ((tCl.PW.ToLower() == PW.ToLower()) | CSH.bBioBalance)
                {
                  //found
                  ID = tCl.ClientID;
                  bFound = true;
                  tClient = tCl;
                  if (!tClient.IsTemporaryUser())
                    {
                      Form1.bTemporaryUser = false;
                    }
                  break;
                }
						}
				}

			if (!bFound) 
				{
					return false; //not found
				}
		
			// Reloads the full record by ID, so the list copy in tClient is replaced. The long ID
			// is cast to int.
			SetCurrentClient((int)ID);
			Main.UpdateTitle();

			CSH.MainConfig.ComSettings.ID_Client_ = (int)ID;
			CSH.MainConfig.ComSettings.ID_User_ = 0;
			CSH.MainConfig.stSettings.ID_Client_ = (int)ID;
			CSH.MainConfig.stSettings.ID_User_ = 0;
			// Log type 0 marks a client sign-in. CurrentUser.CheckAndSet uses 1 and
			// SetTemoraryUser uses 2.
			CSH.MainConfig.ComSettings.LogType = 0;
			CSH.MainConfig.stSettings.LogType = 0;
			return true;
		}
		public void UnCheck(Form1 Main)
		{
			tClient.ClientID = 0;
			tClient.FirstName = "";
			tClient.LastName = " ";
		}
		public bool IsSelected()
		{
			return tClient.ClientID != 0;
		}

		/// <summary>
		/// Returns true when some client whose ID differs from ID has the same UserID and password.
		/// Both sides are trimmed and compared case-insensitively.
		/// </summary>
		public bool CheckPW(long ID, string UserID, string PW)
		{
			bool	bFound = false;

			ClientDB.stClient tCl = new ClientDB.stClient(0);
			UserID = UserID.Trim();
			PW = PW.Trim();

			for (int i=0; i<Arr.Count; i++)
				{
					tCl = (ClientDB.stClient)Arr[i];
					if (ID != tCl.ClientID) 
						{
							tCl.UserID = tCl.UserID.Trim();
							tCl.PW = tCl.PW.Trim();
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

		public string GetMHRTRef(int TrialLength)
		{
			float MinRef = 60; //default
			float MaxRef = 100;

			// MinRef and MaxRef keep 60 and 100 unless GetHRTNorms writes them. The casts
			// truncate, so 62.8 and 98.3 give "62 - 98".
			Draws.GetHRTNorms(tClient.Age(), tClient.Sex, TrialLength, ref MinRef, ref MaxRef);

			return ((int)MinRef).ToString() + " - " + ((int)MaxRef).ToString();
		}

		/// <summary>
		/// A match needs last name, first name (case-insensitive), Sex and Birthday all equal. The
		/// loop does not stop, so the ClientID of the last match in Arr is copied into the caller's
		/// record.
		/// </summary>
		public bool TestImportClient(ref ClientDB.stClient tClient)
		{
			bool	bFound = false;
			ClientDB.stClient tCl = new ClientDB.stClient(0);

			for (int i=0; i<Arr.Count; i++)
			{
				tCl = (ClientDB.stClient)Arr[i];
				if (tCl.LastName.ToLower() == tClient.LastName.ToLower())
				{
					if (tCl.FirstName.ToLower() == tClient.FirstName.ToLower())
					{
						if (tCl.Sex == tClient.Sex)
						{
							if (tCl.Birthday == tClient.Birthday)
							{
								bFound = true;
								tClient.ClientID = tCl.ClientID;
							}
						}
					}
				}
			}
			if (!bFound )
			{
				//new client
				return false;
			}
			return true;
		}

		/// <summary>
		/// Takes the first temporary client in Arr. ID is left unchanged when none is found.
		/// </summary>
		public bool GetTemporaryUserID(ref int ID)
		{
			bool	bFound = false;
			ClientDB.stClient tCl = new ClientDB.stClient(0);

			for (int i=0; i<Arr.Count; i++)
			{
				tCl = (ClientDB.stClient)Arr[i];
				if (tCl.IsTemporaryUser())
				{
					ID = (int)tCl.ClientID;
					bFound = true;
					break;
				}
			}
			return bFound;
		}

		/// <summary>
		/// Uses the same search as GetTemporaryUserID, then selects the client like CheckAndSet
		/// does, returns the ID through RID and uses log type 2.
		/// </summary>
		public bool SetTemoraryUser(Form1 Main, ref long RID)
		{
			long ID = 0;
			bool	bFound = false;
			ClientDB.stClient tCl = new ClientDB.stClient(0);
			for (int i=0; i<Arr.Count; i++)
			{
				tCl = (ClientDB.stClient)Arr[i];
				if (tCl.IsTemporaryUser())
				{
					ID = tCl.ClientID;
					bFound = true;
					break;
				}
			}

			if (!bFound) 
			{
				return false; //not found
			}
			RID = ID;		
			SetCurrentClient((int)ID);
			Main.UpdateTitle();

			CSH.MainConfig.ComSettings.ID_Client_ = (int)ID;
			CSH.MainConfig.ComSettings.ID_User_ = 0;
			CSH.MainConfig.stSettings.ID_Client_ = (int)ID;
			CSH.MainConfig.stSettings.ID_User_ = 0;
			CSH.MainConfig.ComSettings.LogType = 2;
			CSH.MainConfig.stSettings.LogType = 2;
			return true;
		}
	}
}
