/*
 * Pauses a tutorial sequence until a button found by reference tag is clicked. Input stays blocked
 * while the button is being located. If the button cannot be found at once, the controller
 * registers for a creation callback and polls each frame until HandleButtonCreation supplies it.
 * It then adds a click listener, lifts the input block, and yields until OnButtonClick sets the
 * flag.
 */
using System.Collections;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions.WaitActions
{
	public class WaitForInputActionController : BaseTutorialActionController
	{
		[Inject]
		ILoadingService _loadingService;

		[SerializeField]
		string buttonTag;

		bool buttonTriggered;
		Button button;

		public override TutorialActionType Type => TutorialActionType.WaitForInput;

		public override string Param 
		{
			get => buttonTag;
			set => buttonTag = value;
		}

		public override IEnumerator PerformAction()
		{
			// Input is blocked only if no BlockInput loading is already running, so the player
			// cannot tap elsewhere before the button is located.
			_loadingService.StartLoadingIfNoneOfType(LoadingType.BlockInput);
			
			button = ReferenceTag.FindComponent<Button>(buttonTag);
			if (button == null) {
				// If the button was instantiated within this frame, it may not be findable until after its Awake method is called
				ReferenceTag.RegisterForCreation(buttonTag, HandleButtonCreation);
			}

			// This loop ends only when FindComponent succeeded or the creation callback assigned a
			// button.
			while (button == null) {
				yield return null;
			}

			button.onClick.AddListener(OnButtonClick);

			// Input is released only after the listener is attached, so a click cannot happen
			// before it is heard.
			_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);

			while (!buttonTriggered) {
				yield return null;
			}
		}

		public void OnButtonClick()
		{
			buttonTriggered = true;
		}

		/// <summary>
		/// Reads the Button from the newly created object and unregisters immediately, so the
		/// callback fires at most once for this tag.
		/// </summary>
		void HandleButtonCreation(GameObject obj)
		{
			button = obj.GetComponent<Button>();
			ReferenceTag.UnregisterForCreation(buttonTag, HandleButtonCreation);
		}
	}
}
