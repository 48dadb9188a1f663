// Stand-in for the game server and CDN: the command line. With no argument it serves at the base
// address AppConfig names (PULSE_SERVER) until Ctrl-C; "write-masterdata <file>" writes the master data file.
using System;
using System.IO;
using System.Threading;

namespace Pulse.GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length > 0 && args[0] == "write-masterdata")
			{
				string file = args.Length > 1 ? args[1] : Path.Combine("host", "StreamingAssets", "LocalMasterData", "client_master.bin");
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
				File.WriteAllBytes(file, MasterDataBuilder.Build());
				Console.WriteLine("master data version " + MasterDataBuilder.Version + " written to " + file);
				return 0;
			}
			using (var server = new GameServer(AppConfig.GameServerUrl))
			{
				var stop = new ManualResetEvent(false);
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
				server.Start();
				Console.WriteLine("game server and CDN at " + server.BaseUrl + " (Ctrl-C stops)");
				stop.WaitOne();
			}
			return 0;
		}
	}
}
