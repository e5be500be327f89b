/*
 * Provides a static front over the routines of _Draws in which almost every method forwards its
 * arguments unchanged. If the call throws, the method swallows the exception and returns a default
 * (usually 0, false or an empty string, and 1 in a few places), zeroing most out and ref results
 * as well. Two static flags steer the forwarding. berryBLEdevice is set only by InitDevice; it
 * makes Open, ResumeDriver, Close, StartSession and StartPreview also drive BerryDevice, and it
 * lets the PPG, finger-off and disconnect queries reach BerryDevice at all. bUseWmp is rewritten
 * by CheckWMP and gates the media-player methods, so InitDevice and CheckWMP must run before the
 * calls they are meant to steer.
 */
using System;
using System.Collections.Generic;
using MIDIOUTCAPS = lanvavik.MIDI.MIDIOUTCAPS;

namespace lanvavik
{
    /// <summary>
    /// Because exceptions are swallowed, a caller cannot tell a failed call from a genuine zero,
    /// false or empty result by the returned value alone.
    /// </summary>
    public class Draws
    {
        /// <summary>
        /// Starts true, so the WMP methods forward even before CheckWMP has run. CheckWMP
        /// overwrites it with whether its result was positive, and being public it can also be
        /// switched by other code.
        /// </summary>
        static public bool bUseWmp = true;
        /// <summary>
        /// Written only by InitDevice and false until then, so no call is routed to BerryDevice
        /// until a device id has been chosen.
        /// </summary>
        static bool berryBLEdevice = false;

        /// <summary>
        /// Any exception from the check is discarded, so a failure leaves no trace for the caller.
        /// </summary>
        static public void CheckDLL()
        {
            try { _Draws.CheckDLL(); } catch { };
        }

        static public int GTC_TEST()
        {
            try { return _Draws.GTC_TEST(); }
            catch { return 0; };
        }

        /// <summary>
        /// An out parameter must be definitely assigned before the method returns, so the failure
        /// path sets each listed field itself, numbers to 0 and the name to an empty string, and
        /// then reports 0. cbMidiOutCaps is passed through untouched.
        /// </summary>
        static public uint midiOutGetDevCaps(uint uDeviceID, out MIDIOUTCAPS lpMidiOutCaps, int cbMidiOutCaps)
        {
            try { return _Draws.midiOutGetDevCaps(uDeviceID, out lpMidiOutCaps, cbMidiOutCaps); }
            catch
            {
                lpMidiOutCaps.dwSupport = 0;
                lpMidiOutCaps.szPname = "";
                lpMidiOutCaps.vDriverVersion = 0;
                lpMidiOutCaps.wChannelMask = 0;
                lpMidiOutCaps.wMid = 0;
                lpMidiOutCaps.wNotes = 0;
                lpMidiOutCaps.wPid = 0;
                lpMidiOutCaps.wTechnology = 0;
                lpMidiOutCaps.wVoices = 0;
                return 0;
            }
        }

        /// <summary>
        /// A thrown exception reports 0 devices, so a loop from 0 up to this count that calls
        /// midiOutGetDevCaps runs no iterations.
        /// </summary>
        static public uint midiOutGetNumDevs()
        {
            try { return _Draws.midiOutGetNumDevs(); }
            catch { return 0; }
        }

        /// <summary>
        /// No status comes back, and failures are swallowed, so callers cannot learn from here
        /// whether the trend calculation ran.
        /// </summary>
        static public void CalcBandTrends(int wBaseline, int Time, int Interval, int Level)
        {
            try { _Draws.CalcBandTrends(wBaseline, Time, Interval, Level);}
            catch {}
        }

        /// <summary>
        /// GetSuperb, GetHigh, GetMed and GetLow share one pattern: on failure Val is forced to 0
        /// along with the return value, so a caller reading Val after a failure never sees a value
        /// left over from an earlier call.
        /// </summary>
        static public int GetSuperb(int Ind, int Start, ref float Val)
        {
            try { return _Draws.GetSuperb(Ind, Start, ref Val); }
            catch { Val = 0; return 0; }
        }

        static public int GetHigh(int Ind, int Start, ref float Val)
        {
            try { return _Draws.GetHigh(Ind, Start, ref Val); }
            catch { Val = 0; return 0; }
        }

