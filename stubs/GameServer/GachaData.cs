// Stand-in for the game server and CDN: the gacha tables, a banner for the starter offer and the
// bucket its spins draw from.
using System.Collections.Generic;
using System.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const int CharacterProductType = 1;

		static void GachaData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.GachaDetail = new Dictionary<long, GachaDetail> { { 1, new GachaDetail(1, 1, 1) } };
			// The starter offer draws one of every character.
			data.GachaBucket = data.Character.Keys.Select(id => new GachaBucket(1, CharacterProductType, id, 1)).ToList();
		}
	}
}
