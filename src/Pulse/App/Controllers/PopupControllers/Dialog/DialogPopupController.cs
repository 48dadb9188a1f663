using System.Collections;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Scenes.Base;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Dialogs;
using BridaFen.Pulse.App.Controllers.Tutorial;
using BridaFen.Pulse.App.Controllers.Tutorial.Actions;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.DialogModule.Enums;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.Dialog;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.Dialog
{
	/// <summary>
	/// Tutorial dialog that places a box at one of several anchors, can dim the screen, can point
	/// an arrow at a tagged object, and can be dismissed by a tap, any button, a tap anywhere or
	/// one specific button.
	/// </summary>
	public class DialogPopupController : BaseModelPopupController<DialogPopupModel, DialogPopupRequestData>
	{
		private const string DialogTag = "[Tut]";

		[Inject]
		private IScreenNavigationService _screenNavigationService;

		[Inject]
		private ILoadingService _loadingService;

		#region Dependency Injection

		[SerializeField]
		private Transform[] dialogPositions;

		[SerializeField]
		private DialogBoxController dialogBoxController;

		[SerializeField]
		private OnOffState darkOverlay;

		[SerializeField]
		private ArrowIndicatorController arrowPointer;

		[SerializeField]
		private PhantomButton phantomButton;

		[SerializeField]
		private Button dismissButton;

		#endregion

		[SerializeField]
		private GameObject inputBlocker;

		private DialogDismissalType dismissalType = DialogDismissalType.TapToDismiss;
		private DialogDismissalType originalDismissalType = DialogDismissalType.TapToDismiss;

		private GameObject pointerTarget;
		private float pointerAngle;
		private string pointerTargetTag;

		private bool startedDismissTap;

		public DialogPopupController()
		{
		}


		[PostInject]
		private void PostInject()
		{
			// Close the popup when a new scene is pushed.
			// Otherwise, the popup would remain open in the background, which could cause input to the new scene to be blocked.
			_screenNavigationService.SubscribeOnSceneEvent(SceneOperation.Push, HandleScenePush);
		}

		private void HandleScenePush(ISceneController sceneController)
		{
			Close();
		}

		private void DialogInfoLog(string logFormat, params object[] args)
		{
		}

		private void DialogWarningLog(string logFormat, params object[] args)
		{
		}

		/// <summary>
		/// Order matters: the position and text are set before the modal flag, because
		/// enableOverlay can overwrite dismissalType with TapToDismiss before ConfigureInput reads
		/// it.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			IDialog dialogModel = _modelData.dialogModel;

			DialogInfoLog("Starting Dialog Popup: Id = {0}, TitleLK = {1}, TextLK = {2}, PortraitId = {3}, Position = {4}, IsModal = {5}, ShowPointer = {6}, PointerTarget = {7}, Pause = {8}",
					dialogModel.Id, dialogModel.TitleLK, dialogModel.TextLK, dialogModel.PortraitId, dialogModel.PositionEnum, dialogModel.IsModal, dialogModel.ShowPointer, dialogModel.PointerTarget, dialogModel.Pause);

			// Apply the dialog data
			dialogPosition      = dialogModel.PositionEnum;
			dialogLocKey        = dialogModel.TextLK;
			dismissalType       = dialogModel.DismissalTypeEnum;
			enableOverlay       = dialogModel.IsModal;

			// A portrait id of 0 means no portrait, which is passed on as an empty sprite name.
			dialogBoxController.ElderSpriteName = dialogModel.PortraitId != 0 ? dialogModel.PortraitId.ToString() : string.Empty;

			// The arrow stays hidden until a pointer target is found, which may happen later
			// through creation registration.
			arrowPointer.gameObject.SetActive(false);
			if (dialogModel.ShowPointer)
			{
				SetPointer(dialogModel.PointerTargetTag, dialogModel.PointerTargetAngle);
			}

			// Activate the input constraint
			ConfigureInput(dismissalType);

			// Pause the battle if needed.
			if (dialogModel.Pause)
			{
				// The time scale is set back to 1 in Close.
				Time.timeScale = 0f;
			}
		}

		/// <summary>
		/// Time scale is left at 0 when a manual battle pause is active, so closing the dialog does
		/// not resume a paused battle.
		/// </summary>
		public override void Close()
		{
			_screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.Push, HandleScenePush);

			if (!string.IsNullOrEmpty(pointerTargetTag))
			{
				ReferenceTag.UnregisterForCreation(pointerTargetTag, HandlePointerTargetCreation);
			}

			// Resume the game if it isn't paused for a manual battle pause
			if (!PauseBattleActionController.BattlePaused)
			{
				Time.timeScale = 1f;
			}

			base.Close();
		}

		private DialogPosition dialogPosition
		{
			set
			{
				RectTransform rt = dialogBoxController.GetComponent<RectTransform>();
				// The enum value is used as an array index, so dialogPositions must have one entry
				// per DialogPosition value in enum order.
				rt.SetParent(dialogPositions[(int)value]);
				rt.localPosition = Vector3.zero;
			}
		}

		private string dialogLocKey
		{
			set
			{
				// Check for a missing dialog
				if (string.IsNullOrEmpty(value))
				{
					dialogBoxController.DialogLK = value;
					dialogBoxController.gameObject.SetActive(false);
					return;
				}

				dialogBoxController.DialogLK = value;
			}
		}
			
		/// <summary>
		/// A modal dialog always ends up as tap-to-dismiss, overriding the model's dismissal type.
		/// </summary>
		private bool enableOverlay
		{
			set
			{
				darkOverlay.On = value;
				this.tapToDismiss = value;	// modal means tap to dismiss
			}
		}

		private bool tapToDismiss
		{
			set
			{
				if (value)
				{
					this.dismissalType = DialogDismissalType.TapToDismiss;
					DialogInfoLog("dialog popup configuring dismissal input for type [{0}]", dismissalType);
				}

				dismissButton.gameObject.SetActive(value);
			}
		}

		private void SetPointer(string targetTag, float angle)
		{
			this.pointerTargetTag = targetTag;
			this.pointerAngle = angle;

			// The type is saved here because the target may only appear later and ConfigureInput
			// is run again with this value at that point.
			this.originalDismissalType = this.dismissalType;		// Save the off the dismissal because it gets modified again for the special case of clicking on the target button

			Transform target = ReferenceTag.FindComponent<Transform>(targetTag);
			if (target == null)
			{
				DialogWarningLog("Could not find pointer target [{0}]", targetTag);
				// If the target is not there yet, HandlePointerTargetCreation runs when an object
				// with that tag is created.
				ReferenceTag.RegisterForCreation(targetTag, HandlePointerTargetCreation);
				return;
			}

			HandlePointerTargetCreation(target.gameObject);
		}

		private void HandlePointerTargetCreation(GameObject target)
		{
			this.pointerTarget = target.gameObject;

			// Configure the target pointer
			arrowPointer.Configure(pointerTarget.transform, pointerAngle);
			arrowPointer.gameObject.SetActive(true);

			// Note: don't unregister the creation if dismissTapSpecificButton because the pointer target will need to be enlarged (ie. re-generated)
			//       for the phantom button to work in it's enlarged state.
			if (this.originalDismissalType != DialogDismissalType.TapSpecificButton)
			{
				ReferenceTag.UnregisterForCreation(pointerTargetTag, HandlePointerTargetCreation);
			}

			ConfigureInput(this.originalDismissalType);
		}

		private void ConfigureInput(DialogDismissalType dismissalType)
		{
			DialogInfoLog("dialog popup configuring dismissal input for type [{0}]", dismissalType);

			// Stops a running ListenForTapAnywhere so reconfiguring never leaves two dismissal
			// listeners active.
			StopAllCoroutines();	// // don't let multiple coroutines collide trying to operate on the input
			tapToDismiss = false;
			phantomButton.gameObject.SetActive(false);


			switch (dismissalType)
			{
				case DialogDismissalType.TapToDismiss:
					this.tapToDismiss = true;
					break;

				case DialogDismissalType.TapAnyButton:
					// Don't block input - so that you can dismiss by clicking anywhere
					inputBlocker.SetActive(false);
					UIExtensions.ListenForAnyButtonClick(Close);		// Note: be careful about using this in the case of multiple buttons on screen.  The first button that loses it's listener becomes unworkable.
					break;

				case DialogDismissalType.TapAnywhere:
					// Don't block input - so that you can dismiss by clicking anywhere
					inputBlocker.SetActive(false);
					StartCoroutine(ListenForTapAnywhere());
					break;

				case DialogDismissalType.TapSpecificButton:
					inputBlocker.SetActive(true);

					ListenForTargetInput(pointerTarget);
					break;
			}

			// Any input-blocking loading state is cleared once dismissal input is ready, whichever
			// type was chosen.
			_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);

		}

		/// <summary>
		/// Only the first touch is watched. It must begin while the dialog is listening before its
		/// end counts, so a touch already down when the dialog opened does not close it.
		/// </summary>
		private IEnumerator ListenForTapAnywhere()
		{
			startedDismissTap = false;
			while (true)
			{
				if(Input.touchCount > 0)
				{
					Touch finger = Input.GetTouch(0);

					if(finger.phase == TouchPhase.Began)
					{
						startedDismissTap = true;
					}

					if (startedDismissTap && finger.phase == TouchPhase.Ended)
					{
						Close();
						yield break;
					}
				}

				yield return null;
			}
		}

		private void ListenForTargetInput(GameObject buttonTarget)
		{
			if (buttonTarget == null)
			{
				DialogWarningLog("null target");
				return;
			}

			Button button = buttonTarget.GetComponentInChildren<Button>(true);

			if (button == null)
			{
				DialogWarningLog("null button");
				return;
			}

			// Note: a button press test has not been done because different of tables choices can present the needed button in different orders,
			//       and the only thing to be gained from a press test is a slightly earlier dismissal, ultimately the dimissal is the important
			//	     part not the steps that lead up to it.

			phantomButton.Target = button;
			// For this tag the phantom button only dismisses the dialog and does not trigger the
			// fight button's own actions.
			if(pointerTargetTag == "battle_prep_fight_button")
			{
				phantomButton.DisableButtonActions();
			}
			phantomButton.onClick.AddListenerOnce(Close);

			phantomButton.gameObject.SetActive(true);
			ReferenceTag.UnregisterForCreation(pointerTargetTag, HandlePointerTargetCreation);
		}

		/// <summary>
		/// The back press is always consumed; a dialog with a pointer target stays open, so the
		/// back button cannot skip that tutorial step.
		/// </summary>
		public override void HandleBackButton(out bool handled)
		{
			handled = true;

			// Only dismiss dialogs if they don't have a pointer target, otherwise there is a risk to break a tutorial by tapping the back button
			if (pointerTarget == null)
			{
				Close();
			}
		}
	}
}
