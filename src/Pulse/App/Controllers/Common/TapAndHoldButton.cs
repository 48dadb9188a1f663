/*
 * Extends a multi-transition button with hold events. Pressing starts a coroutine that fires the
 * hold-start event after m_LongTapThreshold, then fires the hold event every m_OnHoldPeriod while
 * the button stays active. Once the first repeat has fired, isLongTap suppresses click and submit.
 * Releasing, or leaving while in a long tap, stops the coroutine and fires the hold-end event. The
 * flag is cleared one frame end later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace BridaFen.Pulse.App.Controllers.Common
{
	public class TapAndHoldButton : MultiTransitionButton, IPointerDownHandler, IPointerUpHandler
	{
		/// <summary>
		/// Set only after the first hold-repeat period, not when onHoldStart fires. With the
		/// defaults, a release at 0.5s still clicks and raises no hold-end.
		/// </summary>
		private bool isLongTap;
		private Coroutine longTapCoroutine;
		/// <summary>
		/// Both values are in seconds, as they feed WaitForSeconds.
		/// </summary>
		[SerializeField] 	public float m_LongTapThreshold = 0.4f;
		[SerializeField]	public float m_OnHoldPeriod = 0.2f;

		[SerializeField]
		[FormerlySerializedAs("onHoldStart")]
		Button.ButtonClickedEvent m_OnHoldStart = new Button.ButtonClickedEvent ();	

		[SerializeField]
		[FormerlySerializedAs("onHold")]
		Button.ButtonClickedEvent m_OnHold = new Button.ButtonClickedEvent ();	

		[SerializeField]
		[FormerlySerializedAs("onHoldRelease")]
		Button.ButtonClickedEvent m_OnHoldEnd = new Button.ButtonClickedEvent ();	

		public Button.ButtonClickedEvent onHoldStart { get { return m_OnHoldStart; } set { m_OnHoldStart = value; } }
		public Button.ButtonClickedEvent onHold { get { return m_OnHold; } set { m_OnHold = value; } }
		public Button.ButtonClickedEvent onHoldEnd { get { return m_OnHoldEnd; } set { m_OnHoldEnd = value; } }

		public override void OnPointerDown (PointerEventData eventData)
		{
			base.OnPointerDown (eventData);
			// Each press starts a fresh coroutine. The release stops it.
			longTapCoroutine = StartCoroutine (CheckForLongTap ());
		}

		public override void OnPointerClick (PointerEventData eventData)
		{
			// A release after a hold must not also count as a tap.
			if (!isLongTap)
				base.OnPointerClick (eventData);
		}

		public override void OnSubmit (BaseEventData eventData)
		{
			if (!isLongTap)
				base.OnSubmit (eventData);
		}

		public override void OnPointerUp (PointerEventData eventData)
		{	
			base.OnPointerUp (eventData);
			if (longTapCoroutine != null) {
				StopCoroutine (longTapCoroutine);
				longTapCoroutine = null;
			}

			if (isLongTap) {
				m_OnHoldEnd.Invoke ();
				// Unity's event system sends the click after the pointer-up. Clearing the flag at
				// frame end keeps that click suppressed.
				StartCoroutine(DisableLongTap());
			}
		}

		public override void OnPointerExit (PointerEventData eventData)
		{
			base.OnPointerExit (eventData);
			if (isLongTap) {
				// Dragging off the button during a hold ends the hold as a release would.
				OnPointerUp (eventData);
			}
		}

		public IEnumerator CheckForLongTap ()
		{
			yield return new WaitForSeconds (m_LongTapThreshold);

			if (m_OnHoldStart != null) {
				m_OnHoldStart.Invoke ();
			}
				
			// Loops until the button is disabled or deactivated, or the coroutine is stopped.
			while (IsActive ()) {
				yield return new WaitForSeconds (m_OnHoldPeriod);
				isLongTap = true;
				if (onHold != null) {
					m_OnHold.Invoke ();		
				}
			}
		}

		public IEnumerator DisableLongTap ()
		{
			yield return new WaitForEndOfFrame ();
			isLongTap = false;
		}
	}
}
