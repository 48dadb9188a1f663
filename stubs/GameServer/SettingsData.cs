// Stand-in for the game server and CDN: the languages the settings menu offers and the names it shows for them.
using System.Collections.Generic;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		static void SettingsData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.KeyValue.Add(new KeyValue { Key = "languages_available", Value = "English|Spanish|French" });
			texts["loc_english_lang"] = new LocalizeText("loc_english_lang", "English", "Inglés", "Anglais", "Inglese", "Englisch", "Английский");
			texts["loc_spanish_lang"] = new LocalizeText("loc_spanish_lang", "Spanish", "Español", "Espagnol", "Spagnolo", "Spanisch", "Испанский");
			texts["loc_french_lang"] = new LocalizeText("loc_french_lang", "French", "Francés", "Français", "Francese", "Französisch", "Французский");
			texts["loc_restart_language_title"] = new LocalizeText("loc_restart_language_title", "Restart", "Reiniciar", "Redémarrer", "Riavvia", "Neustart", "Перезапуск");
		}
	}
}
