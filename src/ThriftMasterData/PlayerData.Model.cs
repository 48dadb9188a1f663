/*
 * Exposes ProductType as BankConstants.ProductType; the enum cast accepts any int, whether or not
 * it names a defined member.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class PlayerData : IPlayerData {
		public BankConstants.ProductType ProductTypeEnum
		{
			get { return (BankConstants.ProductType)ProductType; }
		}
	}
}
