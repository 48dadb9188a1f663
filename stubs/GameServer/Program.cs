// Stand-in for the game server and CDN: the command line. With no argument it serves at the base
// address AppConfig names (PULSE_SERVER) until Ctrl-C, in maintenance with PULSE_MAINTENANCE=1 and asking
// older clients to update with PULSE_MIN_CLIENT_VERSION, and ending the first PvP season that many seconds after
// the server starts with PULSE_PVP_SEASON_SECONDS; "write-masterdata <file>" writes the master data file.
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
			int.TryParse(Environment.GetEnvironmentVariable("PULSE_PVP_SEASON_SECONDS"), out MasterDataBuilder.PvpSeasonSeconds);
			using (var server = new GameServer(AppConfig.GameServerUrl))
			{
				server.Maintenance = Environment.GetEnvironmentVariable("PULSE_MAINTENANCE") == "1";
				string minClientVersion = Environment.GetEnvironmentVariable("PULSE_MIN_CLIENT_VERSION");
				server.MinClientVersion = string.IsNullOrEmpty(minClientVersion) ? null : Version.Parse(minClientVersion);
				var stop = new ManualResetEvent(false);
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
				server.Start();
				Console.WriteLine("game server and CDN at " + server.BaseUrl + (server.Maintenance ? ", in maintenance" : "") + (server.MinClientVersion != null ? ", serving clients from " + server.MinClientVersion : "") + " (Ctrl-C stops)");
				stop.WaitOne();
			}
			return 0;
		}
	}
}
