/*
 * Turns a JSON string into a response of type T by deserializing it with Json.NET as a
 * SupernovaResponseData<T> envelope and returning the envelope's Result.
 */
using BridaFen.Supernova.Client;
using Newtonsoft.Json;

using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.BattleTestModule.Factories;

namespace BridaFen.Pulse.Domain.BattleTestModule.Factories
{
	public class BattleTestFactory : IBattleTestFactory
	{
		public BattleTestFactory() 
		{
        }
		
		public T CreateResponseFromJSON<T>(string json) where T : BaseResponse 
		{
			var deserObject = 
				JsonConvert.DeserializeObject<SupernovaResponseData<T>>(
					json
				);
			return deserObject.Result;
		}
    }
}
