/*
 * Sends card back operations to the server. Each method wraps its arguments in a request object,
 * either a sell request for an array of ids or an equip request for a single id, and posts it
 * through IServerCommunicationService.SupernovaPostRequest with the caller's callbacks. T is the
 * response type passed along to that call. No state is kept beyond the communication service.
 */
using System;

using BridaFen.Pulse.Domain.CardBackModule.Repositories;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;

using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.CardBackModule.Repositories
{
    public class CardBackRepository : ICardBackRepository
    {        
		#region internal variables

		private IServerCommunicationService _serverCommunicationService;

		#endregion
		
		public CardBackRepository(
			IServerCommunicationService serverCommunicationService
			) 
		{

			// Checked once here so both request methods can use the field without a null test.
			if(serverCommunicationService == null)
			{
				throw new ArgumentNullException("serverCommunicationService = null");
			}
			_serverCommunicationService = serverCommunicationService;         

        }
		
		public void SellCardBacks<T>(long[] cardBackIds, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			var request = new CardBackSellRequest(cardBackIds);
			_serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
		}
		
		public void EquipCardBack<T>(long id, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			var request = new CardBackEquipRequest(id);
			_serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
		}
    }
}
