/*
 * Drives the native engine through Draws the way the screens call it: a licence check on Open, a
 * live session read beat by beat, an offline RR series recomputed into heart rate and spectrum,
 * the pacer's phase timing, and zip archives written and unpacked. Engine state belongs to the
 * loaded library, not to one test, so the module licence is set explicitly before each test that
 * depends on it. Each sequence keeps its order: settings before Open, SendRR for every beat
 * between InitOffline and OfflineRecalc, and results read only after that.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using lanvavik;
using Xunit;

namespace Tests
{
	// The native engine (the stand-in library for htdraws.dll), through Draws as Training and the
	// review screens call it.
	public class EngineTests : IDisposable
	{
		// The engine stand-in's own export: 1 opens the driver's module licence, which nothing in
		// the program can; 0 shuts it again as shipped.
		[DllImport("htdraws")]
		static extern void OpenModuleForTest(int open);

		/// <summary>
		/// Saved because the restore test changes the working directory; Dispose puts it back so
		/// that later tests resolve relative paths as before.
		/// </summary>
		readonly string cwd = Directory.GetCurrentDirectory();

		public EngineTests()
		{
			TestEnv.Init();
		}

		public void Dispose()
		{
			Directory.SetCurrentDirectory(cwd);
		}

		[Fact]
		public void OpenWithoutTheModuleLicenceAnswers100()
		{
			// Another test opens the licence with 1, so it is shut here before Open is checked.
			OpenModuleForTest(0);
			int code = 123456, ret = 0;

			Assert.Equal(0, Draws.Open(ref code, ref ret));
			Assert.Equal(100, ret);
		}

		[Fact]
		public void SimulatedSessionGivesBeatsAtAPlausibleHeartRateAndAScore()
		{
			OpenModuleForTest(1);
			Draws.InitDevice(3);
			Draws.SetSpectrWindow(10);
			Draws.SetLevel(0);
			int code = 0, ret = 0;
			// Device, spectrum window and level are set before Open, which answers 1 once the
			// licence is open.
			Assert.Equal(1, Draws.Open(ref code, ref ret));
			Assert.True(Draws.ResumeDriver());
			Draws.StartPreview();
			Draws.StartSession(600);

			// As Training's timer: one beat after the other, until the score has started.
			List<float> hr = new List<float>(), score = new List<float>();
			float val = 0, time = 0, sc = -1;
			Stopwatch clock = Stopwatch.StartNew();
			// GetRRData answers above 0 only once record hr.Count exists; a negative score means
			// scoring has not started, so the loop ends at the first non-negative score or after
			// 25 s.
			while (clock.ElapsedMilliseconds < 25000 && (score.Count == 0 || score[score.Count - 1] < 0))
			{
				if (Draws.GetRRData(hr.Count, ref val, ref time, ref sc) > 0)
				{
					hr.Add(val);
					score.Add(sc);
				}
				else
					Thread.Sleep(20);
			}
			// Read while the session is still open, before InitPreview and Close.
			float mean = Draws.MeanHRT(), session = Draws.Score();
			Draws.InitPreview();
			Draws.Close();

			Assert.True(hr.Count >= 8, "beats: " + hr.Count);
			Assert.All(hr, v => Assert.InRange(v, 40f, 120f));
			Assert.InRange(mean, 45f, 110f);
			Assert.InRange(score[score.Count - 1], 0f, 100f);
			Assert.InRange(session, 0f, 100f);
		}

		[Fact]
		public void KnownRRSeriesSentOfflineGivesItsHeartRateAndSpectrumPeak()
		{
			// Five minutes of a heart rate of 60 that swings by 6 with a breath every 10 s (0.1 Hz).
			List<int> rr = new List<int>();
			Draws.SetHRTFiltr(0);
			Draws.InitOffline();
			// t grows by each beat just sent, so the series stops at the first beat past 300 s. At
			// t = 0, sin is 0, giving 60 bpm and 1000 ms; at t = 2500 ms, sin is 1, giving 66 bpm
			// and 909 ms.
			for (double t = 0; t < 300000; t += rr[rr.Count - 1])
			{
				rr.Add((int)Math.Round(60000 / (60 + 6 * Math.Sin(2 * Math.PI * 0.1 * t / 1000))));
				Draws.SendRR(rr[rr.Count - 1]);
			}
			Draws.OfflineRecalc(64, 1);

			// The heart rate two records a second, up to the last beat just after 300 s.
			float hr = 0, time = 0, score = 0;
			int n = 0;
			for (; Draws.GetRRData(n, ref hr, ref time, ref score) > 0; n++)
			{
				// Records come every 0.5 s, so 300 s gives records 0 to 600, and the beat just
				// past 300 s may add one or two more.
				Assert.Equal(n * 0.5f, time);
				Assert.InRange(hr, 54f, 66f);
			}
			Assert.InRange(n, 601, 603);
			Assert.InRange(Draws.MeanHRT(), 59.5f, 61f);
			// The session spectrum (line -1) spans 0..0.5 Hz, as SessionSummary draws it.
			int pts = Draws.GetSpectr3DPts(-1), peak = 0;
			Assert.True(pts > 0 && Draws.GetSpectr3DLng() > 0);
			for (int i = 1; i < pts; i++)
				if (Draws.GetSpectr3D(-1, i) > Draws.GetSpectr3D(-1, peak))
					peak = i;
			// Bin i is at i·0.5/pts Hz, and one bin width either side is allowed. With pts = 128,
			// 0.1 Hz falls at bin 25.6, so bins 25 and 26 pass.
			Assert.InRange(peak * 0.5 / pts, 0.1 - 0.5 / pts, 0.1 + 0.5 / pts);
			// A breath every 10 s is 6 breaths a minute.
			Assert.InRange(Draws.GetBreathRate(), 5.5f, 6.5f);
		}

		[Fact]
		public void PacerPhasesFollowTheSetInhaleAndExhaleTimes()
		{
			// 24 breaths a minute, inhale:exhale 2:3 -> 1 s in, 1.5 s out.
			Draws.ResetPacer(24f, 2, 3, 0, 0);
			Dictionary<int, List<long>> runs = new Dictionary<int, List<long>> { { 0, new List<long>() }, { 2, new List<long>() } };
			Stopwatch clock = Stopwatch.StartNew();
			float pos = 0, last = 0;
			int phase = -1;
			long since = -1;
			while (clock.ElapsedMilliseconds < 10000 && (runs[0].Count < 2 || runs[2].Count < 2))
			{
				int p = Draws.Pacer(ref pos, 0);
				Assert.True(p == 0 || p == 2, "phase " + p);
				if (p == phase)
					Assert.True(p == 0 ? pos >= last : pos <= last, "position against the phase");
				else
				{
					// The first phase seen is only partly timed: since stays -1 until the first
					// change, so only runs between two changes are counted.
					if (since >= 0)
						runs[phase].Add(clock.ElapsedMilliseconds - since);
					since = phase >= 0 ? clock.ElapsedMilliseconds : -1;
					phase = p;
				}
				last = pos;
				Thread.Sleep(5);
			}
			Assert.True(runs[0].Count >= 2 && runs[2].Count >= 2, "complete phases: " + runs[0].Count + ", " + runs[2].Count);
			// 100 ms either side allows for the 5 ms polling and the sleeps.
			Assert.All(runs[0], ms => Assert.InRange(ms, 900, 1100));
			Assert.All(runs[2], ms => Assert.InRange(ms, 1400, 1600));
		}

		[Fact]
		public void ZipThenUnzipGivesTheFilesBytes()
		{
			string dir = TestEnv.NewDir("engine-zip");
			byte[] data = new byte[100000];
			new Random(7).NextBytes(data);
			File.WriteAllBytes(Path.Combine(dir, "export.xml"), data);

			int size = 0;
			Draws.ZipFile(dir + "\\export.xml", dir + "\\export.zip", ref size);
			int code = 0;
			// With 1 the call returns the unpacked file's path, which the test deletes afterwards.
			string file = Draws.UnZipFile(dir + "\\export.zip", ref code, 1);

			Assert.Equal(new FileInfo(Path.Combine(dir, "export.zip")).Length, size);
			Assert.True(code > 0);
			Assert.Equal(data, File.ReadAllBytes(file));
			File.Delete(file);
		}

		[Fact]
		public void RestoreUnpacksIntoTheWorkingDirectoryUnderTheStoredName()
		{
			string dir = TestEnv.NewDir("engine-backup"), to = TestEnv.NewDir("engine-restore");
			File.WriteAllText(Path.Combine(dir, "ssp.sdf"), "database");
			int size = 0;
			Draws.ZipFile(dir + "\\ssp.sdf", dir + "\\backup.zip", ref size);

			// With 0 the archive unpacks into the working directory, so that directory is set
			// first.
			Directory.SetCurrentDirectory(to);
			int code = 0;
			Draws.UnZipFile(dir + "\\backup.zip", ref code, 0);

			Assert.True(code > 0);
			Assert.Equal("database", File.ReadAllText(Path.Combine(to, "ssp.sdf")));
		}

		[Fact]
		public void UnzipOfAFileThatIsNoArchiveAnswersMinusOne()
		{
			string dir = TestEnv.NewDir("engine-notzip");
			File.WriteAllText(Path.Combine(dir, "data.zip"), "no archive");

			int code = 0;
			string file = Draws.UnZipFile(Path.Combine(dir, "data.zip"), ref code, 1);

			Assert.Equal(-1, code);
			Assert.Equal("", file);
		}
	}
}
