// Stand-in for the game server and CDN: the asset-bundle files it serves.
namespace Pulse.GameServer
{
	public class Cdn
	{
		public Cdn(int assetVersion)
		{
		}

		public byte[] Get(string path)
		{
			return null;
		}
	}
}
