/*
 * Parameterless purchase request whose path is /purchase/pvpEnergy, declaring no fields of its
 * own.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class PurchaseBattleEnergyRequest : BaseRequest
	{
		public PurchaseBattleEnergyRequest()
		{
		}
		
		override public string Path { get { return "/purchase/pvpEnergy"; } }
	}
}
