using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program keeps its state in statics (the window, the config): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Every test class calls Init first: the emulated registry (HKLM under Mono) and the working
	// directory go to a temporary folder, so no test touches the machine's own.
	public static class TestEnv
	{
		public static readonly string Root = Path.Combine(Path.GetTempPath(), "ht-tests-" + Guid.NewGuid().ToString("N"));

		static bool started;

		// In the test host (not in a run of the program) Mono's System.Web takes over the
		// configuration after the first SOAP call, and the settings read there are then empty:
		// tests that read settings put the application's configuration back first.
		static readonly System.Reflection.FieldInfo configSystem = Type.GetType("System.Configuration.ConfigurationManager, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a").GetField("configSystem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
		static object appConfig;

		public static void RestoreConfig()
		{
			if (appConfig != null)
				configSystem.SetValue(null, appConfig);
		}

		public static void Init()
		{
			if (!started)
			{
				started = true;
				int loaded = System.Configuration.ConfigurationManager.AppSettings.Count;
				appConfig = configSystem?.GetValue(null);
				// An exception in a timer step of a test then fails the test instead of waiting
				// in the error dialog.
				try { System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.ThrowException); }
				catch (InvalidOperationException) { }
			}
			if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
			Directory.CreateDirectory(Root);
		}

		public static string NewDir(string name)
		{
			Init();
			string dir = Path.Combine(Root, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static object Field(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (fi != null)
					return fi.GetValue(o);
			}
			return null;
		}

		// Runs a step of the program and answers each modal window it opens: a file dialog gets the
		// next of files (null: cancelled), a message box is noted and answered with answer, any
		// other dialog goes to other.
		public static List<string> Drive(Action step, DialogResult answer = DialogResult.OK, string[] files = null, Action<Form> other = null)
		{
			List<string> shown = new List<string>();
			Queue<string> paths = new Queue<string>(files ?? new string[0]);
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 })
			{
				timer.Tick += (s, e) => {
					foreach (Form f in new ArrayList(Application.OpenForms))
					{
						if (!f.Modal || !f.Visible)
							continue;
						if (f.GetType().Name == "MessageBoxForm")
						{
							shown.Add((string)Field(f, "msgbox_text"));
							f.DialogResult = answer;
						}
						else if (Field(f, "owner") is FileDialog fd)
						{
							string path = paths.Count > 0 ? paths.Dequeue() : null;
							if (path == null)
								((Button)Field(fd, "cancelButton")).PerformClick();
							else
							{
								((ComboBox)Field(fd, "fileNameComboBox")).Text = path;
								((Button)Field(fd, "openSaveButton")).PerformClick();
							}
						}
						else if (other != null)
							other(f);
						else
							f.DialogResult = DialogResult.Cancel;
					}
				};
				timer.Start();
				step();
			}
			return shown;
		}
	}
}
