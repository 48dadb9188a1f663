/*
 * Shows the card reveal cut-in for a fixed time: Initialize reports loading done before filling
 * the view, then a coroutine closes the popup after duration seconds.
 */
using System.Collections;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.CardReveal;
using BridaFen.Pulse.Presentation.Views.CardReveal;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
	public class CardRevealCutInPopupController : BasePopupController<CardRevealRequestData>
	{
		[SerializeField] private CardRevealPopupView cardRevealPopupView;
		/// <summary>
		/// Seconds the reveal stays open, 5 by default and settable in the inspector.
		/// </summary>
		[SerializeField] private float duration = 5.0f;
		
		public override void Initialize()
		{
			if (_modelData != null)
			{
				CallOnLoadComplete();		
				cardRevealPopupView.Setup(_modelData.CharacterProfile, _modelData.ShowIsNewLable);
				StartCoroutine(WaitAndClose(duration));
			}
		}

		void CallOnLoadComplete()
		{
			if (_modelData.OnLoadComplete != null)
				_modelData.OnLoadComplete();
		}

		/// <summary>
		/// The parameter shadows the field; Initialize passes the field's value in.
		/// </summary>
		IEnumerator WaitAndClose(float duration)
		{
			yield return new WaitForSeconds(duration);
			Close();
		}
	}
}
