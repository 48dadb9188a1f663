/*
 * A Unity component whose Show method asks the popup request service for a skill prep popup model.
 * The model is built for the current deck with the given footer and header flags. Show then queues
 * the model on the popup service with a time-based spinner overlay.
 */
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.DeckModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Domain.HttpClientModule.Services
{
	/// <summary>
	/// Opens the skill preparation popup on the current deck.
	/// </summary>
	public class SkillPrepController : MonoBehaviour
	{
		[Inject]
		private IPopupRequestService _popupRequestService;

		[Inject]
		private IPopupService _popupService;

		[Inject]
		private IDeckService _deckService;

		public void Show(bool shouldShowFooter, bool shouldShowHeader)
		{
			// The deck is read each time Show runs, so the popup uses whichever deck is current at
			// that moment, not the deck at injection time.
			var popupModel = _popupRequestService.GetSkillPrepPopup("SkillPrepPopup", _deckService.CurrentDeck, shouldShowFooter, shouldShowHeader);
			_popupService.QueuePush(popupModel, LoadingType.TimeBasedSpinnerOverlay);
		}
	}
}
