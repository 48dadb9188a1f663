/*
 * Shows one card back's name, description and image through three child controllers and lets the
 * player equip it. Assigning CardBack passes the value to each child that is set. It also disables
 * the equip button when that card back is already the primary one. EquipCardBack asks the card
 * back service to equip it by id. On success it raises onCardBackEquipped with the card back, and
 * on failure it hands the error to the error controller.
 */
using System;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Domain.CardBackModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.CardBack {
	public class CardBackDetailsController : MonoBehaviour {
		[Inject]
		private ICardBackService _cardBackSevice;

		[Inject]
		private IErrorController _errorController;

		[SerializeField]
		private CardBackNameController nameController = default;

		[SerializeField]
		private CardBackDescriptionController descriptionController = default;

		[SerializeField]
		private CardBackImageController imageController = default;

		[SerializeField]
		private Button equipButton = default;

		public Action<ICardBacks> onCardBackEquipped = delegate {  };

		private ICardBacks cardBack;

		public ICardBacks CardBack {
			get => cardBack;

			set {
				// A null assignment is ignored, so the previous card back and its views stay as
				// they were.
				if(value == null) {
					return;
				}

				cardBack = value;

				if(nameController != null) {
					nameController.CardBack = cardBack;
				}

				if(descriptionController != null) {
					descriptionController.CardBack = cardBack;
				}

				if(imageController != null) {
					imageController.CardBack = cardBack;
				}

				if(equipButton != null) {
					equipButton.interactable = !IsActiveCardBack;
				}
			}
		}

		public bool IsActiveCardBack => cardBack.IsPrimary;

		public void EquipCardBack() {
			_cardBackSevice.EquipCardBack<CardBackEquipResponse>(CardBack.Id, OnCardBackSuccefullyEquipped, OnErrorEquippingCardBack);
		}

		private void OnCardBackSuccefullyEquipped(ICardBackEquipResponse response) {
			onCardBackEquipped?.Invoke(CardBack);
		}

		private void OnErrorEquippingCardBack(IErrors error) {
			_errorController.ProcessError(error);
		}
	}
}
