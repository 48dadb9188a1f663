/*
 * Base for tutorial actions that show a popup and wait for it to close. PerformAction reads the
 * subclass's PopupRequest once and ends immediately when it is null. Otherwise it raises
 * popupOpened, queues the popup, and checks the flag each frame until it drops.
 */
using System.Collections;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions.PopupActions
{
	public abstract class BasePopupActionController : BaseTutorialActionController
	{
		// Injection
		[Inject]
		protected IPopupRequestService _popupRequestService;

		[Inject]
		protected IPopupService _popupService;

		protected bool popupOpened;

		protected abstract PopupRequestModel PopupRequest { get; }

		// Coroutines
		public override IEnumerator PerformAction()
		{
			PopupRequestModel popupRequest = PopupRequest;

			if(popupRequest == null)
			{
				yield break;
			}

			popupOpened = true;

			_popupService.QueuePush(popupRequest, LoadingType.TimeBasedSpinnerOverlay);

			while(popupOpened)
			{
				yield return null;
			}
		}

		// Callbacks
		protected virtual void HandlePopupClosed()
		{
			popupOpened = false;
		}

		/// <summary>
		/// Only an Error state ends the wait here; other states leave popupOpened as it is until
		/// HandlePopupClosed runs.
		/// </summary>
		protected virtual void HandlePopupResponse(PopupResponseModel response)
		{
			if(response.CurrentState == PopupResponseState.Error)
			{
				popupOpened = false;
			}
		}
	}
}
