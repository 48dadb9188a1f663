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
			Text(texts, "loc_english_lang", "English", "Inglés", "Anglais");
			Text(texts, "loc_spanish_lang", "Spanish", "Español", "Espagnol");
			Text(texts, "loc_french_lang", "French", "Francés", "Français");
			Text(texts, "loc_restart_language_title", "Restart", "Reiniciar", "Redémarrer");
			Text(texts, "loc_restart_language_description", "The game restarts in the language you picked.", "El juego se reinicia en el idioma elegido.", "Le jeu redémarre dans la langue choisie.");
			Text(texts, "loc_button_ok", "OK", "Aceptar", "OK");
			Text(texts, "loc_generic_accept", "Accept", "Aceptar", "Accepter");
			Text(texts, "loc_generic_cancel", "Cancel", "Cancelar", "Annuler");
			Text(texts, "loc_ui_no", "No", "No", "Non");
			Text(texts, "loc_claim_item_expired_title", "Nothing to claim", "Nada que reclamar", "Rien à récupérer");
			Text(texts, "loc_claim_all_item_expired", "There is nothing left to claim.", "No queda nada por reclamar.", "Il n'y a plus rien à récupérer.");
			Text(texts, "loc_claim_individual_item_expired", "This gift has expired.", "Este regalo ha caducado.", "Ce cadeau a expiré.");
			Text(texts, "loc_warning_title", "Warning", "Aviso", "Attention");
			Text(texts, "loc_information_title", "Information", "Información", "Information");
			Text(texts, "loc_confirmation_title", "Confirmation", "Confirmación", "Confirmation");
			Text(texts, "loc_congratulation_popup_title", "Congratulations", "Enhorabuena", "Félicitations");
			Text(texts, "loc_assign_nickname_confirm", "Do you want to be called {0}?", "¿Quieres llamarte {0}?", "Voulez-vous vous appeler {0} ?");
			Text(texts, "loc_battle_result_rewards_title", "Rewards", "Recompensas", "Récompenses");
		}

		// A text in the languages the game offers; the table's other languages, which it requires, hold the English.
		static string Text(Dictionary<string, LocalizeText> texts, string key, string english, string spanish, string french)
		{
			texts[key] = new LocalizeText(key, english, spanish, french, english, english, english);
			return key;
		}
	}
}
