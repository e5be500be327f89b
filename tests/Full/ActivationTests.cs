using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Com.ProdReg.BInit;
using Com.ProdReg.BInit.Forms;
using Xunit;

namespace Tests
{
	// The licence check Form1.Main runs (product 7), and the activation wizard it shows, driven as a
	// user would: pages change by their buttons, message boxes are answered and their texts kept.
	public class ActivationTests
	{
		const string RegKey = "SOFTWARE\\Fennelin Technologies\\Heart Tracker 3 Pro\\Activation";

		public ActivationTests()
		{
			TestEnv.Init();
			Registry.LocalMachine.DeleteSubKeyTree(RegKey, false);
			// The wizard keeps the form of its online process in a static (the owner of its message
			// boxes); the program shows one wizard a run, so each test starts as a new run.
			typeof(FrmMain).GetField("m_FrmOnlineProcess", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		static object Stored(string name)
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegKey))
			{
				return (key == null) ? null : key.GetValue(name);
			}
		}

		static T Find<T>(Form f, string name) where T : Control
		{
			return (T)f.Controls.Find(name, true)[0];
		}

		static string SelectedTab(Form f)
		{
			return Find<TabControl>(f, "tcMain").SelectedTab.Name;
		}

		// Runs CheckState(7); each step runs on a timer tick once the wizard is up, and is repeated
		// until it returns true. Message boxes are answered Yes/OK and their texts collected.
		static int CheckState(List<string> shown, params Func<Form, bool>[] steps)
		{
			int next = 0;
			using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
			{
				timer.Tick += (s, e) => {
					Form wizard = null;
					foreach (Form f in new ArrayList(Application.OpenForms)) {
						if (f is FrmMain) {
							wizard = f;
						} else if (f.Modal) {
							FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
							shown.Add(text != null ? (string)text.GetValue(f) : f.Text);
							f.DialogResult = DialogResult.Yes;
							return;
						}
					}
					if (wizard != null && next < steps.Length && steps[next](wizard)) {
						next++;
					}
				};
				timer.Start();
				return BInitUtils.CheckState(7);
			}
		}

		static Func<Form, bool> Click(string button)
		{
			// Clicked after the tick: a message box it opens must not block the timer.
			return f => { Button b = Find<Button>(f, button); f.BeginInvoke((MethodInvoker)delegate { b.PerformClick(); }); return true; };
		}

		static Func<Form, bool> Serial(string text)
		{
			return f => {
				for (int i = 0; i < 5; i++) {
					Find<TextBox>(f, "tbRequestSN" + i).Text = text.Length > i * 5 ? text.Substring(i * 5, Math.Min(5, text.Length - i * 5)) : "";
				}
				return true;
			};
		}

