/*
 * Empty response type for saving decks that adds nothing to BaseResponse.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class SaveDecksResponse : BaseResponse
	{
	}
}
