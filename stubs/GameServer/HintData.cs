// Stand-in for the game server: the master data of the hints, one shown while loading and one on a
// lost battle's results (a defeat tip).
using System.Collections.Generic;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		static void HintData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.LoadingTips = new Dictionary<long, LoadingTips>
			{
				{ 1, new LoadingTips(1, "Leaders", Text(texts, "loc_hint_1", "A leader's skill charges as its cards fight."), false) },
				{ 2, new LoadingTips(2, "Decks", Text(texts, "loc_hint_2", "Lost? Level up your cards and try another deck."), true) }
			};
		}
	}
}
