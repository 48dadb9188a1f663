// Stand-in for the game server and CDN: the languages the settings menu offers, the names it shows for
// them, and the texts of the popups, in each language.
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
			texts["loc_restart_language_description"] = new LocalizeText("loc_restart_language_description", "The game restarts in the language you picked.", "El juego se reinicia en el idioma elegido.", "Le jeu redémarre dans la langue choisie.", "Il gioco si riavvia nella lingua scelta.", "Das Spiel startet in der gewählten Sprache neu.", "Игра перезапустится на выбранном языке.");
			texts["loc_button_ok"] = new LocalizeText("loc_button_ok", "OK", "Aceptar", "OK", "OK", "OK", "ОК");
			texts["loc_claim_all_item_expired"] = new LocalizeText("loc_claim_all_item_expired", "There is nothing left to claim.", "No queda nada por reclamar.", "Il n'y a plus rien à récupérer.", "Non c'è più nulla da riscuotere.", "Es gibt nichts mehr abzuholen.", "Больше нечего забирать.");
			texts["loc_warning_title"] = new LocalizeText("loc_warning_title", "Warning", "Aviso", "Attention", "Attenzione", "Warnung", "Внимание");
			texts["loc_information_title"] = new LocalizeText("loc_information_title", "Information", "Información", "Information", "Informazioni", "Information", "Информация");
			texts["loc_assign_nickname_confirm"] = new LocalizeText("loc_assign_nickname_confirm", "Do you want to be called {0}?", "¿Quieres llamarte {0}?", "Voulez-vous vous appeler {0} ?", "Vuoi chiamarti {0}?", "Möchtest du {0} heißen?", "Хотите называться {0}?");
			texts["loc_battle_result_rewards_title"] = new LocalizeText("loc_battle_result_rewards_title", "Rewards", "Recompensas", "Récompenses", "Ricompense", "Belohnungen", "Награды");
		}
	}
}
