using System;
using System.IO;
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
	}
}