        public static int GetMed(int Ind, int Start, ref float Val) 
        { 
            try { return _Draws.GetMed(Ind, Start, ref Val); }
            catch{Val = 0; return 0;}
        }

        public static int GetLow(int Ind, int Start, ref float Val) 
        { 
            try { return _Draws.GetLow(Ind, Start, ref Val); }
            catch{Val = 0; return 0;}
        }

        public static void SendOnlineRRTime(int rr, int time)
        {
            try { _Draws.SendOnlineRRTime(rr, time); }
            catch { }
        }

        /// <summary>
        /// There is no try/catch here, so an exception from BerryDevice.GetPPG reaches the caller.
        /// When no Berry device is selected, the list is left exactly as passed in.
        /// </summary>
        public static void GetPPGData(List<float> data)
        {
            if (berryBLEdevice)
                BerryDevice.GetPPG(data);
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so without a Berry device BerryDevice is never queried
        /// and the answer is false. Like IsDisconnected, this method lets exceptions propagate.
        /// </summary>
        public static bool IsFingerOff()
        {
            return berryBLEdevice && BerryDevice.IsFingerOff();
        }

        public static bool IsDisconnected()
        {
            return berryBLEdevice && BerryDevice.IsDisconnected();
        }

        /// <summary>
        /// The Berry device is tried first when one is selected. If BerryDevice.Open returns 0,
        /// both codes are cleared and 0 is returned without calling _Draws. Any other Berry result,
        /// or no Berry device, falls through to _Draws.Open, which receives Code and ErrorCode as
        /// they stand after the Berry attempt. An exception on either path also yields 0 with both
        /// codes cleared, the same outcome as the Berry success case.
        /// </summary>
        static public int Open(ref int Code, ref int ErrorCode) 
        { 
            try 
            { 
                if (berryBLEdevice && BerryDevice.Open(ref Code, ref ErrorCode) == 0)
                {
                    Code = 0;
                    ErrorCode = 0;
                    return 0;
                }
                return _Draws.Open(ref Code, ref ErrorCode); 
            }
            catch{Code = 0; ErrorCode = 0; return 0;}
        }

        /// <summary>
        /// With a Berry device, BerryDevice.ResumeDriver runs first and its outcome is ignored; the
        /// returned bool comes from _Draws. If the Berry call throws, _Draws is skipped and false
        /// is returned.
        /// </summary>
        static public bool ResumeDriver() 
        { 
            try 
            { 
                if(berryBLEdevice)
                    BerryDevice.ResumeDriver();
                return _Draws.ResumeDriver(); 
            }
            catch { return false; }
        }

        /// <summary>
        /// Uses the same order as ResumeDriver: BerryDevice.Close, then _Draws.Close, whose result
        /// is returned. A throw at either step gives false.
        /// </summary>
        static public bool Close() 
        { 
            try 
            {
                if (berryBLEdevice)
                    BerryDevice.Close();
                return _Draws.Close(); 
            }
            catch { return false; }
        }

        /// <summary>
        /// For a Berry device, BerryDevice.StartPreview is called before _Draws.StartSession(Lng).
        /// If that Berry call throws, the _Draws session is not started.
        /// </summary>
        static public void StartSession(int Lng) 
        { 
            try
            {
                if (berryBLEdevice)
                    BerryDevice.StartPreview();
                _Draws.StartSession(Lng); 
            }
            catch{}
        }

        /// <summary>
        /// The Berry preview is started ahead of the _Draws preview, so an exception from
        /// BerryDevice skips the _Draws call too.
        /// </summary>
        static public void StartPreview() 
        { 
            try
            {
                if (berryBLEdevice)
                    BerryDevice.StartPreview();
                _Draws.StartPreview(); 
            }
            catch{}
        }

        static public void SetAccumulationOff() 
        { 
            try { _Draws.SetAccumulationOff(); }
            catch{}
        }

        /// <summary>
        /// Test and Ind reach _Draws without any range check here; a failure reads as a parameter
        /// value of 0.
        /// </summary>
        static public float GetParameter(int Test, int Ind) 
        {
            try { return _Draws.GetParameter(Test, Ind); }
            catch { return 0; }
        }

        static public int GetHRTSize() 
        {
            try { return _Draws.GetHRTSize(); }
            catch { return 0; }
        }

        static public int GetHRT(int Ind, int Start) 
        {
            try { return _Draws.GetHRT(Ind, Start); }
            catch { return 0; }
        }

        static public int QualitySignal(int Test) 
        {
            try { return _Draws.QualitySignal(Test); }
            catch { return 0; }
        }

        public static void SetService(int Serv) 
        {
            try { _Draws.SetService(Serv); }
            catch { }
        }

        static public int IsOpen() 
        {
            try { return _Draws.IsOpen(); }
            catch{ return 0;}
        }

        /// <summary>
        /// Par is passed by ref and is left as it stands if the call throws.
        /// </summary>
        public static void SaveParameter(int Test, int Ind, ref float Par) 
        {
            try { _Draws.SaveParameter(Test, Ind, ref Par); }
            catch{}
        }

        /// <summary>
        /// Start is cleared along with the returned count on failure.
        /// </summary>
        static public int GetDrvData(ref int Start) 
        {
            try { return _Draws.GetDrvData(ref Start); }
            catch{Start = 0; return 0;}
        }

        /// <summary>
        /// On failure all three ref outputs and the result are 0, so a caller walking Index gets
        /// zero-valued entries rather than leftovers.
        /// </summary>
        static public int GetRRData(int Index, ref float Val, ref float Time, ref float Score) 
        {
            try { return _Draws.GetRRData(Index, ref Val, ref Time, ref Score); }
            catch{Val = 0; Time = 0; Score = 0; return 0;}
        }

        /// <summary>
        /// Unlike GetLow and its siblings, this catch returns 0 but does not reset Val, so Val
        /// keeps whatever it held when the exception occurred.
        /// </summary>
        static public int GetRaw(int Ind, int Start, ref float Val) 
        { 
            try{return _Draws.GetRaw(Ind, Start, ref Val);}
            catch{return 0;}
        }

        public static uint GTC() 
        { 
            try {return _Draws.GTC();}
            catch{return 0;}
        }

        /// <summary>
        /// Par is cleared together with the result on failure.
        /// </summary>
        static public int SessionPart(ref float Par) 
        { 
            try {return _Draws.SessionPart(ref Par);}
            catch{Par = 0; return 0;}
        }

        static public float GetStressSweeperScore() 
        { 
            try { return _Draws.GetStressSweeperScore(); }
            catch{return 0;}
        }

        static public int GetDFTSize() 
        { 
            try { return _Draws.GetDFTSize(); }
            catch{return 0;}
        }

        static public float GetDFT(int Ind) 
        {
            try { return _Draws.GetDFT(Ind); }
            catch{return 0;}
        }

        static public void SetHScroll(int hW)
        {
            try { _Draws.SetHScroll(hW); }
            catch{}
        }

        static public int GetSessionTime() 
        {
            try { return _Draws.GetSessionTime(); }
            catch{return 0;}
        }

        static public int InitOffline() 
        {
            try { return _Draws.InitOffline(); }
            catch{return 0;}
        }

        /// <summary>
        /// SendRR, SendBR and SendTm each push a single value into _Draws and drop any failure, so
        /// the caller gets no sign that a value was not taken.
        /// </summary>
        static public void SendRR(int V)
        {
            try { _Draws.SendRR(V); }
            catch{}
        }

        static public void SendBR(float V)
        {
            try { _Draws.SendBR(V); }
            catch{}
        }

        static public void SendTm(int V)
        {
            try { _Draws.SendTm(V); }
            catch{}
        }

        static public void OfflineRecalc(int Window, int PartType)
        {
            try { _Draws.OfflineRecalc(Window, PartType); }
            catch { }
        }

        /// <summary>
        /// All four outputs are cleared together in the catch, so after a failure they are
        /// uniformly 0 even if some were written before the throw.
        /// </summary>
        static public void GetTimes(ref float Low, ref float Medium, ref float High, ref float Super)
        {
            try { _Draws.GetTimes(ref Low, ref Medium, ref High, ref Super);}
            catch{Low = 0; Medium = 0; High = 0; Super = 0;}
        }
        
        /// <summary>
        /// As in GetTimes, the three outputs are all reset together when the call fails.
        /// </summary>
        static public void GetValues(ref float HRT, ref float RSA, ref float BPR)
        {
            try { _Draws.GetValues(ref HRT, ref RSA, ref BPR); }
            catch{HRT = 0; RSA = 0; BPR = 0;}
        }

        static public int GetSpectrWindow()
        { 
            try {return _Draws.GetSpectrWindow();}
            catch{return 0;}
        }

        static public float GetBR(int Ind) 
        { 
            try {return _Draws.GetBR(Ind);}
            catch{return 0;}
        }

        static public int GetBRSize() 
        { 
            try { return _Draws.GetBRSize(); }
            catch{return 0;}
        }

        /// <summary>
        /// Failure yields a ulong 0, which a caller cannot distinguish from a real tick of 0.
        /// </summary>
        static public ulong GetTick(int Ind)
        {
            try { return _Draws.GetTick(Ind); }
            catch { return 0; }
        }

        static public int GetTickSize() 
        {
            try { return _Draws.GetTickSize(); }
            catch { return 0; }
        }

        public static int InitPreview() 
        {
            try { return _Draws.InitPreview(); }
            catch { return 0; }
        }

        public static int GetBand()
        {
            try { return _Draws.GetBand(); }
            catch { return 0; }
        }

        public static int ResetTrends()
        {
            try { return _Draws.ResetTrends(); }
            catch { return 0; }
        }

        public static void SetPacerAudio(int Fl)
        {
            try { _Draws.SetPacerAudio(Fl); }
            catch { }
        }

        public static int LowBin() 
        {
            try { return _Draws.LowBin(); }
            catch { return 0; }
        }

        public static int HighBin()
        {
            try { return _Draws.HighBin(); }
            catch { return 0; }
        }

        public static float GetMHRT() 
        {
            try { return _Draws.GetMHRT(); }
            catch { return 0; }
        }

        public static float GetAchScore() 
        {
            try { return _Draws.GetAchScore(); }
            catch { return 0; }
        }

        public static float GetConsistency() 
        {
            try { return _Draws.GetConsistency(); }
            catch { return 0; }
        }

        public static float GetRegPower() 
        {
            try { return _Draws.GetRegPower(); }
            catch { return 0; }
        }

        public static float GetPacerRate() 
        {
            try { return _Draws.GetPacerRate(); }
            catch { return 0; }
        }

        /// <summary>
        /// All three band levels drop to 0 together on failure; Level is forwarded unchecked.
        /// </summary>
        public static void GetBandLevel(int Level, ref float Low, ref float Medium, ref float High) 
        {
            try { _Draws.GetBandLevel(Level, ref Low, ref Medium, ref High); }
            catch { Low = 0; Medium = 0; High = 0; }
        }

        /// <summary>
        /// On failure Ret becomes 0 and no exception escapes, so Ret is the only failure signal the
        /// caller gets.
        /// </summary>
        public static void ZipFile(string Src, string Targ, ref int Ret)
        { 
            try { _Draws.ZipFile(Src, Targ, ref Ret); }
            catch{Ret = 0;}
        }

        /// <summary>
        /// On failure only the returned path becomes empty, and Ret keeps the value it had, unlike
        /// ZipFile, which clears it.
        /// </summary>
        public static string UnZipFile(string Src, ref int Ret, int IgnoreZipFileName)
        { 
            try {return _Draws.UnZipFile(Src, ref Ret, IgnoreZipFileName);}
            catch{return "";}
        }
    
        public static void Compact(string Src)
        { 
            try { _Draws.Compact(Src); }
            catch { }
        }

        /// <summary>
        /// The breath frequency and phase counts are forwarded as given, with no range checks here;
        /// 0 comes back if the reset throws.
        /// </summary>
        public static int ResetPacer(float BrFreq, int nInhale, int nExhale, int nHoldInhale, int nHoldExhale)
        {
            try { return _Draws.ResetPacer(BrFreq, nInhale, nExhale, nHoldInhale, nHoldExhale); }
            catch { return 0; }
        }

        public static float GetPacer(int Ind)
        {
            try { return _Draws.GetPacer(Ind); }
            catch { return 0; }
        }

        public static void ExcellExportMain(int Sessions)
        { 
            try { _Draws.ExcellExportMain(Sessions); }
            catch { }
        }

        public static void SetExportClient(int Par, String Str)
        { 
            try { _Draws.SetExportClient(Par, Str);}
            catch { }
        }

        public static void ExcellExportSession(int jj, String Date, String Time, String Duration)
        { 
            try { _Draws.ExcellExportSession(jj, Date, Time, Duration);}
            catch { }
        }

        public static void StartExcellExport()
        { 
            try { _Draws.StartExcellExport();}
            catch { }
        }

        public static void Internet(String str)
        {
            try { _Draws.Internet(str); }
            catch { }
        }

        public static void Help(String File)
        {
            try { _Draws.Help(File); }
            catch { }
        }

        /// <summary>
        /// Both norm bounds fall to 0 on failure, giving the empty range L = H = 0.
        /// </summary>
        public static void GetHRTNorms(int Age, int Gender, int TrialLength, ref float L, ref float H)
        {
            try { _Draws.GetHRTNorms(Age, Gender, TrialLength, ref L, ref H); }
            catch { L = 0; H = 0; }
        }

        public static void SetLevel(int Lev)
        { 
            try { _Draws.SetLevel(Lev); }
            catch { }
        }

        /// <summary>
        /// Falls back to 1, not 0, on failure. GetBreathRate and SessionTime do the same, while
        /// GetSessionTime falls back to 0.
        /// </summary>
        public static int GetSpectr3DLng()
        { 
            try { return _Draws.GetSpectr3DLng(); }
            catch { return 1; }
        }

        public static float GetSpectr3D(int Line, int Ind)
        { 
            try { return _Draws.GetSpectr3D(Line, Ind); }
            catch { return 0; }
        }

        public static int GetSpectr3DPts(int Line)
        { 
            try { return _Draws.GetSpectr3DPts(Line); }
            catch { return 0; }
        }

        public static int GetRespData(int Ind, ref float Val) 
        { 
            try { return _Draws.GetRespData(Ind, ref Val); }
            catch { Val = 0; return 0; }
        }

        public static int GetRespSize()  
        { 
            try { return _Draws.GetRespSize(); }
            catch { return 0; }
        }

        public static void SendResp(float V)
        {
            try { _Draws.SendResp(V) ; }
            catch { }
        }

        /// <summary>
        /// Returns 1 on failure, matching GetSpectr3DLng rather than the usual 0.
        /// </summary>
        public static float GetBreathRate() 
        { 
            try { return _Draws.GetBreathRate(); }
            catch { return 1; }
        }

        public static float GetComodulation() 
        { 
            try { return _Draws.GetComodulation(); }
            catch { return 0; }
        }

        public static void SetPacerSound(int InstrBelow, int InstrAbove, int InstrPause100, int InstrPause0)
        { 
            try { _Draws.SetPacerSound(InstrBelow, InstrAbove, InstrPause100, InstrPause0); }
            catch { }
        }

        public static void SetSpectrWindow(int Sec)
        { 
            try { _Draws.SetSpectrWindow(Sec); }
            catch { }
        }

        public static float MeanHRT() 
        { 
            try { return _Draws.MeanHRT(); }
            catch { return 0; }
        }

        public static float Capability()
        { 
            try { return _Draws.Capability(); }
            catch { return 0; }
        }

        public static float Sustainability()
        { 
            try { return _Draws.Sustainability(); }
            catch { return 0; }
        }

        /// <summary>
        /// The fallback here is 1, whereas GetSessionTime returns 0 on failure, so the two calls
        /// give different answers when _Draws throws.
        /// </summary>
        public static int SessionTime()
        { 
            try { return _Draws.SessionTime(); }
            catch { return 1; }
        }

        public static float Score()
        { 
            try { return _Draws.Score(); }
            catch { return 0; }
        }

        public static float SynchScore()
        { 
            try { return _Draws.SynchScore(); }
            catch { return 0; }
        }

        public static int StartCalculationTime() 
        { 
            try { return _Draws.StartCalculationTime(); }
            catch { return 0; }
        }

        /// <summary>
        /// Only the return value becomes 0 when the call throws; Par keeps whatever value it held.
        /// </summary>
        public static int Pacer(ref float Par, int DTC)
        {
            try { return _Draws.Pacer(ref Par, DTC); }
            catch { return 0; }
        }

        public static void Audio()
        { 
            try { _Draws.Audio(); }
            catch { }
        }

        /// <summary>
        /// Channel, Note and Vel are forwarded without range checks; a failed note is dropped
        /// silently.
        /// </summary>
        public static void  NoteOn(int Channel, int Note, int Vel)
        { 
            try { _Draws.NoteOn(Channel, Note, Vel); }
            catch { }
        }

        public static void SetVolume(int Vol)
        { 
            try { _Draws.SetVolume(Vol); }
            catch { }
        }

        public static void SetInstrument(int Chan, int Instr)
        { 
            try { _Draws.SetInstrument( Chan,  Instr); }
            catch { }
        }

        public static void Disconnect()
        {
            try { _Draws.Disconnect(); }
            catch { }
        }
        
        /// <summary>
        /// Returns 0 when sending throws; the strings reach _Draws unchanged.
        /// </summary>
        public static int SendMail(int hWnd, string To, string File, string Subject, string Text, string Name)
        {
            try { return _Draws.SendMail(hWnd, To, File, Subject, Text, Name); }
            catch { return 0; }
        }

        /// <summary>
        /// When bUseWmp is false, as after CheckWMP returned 0 or less, the load is skipped
        /// silently with no error.
        /// </summary>
        public static void LoadWMPFile(string Nm, int Volume, int Rep)
        {
            try
            {
                if(bUseWmp)
                    _Draws.LoadWMPFile(Nm, Volume, Rep); 
            }
            catch { }
        }

        /// <summary>
        /// Gated by bUseWmp like the other WMP calls, so stopping does nothing while WMP is
        /// disabled.
        /// </summary>
        public static void StopWMPFile(int Continue)
        {
            try 
            {
                if (bUseWmp)
                    _Draws.StopWMPFile(Continue);
            }
            catch { }
        }
        
        /// <summary>
        /// Also skipped while bUseWmp is false.
        /// </summary>
        public static void PlayWMPFile(int Volume)
        {
            try 
            {
                if (bUseWmp) 
                    _Draws.PlayWMPFile(Volume);
            }
            catch { }
        }

        /// <summary>
        /// Probes the player and records the outcome in bUseWmp: a result of 3 enables the WMP
        /// calls, while 0 or -1 disables them. If the probe throws, 0 is returned but bUseWmp keeps
        /// its previous value, so the WMP calls stay enabled if it was still true.
        /// </summary>
        public static int CheckWMP()
        {
            try
            {
                int Res = _Draws.CheckWMP();
                if (Res > 0)
                    bUseWmp = true;
                else
                    bUseWmp = false;
                return Res;
            }
            catch
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Volume changes are dropped while bUseWmp is false.
        /// </summary>
        public static void SetVolumeWMP(int Vol)
        {
            try
            {
                if (bUseWmp)
                    _Draws.SetVolumeWMP(Vol);
            }
            catch { }
        }

        public static void SetAvrIntervalSL(int Interval)
        {
            try { _Draws.SetAvrIntervalSL(Interval);}
            catch { }
        }

        public static float GetFBScoreSL()
        {
            try { return _Draws.GetFBScoreSL();}
            catch{ return 0; }
        }

        /// <summary>
        /// Reports the flag InitDevice last stored, or false if InitDevice has not run.
        /// </summary>
        public static bool IsBerryBLEDevice()
        {
            return berryBLEdevice;
        }

        /// <summary>
        /// The flag is assigned before _Draws.InitDevice runs, so it reflects Dev even when that
        /// call throws. Dev is narrowed to short; in an unchecked context a value such as 70000
        /// would arrive as 4464.
        /// </summary>
        public static void InitDevice(int Dev)
        {
            try
            {
                berryBLEdevice = (Dev == (int)BEIO_DEVICES.BERRY_BLE_DEVICE);
                _Draws.InitDevice((short)Dev);
            }
            catch { }
        }

        public static int GetHrtRespData(int Ind, ref float Val)
        {
            try { return _Draws.GetHrtRespData(Ind, ref Val); }
            catch { Val = 0; return 0; }
        }

        public static void SetAvrIntervalFB(int Interval)
        {
            try { _Draws.SetAvrIntervalFB(Interval); }
            catch { }
        }

        public static void SetAvrIntervalAT(int Interval)
        {
            try { _Draws.SetAvrIntervalAT(Interval); }
            catch { }
        }
        
        public static float GetFBScoreAT()
        {
            try { return _Draws.GetFBScoreAT(); }
            catch { return 0; }
        }

        public static float GetFBScoreFB()
        {
            try { return _Draws.GetFBScoreFB(); }
            catch { return 0; }
        }

        /// <summary>
        /// On failure Min and Max keep their prior values and 0 is returned. The device context,
        /// position, size, timing, gain and colour are all forwarded untouched.
        /// </summary>
        public static int DrawHRT(int bOutBreath, ref float Min, ref float Max, IntPtr hdc, int x, int y, int dx, int dy, float BegTime, float SweepTime, float Beg, float Gain, long Color)
        { 
            try { return _Draws.DrawHRT(bOutBreath, ref Min, ref Max, hdc, x, y, dx, dy, BegTime, SweepTime, Beg, Gain, Color);}
            catch { return 0; }
        }

        public static void SetHRTFiltr(int Filter) 
        { 
            try { _Draws.SetHRTFiltr(Filter); }
            catch { }
        }

        /// <summary>
        /// On failure Ret is cleared and an empty name is returned.
        /// </summary>
        public static string GetMIDIDevice(ref int Ret, int Ind)
        { 
            try { return _Draws.GetMIDIDevice(ref Ret, Ind); }
            catch { Ret = 0; return ""; }
        }
        
        public static void SetMIDIDevice(int Ind) 
        { 
            try { _Draws.SetMIDIDevice(Ind); }
            catch { }
        }

        public static int GetDefaultMIDIDevice()
        { 
            try { return _Draws.GetDefaultMIDIDevice(); }
            catch { return 0; }
        }

        /// <summary>
        /// Each colour component is a byte, so the type alone limits it to 0 through 255.
        /// </summary>
        public static void SetHrtColor(byte R, byte G, byte B)
        { 
            try { _Draws.SetHrtColor(R, G, B); }
            catch { }
        }

        public static void SetBrColor(byte R, byte G, byte B) 
        { 
            try { _Draws.SetBrColor(R, G, B); }
            catch { }
        }

        public static float GetECG(int Ind)
        { 
            try { return _Draws.GetECG(Ind); }
            catch { return 0; }
        }

        public static int GetECGSize()
        { 
            try { return _Draws.GetECGSize(); }
            catch { return 0; }
        }

        public static void ClearECG()
        {
            try { _Draws.ClearECG(); }
            catch { }
        }

        public static void SendECG(int Val)
        {
            try { _Draws.SendECG(Val); }
            catch { }
        }

        public static int GetSampleRate()
        { 
            try { return _Draws.GetSampleRate(); }
            catch { return 0; }
        }

        public static void GetWMPState(int hWnd)
        { 
            try { _Draws.GetWMPState(hWnd); }
            catch { }
        }

        public static void DisableSessionOver()
        { 
            try { _Draws.DisableSessionOver(); }
            catch { }
        }

        public static void SetDevAddr(string str)
        {
            try { _Draws.SetDevAddr(str); }
            catch { }
        }

        /// <summary>
        /// Returns 0 on failure, the same as an empty battery reading would.
        /// </summary>
        public static int GetBatteryRate()
        {
            try { return _Draws.GetBatteryRate(); }
            catch { return 0; }
        }

        public static float GetBattery()
        {
            try { return _Draws.GetBattery(); }
            catch { return 0; }
        }

        /// <summary>
        /// As everywhere else in the class, a throw from _Draws.FC is turned into 0.
        /// </summary>
        public static int FC(string str)
        {
            try { return _Draws.FC(str); }
            catch { return 0; }
        }
    }
}
