/*
 * Acts as the domain entry point for selling card backs by id and equipping one card back. Each
 * call and its callbacks go unchanged to ICardBackRepository; in CardBackRepository that becomes a
 * posted server request.
 */
using System;
									 
using BridaFen.Pulse.Domain.CardBackModule.Services;
using BridaFen.Pulse.Domain.CardBackModule.Repositories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.CardBackModule.Services 
{
    public class CardBackService : ICardBackService 
	{
		private ICardBackRepository _cardBackRepository;
        public CardBackService(ICardBackRepository cardBackRepository) 
		{
			if(cardBackRepository == null) 
			{
				throw new ArgumentNullException("cardBackRepository == null");
			}
			_cardBackRepository = cardBackRepository;
        }
		
		/// <summary>
		/// An empty id array is passed on as is, since nothing here checks its contents.
		/// </summary>
		public void SellCardBacks<T>(long[] cardBackIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			_cardBackRepository.SellCardBacks(cardBackIds, onSuccessCallback, onErrorCallback);
		}
		
		public void EquipCardBack<T>(long id, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			_cardBackRepository.EquipCardBack(id, onSuccessCallback, onErrorCallback);
		}
    }
}
