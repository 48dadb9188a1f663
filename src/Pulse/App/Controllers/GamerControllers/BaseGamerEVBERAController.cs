using Zenject;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
	/// <summary>
	/// Adds EVBERA balance tracking on top of gamer updates; subclasses receive the current balance
	/// once at startup and on every update after.
	/// </summary>
	public abstract class BaseGamerEVBERAController : BaseGamerController
	{
		[Inject]
		protected IBankService _bankService;
		
		protected override void Initialize()
		{
			base.Initialize();
			
			_dataModelService.RegisterServerDataModelOnUpdateHandler<IASCBalance>(HandleEVBERABalanceUpdated);
            // Pushes the current model straight away so the view does not wait for the first
            // server update.
            HandleEVBERABalanceUpdated(_dataModelService.GetServerDataModel<IASCBalance>());
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			_dataModelService.UnregisterServerDataModelOnUpdateHandler<IASCBalance>(HandleEVBERABalanceUpdated);
		}

		protected abstract void HandleEVBERABalanceUpdated(IServerDataModel updatedModel);
	}
}
