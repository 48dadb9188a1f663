/*
 * Tutorial action that shows the assign-nickname popup and waits for it to close through the base
 * class.
 */
using System;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions.PopupActions
{
	public class DisplayNicknamePromptActionController : BasePopupActionController
	{
		[Inject]
		private ILoadingService _loadingService;

		public override TutorialActionType Type
		{
			get { return TutorialActionType.DisplayNicknamePrompt; }
		}

		protected override PopupRequestModel PopupRequest
		{
			get
			{
				// Reading the request also removes input-blocking loading, and this happens just
				// before the base class queues the popup.
				_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);

				return _popupRequestService.GetAssignNicknamePopup("Nickname/AssignNicknamePopup", HandlePopupClosed);
			}
		}
	}
}
