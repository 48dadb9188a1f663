/*
 * Builds the mark-read request from news items. Each item's NewsModel.Id is cast to int in input
 * order, and the NewsMarkReadRequest is converted to the caller's requested type with TryCast.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.NewsModule.Factories
{
	public class NewsRequestFactory: INewsRequestFactory
	{
		public NewsRequestFactory(){}

		public T CreateMarkReadRequest<T>(IGamerNews[] news) where T : BaseRequest
		{
			int[] newsIds = new int[news.Length];
			for( int i = 0; i < newsIds.Length; ++i )
			{
				newsIds[i] = (int)news[i].NewsModel.Id;
			}

			NewsMarkReadRequest request = new NewsMarkReadRequest( newsIds );
			return request.TryCast<T>();
		}
	}
}
