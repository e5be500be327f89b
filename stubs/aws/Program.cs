// Stand-in for the updater aws.exe, a separate program of the maker that the trainer's Help menu
// ("Read update", Form1.ReadUpdate_Click) starts from its working folder with the arguments
// "<product> <mode>" (e.g. "stresssweeperpro 1"). It updates nothing: it shows what it was asked
// on its console and appends the same line to aws.log in its working folder, then exits.
using System;
using System.IO;

namespace aws
{
	static class Program
	{
		static int Main(string[] args)
		{
			string product = args.Length > 0 ? args[0] : "";
			string mode = args.Length > 1 ? args[1] : "";
			string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " update check asked: product=" + product + " mode=" + mode;
			Console.WriteLine("aws (stand-in updater): " + line);
			Console.WriteLine("No update server is reached; nothing is updated.");
			File.AppendAllText(Path.Combine(Directory.GetCurrentDirectory(), "aws.log"), line + Environment.NewLine);
			return 0;
		}
	}
}
