using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	// The reminder (Schedule): its timer decides from the registry values when to show the message.
	public class ScheduleTests
	{
		const string HomeKey = "SOFTWARE\\AWS\\Stress Sweeper Home";

		public ScheduleTests()
		{
			TestEnv.Init();
			Registry.LocalMachine.DeleteSubKeyTree(HomeKey, false);
			Registry.LocalMachine.CreateSubKey(HomeKey).Close();   // made by the installer
		}

		static void Call(object form, string method, params object[] args)
		{
			var m = form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance);
			m.Invoke(form, args.Length == 0 ? new object[] { form, EventArgs.Empty } : args);
		}

		static void WriteSchedule(DateTime firstStart)
		{
			var t = new Schedule.TimeStr(true) { Hour = firstStart.Hour, Min = firstStart.Minute, Sec = firstStart.Second };
			Schedule.RegistrData.SetEnableSchedule(0, true);
			Schedule.RegistrData.SetFirstStart(0, t);
			Schedule.RegistrData.SetRepeat(0, 0);
			Schedule.RegistrData.SetMessage(0, "Time to breathe");
			Schedule.RegistrData.SetMessageDuration(0, 10);
			string image = "";
			Schedule.RegistrData.SetBkImageFile(0, ref image);
			Schedule.RegistrData.SetUpdate(0, 0);   // no preview asked for
		}

		[Fact]
		public void ShowsAtTheDueTimeAndNotBefore()
		{
			using (var form = new Schedule.Form1())
			{
				WriteSchedule(DateTime.Today.AddDays(1).AddSeconds(-1));   // due at the end of today
				Call(form, "timer1_Elapsed", null, null);
				Assert.False(form.Visible);

				WriteSchedule(DateTime.Today);
				Call(form, "timer1_Elapsed", null, null);
				Assert.True(form.Visible);
			}
			// A duration stored as 0 keeps the message's own time.
			using (var form = new Schedule.Form1())
			{
				WriteSchedule(DateTime.Today);
				Schedule.RegistrData.SetMessageDuration(0, 0);
				Call(form, "Form1_Load");
				Call(form, "timer1_Elapsed", null, null);
				Assert.True(form.Visible);
			}
		}

		// The trainer's Preview (ModifySettings), from a process of its own: here a domain of its own,
		// which keeps its own cache of the registry as a process does.
		static void TrainerPreview()
		{
			lanvavik.RegistrData.SetMessage(0, "Breathe with the pacer");
			lanvavik.RegistrData.SetUpdate(0, 1);
		}

		[Fact]
		public void ShowsThePreviewTheTrainerAsksForWhileRunning()
		{
			using (var form = new Schedule.Form1())
			{
				WriteSchedule(DateTime.Today.AddDays(1).AddSeconds(-1));   // due at the end of today
				Call(form, "timer1_Elapsed", null, null);
				AppDomain.CreateDomain("trainer", null, AppDomain.CurrentDomain.SetupInformation).DoCallBack(TrainerPreview);
				Call(form, "timer1_Elapsed", null, null);
				Assert.True(form.Visible);
			}
		}

		[Fact]
		public void ShowsTheChosenPicture()
		{
			string cwd = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(TestEnv.NewDir("schedule"));
			try
			{
				Directory.CreateDirectory("images");   // where the trainer's settings copy the picture
				using (var picture = new Bitmap(200, 100))
					picture.Save(Path.Combine(Directory.GetCurrentDirectory(), "images", "calm.png"));
				string image = "calm.png";
				Schedule.RegistrData.SetBkImageFile(0, ref image);
				using (var form = new Schedule.Form1())
				{
					Call(form, "Form1_Load");
					Assert.Equal(new Size(200, 100), form.BackgroundImage.Size);
				}
			}
			finally
			{
				Directory.SetCurrentDirectory(cwd);
			}
		}

		[Fact]
		public void ClickStartsTheTrainerAndRecordsTheLastStart()
		{
			string trainer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stresssweeper.exe");
			bool started = false;
			// The click waits for the trainer, which shows its activation wizard: ended here once seen.
			var end = new Thread(() => {
				for (int i = 0; i < 300 && !started; i++, Thread.Sleep(100))
					foreach (Process p in Process.GetProcesses())
						try { if (File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(trainer)) { started = true; p.Kill(); } } catch (IOException) { }
			});
			string cwd = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(TestEnv.NewDir("schedule"));   // the reminder started from elsewhere
			try
			{
				using (var form = new Schedule.Form1())
				{
					end.Start();
					Call(form, "Form1_Click");
					end.Join();
				}
			}
			finally
			{
				Directory.SetCurrentDirectory(cwd);
			}
			Assert.True(started);
			var time = new Schedule.TimeStr(true);
			var date = new Schedule.DateStr(true);
			Schedule.RegistrData.GetLastStart(0, ref time);
			Schedule.RegistrData.GetLastStart(0, ref date);
			DateTime expected = DateTime.Now.AddMinutes(1);
			Assert.Equal(expected.Day, date.Day);
			Assert.InRange(time.ToSeconds(), expected.AddSeconds(-30).TimeOfDay.TotalSeconds, expected.AddSeconds(5).TimeOfDay.TotalSeconds);
		}
	}
}
