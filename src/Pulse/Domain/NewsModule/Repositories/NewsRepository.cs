/*
 * Sends mark-read requests for news: the factory builds a NewsMarkReadRequest and the server
 * communication service POSTs it.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.NewsModule.Factories;
using System;

namespace BridaFen.Pulse.Domain.NewsModule.Repositories
{
	public class NewsRepository : INewsRepository
	{
		private IServerCommunicationService _serverCommunicationService;
		private INewsRequestFactory _newsRequestFactory;

		public NewsRepository(IServerCommunicationService serverCommunicationService, INewsRequestFactory newsRequestFactory)
		{
			_serverCommunicationService = serverCommunicationService;
			_newsRequestFactory = newsRequestFactory;
		}

		/// <summary>
		/// Both callbacks are optional and are passed on as given, so a null callback reaches the
		/// server communication service unchanged. The response type T is chosen by the caller.
		/// </summary>
		public void MarkRead<T>(IGamerNews[] news, Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
		{		
			var request = _newsRequestFactory.CreateMarkReadRequest<Networking.Requests.NewsMarkReadRequest>( news );
			_serverCommunicationService.SupernovaPostRequest( request, onSuccessCallback, onErrorCallback );
		}
	}
}
