using System;
using BridaFen.Pulse.Domain.LCDModule.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.CurrencyModule.Model
{
	/// <summary>
	/// The bank balance, told to listeners whenever the balance model updates.
	/// </summary>
	public class EVBERACurrency : ICurrency
	{
		private readonly IDataModelService _dataModelService;
		private Action<int> _listeners;

		public EVBERACurrency(IDataModelService dataModelService)
		{
			_dataModelService = dataModelService;
			_dataModelService.RegisterServerDataModelOnUpdateHandler<IASCBalance>(OnBalanceUpdated);
		}

		public int Amount
		{
			get
			{
				IASCBalance balance = _dataModelService.GetServerDataModel<IASCBalance>();
				return balance == null ? 0 : balance.Balance;
			}
		}

		public void RegisterCurrencyUpdatedListener(Action<int> listener)
		{
			_listeners += listener;
		}

		public void UnregisterCurrencyUpdatedListener(Action<int> listener)
		{
			_listeners -= listener;
		}

		public void Reset()
		{
			_listeners = null;
			_dataModelService.UnregisterServerDataModelOnUpdateHandler<IASCBalance>(OnBalanceUpdated);
		}

		private void OnBalanceUpdated(IServerDataModel balance)
		{
			if (_listeners != null)
			{
				_listeners(Amount);
			}
		}
	}
}
