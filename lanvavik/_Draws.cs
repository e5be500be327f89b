/*
 * Declares the managed entry points into native code: a single GTC export of DRAWS_TEST.dll, two
 * winmm MIDI queries, and a long list of cdecl exports of htdraws.dll whose behaviour lives
 * entirely in that library. Scalar results come back either as return values or through ref
 * parameters, which the native side writes into the caller's variables. The only managed method,
 * CheckDLL, makes a first htdraws.dll call and a font creation inside a catch-all. A missing
 * library or entry point therefore ends up as a swallowed exception and does not stop the program.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using MIDIOUTCAPS = lanvavik.MIDI.MIDIOUTCAPS;

namespace lanvavik
{
    /// <summary>
    /// Every member is static, so callers use the class without an instance. Each native library is
    /// loaded on the first call to one of its imports, not when the class is first touched.
    /// </summary>
    public class _Draws//Draws
    {
        /// <summary>
        /// EntryPoint binds the native GTC export of DRAWS_TEST.dll to the managed name GTC_TEST.
        /// This keeps it apart from the parameterless htdraws.dll GTC below, which returns uint
        /// rather than int.
        /// </summary>
        [DllImport("DRAWS_TEST.dll", EntryPoint = "GTC", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GTC_TEST();




        /// <summary>
        /// CharSet.Auto marshals as Unicode on current Windows, so the runtime binds
        /// midiOutGetDevCapsW and MIDIOUTCAPS must match the wide-string layout. cbMidiOutCaps is
        /// expected to be the struct's unmanaged size, such as Marshal.SizeOf of MIDIOUTCAPS, and a
        /// result of 0 means success.
        /// </summary>
        [DllImport("Winmm.dll", CharSet = CharSet.Auto)]
        public static extern uint midiOutGetDevCaps(uint uDeviceID, out MIDIOUTCAPS lpMidiOutCaps, int cbMidiOutCaps);

        /// <summary>
        /// Valid IDs for midiOutGetDevCaps run from 0 to this count minus one. With three devices a
        /// caller queries IDs 0, 1 and 2, and a count of 0 leaves nothing to query.
        /// </summary>
        [DllImport("winmm.dll", SetLastError = true)]
        public static extern uint midiOutGetNumDevs();

        /// <summary>
        /// Every htdraws.dll import declares Cdecl, so the caller clears the stack after each call.
        /// The native exports must use the same convention, or the stack pointer is left wrong
        /// after returning.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void CalcBandTrends(int wBaseline, int Time, int Interval, int Level);
        /// <summary>
        /// Val goes by reference: the native code receives the address of the caller's float and
        /// can fill it while the int result comes back separately. GetHigh, GetMed, GetLow and
        /// GetRaw repeat this shape.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSuperb(int Ind, int Start, ref float Val);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SendOnlineRRTime(int rr, int time);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetHigh(int Ind, int Start, ref float Val);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetMed(int Ind, int Start, ref float Val);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLow(int Ind, int Start, ref float Val);
        /// <summary>
        /// Both Code and ErrorCode are ref, so C# requires them to be assigned before the call, and
        /// they are read after it. The int return is a third, separate result.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Open(ref int Code, ref int ErrorCode);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ResumeDriver();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Close();

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StartSession(int Lng);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StartPreview();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetAccumulationOff();

        /// <summary>
        /// With no CharSet, the string is marshalled as a null-terminated ANSI copy that lives only
        /// for the call. Characters outside the current code page may be altered before htdraws.dll
        /// sees them.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ScreenOut2(string str, int x, int y);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetParameter(int Test, int Ind);
        /// <summary>
        /// Size and element imports pair up by name, such as GetHRTSize with GetHRT, GetDFTSize
        /// with GetDFT and GetBRSize with GetBR. No index is checked on the managed side, so any
        /// range limit is the one htdraws.dll applies.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetHRTSize();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetHRT(int Ind, int Start);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QualitySignal(int Test);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetService(int Serv);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int IsOpen();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SaveParameter(int Test, int Ind, ref float Par);
        /// <summary>
        /// Start is passed by reference, so the native call can change the caller's variable as
        /// well as returning an int.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDrvData(ref int Start);

        /// <summary>
        /// A single call returns an int and writes three floats, Val, Time and Score, into the
        /// caller's variables for the given Index.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetRRData(int Index, ref float Val, ref float Time, ref float Score);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetRaw(int Ind, int Start, ref float Val);
        /// <summary>
        /// Returns an unsigned 32-bit value; CheckDLL calls it only to make the runtime load
        /// htdraws.dll, and it ignores the result.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint GTC();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SessionPart(ref float Par);

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetStressSweeperScore();

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDFTSize();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetDFT(int Ind);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetHScroll(int hW);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSessionTime();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitOffline();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SendRR(int V);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SendBR(float V);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SendTm(int V);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void OfflineRecalc(int Window, int PartType);

        /// <summary>
        /// Four floats are filled in one call; each argument is passed by address, so each must be
        /// its own assignable variable.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetTimes(ref float Low, ref float Medium, ref float High, ref float Super);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetValues(ref float HRT, ref float RSA, ref float BPR);

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSpectrWindow();

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetBR(int Ind);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetBRSize();

        /// <summary>
        /// The return type is a 64-bit unsigned integer, so the export must return a 64-bit value
        /// for the result to be read intact. GetTickSize is the matching count.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong GetTick(int Ind);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetTickSize();

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitPreview();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetBand();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResetTrends();

        /// <summary>
        /// The blank line does not detach the attribute; it still applies to SetPacerAudio.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]

        public static extern void SetPacerAudio(int Fl);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int LowBin();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int HighBin();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetMHRT();

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetAchScore();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetConsistency();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetRegPower();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetPacerRate();
        /// <summary>
        /// Level is the only input; Low, Medium and High are written back into the caller's
        /// variables.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetBandLevel(int Level, ref float Low, ref float Medium, ref float High);
        /// <summary>
        /// ZipFile returns nothing, so Ret is the only way an int comes back from it.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ZipFile(string Src, string Targ, ref int Ret);
        /// <summary>
        /// The native string result is copied into a managed string by the marshaller. Ret carries
        /// a separate int back, and IgnoreZipFileName is a plain int rather than a bool.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern string UnZipFile(string Src, ref int Ret, int IgnoreZipFileName);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Compact(string Src);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResetPacer(float BrFreq, int nInhale, int nExhale, int nHoldInhale, int nHoldExhale);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetPacer(int Ind);

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ExcellExportMain(int Sessions);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetExportClient(int Par, string Str);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ExcellExportSession(int jj, string Date, string Time, string Duration);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StartExcellExport();

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Internet(string str);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Help(string File);

        /// <summary>
        /// Age, Gender and TrialLength go in by value; L and H come back through the two ref
        /// floats.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetHRTNorms(
                                int Age,
                                int Gender,
                                int TrialLength,
                                ref float L,
                                ref float H);

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLevel(int Lev);

        /// <summary>
        /// GetSpectr3D takes both a Line and an Ind, and GetSpectr3DPts takes a Line, so values are
        /// addressed per line. Neither index is checked on this side.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSpectr3DLng();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetSpectr3D(int Line, int Ind);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetSpectr3DPts(int Line);

        /// <summary>
        /// The value comes back through Val and the int result separately; GetHrtRespData further
        /// down has the same shape.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetRespData(int Ind, ref float Val);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetRespSize();

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SendResp(float V);

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetBreathRate();

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float GetComodulation();

        /// <summary>
        /// The four instrument values are positional ints of the same type, so swapping two still
        /// compiles but hands each slot the wrong number.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetPacerSound(int InstrBelow, int InstrAbove, int InstrPause100, int InstrPause0);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetSpectrWindow(int Sec);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float MeanHRT();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float Capability();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float Sustainability();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SessionTime();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float Score();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern float SynchScore();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int StartCalculationTime();
        /// <summary>
        /// Par is by reference, so the native side can write a float into the caller's variable
        /// alongside the int result.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Pacer(ref float Par, int DTC);

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Audio();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void NoteOn(int Channel, int Note, int Vel);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetVolume(int Vol);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetInstrument(int Chan, int Instr);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Disconnect();

        /// <summary>
        /// hWnd is declared as a 32-bit int, so the caller converts a window handle to int before
        /// the call. The five strings are marshalled as ANSI copies.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendMail(
                int hWnd,
                string To,
                string File,
                string Subject,
                string Text,
                string Name);

        /// <summary>
        /// As with SetPacerAudio, the blank line leaves the attribute attached to LoadWMPFile.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]

        public static extern void LoadWMPFile(string Nm, int Volume, int Rep);

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopWMPFile(int Continue);

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void PlayWMPFile(int Volume);

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CheckWMP();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetVolumeWMP(int Vol);

        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void SetAvrIntervalSL(int Interval);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern float GetFBScoreSL();
        /// <summary>
        /// Dev is a 16-bit short, so an int device number must be narrowed by the caller.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void InitDevice(short Dev);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern int GetHrtRespData(int Ind, ref float Val);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void SetAvrIntervalFB(int Interval);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void SetAvrIntervalAT(int Interval);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern float GetFBScoreAT();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern float GetFBScoreFB();

        /// <summary>
        /// hdc is a raw device-context handle: the caller must hold one, for example from
        /// Graphics.GetHdc, and release it afterwards. Min and Max are by reference so the native
        /// drawing can write them back, and Color is a 64-bit C# long.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DrawHRT(int bOutBreath,
 						ref float Min,
                        ref float Max,
                        IntPtr hdc,
                        int x,
                        int y,
                        int dx,
                        int dy,
                        float BegTime,
                        float SweepTime,
                        float Beg,
                        float Gain,
                        long Color
                                );


        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void SetHRTFiltr(int Filter);
        /// <summary>
        /// GetMIDIDevice returns a string copied by the marshaller and writes an int through Ret
        /// for index Ind.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern string GetMIDIDevice(ref int Ret,int Ind);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void SetMIDIDevice(int Ind);
        
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern int GetDefaultMIDIDevice();
        
        /// <summary>
        /// Each channel is a byte, so R, G and B range from 0 to 255; for a System.Drawing.Color c
        /// the caller passes c.R, c.G and c.B.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void SetHrtColor(byte R, byte G, byte B);
		[DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void   SetBrColor(byte R, byte G, byte B);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern float GetECG(int Ind);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern int   GetECGSize();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void  ClearECG();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void  SendECG(int Val);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern int   GetSampleRate();

        /// <summary>
        /// As in SendMail, the window handle travels as a 32-bit int.
        /// </summary>
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetWMPState(int hWnd);
        
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void  DisableSessionOver();
        
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern void  SetDevAddr(string str);
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern int   GetBatteryRate();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern float GetBattery();
        [DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)] public static extern int   FC(string str);


        /// <summary>
        /// Always returns normally. GTC is the first htdraws.dll call here, so a missing library or
        /// entry point throws DllNotFoundException or EntryPointNotFoundException, which the empty
        /// catch swallows along with any font error.
        /// </summary>
        public static void CheckDLL()
        {
            Font MyFont = null;
            try
            {
                // The result is ignored; the call matters only because it makes the runtime load
                // htdraws.dll and bind GTC.
                GTC();
                // Reached only if GTC did not throw, since any exception jumps straight to the
                // catch.
                MyFont = FontManager.CreateFont("Arial", 12);
                if (MyFont != null)
                {
                    // The font is disposed at once; the check needs only that creating it did not
                    // throw.
                    MyFont.Dispose();
                    MyFont = null;
                }
            }
            catch
            {
            }  
        }
    }
}
