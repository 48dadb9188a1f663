/*
 * Adds a constructor that builds a reward from a bank bundle, typed access to ProductType, and a
 * localized description looked up from DescLK.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class Reward : IReward {
		/// <summary>
		/// A premium-currency reward row for a bank bundle: the bundle's value of the currency.
		/// </summary>
		public Reward(long rewardId, LCD.Bank.VCBundle bundle, ILocalizationService localizationService) : this()
		{
			this.RewardId = rewardId;
			// Fixes the product type, ID and description key, so the bundle supplies only the
			// quantity. Repeat stays false.
			this.ProductType = (int)BankConstants.ProductType.EVBERA;
			this.ProductId = BridaFen.Pulse.Domain.GamerModule.Constants.GamerConstants.ItemIds.EVBERA_ID;
			this.DescLK = BridaFen.Pulse.Domain.GamerModule.Constants.GamerConstants.ItemIds.GetEVBERALocalizationKey(this.ProductId);
			this.Quantity = bundle.value;
			// Stores the service that LocalizedDescription uses to look up DescLK.
			SetLocalizationService(localizationService);
		}

		/// <summary>
		/// Casts the stored integer with no range check.
		/// </summary>
		public BankConstants.ProductType ProductTypeEnum
		{
			get { return (BankConstants.ProductType)ProductType; }
		}

		public string LocalizedDescription
		{
			// Depends on a localization service having been set, as the bundle constructor does.
			get { return localizationService.GetStringForKey(DescLK); }
		}
	}
}