		// Clicks into the box, then types in one go as the keyboard does: each character goes to the
		// box that has the focus then.
		static Func<Form, bool> Type(string box, string text)
		{
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			return f => {
				Find<TextBox>(f, box).Focus();
				foreach (char c in text)
					wndProc.Invoke(f.ActiveControl, new object[] { Message.Create(f.ActiveControl.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
				return true;
			};
		}

		static Func<Form, bool> WaitFor(string tab)
		{
			return f => SelectedTab(f) == tab;
		}

		[Fact]
		public void CheckRefusesFreshRegistryAndStoredActivationWithBadKey()
		{
			Assert.NotEqual(0, BInitUtils.CheckStateCheckOnly(7));
			BInitUtils.SetStatus(RegKey, 5);
			BInitUtils.SetActivationKey(RegKey, "0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF");
			Assert.NotEqual(0, BInitUtils.CheckStateCheckOnly(7));
		}

		[Fact]
		public void SerialPageTakesTwentyFiveCharacters()
		{
			var shown = new List<string>();
			string tab = null;
			int result = CheckState(shown,
				Click("btnWelcomeNext"), WaitFor("tpRequestActivation"),
				Serial("ABCDEFGHIJKLMNOPQRSTUVWX"), Click("btnRequestNext"),
				f => { tab = SelectedTab(f); return true; },
				Serial("ABCDEFGHIJKLMNOPQRSTUVWXY"), Click("btnRequestNext"), WaitFor("tpActivationMethod"),
				Click("btnMethodExit"));
			Assert.Equal("tpRequestActivation", tab);
			Assert.Contains("not a valid Serial Number", shown[0]);
			Assert.Contains("cannot be used until activation is complete", shown[1]);
			Assert.Equal(2, shown.Count);
			Assert.NotEqual(0, result);
		}

		[Fact]
		public void SerialTypedInOneGoFillsTheFiveBoxes()
		{
			string typed = null;
			CheckState(new List<string>(),
				Click("btnWelcomeNext"), WaitFor("tpRequestActivation"),
				Type("tbRequestSN0", "abcdefghijklmnopqrstuvwxy"),
				f => { typed = string.Join("-", Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i => Find<TextBox>(f, "tbRequestSN" + i).Text)); return true; },
				Click("btnRequestExit"));
			Assert.Equal("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", typed);
		}

		[Fact]
		public void OnlineActivationShowsTheServersRefusal()
		{
			// The stand-in server on the port of the lookup address in tests/App.config.
			using (new StandInServer(8642))
			{
				var shown = new List<string>();
				int result = CheckState(shown,
					Click("btnWelcomeNext"), WaitFor("tpRequestActivation"),
					Serial("abcdefghijklmnopqrstuvwxy"), Click("btnRequestNext"), WaitFor("tpActivationMethod"),
					f => { Find<TextBox>(f, "tbMethodEmailClientContactEmail").Text = "client@example.com"; return true; },
					Click("btnMethodNext"),
					f => shown.Count > 0 && SelectedTab(f) == "tpActivationMethod",
					Click("btnMethodExit"));
				// The service's answer, about the serial number as the wizard sent it.
				Assert.StartsWith("The process of online activation has encountered an error:", shown[0]);
				Assert.Contains("ABCDEFGHIJKLMNOPQRSTUVWXY", shown[0]);
				Assert.Null(Stored("Status"));
				Assert.Null(Stored("SerialNumber"));
				Assert.NotEqual(0, result);
			}
		}

		[Fact]
		public void EmailActivationStoresTheRequestAndShowsTheClientCode()
		{
			var shown = new List<string>();
			string data = null;
			int result = CheckState(shown,
				Click("btnWelcomeNext"), WaitFor("tpRequestActivation"),
				Serial("ABCDEFGHIJKLMNOPQRSTUVWXY"), Click("btnRequestNext"), WaitFor("tpActivationMethod"),
				f => { Find<RadioButton>(f, "rbMethodEmail").Checked = true; return true; },
				Click("btnMethodNext"), WaitFor("tpEmailActivation"),
				f => { data = Find<RichTextBox>(f, "rtbEmailData").Text; return true; },
				Click("btnEmailNext"), WaitFor("tpEnterActivationKey"),
				Click("btnActivationExit"));
			Assert.StartsWith("Product Serial Number:\nABCDE-FGHIJ-KLMNO-PQRST-UVWXY\n\nClient Code:\n", data);
			Assert.Matches("Client Code:\n[0-9A-F]{8}(-[0-9A-F]{8}){5}$", data);
			Assert.Equal(2, Stored("Status"));
			Assert.Equal("ABCDEFGHIJKLMNOPQRSTUVWXY", Stored("SerialNumber"));
			Assert.NotEqual(0, result);
		}

		[Fact]
		public void EnteredActivationKeyFailingTheCheckIsRejected()
		{
			BInitUtils.SetStatus(RegKey, 2);
			var shown = new List<string>();
			int result = CheckState(shown,
				WaitFor("tpEnterActivationKey"),
				Type("tbActivationAKA0", string.Concat(System.Linq.Enumerable.Repeat("0123F", 16))),
				Click("btnActivationNext"),
				f => shown.Count > 0,
				Click("btnActivationExit"));
			Assert.Contains("The specified Activation Key is invalid.", shown[0]);
			Assert.Equal(2, Stored("Status"));
			Assert.Null(Stored("ActivationKey"));
			Assert.NotEqual(0, result);
		}
	}
}
