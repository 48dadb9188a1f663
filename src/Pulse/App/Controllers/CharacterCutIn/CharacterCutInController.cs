/*
 * Plays a cut-in for a newly added character. SetCharacter looks up the character by id and gives
 * it to the view, along with whether the result was a fusion and the response value. Exit hides
 * the object and then runs the callback stored by the latest SetCharacter.
 */
using System;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.CharacterCutIn;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.CharacterCutIn {
	public class CharacterCutInController : MonoBehaviour {
		[Inject]
		private ICharacterService _characterService;
		
		[SerializeField]
		private CharacterCutInView characterCutInView;
		
		private Action OnCutInDone;
		
		public void SetCharacter(IAddCharacterResponse addCharacterResponse, Action onCutInDone = null) {
			// This is overwritten on each call, so only the most recent callback runs on Exit.
			OnCutInDone = onCutInDone;
			ICharacter character = _characterService.GetCharacterById(addCharacterResponse.CharacterId);
			characterCutInView.SetCharacter(character,
				addCharacterResponse.CharacterResultType == ResultType.FUSED,
				addCharacterResponse.Value);
		}
		
		public void Exit() {
			gameObject.SetActive(false);
			OnCutInDone?.Invoke();
		}
	}
}
