using BridaFen.Pulse.App.Controllers.Currency;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.LCDModule.Models;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
	public class GamerCurrencyController : BaseGamerController
	{
		// Association of controllers.
		[SerializeField]
		WalletBalanceController walletBalanceController;
		[SerializeField]
		GoldController goldController;

		[PostInject]
		protected override void Initialize()
		{
			// The guard keeps repeated injection from registering the balance handler more than
			// once.
			if (!initialized)
			{
				base.Initialize();

				// Subscribe to the balance update.
				_dataModelService.RegisterServerDataModelOnUpdateHandler<IASCBalance>(HandleEVBERABalanceUpdated);
			}
		}

		protected override void OnDestroy()
		{
			// Runs base teardown first, then removes the balance handler registered in Initialize.
			base.OnDestroy();

			// Unsubscribe to the balance update.
			_dataModelService.UnregisterServerDataModelOnUpdateHandler<IASCBalance>(HandleEVBERABalanceUpdated);
		}

		/// <summary>
		/// Handles the event when the gamer stats are updated.
		/// </summary>
		/// <param name="gamerObject">Gamer object</param>
		protected override void HandleGamerUpdated(object gamerObject)
		{
			// This direct cast throws for an object of another type, so the null check only covers
			// a null argument.
			var gamer = (IGamer)gamerObject;
			if (gamer == null)
				return;

			if (goldController != null)
			{
				// Updates the Gold amount in the view.
				goldController.GoldAmount = gamer.Gold;
			}

			// The wallet refreshes only while its object is active in the hierarchy.
			if (walletBalanceController != null && walletBalanceController.gameObject.activeInHierarchy)
			{
				// Retrieve the EVBERA amount once Gamer is updated.
				walletBalanceController.Refresh();
			}
		}

		/// <summary>
		/// Handles the event when the EVBERA Balance stats are updated.
		/// </summary>
		/// <param name="updatedModel">Updated model</param>
		protected void HandleEVBERABalanceUpdated(IServerDataModel updatedModel)
		{
			// A direct cast, which throws if the model is not an IASCBalance.
			var balance = (IASCBalance)updatedModel;
			if(walletBalanceController != null)
			{
				// Send the fetched balance to the balance component in the view.
				walletBalanceController.Refresh(balance.Balance);
			}
		}
	}
}
