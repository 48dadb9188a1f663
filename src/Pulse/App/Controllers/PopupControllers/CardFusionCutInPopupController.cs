/*
 * Plays the card fusion cut-in once and then closes itself. Initialize fills the view and starts
 * PlayFusion, which reports loading done, waits for the view's fusion animation coroutine and then
 * closes the popup.
 */
using System.Collections;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.Presentation.Popups.CardFusion;
using BridaFen.Pulse.Presentation.Views.CardFusion;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
	public class CardFusionCutInPopupController : BasePopupController<CardFusionRequestData>
	{	
		[SerializeField] 
		private CardFusionPopupView cardFusionPopupView;
		
		public override void Initialize()
		{
			if (_modelData != null)
			{
				cardFusionPopupView.Setup(_modelData.CharacterProfile, _modelData.Copies);	
				StartCoroutine(PlayFusion());
			}
		}

		IEnumerator PlayFusion()
		{
			CallOnLoadComplete();
			// Close is only reached after the whole animation coroutine has finished.
			yield return StartCoroutine(cardFusionPopupView.PlayFusionAnimation());
			RequestClose();
		}

		void CallOnLoadComplete()
		{
			if (_modelData.OnLoadComplete != null)
				_modelData.OnLoadComplete();
		}

		void RequestClose()
		{
			Close();
		}
	}
}
