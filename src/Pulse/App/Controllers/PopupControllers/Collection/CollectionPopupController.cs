/*
 * Shows one of three collection detail panels (card back, rune or essence) inside a single popup,
 * chosen by the model's type. Initialize runs the base setup, then routes the type first to the
 * radio menu, which switches the visible submenu, and then to the matching detail controller,
 * which receives its model. The card back and rune panels raise events that this controller turns
 * into the model's optional callbacks, followed by closing the popup. The essence panel raises
 * none.
 */
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Controllers.CardBack;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.App.Controllers.Rune;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Presentation.Popups.Collection;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.Collection
{
	public class CollectionPopupController : BaseModelPopupController<CollectionPopupModel, CollectionPopupRequestData>
	{
		[SerializeField]
		private RadioMenu popupStates;

		#region Dependency Injection

		[SerializeField]
		private CardBackDetailsController equipCardBackController;

		[SerializeField]
		private RuneDetailsController runeDetailsController;

		[SerializeField]
		private EssenceCellController essenceDetailsController;

		#endregion

		public CollectionPopupController()
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			GoToPopupState(_modelData.type);
		}

		#region Popup State
		/// <summary>
		/// A type outside the three cases switches no submenu and feeds no panel, so the popup
		/// stays on whatever state the radio menu already shows.
		/// </summary>
		private void GoToPopupState(CollectionPopupType type)
		{
			EnableTabController(type);

			switch (type)
			{
				case CollectionPopupType.CardBackDetails:
					UpdateEquipCardBackState(_modelData.cardBack);
					ListenForCardBackStateEvents();
					break;

				case CollectionPopupType.RuneDetails:
					UpdateRuneDetailsState(_modelData.runeProfile);
					ListenForRuneStateEvents();
					break;
				case CollectionPopupType.EssenceDetails:
					UpdateEssenceDetailsState(_modelData.essence);
					break;
			}
		}

		private void EnableTabController(CollectionPopupType type)
		{
			GameObject subMenu;
			switch (type)
			{
				case CollectionPopupType.CardBackDetails:
					subMenu = equipCardBackController.gameObject;
					break;

				case CollectionPopupType.RuneDetails:
					subMenu = runeDetailsController.gameObject;
					break;

				case CollectionPopupType.EssenceDetails:
					subMenu = essenceDetailsController.gameObject;
					break;

				default:
					subMenu = null;
					break;
			}

			// The RadioSubmenu is read from the panel's own GameObject, not from its children.
			if (subMenu != null)
			{
				popupStates.GoToSubmenu(subMenu.GetComponent<RadioSubmenu>());
			}
		}

		#endregion

		#region Equip Cardback

		private void UpdateEquipCardBackState(ICardBacks cardBack)
		{
			equipCardBackController.CardBack = cardBack;
		}

		#region Card Back Event

		private void ListenForCardBackStateEvents()
		{
			// Removing before adding keeps the handler attached once, so a repeated Initialize
			// cannot make one equip fire the callback and Close twice.
			equipCardBackController.onCardBackEquipped -= HandleCardBackEquipped;
			equipCardBackController.onCardBackEquipped += HandleCardBackEquipped;
		}

		private void HandleCardBackEquipped(ICardBacks cardBack)
		{
			if (_modelData.equippedCardBackCallback != null)
			{
				_modelData.equippedCardBackCallback(cardBack);
			}
			Close();
		}
		#endregion

		#endregion

		#region Rune Profile

		private void UpdateRuneDetailsState(IRuneProfile runeProfile)
		{
			runeDetailsController.RuneProfile = runeProfile;
		}

		#region Rune Event

		private void ListenForRuneStateEvents()
		{
			runeDetailsController.onRuneUnequipped -= HandleRuneUnequipped;
			runeDetailsController.onRuneUnequipped += HandleRuneUnequipped;

			// Continuing the battle closes the popup directly, without invoking the unequip
			// callback.
			runeDetailsController.onContinueBattle -= Close;
			runeDetailsController.onContinueBattle += Close;
		}

		private void HandleRuneUnequipped(IRuneProfile runeProfile)
		{
			if (_modelData.unequippedRuneCallback != null)
			{
				_modelData.unequippedRuneCallback(runeProfile);
			}
			Close();
		}

		#endregion

		#endregion

		#region Essence Detail

		private void UpdateEssenceDetailsState(ISouls essence)
		{
			// Essence is always shown as not equipped, and no events are wired for this panel, so
			// nothing from it reaches the model's callbacks.
			essenceDetailsController.InitWithModel(essence, equipped: false);

		}
		#endregion
	}
}
