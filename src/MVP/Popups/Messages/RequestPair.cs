using BridaFen.MVP.Popups.Base;

namespace BridaFen.MVP.Popups.Messages
{
	/// <summary>
	/// One popup request together with the response that tracks it.
	/// </summary>
	public class RequestPair
	{
		public IPopupRequestModel Request;
		public PopupResponseModel Response;

		public IPopupController Controller
		{
			get
			{
				if (Response == null)
					return null;

				return Response.Controller;
			}
		}
	}
}
