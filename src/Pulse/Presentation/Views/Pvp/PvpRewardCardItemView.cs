/*
 * Shows a PvP prize as a card item without the character profile. It reads the character id and
 * quantity from the prize's IReward data and passes the displayed card to the prize's selection
 * callback.
 */
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BankModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.Pvp
{
	public class PvpRewardCardItemView : CardItemView
	{
		private PvpPrizesItemData itemData;

		protected override bool ShowCharacterProfile {
			get { return false; }
		}

		public void SetData(PvpPrizesItemData itemData)
		{
			Initialize ();
			this.itemData = itemData;

			ConfigureCharacter ();
		}

		protected override long GetCharacterId()
		{
			IReward reward = (IReward)itemData.Data;

			if (reward.ProductTypeEnum != BankConstants.ProductType.CHARACTER) {
				// Rewards that are not characters report -1 as their character id.
				return -1;
			}

			return reward.ProductId;
		}

		protected override int GetQuantity()
		{
			IReward reward = (IReward)itemData.Data;
			return reward.Quantity;
		}

		public void SelectCard()
		{
			if (itemData.OnCardSelected != null) {
				// Does nothing when the prize has no selection callback; currentCard comes from
				// the base CardItemView.
				itemData.OnCardSelected (currentCard);
			}
		}
	}
}
