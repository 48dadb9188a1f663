/*
 * Tutorial action that shows a dialog popup for a configured dialog id, using the base class to
 * queue it and wait for HandlePopupClosed.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.DialogModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions.PopupActions
{
	public class DialogActionController : BasePopupActionController
	{
    	[Inject]
    	private IDialogService _dialogService;

    	long dialogId;

		public override TutorialActionType Type
		{
			get { return TutorialActionType.Dialog; }
		}

		public override string Param
		{
			get { return dialogId.ToString(); }
			// long.Parse throws on non-numeric text, so the parameter must be a whole number such
			// as "7".
			set { dialogId = long.Parse(value); }
		}

		protected override PopupRequestModel PopupRequest
		{
			get
			{
				var dialog = _dialogService.GetDialog(dialogId);

				return _popupRequestService.GetDialogPopup("DialogPopup", dialog, HandlePopupClosed);
			}
		}
	}
}
