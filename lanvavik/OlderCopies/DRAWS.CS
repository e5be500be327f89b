using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace lanvavik {
public class Draws : System.Object {

    #region Functions declaration
    [DllImport("Winmm.dll", CharSet=CharSet.Auto)]
    static public extern uint midiOutGetDevCaps(uint uDeviceID, out MIDIOUTCAPS lpMidiOutCaps, int cbMidiOutCaps);
    
    [DllImport("winmm.dll", SetLastError = true)]
    static public extern uint midiOutGetNumDevs();

    [DllImport("DRAWS.dll")]
    static public extern void CalcBandTrends(int wBaseline, int Time, int Interval, int Level);
    [DllImport("DRAWS.dll")]
    static public extern int GetSuperb(int Ind, int Start, ref float Val);
    [DllImport("DRAWS.dll")]
    static public extern int GetHigh(int Ind, int Start, ref float Val);
    [DllImport("DRAWS.dll")]
    static public extern int GetMed(int Ind, int Start, ref float Val);
    [DllImport("DRAWS.dll")]
    static public extern int GetLow(int Ind, int Start, ref float Val);
    [DllImport("DRAWS.dll")]
    static public extern int Open(ref int Code, ref int ErrorCode);
    [DllImport("DRAWS.dll")]
    static public extern bool ResumeDriver();
    [DllImport("DRAWS.dll")]
    static public extern bool Close();
    [DllImport("DRAWS.dll")]
    static public extern void StartSession(int Lng);

    [DllImport("DRAWS.dll")]
    static public extern void StartPreview();
    [DllImport("DRAWS.dll")]
    static public extern void SetAccumulationOff();

    [DllImport("DRAWS.dll")]
    static public extern void ScreenOut2(String str, int x, int y);
    [DllImport("DRAWS.dll")]
    static public extern float GetParameter(int Test, int Ind);
    [DllImport("DRAWS.dll")]
    static public extern int GetHRTSize();
    [DllImport("DRAWS.dll")]
    static public extern int GetHRT(int Ind, int Start);
    [DllImport("DRAWS.dll")]
    static public extern int QualitySignal(int Test);
    [DllImport("DRAWS.dll")]
    static public extern void SetService(int Serv);
    [DllImport("DRAWS.dll")]
    static public extern int IsOpen();        // return is driver open ?
    [DllImport("DRAWS.dll")]
    static public extern void SaveParameter(int Test, int Ind, ref float Par);
    [DllImport("DRAWS.dll")]
    static public extern int GetDrvData(ref int Start);
    [DllImport("DRAWS.dll",EntryPoint = "_GetRRData@16")]
    static public extern int GetRRData(int Index, ref float Val, ref float Time, ref float Score);
    [DllImport("DRAWS.dll")]
    static public extern int GetRaw(int Ind, int Start, ref float Val);
    [DllImport("DRAWS.dll")]
    static public extern int GTC();
    [DllImport("DRAWS.dll")]
    static public extern int SessionPart(ref float Par);
    [DllImport("DRAWS.dll")]
    static public extern float GetStressSweeperScore();
    [DllImport("DRAWS.dll")]
    static public extern int GetDFTSize();
    [DllImport("DRAWS.dll")]
    static public extern float GetDFT(int Ind);
    [DllImport("DRAWS.dll")]
    static public extern void SetHScroll(int hW);
    [DllImport("DRAWS.dll")]
    static public extern int GetSessionTime();
    [DllImport("DRAWS.dll")]
    static public extern int InitOffline();
    [DllImport("DRAWS.dll")]
    static public extern void SendRR(int V);
    [DllImport("DRAWS.dll")]
    static public extern void SendBR(float V);
    [DllImport("DRAWS.dll")]
    static public extern void SendTm(int V);
    [DllImport("DRAWS.dll")]
    static public extern void OfflineRecalc(int Window, int PartType);
    [DllImport("DRAWS.dll")]
    static public extern void GetTimes(ref float Low, ref float Medium, ref float High, ref float Super);
    [DllImport("DRAWS.dll")]
    static public extern void GetValues(ref float HRT, ref float RSA, ref float BPR);
    [DllImport("DRAWS.dll")]
    static public extern int GetSpectrWindow();
    [DllImport("DRAWS.dll")]
    static public extern float GetBR(int Ind);
    [DllImport("DRAWS.dll")]
    static public extern int GetBRSize();
    [DllImport("DRAWS.dll")]
    static public extern ulong GetTick(int Ind);
    [DllImport("DRAWS.dll")]
    static public extern int GetTickSize();

    [DllImport("DRAWS.dll")]
    static public extern int InitPreview();
    [DllImport("DRAWS.dll")]
    static public extern int GetBand();
    [DllImport("DRAWS.dll")]
    static public extern int ResetTrends();
    [DllImport("DRAWS.dll")]
    static public extern void SetPacerAudio(int Fl);
    [DllImport("DRAWS.dll")]
    static public extern int LowBin();
    [DllImport("DRAWS.dll")]
    static public extern int HighBin();

    [DllImport("DRAWS.dll")]
    static public extern float GetMHRT();
    [DllImport("DRAWS.dll")]
    static public extern float GetAchScore();
    [DllImport("DRAWS.dll")]
    static public extern float GetConsistency();
    [DllImport("DRAWS.dll")]
    static public extern float GetRegPower();
    [DllImport("DRAWS.dll")]
    static public extern float GetPacerRate();
    [DllImport("DRAWS.dll")]
    static public extern void GetBandLevel(int Level, ref float Low, ref float Medium, ref float High);

    [DllImport("DRAWS.dll")]
    static public extern void ZipFile(String Src, String Targ, ref int Ret);

    [DllImport("DRAWS.dll")]
    static public extern string UnZipFile(String Src, ref int Ret, int IgnoreZipFileName);

    [DllImport("DRAWS.dll")]
    static public extern void Compact(String Src);
    [DllImport("DRAWS.dll")]
    static public extern int ResetPacer(float BrFreq, int nInhale, int nExhale, int nHoldInhale, int nHoldExhale);
    [DllImport("DRAWS.dll")]
    static public extern float GetPacer(int Ind);

    [DllImport("DRAWS.dll")]
    static public extern void ExcellExportMain(int Sessions);
    [DllImport("DRAWS.dll")]
    static public extern void SetExportClient(int Par, String Str);
    [DllImport("DRAWS.dll")]
    static public extern void ExcellExportSession(int jj, String Date,String Time,String Duration);
    [DllImport("DRAWS.dll")]
    static public extern void StartExcellExport();

    [DllImport("DRAWS.dll")]
    static public extern void Internet(String str);

    [DllImport("DRAWS.dll")]
    static public extern void Help(String File);

    [DllImport("DRAWS.dll")]
    static public extern void GetHRTNorms(int Age,int Gender, int TrialLength, ref float L, ref float H);
    [DllImport("DRAWS.dll")]
    static public extern void SetLevel(int Lev);

    [DllImport("DRAWS.dll")]
    static public extern int GetSpectr3DLng();
    [DllImport("DRAWS.dll")]
    static public extern float GetSpectr3D(int Line, int Ind);
    [DllImport("DRAWS.dll")]
    static public extern int GetSpectr3DPts(int Line);   // количество точек спектра (в строке ....)
    [DllImport("DRAWS.dll")]
    static public extern int GetRespData(int Ind, ref float Val);
    [DllImport("DRAWS.dll")]
    static public extern int GetRespSize();   // Return a RESP array size
    [DllImport("DRAWS.dll")]
    static public extern void SendResp(float V);
    [DllImport("DRAWS.dll")]
    static public extern float GetBreathRate();
    [DllImport("DRAWS.dll")]
    static public extern float GetComodulation();
    [DllImport("DRAWS.dll")]
    static public extern void SetPacerSound(int InstrBelow, int InstrAbove, int InstrPause100, int InstrPause0);
    [DllImport("DRAWS.dll")]
    static public extern void SetSpectrWindow(int Sec);
    [DllImport("DRAWS.dll")]
    static public extern float MeanHRT();
    [DllImport("DRAWS.dll")]
    static public extern float Capability();
    [DllImport("DRAWS.dll")]
    static public extern float Sustainability();
    [DllImport("DRAWS.dll")]
    static public extern int SessionTime();
    [DllImport("DRAWS.dll")]
    static public extern float Score();
    [DllImport("DRAWS.dll")]
    static public extern float SynchScore();
    [DllImport("DRAWS.dll")]
    static public extern int StartCalculationTime();
    [DllImport("DRAWS.dll")]
    static public extern int Pacer(ref float Par);
    [DllImport("DRAWS.dll")]
    static public extern void Audio();
    [DllImport("DRAWS.dll")]
    static public extern void NoteOn(int Channel, int Note, int Vel);
    [DllImport("DRAWS.dll")]
    static public extern void SetVolume(int Vol);
    [DllImport("DRAWS.dll")]
    static public extern void SetInstrument(int Chan, int Instr);
    [DllImport("DRAWS.dll")]
    static public extern void Disconnect();
    [DllImport("DRAWS.dll")]
    static public extern int SendMail(int hWnd, String To, String File, String Subject, String Text, String Name);
    [DllImport("DRAWS.dll")]
    static public extern void LoadWMPFile(String Nm, int Volume, int Rep);
    [DllImport("DRAWS.dll")]
    static public extern void StopWMPFile(int Continue);
    [DllImport("DRAWS.dll")]
    static public extern void PlayWMPFile(int Volume);
    [DllImport("DRAWS.dll")]
    static public extern int CheckWMP();
    [DllImport("DRAWS.dll")]
    static public extern void SetVolumeWMP(int Vol);
    
    [DllImport("DRAWS.dll")]
    static public extern void SetAvrIntervalSL(int Interval);
    [DllImport("DRAWS.dll")]
    static public extern float GetFBScoreSL();
    [DllImport("DRAWS.dll")]
    static public extern void InitDevice(int Dev);
    [DllImport("DRAWS.dll")]
    static public extern int GetHrtRespData(int Ind, ref float Val);

    [DllImport("DRAWS.dll")]
    static public extern void SetAvrIntervalFB(int Interval);
    [DllImport("DRAWS.dll")]
    static public extern void SetAvrIntervalAT(int Interval);
    [DllImport("DRAWS.dll")]
    static public extern float GetFBScoreAT();
    [DllImport("DRAWS.dll")]
    static public extern float GetFBScoreFB();

    [DllImport("DRAWS.dll")]
    static public extern int DrawHRT(int bOutBreath, ref float Min, ref float Max, IntPtr hdc, int x, int y, int dx, int dy, float BegTime, float SweepTime, float Beg, float Gain, long Color);
    
    [DllImport("DRAWS.dll")]
    static public extern void SetHRTFiltr(int Filter);

    [DllImport("DRAWS.dll")]
    static public extern String GetMIDIDevice(ref int Ret, int Ind);

    [DllImport("DRAWS.dll")]
    static public extern void SetMIDIDevice(int Ind);

    [DllImport("DRAWS.dll")]
    static public extern int GetDefaultMIDIDevice();


    [DllImport("DRAWS.dll")]
    static public extern void SetHrtColor(byte R, byte G, byte B);
    [DllImport("DRAWS.dll")]
    static public extern void SetBrColor(byte R, byte G, byte B);
    [DllImport("DRAWS.dll")]
    static public extern float GetECG(int Ind);
    [DllImport("DRAWS.dll")]
    static public extern int GetECGSize();
    [DllImport("DRAWS.dll")]
    static public extern void ClearECG();
    [DllImport("DRAWS.dll")]
    static public extern void SendECG(int Val);
    [DllImport("DRAWS.dll")]
    static public extern int GetSampleRate();

    [DllImport("DRAWS.dll")]
    static public extern void GetWMPState(int hWnd);

    [DllImport("DRAWS.dll")]
    static public extern void DisableSessionOver();

    #endregion

    //
    // Проверкам существования в МАШИНЕ dll'ек и их запуска
    //
    static public void CheckDLL() {
        System.Drawing.Font Font = null;

        try {
            GTC();
            Font = new Font("Arial", 12);

            if (Font != null) {
                Font.Dispose();
                Font = null;
            }
        }
        catch {

        }
    }
}
}
