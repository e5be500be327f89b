using System;
using System.Reflection;
using System.Windows.Forms;
using lanvavik;
using Xunit;

namespace Tests
{
	public class ZzControlsProbe
	{
		public ZzControlsProbe() { TestEnv.Init(); }
		static object Screen() { return typeof(Form1).GetField("ArrScreen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }

		static string log = "";
		static void Log(string m) { log += m; System.IO.File.AppendAllText("/tmp/ctl-probe.log", m); }
		[Fact]
		public void Probe()
		{
			using (Form1 f = new Form1())
			{
				Log("mark0\n");
				Training t = null;
				try { t = new Training(); t.GParent = f; } catch (Exception e) { Log("Training ctor threw " + e + "\n"); }
				if (t != null)
				{
					t.Size = new System.Drawing.Size(900, 600);
					foreach (tCommands c in new tCommands[] { tCommands.ID_TRAINING_SUMMARY, tCommands.ID_SUBLIMINAL, tCommands.ID_TEXTPACER, tCommands.ID_SPECTRUM, tCommands.ID_TRAINING })
					{
						try { t.SendCommand(c); } catch (Exception e) { Log(c + " threw " + e + "\n"); }
					}
					Log("markT\n");
					try { t.ThreadProc(); } catch (Exception e) { Log("thread threw " + e + "\n"); }
					try { t.Reset(); t.SetBands(); } catch (Exception e) { Log("reset threw " + e + "\n"); }
				}
				Log("mark1\n");
				try { SessionSummary s = new SessionSummary(); s.Size = new System.Drawing.Size(900, 600); } catch (Exception e) { Log("SS threw " + e + "\n"); }
				try { SessionSummary2 s = new SessionSummary2(); s.Size = new System.Drawing.Size(900, 600); } catch (Exception e) { Log("SS2 threw " + e + "\n"); }
				try { ViewHistory2 s = new ViewHistory2(); s.Size = new System.Drawing.Size(900, 600); s.Open(); } catch (Exception e) { Log("VH2 threw " + e + "\n"); }
				try { FeedBackForm fb = new FeedBackForm(null, 100, 10, false, ""); fb.InternalOpacity(0.5f); fb.UpdatePanel(); } catch (Exception e) { Log("FB threw " + e + "\n"); }
				Log("mark2\n");
				foreach (string m in new string[] { "SetMainMenu", "SetDataBaseMenu", "SetUsersMenu" })
					try { typeof(LeadPanel).GetMethod(m, Type.EmptyTypes).Invoke(f.LeftPanel, null); } catch (Exception e) { Log(m + " threw " + e + "\n"); }
				Log("mark3\n");
				try { f.LeftPanel.Training(false, true); } catch (Exception e) { Log("LP training threw " + e + "\n"); }
				try { f.LeftPanel.ViewSession(0, true, true, true); } catch (Exception e) { Log("LP vs threw " + e + "\n"); }
				try { f.LeftPanel.SetExport(0); } catch (Exception e) { Log("LP exp threw " + e + "\n"); }
				try { f.LeftPanel.ViewHistory(true); } catch (Exception e) { Log("LP vh threw " + e + "\n"); }
				try { f.LeftPanel.ChangeImage(3, 1); f.LeftPanel.PacerLock(); f.LeftPanel.PacerUnlock(); } catch (Exception e) { Log("LP misc threw " + e + "\n"); }
				Application.DoEvents();
			}
			Assert.True(false, log);
		}
	}
}
