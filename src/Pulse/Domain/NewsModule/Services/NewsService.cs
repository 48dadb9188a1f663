/*
 * Thin service over the news repository for marking news as read.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.NewsModule.Repositories;
using System;

namespace BridaFen.Pulse.Domain.NewsModule.Services
{
	public class NewsService : INewsService
	{
		private INewsRepository _newsRepository;

		public NewsService(INewsRepository newsRepository)
		{
			_newsRepository = newsRepository;
		}

		public void MarkRead<T>(IGamerNews[] news, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new()
		{
			_newsRepository.MarkRead<T>(news, onCompleteSuccess, onCompleteError);
		}

		/// <summary>
		/// The single-item form wraps the news in a one-element array, so both overloads send the
		/// same kind of request through the repository.
		/// </summary>
		public void MarkRead<T>(IGamerNews news, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new()
		{
			MarkRead<T>(new IGamerNews[1] { news }, onCompleteSuccess, onCompleteError);
		}
	}
}
