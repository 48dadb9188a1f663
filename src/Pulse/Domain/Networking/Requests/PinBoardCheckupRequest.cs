/*
 * Request for the pin board checkup endpoint; it carries no fields of its own.
 */
namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PinBoardCheckupRequest : BaseRequest
	{
		public PinBoardCheckupRequest()
		{
		}

		public override string Path
		{
			get { return "/pinBoard/checkup"; }
		}
	}
}
