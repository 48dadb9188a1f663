/*
 * Computes an amount on demand from a supplied function. Each time the data model service reports
 * an update of model type T, it tells its listeners the new amount. Listening to the service
 * starts in the constructor and lasts until Reset.
 */
using System;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.CurrencyModule.Model
{
	/// <summary>
	/// An amount read from the server data model T, told to listeners whenever that model updates.
	/// </summary>
	public class ServerModelCurrency<T> : ICurrency where T : class, IServerDataModel
	{
		private readonly IDataModelService _dataModelService;
		private readonly Func<int> _amount;
		private Action<int> _listeners;

		public ServerModelCurrency(IDataModelService dataModelService, Func<int> amount)
		{
			_dataModelService = dataModelService;
			_amount = amount;
			_dataModelService.RegisterServerDataModelOnUpdateHandler<T>(OnModelUpdated);
		}

		public int Amount
		{
			get { return _amount(); }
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
			_dataModelService.UnregisterServerDataModelOnUpdateHandler<T>(OnModelUpdated);
		}

		private void OnModelUpdated(IServerDataModel model)
		{
			if (_listeners != null)
			{
				// The updated model passed in is ignored; the amount is read again through the
				// function.
				_listeners(Amount);
			}
		}
	}
}
