/*
 * Shows a card reward in a prize list. SetData initializes the base CardItemView, reads the item's
 * Data as an IReward, configures the card and writes the quantity as "X" plus the count, for
 * example "X3". The overrides give the base the character id and quantity and hide the profile and
 * the new label. SelectCard passes the current card to the item's OnCardSelected callback.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Prize
{
	public class PrizeCardRewardItemView : CardItemView
	{
		[SerializeField]
		private Text quantity;

		private PrizeItemData itemData;

		private IReward reward;

		protected override bool ShowCharacterProfile => false;

		public void SetData(PrizeItemData itemData)
		{
			Initialize();
			// Data must be an IReward; any other type makes this cast throw InvalidCastException.
			reward = (IReward)itemData.Data;
			this.itemData = itemData;
			ConfigureCharacter();
			SetQuantity();
		}

		private void SetQuantity()
		{
			quantity.text = "X" + reward.Quantity;
		}

		protected override long GetCharacterId()
		{
			// Rewards that are not characters report id −1.
			if (reward.ProductTypeEnum != BankConstants.ProductType.CHARACTER)
			{
				return -1L;
			}
			return reward.ProductId;
		}

		protected override int GetQuantity()
		{
			return reward.Quantity;
		}

		protected override bool IsNewLabelVisible()
		{
			return false;
		}

		public void SelectCard()
		{
			if (itemData.OnCardSelected != null)
			{
				itemData.OnCardSelected(currentCard);
			}
		}
	}
}
