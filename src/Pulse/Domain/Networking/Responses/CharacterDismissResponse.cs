/*
 * Sync response for dismissing characters, carrying per-character sell results and a gold amount.
 * The JSON "dismissed" array is read into concrete CharacterSellResult objects through a public
 * property and exposed as the interface array CharacterSellResults.
 */
using BridaFen.Pulse.Domain.BattleModule;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.CollectionModule.Model;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    ///////////////////////////////////////
    // キャラクター売却レスポンス
    ///////////////////////////////////////
    public class CharacterDismissResponse : SyncResponse, ICharacterDismissResponse
	{
		public CharacterDismissResponse(){}

		public ICharacterSellResult[] CharacterSellResults { get; set; }

		[JsonProperty("dismissed")]
		public CharacterSellResult[] characterSellResults {
			get { return this.CharacterSellResults.CastToArray<CharacterSellResult, ICharacterSellResult>(); }
			set { this.CharacterSellResults = value.CastToArray<ICharacterSellResult, CharacterSellResult>(); }
		}

		[JsonProperty("gold")]
		public int Gold{get;set;}
	}
}
