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

		public static void Init()
		{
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
