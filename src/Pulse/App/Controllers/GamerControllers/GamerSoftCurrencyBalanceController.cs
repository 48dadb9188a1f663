/*
 * Shows the gamer's gold as an item price label, updating it from the gamer object handed to the
 * HandleGamerUpdated override.
 */
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
	public class GamerSoftCurrencyBalanceController : BaseGamerController
	{
		[SerializeField]
		private ItemPriceLabelController itemPriceController;

		protected override void Initialize()
		{
			base.Initialize();
		}

		public void SetBalance(int quantity)
		{
			if (itemPriceController != null)
			{
				itemPriceController.SetItemPrice(quantity, BankConstants.ProductType.ITEM, 1);
			}
		}

		protected override void HandleGamerUpdated(object gamerObject)
		{
			// The cast throws if the update object is not an IGamer.
			var gamer = (IGamer) gamerObject;
			SetBalance(gamer.Gold);
		}
	}
}
