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

		[Fact]
		public void Probe()
		{
			string log = "";
			using (Form1 f = new Form1())
			{
				foreach (tScreen s in new tScreen[] { tScreen.TRAINING_PAGE, tScreen.PREVIEW_PAGE, tScreen.PREVIEW_PAGE2, tScreen.VIEWHISTORY2_PAGE, tScreen.VIEWHISTORY_PAGE })
				{
					try { f.SetPage(s); } catch (Exception e) { log += s + " threw " + e + "\n"; }
					object o = Screen();
					log += s + " -> " + (o == null ? "null" : o.GetType().Name) + "\n";
					if (o is Training)
					{
						Training t = (Training)o;
						foreach (tCommands c in new tCommands[] { tCommands.ID_TRAINING_SUMMARY, tCommands.ID_SUBLIMINAL, tCommands.ID_TEXTPACER, tCommands.ID_SPECTRUM, tCommands.ID_TRAINING })
						{
							try { t.SendCommand(c); } catch (Exception e) { log += c + " threw " + e + "\n"; }
						}
						try { t.ThreadProc(); } catch (Exception e) { log += "thread threw " + e + "\n"; }
						MethodInfo tf = typeof(Training).GetMethod("TimerFunction", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
						for (int i = 0; i < 3 && tf != null; i++)
							try { tf.Invoke(t, null); } catch (Exception e) { log += "timer threw " + e + "\n"; }
					}
					Application.DoEvents();
				}
			}
			Assert.True(false, log);
		}
	}
}
