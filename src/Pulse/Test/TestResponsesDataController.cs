/*
 * Holds JSON test responses as TextAssets in a ScriptableObject asset and turns them into response
 * objects through the battle test service. The response type's simple name selects which text to
 * parse, while SelectCard responses are chosen by index instead. SetBattleTestService must be
 * called before either Create method, because both hand the text to that service.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.BattleTestModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace Pulse.Test
{
	[CreateAssetMenu]
	public class TestResponsesDataController : ScriptableObject, ITestResponsesData
	{
		public TextAsset PreLoginResponseJSON;
		public TextAsset LoginResponseJSON;
		public TextAsset BattleInitResponseJSON;
		public TextAsset BattleMulliganResponseJSON;
		public TextAsset [] SelectCardResponseJSON;

		private IBattleTestService BattleTestService { get; set; }

		public void SetBattleTestService(IBattleTestService battleTestService)
		{
			this.BattleTestService = battleTestService;
		}

		public T CreateResponseWithType<T>() where T : BaseResponse
		{
			string jsonString = string.Empty;

			string typeName = typeof(T).Name;
			// Matches on typeof(T).Name only, without the namespace. Any other type leaves
			// jsonString empty, and that empty text is still passed to the service.
			switch (typeName) {

			case "PreLoginResponse":
				jsonString = PreLoginResponse;
				break;

			case "LoginResponse":
				jsonString = LoginResponse;
				break;

			case "BattleInitResponse":
				jsonString = BattleInitResponse;
				break;

			case "BattleMulliganResponse":
				jsonString = BattleMulliganResponse;
				break;
			}	

			return this.BattleTestService.CreateResponseFromJSON<T>(jsonString);
		}

		public T CreateResponseWithTypeAndIndex<T>(int index) where T : BaseResponse
		{
			string jsonString = string.Empty;

			string typeName = typeof(T).Name;
			switch (typeName) {

			case "GamerBattleSessionLong":

				// An index at or past the array's end leaves jsonString empty.
				if (index < SelectCardResponseJSON.Length) {
					jsonString = GetSelectCardResponse (index);
				}
				break;
			}	

			return this.BattleTestService.CreateResponseFromJSON<T>(jsonString);
		}


		// helpers

		private string TryGetJsonText(TextAsset textAsset) {
			// An unassigned TextAsset yields an empty string rather than a null reference.
			if (textAsset == null) {
				return string.Empty;
			}
				
			return textAsset.text;
		}

		public string PreLoginResponse {
			get { return TryGetJsonText(PreLoginResponseJSON); }
		}

		public string LoginResponse {
			get { return TryGetJsonText(LoginResponseJSON); }
		}

		public string BattleInitResponse {
			get { return TryGetJsonText(BattleInitResponseJSON); }
		}

		public string BattleMulliganResponse {
			get { return TryGetJsonText(BattleMulliganResponseJSON); } 
		}

		private string GetSelectCardResponse (int index) {
			if (index < SelectCardResponseJSON.Length) {
				return TryGetJsonText(SelectCardResponseJSON [index]);		
			}

			return string.Empty;
		}
	}
}
