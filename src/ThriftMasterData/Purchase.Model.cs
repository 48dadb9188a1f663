using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PurchaseModule.Constants;

namespace ThriftMasterData
{
	public partial class Purchase : IPurchase {
		public string LocalizedName
		{
			get { return localizationService.GetStringForKey(NameLK); }
		}

		/// <summary>
		/// Purchases are paid in the premium currency, EvberaCost of it.
		/// </summary>
		public BankConstants.ProductType CostType
		{
			get { return BankConstants.ProductType.EVBERA; }
		}

		public IItemPrice ItemPrice
		{
			get { return new ItemPrice(CostType, 0, EvberaCost); }
		}

		/// <summary>
		/// The row id names what is bought (continue, energy, slots...).
		/// </summary>
		public PurchaseConstants.PurchaseTypes PurchaseType
		{
			get { return (PurchaseConstants.PurchaseTypes)Id; }
		}
	}
}
