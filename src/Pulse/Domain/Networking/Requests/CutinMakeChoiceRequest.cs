/*
 * Sends an int id and a chosen option number to /cutin/makeChoice, under the keys id and choice.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class CutinMakeChoiceRequest : BaseRequest
	{
		public CutinMakeChoiceRequest(int id, int choice)
		{
			Id = id;
			Choice = choice;
		}
		
		override public string Path { get { return "/cutin/makeChoice"; } }
		
		[JsonProperty("id")]
		public int Id { get; private set; }
		
		[JsonProperty("choice")]
		public int Choice { get; private set; }
	}
}
