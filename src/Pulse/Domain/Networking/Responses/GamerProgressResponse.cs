/*
 * A Supernova response type that adds no fields or behavior.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
	public class GamerProgressResponse : SupernovaResponse
	{
		public GamerProgressResponse ()
		{
		}
	}
}
