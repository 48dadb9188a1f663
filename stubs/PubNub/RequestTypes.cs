// Stand-in for the PubNub client: the request kinds and request state its internal helpers are typed by.
namespace PubNubMessaging.Core
{
	public enum CurrentRequestType
	{
		Subscribe,
		NonSubscribe
	}

	public enum ResponseType
	{
		Subscribe,
		Publish,
		DetailedHistory,
		Unsubscribe
	}

	public class RequestState<T>
	{
	}
}
