/*
 * Relays the card's button presses (tap, long tap, swipe, skill arm and disarm, discard) to
 * actions that the owning code installs through the Update methods. It also shows or hides each
 * button. Every action starts as an empty lambda, so a press before setup does nothing.
 */
namespace BridaFen.Pulse.App.Controllers.Card
{
	using System;

	using UnityEngine;
	using UnityEngine.UI;

	public class CardInteractionController : MonoBehaviour
	{
		#region Editor serialized fields

		[SerializeField]
		private Button unitButton = null;

		[SerializeField]
		private Button swipeButton = null;

		[SerializeField]
		private Button skillArmButton = null;

		[SerializeField]
		private Button skillDisarmButton = null;

		[SerializeField]
		private Button discardButton = null;
		#endregion

		/// <summary>
		/// The null checks below matter only when an Update method is passed null, which silences
		/// that input.
		/// </summary>
		private Action<SwipeEventData> OnSwipeUnit = (s) => { };
		private Action OnTapUnit = () => { };
		private Action OnLongTapUnit = () => { };
		private Action OnSkillArmed = () => { };
		private Action OnSkillDisarmed = () => { };
		private Action OnDiscardUnit = () => { };

		/// <summary>
		/// Replaces rather than adds: only the last action set is called.
		/// </summary>
		public void UpdateOnSwipeUnitAction(Action<SwipeEventData> onSwipeAction)
		{
			OnSwipeUnit = onSwipeAction;
		}

		public void UpdateOnTapUnitAction(Action onTapUnitAction)
		{
			OnTapUnit = onTapUnitAction;
		}

		public void UpdateOnLongTapUnitAction(Action onLongTapUnitAction)
		{
			OnLongTapUnit = onLongTapUnitAction;
		}

		public void UpdateOnSkillArmedAction(Action onSkillArmedAction)
		{
			OnSkillArmed = onSkillArmedAction;
		}

		public void UpdateOnSkillDisarmedAction(Action onSkillDisarmedAction)
		{
			OnSkillDisarmed = onSkillDisarmedAction;
		}

		public void UpdateOnUnitDiscardedAction(Action onDiscardUnitAction)
		{
			OnDiscardUnit = onDiscardUnitAction;
		}

		/// <summary>
		/// This handler and those below call the current action when it is not null.
		/// </summary>
		public void OnTapUnitButton()
		{
			if (OnTapUnit != null)
			{
				OnTapUnit();
			}
		}

		public void OnLongTapUnitButton()
		{
			if (OnLongTapUnit != null)
			{
				OnLongTapUnit();
			}
		}

		public void OnClickArmSkillButton()
		{
			if (OnSkillArmed != null)
			{
				OnSkillArmed();
			}
		}

		public void OnClickDisarmSkillButton()
		{
			if (OnSkillDisarmed != null)
			{
				OnSkillDisarmed();
			}
		}

		public void OnClickDiscardButton()
		{
			if (OnDiscardUnit != null)
			{
				OnDiscardUnit();
			}
		}

		/// <summary>
		/// The swipe data is passed through unchanged.
		/// </summary>
		public void OnSwipeUnitButton(SwipeEventData eventData)
		{
			if (OnSwipeUnit != null)
			{
				OnSwipeUnit(eventData);
			}
		}

		/// <summary>
		/// Both interactable and active follow the flag, so a disabled button is also hidden. A
		/// missing or destroyed reference is skipped by Unity's object truth test; the setters
		/// below work the same way.
		/// </summary>
		public void SetUnitSwipeButtonState(bool enabled)
		{
			if (this.swipeButton)
			{
				this.swipeButton.interactable = enabled;
				this.swipeButton.gameObject.SetActive(enabled);
			}
		}

		public void SetUnitButtonState(bool enabled)
		{
			if (this.unitButton)
			{
				this.unitButton.interactable = enabled;
				this.unitButton.gameObject.SetActive(enabled);
			}
		}

		public void SetSkillArmButtonState(bool enabled)
		{
			if (this.skillArmButton)
			{
				this.skillArmButton.interactable = enabled;
				this.skillArmButton.gameObject.SetActive(enabled);
			}
		}

		public void SetSkillDisarmButtonState(bool enabled)
		{
			if (this.skillDisarmButton)
			{
				this.skillDisarmButton.interactable = enabled;
				this.skillDisarmButton.gameObject.SetActive(enabled);
			}
		}

		public void SetDiscardButtonState(bool enabled)
		{
			if (this.discardButton)
			{
				this.discardButton.interactable = enabled;
				this.discardButton.gameObject.SetActive(enabled);
			}
		}
	}
}
