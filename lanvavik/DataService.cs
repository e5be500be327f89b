/*
 * Wraps the calls to the user and StressSweeper service classes in one object that keeps state in
 * public fields: the SSO token, the current user and module IDs, the last fetched record and the
 * cached session list. Many methods call GetSSO first, because every service call passes SSO.
 * GetSession and GetAllSessions build TestSession objects by decoding the service's byte arrays
 * with the little-endian converters. The stData builders then derive QRS times from tick stamps or
 * from running sums of RR intervals. GetAllSessions must run before GetLastSession can return
 * anything. Settings travel as a MAXSETTINGS-long byte array (six bytes by default) that
 * GetSettings builds and SetSettings reads.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace lanvavik
{
    /// <summary>
    /// One instance carries state across calls: GetSession overwrites SessionID and Data,
    /// GetAllSessions replaces SessionsArr, and the user-ID overload of GetAllSessions changes
    /// UserID, so each call sees what earlier calls left behind.
    /// </summary>
    public class DataService
    {
        #region Base data
        /// <summary>
        /// Логин
        /// </summary>
        public string Login = "YOUR_LOGIN";
        /// <summary>
        /// Пароль
        /// </summary>
        public string Password = "YOUR_PASSWORD";
        /// <summary>
        /// Тег
        /// </summary>
        public string Tag = "";
        /// <summary>
        /// Текущий SSO
        /// </summary>
        public string SSO = "";
        /// <summary>
        /// Сервис таймаут
        /// </summary>
        public float TimeOut;
        public float PacerShift;
        /// <summary>
        /// Текущий ID User
        /// </summary>
        public int UserID = 1;
        /// <summary>
        /// Данные пользователя
        /// </summary>
        public UserSvs1.UserDB User = new UserSvs1.UserDB();
        /// <summary>
        /// Права пользователя
        /// </summary>
        public UserSvs1.UserPermissionDB UserPermissions = new UserSvs1.UserPermissionDB();
        /// <summary>
        /// ID Программы
        /// </summary>
        public int AppModuleID = 1;
        /// <summary>
        /// ID Сессии
        /// </summary>
        public int SessionID = 1;
        /// <summary>
        /// Данные сессии
        /// </summary>
        public StressSweeperSvc1.Data_ServiceStressSweeperDB Data = new StressSweeperSvc1.Data_ServiceStressSweeperDB();
        /// <summary>
        /// Массив сессий
        /// </summary>
        public object[] SessionsArr = new object[0];
        
        #endregion

        #region User args
        /// <summary>
        /// Дата рождения
        /// </summary>
        public DateTime DOB = DateTime.Now;
        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public DataService()
        {
            // Field initializers run before this body, so DOB already holds the construction time
            // when the log entry is written.
            LogFile.Append("Start Data Service");
        }

        /// <summary>
        /// Конвертирует массив байтов в формат Int32
        /// </summary>
        /// <param name="ba">Массив байтов</param>
        /// <returns>Массив в формате Int32</returns>
        public static Int32[] getInt32ArrayFromByteArray(byte[] ba)
        {
            // A null input returns null rather than an empty array, so a missing Ticks block
            // reaches the stData builders as null, and they check for it.
            if (ba != null)
            {
                // The element count is the byte length divided by four, the marshalled Int32 size,
                // using integer division, so trailing bytes are dropped: 10 bytes give 2 values
                // and the last 2 bytes are never read.
                Int32[] intArray = new Int32[ba.Length / Marshal.SizeOf(System.Type.GetType("System.Int32"))];
                MemoryStream ms = new MemoryStream(ba);
                BinaryReader bos = new BinaryReader(ms);
                for (int i = 0; i < intArray.Length; i++)
                {
                    // BinaryReader reads little-endian, so bytes 01 00 00 00 become 1 whatever the
                    // machine's byte order.
                    intArray[i] = bos.ReadInt32();
                }
                ms.Close();
                return intArray;
            }
            return null;
        }

        /// <summary>
        /// Конвертирует массив данных в массив байт
        /// </summary>
        /// <param name="fa">Массив в формате Int32</param>
        /// <returns>Массив байт</returns>
        public static byte[] getByteArrayFromInt32Array(Int32[] fa)
        {
            if (fa != null)
            {
                // The buffer is sized exactly, at four bytes per value, and a MemoryStream over an
                // existing array can't grow, so each Write fills the next slot: {1, 2} becomes 01
                // 00 00 00 02 00 00 00.
                byte[] byteArray = new byte[fa.Length * Marshal.SizeOf(System.Type.GetType("System.Int32"))];
                MemoryStream ms = new MemoryStream(byteArray);
                BinaryWriter bos = new BinaryWriter(ms);
                for (int i = 0; i < fa.Length; i++)
                {
                    bos.Write(fa[i]);
                }
                // Flush pushes any buffered output into byteArray before Close, and the returned
                // array stays readable after the stream is closed.
                bos.Flush();
                ms.Close();
                return byteArray;
            }
            return null;
        }

        /// <summary>
        /// Конвертирует массив байтов в массив с типом данных float
        /// </summary>
        /// <param name="ba">Массив байтов</param>
        /// <returns>Массив с типом данных float</returns>
        public float[] getFloatArrayFromByteArray(byte[] ba)
        {
            if (ba != null)
            {
                // Same truncation rule as the Int32 reader, using the four-byte Single size: 9
                // bytes give 2 floats. This decodes the Parameters block, whose entry 5 the stData
                // builders read.
                float[] intArray = new float[ba.Length / Marshal.SizeOf(System.Type.GetType("System.Single"))];
                MemoryStream ms = new MemoryStream(ba);
                BinaryReader bos = new BinaryReader(ms);
                for (int i = 0; i < intArray.Length; i++)
                {
                    intArray[i] = bos.ReadSingle();
                }
                ms.Close();
                return intArray;
            }
            return null;
        }

        /// <summary>
        /// Конвертирует массив байтов в массив с типом данных short
        /// </summary>
        /// <param name="ba">Массив байтов</param>
        /// <returns>Массив с типом данных short</returns>
        public Int16[] getShortArrayFromByteArray(byte[] ba)
        {
            if (ba != null)
            {
                // Two bytes per Int16, so an odd length loses its last byte: 7 bytes give 3
                // values. This decodes the RR block that the stData builders walk.
                Int16[] intArray = new Int16[ba.Length / Marshal.SizeOf(System.Type.GetType("System.Int16"))];
                MemoryStream ms = new MemoryStream(ba);
                BinaryReader bos = new BinaryReader(ms);
                for (int i = 0; i < intArray.Length; i++)
                {
                    intArray[i] = bos.ReadInt16();
                }
                ms.Close();
                return intArray;
            }
            return null;
        }

        /// <summary>
        /// Конвертирует массив с типом данных short в массив байтов
        /// </summary>
        /// <param name="fa">Массив с типом данных short</param>
        /// <returns>Массив байтов</returns>
        public byte[] getByteArrayFromIntArray(Int16[] fa)
        {
            if (fa != null)
            {
                // Sized at two bytes per value, so {1, -1} becomes 01 00 FF FF in little-endian
                // order.
                byte[] byteArray = new byte[fa.Length * Marshal.SizeOf(System.Type.GetType("System.Int16"))];
                MemoryStream ms = new MemoryStream(byteArray);
                BinaryWriter bos = new BinaryWriter(ms);
                for (int i = 0; i < fa.Length; i++)
                {
                    bos.Write(fa[i]);
                }
                bos.Flush();
                ms.Close();
                return byteArray;
            }
            return null;
        }

        /// <summary>
        /// Конвертирует массив с типом данных float в массив байтов
        /// </summary>
        /// <param name="fa">Массив с типом данных float</param>
        /// <returns>Массив байтов</returns>
        public byte[] getByteArrayFromFloatArray(float[] fa)
        {
            if (fa != null)
            {
                // Same layout rule as the Int32 writer, at four bytes per float, so the output
                // round-trips through getFloatArrayFromByteArray.
                byte[] byteArray = new byte[fa.Length * Marshal.SizeOf(System.Type.GetType("System.Single"))];
                MemoryStream ms = new MemoryStream(byteArray);
                BinaryWriter bos = new BinaryWriter(ms);
                for (int i = 0; i < fa.Length; i++)
                {
                    bos.Write(fa[i]);
                }
                bos.Flush();
                ms.Close();
                return byteArray;
            }
            return null;
        }

        /// <summary>
        /// Устанавливает SSO
        /// </summary>
        /// <returns>TRUE - SSO установлено</returns>
        public bool GetSSO()
        {
            // Assigns the fixed string below to SSO and reports true. Most callers ignore the
            // result and only need SSO to be set before their service call.
            bool bOk = false;
            try
            {
                SSO = "YOUR_SSO_TOKEN";
                bOk = true;
            }
            catch (Exception E)
            {
                System.Windows.Forms.MessageBox.Show("Exc:" + E.Message);
            }
            return bOk;
        }

        /// <summary>
        /// Uses SSO as it stands, without calling GetSSO, and fills the User field for the current
        /// UserID through the ref argument. Any exception turns into false.
        /// </summary>
        public bool GetUser()
        {
            bool bOk = false;
            try
            {
                UserSvs1.UserService US = new UserSvs1.UserService();
                bOk = US.GetUser(SSO, ref User, UserID).bOk;
            }
            catch { }
            return bOk;
        }

        /// <summary>
        /// Сохраняет Примечание
        /// </summary>
        /// <param name="ID">ID Данных</param>
        /// <param name="Note">Примечание</param>
        /// <returns>TRUE - Все прошло гладко</returns>
        public bool SaveNote(int ID, string Note)
        {
            bool bOk = false;
            try
            {
                // GetSSO runs first, so the update carries a set token even when no earlier call
                // has set SSO.
                GetSSO();
                lanvavik.StressSweeperSvc1.DataServiceStressSweeper S = new lanvavik.StressSweeperSvc1.DataServiceStressSweeper();
                bOk = S.UpdateStressSweeperDataNote(SSO, ID, Note).bOk;
            }
            catch { }
            return bOk;
        }

        /// <summary>
        /// Получить последнюю сессию
        /// </summary>
        /// <returns>Получить последнюю сессию</returns>
        public  bool GetLastSession(ref TestSession Session)
        {
            // Only GetAllSessions fills SessionsArr. While it is empty, the method returns false
            // and leaves Session unchanged.
            if (SessionsArr.GetLength(0) > 0)
            {
                int Last = SessionsArr.GetLength(0) - 1;
                // The cached entry holds the note as received. Re-fetching by its DataId below
                // replaces the fields with fresh data and a CR LF note. GetSSO isn't called on
                // this path, so SSO must already be set.
                Session = (TestSession)SessionsArr[Last];
                return GetSession(Session.DataId, ref Session);
            }
            return false;
        }

        /// <summary>
        /// Добавляет символ возврата каретки перед переводами строк
        /// </summary>
        /// <param name="S">исходный текст</param>
        /// <returns>Исходный текст с переходами строк в формате CR LF</returns>
        public string TestMessage(string S)
        {
            string R = "";
            const int MARKER = 13;
            int Last = 0;
            for (int i = 0; i < S.Length; i++)
            {
                char C = S[i];
                switch (C)
                {
                    case (char)10:
                        // Last holds the previous character, so a CR already in front of an LF
                        // isn't doubled: "a\nb" becomes "a\r\nb", "a\r\nb" stays as it is, and
                        // "\n\n" becomes "\r\n\r\n". An empty string returns empty, and a null one
                        // throws on S.Length.
                        if (Last != MARKER)
                        {
                            R += (char)13;
                        }
                        R += S.Substring(i, 1);
                        Last = C;
                        break;
                    default:
                        R += S.Substring(i, 1);
                        Last = C;
                        break;
                }
            }
            return R;
        }

        private float GetFormalAge(DateTime SessionTime)
        {
            // Whole years between DOB and the session time. Dividing days by 365.25 and casting to
            // int truncates toward zero, so 3652.5 days give 10 and a session 100 days before DOB
            // (-0.27) gives 0. The float result only ever holds whole numbers.
            return (int)((SessionTime - DOB).TotalDays / 365.25);
        }

        /// <summary>
        /// Получить сессию
        /// </summary>
        /// <param name="ID">ID сессии</param>
        /// <param name="tData">Возвращенные данные сессии</param>
        /// <returns>Получить сессию</returns>
        public bool GetSession(int ID, ref DataDB.stData tData)
        {
            // Refreshes SSO, fetches through the TestSession overload, then copies the result into
            // the stData shape. It returns true only when that fetch succeeds, and otherwise
            // leaves tData untouched.
            bool bOk = false;
            TestSession Session = new TestSession();
            GetSSO();
           
            if (GetSession(ID, ref Session))
            {
                tData.DataID = Session.DataId;
                tData.DateCreate = Session.Date;
                tData.Note = Session.Note;
                tData.ClientID = UserID;
                tData.PartType = 0;

                // Parameter entry 5 becomes PartType only when at least six parameters exist. The
                // float is truncated toward zero, so 2.9 gives 2.
                float Part = (Session.Par.GetLength(0) >= 6) ? Session.Par[5] : 0f;

                tData.PartType =(int)Part;

                tData.DeviceType = 0;
                // QRS and RR get one slot per RR interval. An empty RR array gives empty arrays
                // and a Time of 0.
                tData.QRS = new int[Session.RR.GetLongLength(0)];
                tData.RR = new Int16[Session.RR.GetLongLength(0)];
                int Time = 0;
                int T = 0;
                int Interval = 1000;
                bool bNewTime = true;
                // Tick stamps are used only when they are present and there are exactly as many as
                // RR entries. Any length mismatch falls back to summing the RR intervals.
                if (Session.Ticks != null && Session.Ticks.GetLongLength(0) > 0)
                {
                    if (Session.Ticks.GetLongLength(0) == Session.RR.GetLongLength(0))
                    {
                        bNewTime = false;
                        T = Session.Ticks[0];
                    }
                }
                for (int i = 0; i < (int)Session.RR.GetLongLength(0); i++)
                {
                    if (!bNewTime)
                    {
                        // Tick path: each QRS time is its tick minus the first tick, so ticks
                        // {5000, 5800, 6620} give {0, 800, 1620} and Time ends at 1620.
                        Time = Session.Ticks[i] - T;
                    }
                    Int16 A = (Int16)Session.RR[i];
                    tData.QRS[i] = Time;
                    tData.RR[i] = A;                   
                    if (bNewTime)
                    {
                        // Sum path: Time is increased after it is stored, so QRS[i] is the sum of
                        // RR[0..i-1]. RR {800, 820, 780} gives {0, 800, 1620}, but Time ends at
                        // 2400 because the last interval is also added.
                        Time += Session.RR[i];
                    }
                }
                // Integer division truncates: 2400 gives 2 and 1620 gives 1, and any total under
                // 1000 gives 0.
                tData.Time = Time / Interval;
                // ECG gets two entries per unit of Time, each set to 6: a Time of 2 gives four
                // entries and a Time of 0 an empty array.
                tData.ECG = new float[tData.Time*2];
                for(int i=0; i<tData.ECG.GetLongLength(0); i++)
                    tData.ECG[i] = 6;
                tData.SampleRate = 120;
                tData.Window = 120;
                tData.TestType = 0;
                return true;

            }

            return bOk;
        }

        /// <summary>
        /// Получить сессию
        /// </summary>
        /// <param name="ID">ID сессии</param>
        /// <param name="Session">Возвращенная сессия</param>
        /// <returns>Получить сессию</returns>
        public bool GetSession(int ID, ref TestSession Session)
        {
            bool bOk = false;
            // SessionID records the requested ID before the call, so it changes even when the
            // fetch fails.
            SessionID = ID;
            try
            {
                lanvavik.StressSweeperSvc1.DataServiceStressSweeper S = new lanvavik.StressSweeperSvc1.DataServiceStressSweeper();
                // The response lands in the shared Data field, replacing what an earlier fetch
                // left there. An exception while fetching or decoding leaves bOk false, but
                // Session fields set before it keep their new values.
                if (S.GetStressSweeperData(SSO, ref Data, SessionID).bOk)
                {
                    Session.Par = getFloatArrayFromByteArray(Data.Parameters);
                    Session.RR = getShortArrayFromByteArray(Data.RR);
                    Session.Ticks = getInt32ArrayFromByteArray(Data.Ticks);
                    Session.Date = Data.DateCreated;
                    // Only this path converts the note to CR LF; GetAllSessions stores the note as
                    // received.
                    Session.Note = TestMessage(Data.Note);
                    Session.Quality = Data.QualityIndex;
                    Session.DataId = Data.Data_ServiceStressSweeperID;
                    // FormalAge uses the DOB held at call time, so DOB must be set beforehand for
                    // the age to refer to the user.
                    Session.FormalAge = GetFormalAge(Session.Date);
                    bOk = true;
                }
            }
            catch { }
            return bOk;
        }



        /// <summary>
        /// Получить все сессии
        /// </summary>
        /// <returns>Результат получения</returns>
        public bool GetAllSessions(bool bOutProgressBar)
        {
            // When asked for, the form is shown before the blocking service call. Update paints
            // its caption at once, because messages aren't processed while the call runs.
            Form2 f = null;
            if (bOutProgressBar)
            {
                f = new Form2();
                f.Caption.Text = StringRS.GetString(StringID.ID_EK_IZMERENIE_VIGRYZAU);
                f.Show();
                f.Update();
                f.Invalidate();
            }
            bool bOk = false;
            object[] SSRes = new object[0];
            try
            {
                lanvavik.StressSweeperSvc1.DataServiceStressSweeper S = new lanvavik.StressSweeperSvc1.DataServiceStressSweeper();

                // If the call throws, SSRes stays the empty array and the block below builds an
                // empty SessionsArr. bOk carries only the service's flag, not the outcome of
                // decoding.
                var sR=S.GetStressSweeperDataArrayByUserID(SSO, ref SSRes, UserID);
 
                bOk = sR.bOk;
            }
            catch { }
            try
            {
                // If the service replaced SSRes with null, GetLength throws before the assignment
                // and SessionsArr keeps its earlier contents. If a cast or decode fails partway,
                // the remaining slots stay null.
                SessionsArr = new object[SSRes.GetLength(0)];
                lanvavik.StressSweeperSvc1.Data_ServiceStressSweeperDB SD = new lanvavik.StressSweeperSvc1.Data_ServiceStressSweeperDB();
                for (int i = 0; i < SessionsArr.GetLength(0); i++)
                {
                    TestSession Session = new TestSession();
                    SD = (lanvavik.StressSweeperSvc1.Data_ServiceStressSweeperDB)SSRes[i];
                    Session.Par = getFloatArrayFromByteArray(SD.Parameters);
                    Session.RR = getShortArrayFromByteArray(SD.RR);
                    Session.Ticks = getInt32ArrayFromByteArray(SD.Ticks);
                    Session.Date = SD.DateCreated;
                    Session.Note = SD.Note;
                    Session.DataId = SD.Data_ServiceStressSweeperID;
                    Session.Quality = SD.QualityIndex;
                    Session.FormalAge = GetFormalAge(Session.Date);
                    SessionsArr[i] = Session;
                }
                SSRes = null;
            }
            catch { }
            // The form is disposed on every path, because both blocks above catch their
            // exceptions.
            if (bOutProgressBar && f!=null)
            {
                f.Dispose();
                f = null;
            }
                return bOk;
        }
        /// <summary>
        /// Получить все сессии
        /// </summary>
        /// <returns>Результат получения</returns>
        public bool GetAllSessions(int ID, ref ArrayList Arr, bool bOutProgressBar)
        {
            // Sets the shared UserID before loading, so later calls such as GetLastSession and
            // GetUserPermissions act on this user as well.
            UserID = ID;
            GetSSO();
            // The load's result isn't checked. If the service call throws, SessionsArr ends up
            // empty and the method returns false through Arr.Count.
            GetAllSessions(bOutProgressBar);
            Arr.Clear();
            // One sData value is refilled for each session, while its QRS and RR arrays are
            // allocated fresh each time.
            DataDB.stData sData = new DataDB.stData(0);
            for (int i = 0; i < SessionsArr.GetLongLength(0); i++)
            {
                
                TestSession Session = (TestSession)SessionsArr[i];
               
                sData.DataID = Session.DataId;
                sData.DateCreate = Session.Date;
                sData.Note = Session.Note;
                sData.ClientID = UserID;
                sData.PartType = 0;

                // Same PartType rule as the single-session overload: entry 5 counts only when
                // there are at least six parameters.
                float Part = (Session.Par.GetLength(0) >= 6) ? Session.Par[5] : 0f;


                sData.PartType = (int)Part;


                // Unlike the single-session overload, this one builds no ECG samples and sets no
                // Window.
                sData.ECG = null;
                sData.DeviceType = 0;
                sData.QRS = new int[Session.RR.GetLongLength(0)];
                sData.RR = new Int16[Session.RR.GetLongLength(0)];
                int Time = 0;
                int T = 0;
                int Interval = 1000;
                bool bNewTime = true;
                if (Session.Ticks != null && Session.Ticks.GetLongLength(0) > 0)
                {
                    if (Session.Ticks.GetLongLength(0) == Session.RR.GetLongLength(0))
                    {
                        bNewTime = false;
                        T = Session.Ticks[0];
                    }
                }
                // Same QRS timing as GetSession(int, ref DataDB.stData): tick differences when
                // Ticks matches RR in length, otherwise running sums of RR.
                for (int j = 0; j < (int)Session.RR.GetLongLength(0); j++)
                {
                    if (!bNewTime)
                    {
                        Time = Session.Ticks[j] - T;
                    }
                    Int16 A = (Int16)Session.RR[j];
                    sData.QRS[j] = Time;
                    sData.RR[j] = A;
                    if (bNewTime)
                    {
                        Time += Session.RR[j];
                    }
                }
                sData.Time = Time / Interval;
                sData.SampleRate = 120;
                sData.TestType = 0;
                Arr.Add(sData);
            }
            // True only when at least one session was converted.
            return Arr.Count > 0;
        }

        /// <summary>
        /// Удалить сессию
        /// </summary>
        /// <returns>Вернет результат удаления</returns>
        public bool DeleteSession(int ID)
        {
            bool bOk = false;
            // SessionID changes even if deletion fails. SessionsArr is left as it is, so it keeps
            // listing the deleted session until GetAllSessions runs again.
            SessionID = ID;
            try
            {
                // A fresh SSO is set first, as for a note save.
                GetSSO();
                lanvavik.StressSweeperSvc1.DataServiceStressSweeper S = new lanvavik.StressSweeperSvc1.DataServiceStressSweeper();
                if (S.DeleteStressSweeperData(SSO, ID).bOk)
                {
                    bOk = true;
                }
            }
            catch { }
            return bOk;
        }
        #region User args

        /// <summary>
        /// Загрузить права доступа
        /// </summary>
        /// <returns></returns>
        public bool GetUserPermissions()
        {
            bool bOk = false;            
            try
            {
                object[] UP = new object[1];                
                UserSvs1.UserService US = new UserSvs1.UserService();
                // Uses the current SSO and UserID without refreshing the token. The result is the
                // service's flag, and a failed cast of any returned element drops into the catch
                // and gives false.
                UserSvs1.SrvRes R = US.GetUserPermissions(SSO, ref UP, UserID);
                for (int i = 0; i < UP.GetLongLength(0); i++)
                {
                    if (((UserSvs1.UserPermissionDB)UP[i]).AppModuleID == AppModuleID)
                    {
                        break;
                    }
                }
                bOk = R.bOk;
            }
            catch { }
            return bOk;
        }

        /// <summary>
        /// Сохранить настройки
        /// </summary>
        /// <param name="Settings">Настройки</param>
        /// <returns>Сохранить настройки</returns>
        public bool SaveUserPermissions(byte[] Settings)
        {
            bool bOk = false;
            try
            {
                UserSvs1.UserService US = new UserSvs1.UserService();
                // Settings is sent as given, with the current UserID and AppModuleID. GetSettings
                // builds an array in the same layout that SetSettings reads back.
                bOk = US.SaveAppModuleUserSettings(SSO, Settings, UserID, AppModuleID).bOk;
            }
            catch { }
            return bOk;
        }
        #endregion

        #region Settings

        /// <summary>
        /// ID последней программы для запуска
        /// </summary>
        public int DefaultRuntime = 1;
        /// <summary>
        /// ID последнего отчета
        /// </summary>
        public int DefaultReport = 1;
        /// <summary>
        /// Автовывод предварительного просмотра
        /// </summary>
        public bool bAutoShowPreview = true;
        /// <summary>
        /// Сохранение последней программы запуска
        /// </summary>
        public bool bSaveCutrrentRuntimeAsDefault = true;
        /// <summary>
        /// Сохранение последнего отчета
        /// </summary>
        public bool bSaveCutrrentReportAsDefault = true;
        /// <summary>
        /// Вывод отчета на печать автоматически в окно просмотра
        /// </summary>
        public bool bShowPrintPreview = true;
        /// <summary>
        /// Максимальное кол-во настроек
        /// </summary>
        public int MAXSETTINGS = 6;

        /// <summary>
        /// Выставить настройки по умолчанию
        /// </summary>
        public void DefaultSettings()
        {            
            // These values match the field initializers, so a reset gives the same settings as a
            // newly constructed object.
            bAutoShowPreview = true;
            bSaveCutrrentRuntimeAsDefault = true;
            bSaveCutrrentReportAsDefault = true;
            bShowPrintPreview = true;
            DefaultRuntime = 1;
            DefaultReport = 1;
        }

        /// <summary>
        /// Устанавливает стандартные настройки если входящий массив содержит мало информации
        /// </summary>
        /// <param name="Arr">Входящий массив, описывающий настройки пользователя</param>
        public void SetSettings(byte[] Arr)
        {
            // An array shorter than MAXSETTINGS resets everything to the defaults rather than
            // reading part of it, and a longer array has its extra bytes ignored. A null array
            // throws.
            if (Arr.GetLongLength(0) >= MAXSETTINGS)
            {
                // Any nonzero byte counts as on, so 2 or 255 read the same as 1.
                bAutoShowPreview = Arr[0] > 0;
                bSaveCutrrentRuntimeAsDefault = Arr[1] > 0;
                bSaveCutrrentReportAsDefault = Arr[2] > 0;
                bShowPrintPreview = Arr[3] > 0;
                // The IDs come back in the range 0 to 255, the only range a byte can carry.
                DefaultRuntime = (int)Arr[4];
                DefaultReport = (int)Arr[5];
            }
            else
            {
                DefaultSettings();
            }
        }

        /// <summary>
        /// Сохранить настройки
        /// </summary>
        /// <returns>Сохранить настройки</returns>
        public byte[] GetSettings()
        {
            // Layout: bytes 0 to 3 hold the four flags as 1 or 0, and bytes 4 and 5 hold the
            // runtime and report IDs.
            byte[] Arr = new byte[MAXSETTINGS];
            const byte ON = 1;
            const byte OFF = 0;

            Arr[0] = (bAutoShowPreview) ? ON : OFF; //0
            Arr[1] = (bSaveCutrrentRuntimeAsDefault) ? ON : OFF; //1
            Arr[2] = (bSaveCutrrentReportAsDefault) ? ON : OFF; //2
            Arr[3] = (bShowPrintPreview) ? ON : OFF; //3

            // In the default unchecked context the byte cast keeps only the low 8 bits: a
            // DefaultRuntime of 300 is stored as 44, and -1 as 255.
            Arr[4] = (byte)DefaultRuntime; //4
            Arr[5] = (byte)DefaultReport; //5

            return Arr;
        }

        #endregion

        #region Users
        /// <summary>
        /// Массив пользователей
        /// </summary>
        public ArrayList UserArr = new ArrayList();
        /// <summary>
        /// Получить массив пользователей
        /// </summary>
        public bool GetUsers(string Tag, ref ArrayList Arr)
        {
            bool bOk = false;
            // Both lists are emptied first, so on failure they are either empty or hold the users
            // read before the exception.
            UserArr.Clear();
            Arr.Clear();
            ClientDB.stClient ClientData = new ClientDB.stClient(1);
            try
            {
                GetSSO();
                object[] UL = new object[1];
                UserSvs1.UserService US = new UserSvs1.UserService();
                // The Tag parameter hides the Tag field and selects the users, and the field stays
                // unchanged.
                UserSvs1.SrvRes R=US.GetUsersByPhysicianTag(SSO, ref UL, Tag);
                for (int i = 0; i < UL.GetLongLength(0); i++)
                {
                    UserSvs1.UserDB U = (UserSvs1.UserDB)UL[i];
                    ClientData.ClientID = U.UserID;
                    ClientData.Alias = U.PublicNickname;
                    ClientData.FirstName = U.FirstName;
                    ClientData.LastName = U.LastName;
                    ClientData.Birthday = U.DOB;
                    // Gender true maps to Sex 0, and false maps to Sex 1.
                    if (U.Gender)
                    {
                        ClientData.Sex = 0;
                    }
                    else
                    {
                        ClientData.Sex = 1;
                    }
                    ClientData.DateCreated = U.DateCreated;
                    ClientData.DateUpdated = U.DateUpdated;
                    ClientData.PW = U.UserPassword;
                    // Arr gets the converted record and UserArr the raw one, so the same index
                    // refers to the same user in both lists.
                    Arr.Add(ClientData);
                    UserArr.Add(U);
                }
                UL = null;
                // bOk is the service's flag, and an exception leaves it false.
                bOk = R.bOk;
            }
            catch (Exception) { }
            return bOk;
        }

        public bool GetNewTag(string FirstName, string LastName, ref string Tag)
        {
            bool bOk = false;
            // UserArr is emptied even if registration fails. Tag is passed by ref and comes back
            // holding whatever the service writes. Exceptions are shown in a message box and give
            // false.
            UserArr.Clear();
            try
            {
                GetSSO();
                UserSvs1.UserService US = new UserSvs1.UserService();
                bOk=US.RegisterPhysicianTag(SSO, ref Tag, FirstName, LastName).bOk;
            }
            catch (Exception Exc) { System.Windows.Forms.MessageBox.Show(Exc.Message); }
            return bOk;
        }

        public bool GetUser(int UserID, ref ClientDB.stClient Client)
        {
            bool bOk = false;
            try
            {
                // The UserID parameter hides the field, so this lookup leaves the shared UserID
                // unchanged.
                GetSSO();
                UserSvs1.UserDB UserDBData = new UserSvs1.UserDB();
                UserSvs1.UserService US = new UserSvs1.UserService();
                UserSvs1.SrvRes R= US.GetUser(SSO, ref UserDBData, UserID);
                // Client is written only on success; otherwise the caller's values stay as they
                // were.
                if (R.bOk)
                {
                        Client.ClientID = UserDBData.UserID;
                        Client.Alias = UserDBData.PublicNickname;
                        Client.FirstName = UserDBData.FirstName;
                        Client.LastName = UserDBData.LastName;
                        Client.Birthday = UserDBData.DOB;
                        if (UserDBData.Gender)
                        {
                            Client.Sex = 0;
                        }
                        else
                        {
                            Client.Sex = 1;
                        }
                        Client.DateCreated = UserDBData.DateCreated;
                        Client.DateUpdated = UserDBData.DateUpdated;
                        Client.PW = UserDBData.UserPassword;
                }
                UserDBData = null;
                bOk = R.bOk;
            }
            catch (Exception Exc) { System.Windows.Forms.MessageBox.Show(Exc.Message); }
            return bOk;
        }
        #endregion
    }
}
