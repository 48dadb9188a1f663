/*
 * Tutorial action that shows a forced-arrow dialog popup. The configured parameter is stored in
 * pointerTarger and handed to the dialog service, and the base class queues the popup and waits
 * for HandlePopupClosed.
 */
using System;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.DialogModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions.PopupActions
{
	public class ForcedArrowPointerActionController : BasePopupActionController
	{
    	[Inject]
    	private IDialogService _dialogService;

    	private string pointerTarger;

		public override TutorialActionType Type
		{
			get { return TutorialActionType.ForcedArrowPointer; }
		}

		public override string Param
		{
			get { return pointerTarger; }
			set { pointerTarger = value; }
		}

		protected override PopupRequestModel PopupRequest
		{
			get
			{
				var dialog = _dialogService.GetForcedArrowDialog(pointerTarger);

				return _popupRequestService.GetDialogPopup("DialogPopup", dialog, HandlePopupClosed);
			}
		}
	}
}
