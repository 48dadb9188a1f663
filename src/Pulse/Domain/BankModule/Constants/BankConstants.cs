/*
 * Holds the bank enums, lookup tables from product and currency types to localization keys and
 * icon paths, and the rule that maps a product to the currency it delivers. The tables are
 * partial. productTypeKeys covers only CARDBACK and MULTIPLE, productTypeIconNames covers only
 * CARDBACK, and the purchase title and description tables cover only EVBERA and GOLD. The
 * extension methods index the tables directly, so any other product type throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BankModule.Constants
{
	public class BankConstants
	{
		/// <summary>
		/// Order sets the implicit values, EVBERA = 0 up to SACRED_CORE = 6; reordering changes any
		/// stored or compared ints.
		/// </summary>
		public enum CurrencyType
		{
			EVBERA,
			GOLD,
			MOONSTONE,
			SUNSTONE,
			STARSTONE,
			DARKSTONE,
			SACRED_CORE
		}

		public enum ProductType
		{
			/// <summary>
			/// NONE is -1, so ITEM gets 0 and the following members count up from there;
			/// BankRepository compares these ints with the stored product types.
			/// </summary>
			NONE = -1,
			ITEM,
			CHARACTER,
			ESSENCE,
			RUNE,
			EVBERA,
			CARDBACK,
			MULTIPLE
		}

		/// <summary>
		/// These dictionaries are public, static and mutable, so every caller shares the same
		/// instances.
		/// </summary>
		public static Dictionary<ProductType, string> productTypeKeys = new Dictionary<ProductType, string>
		{
			{ ProductType.CARDBACK, "loc_bank_card_back" },
			{ ProductType.MULTIPLE, "loc_bank_multiple" }
		};

		public static Dictionary<ProductType, string> productTypeIconNames = new Dictionary<ProductType, string>
		{
			{ ProductType.CARDBACK, "Rewards/CARD_Back" }
		};

		public static Dictionary<CurrencyType, string> currencyPurchaseTitleKey = new Dictionary<CurrencyType, string>
		{
			{ CurrencyType.EVBERA, "loc_evbera_purchase_success_title" },
			{ CurrencyType.GOLD, "loc_gold_purchase_success_title" },
		};

		public static Dictionary<CurrencyType, string> currencyPurchaseDescKey = new Dictionary<CurrencyType, string>
		{
			{ CurrencyType.EVBERA, "loc_evbera_purchase_success_desc" },
			{ CurrencyType.GOLD, "loc_gold_purchase_success_desc" },
		};

		public const int inviteBundleId = 1000;

		/// <summary>
		/// EVBERA products always map to EVBERA; otherwise product ids 1 to 6 pick a currency, and any
		/// other id falls back to GOLD.
		/// </summary>
		public static CurrencyType GetCurrencyType(ProductType productType, long productId)
		{
			switch (productType)
			{
				case ProductType.EVBERA:
					return CurrencyType.EVBERA;
			}

			var id = productId;
			// Example: productId 3 returns SUNSTONE, while 0 or 7 skip the switch and fall through
			// to GOLD.
			if (id >= 1 && id <= 6)
			{
				switch (id)
				{
					case 5:
						return CurrencyType.DARKSTONE;
					case 1:
						return CurrencyType.GOLD;
					case 2:
						return CurrencyType.MOONSTONE;
					case 4:
						return CurrencyType.STARSTONE;
					case 3:
						return CurrencyType.SUNSTONE;
					case 6:
						return CurrencyType.SACRED_CORE;
				}
			}

			return CurrencyType.GOLD;
		}
	}

	public static class BankConstantsExtensions
	{
		public static string GetLocalizationKey(this BankConstants.ProductType productType)
		{
			return BankConstants.productTypeKeys[productType];
		}

		public static string GetIconName(this BankConstants.ProductType productType)
		{
			return BankConstants.productTypeIconNames[productType];
		}
	}
}
