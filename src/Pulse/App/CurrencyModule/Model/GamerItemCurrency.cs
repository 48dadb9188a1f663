using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.App.CurrencyModule.Model
{
	/// <summary>
	/// The quantity the current gamer holds of one item, told to listeners whenever the gamer model updates.
	/// </summary>
	public class GamerItemCurrency : ICurrency
	{
		private readonly IDataModelService _dataModelService;
		private readonly IGamerService _gamerService;
		private readonly long _itemId;
		private Action<int> _listeners;

		public GamerItemCurrency(IDataModelService dataModelService, IGamerService gamerService, long itemId)
		{
			_dataModelService = dataModelService;
			_gamerService = gamerService;
			_itemId = itemId;
			_dataModelService.RegisterServerDataModelOnUpdateHandler<IGamer>(OnGamerUpdated);
		}

		public int Amount
		{
			get
			{
				IGamer gamer = _gamerService.GetCurrentGamer();
				return gamer == null ? 0 : gamer.GetItemQuantity(_itemId);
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
			_dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(OnGamerUpdated);
		}

		private void OnGamerUpdated(IServerDataModel gamer)
		{
			if (_listeners != null)
			{
				_listeners(Amount);
			}
		}
	}
}
