/*
 * Maps each purchase kind to what a purchase prompt shows: localization keys for the title,
 * description title, description and button, an icon resource path, and a flag for whether a
 * quantity is shown. The extension methods below only index these dictionaries by enum value.
 * Every enum member therefore needs an entry in each of the six dictionaries, and all seven
 * members have one today. A member added to the enum without entries makes every lookup for it
 * throw KeyNotFoundException.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.PurchaseModule.Constants
{
    public class PurchaseConstants
    {
        /// <summary>
        /// The values are 1 to 3 for the three single purchases and 100 to 103 for the slot
        /// purchases. PurchaseService casts a value to int only when it matches none of these
        /// names.
        /// </summary>
        public enum PurchaseTypes
        {
            CONTINUE = 1,
            BATTLE_ENERGY = 2,
            STAMINA = 3,
            CHAR_SLOTS = 100,
            SOUL_SLOTS = 101,
            GEAR_SLOTS = 102,
            CARDBACK_SLOTS = 103,
        }

        /// <summary>
        /// Only the three single purchases have a title key. The four slot kinds map to
        /// string.Empty.
        /// </summary>
        public static Dictionary<PurchaseTypes, string> purchaseTitleKeys = new Dictionary<PurchaseTypes, string>()
        {
            { PurchaseTypes.CONTINUE, "loc_battle_result_defeated" },
            { PurchaseTypes.BATTLE_ENERGY, "loc_battle_result_battle_energy" },
            { PurchaseTypes.STAMINA, "loc_battle_result_stamina" },
            { PurchaseTypes.CHAR_SLOTS, string.Empty },
            { PurchaseTypes.SOUL_SLOTS, string.Empty },
            { PurchaseTypes.GEAR_SLOTS, string.Empty },
            { PurchaseTypes.CARDBACK_SLOTS, string.Empty }
        };

        public static Dictionary<PurchaseTypes, string> purchaseDescriptionTitleKeys = new Dictionary<PurchaseTypes, string>()
        {
            { PurchaseTypes.CONTINUE, "loc_battle_result_continue_title" },
            { PurchaseTypes.BATTLE_ENERGY, "loc_battle_result_battle_energy_title" },
            { PurchaseTypes.STAMINA, "loc_battle_result_stamina_title" },
            { PurchaseTypes.CHAR_SLOTS, "loc_card_slot_title" },
            { PurchaseTypes.SOUL_SLOTS, "loc_soul_slot_title" },
            { PurchaseTypes.GEAR_SLOTS, "loc_rune_slot_title" },
            { PurchaseTypes.CARDBACK_SLOTS, "loc_cardback_slot_title" }
        };

        public static Dictionary<PurchaseTypes, string> purchaseDescriptionKeys = new Dictionary<PurchaseTypes, string>()
        {
            { PurchaseTypes.CONTINUE, "loc_battle_result_continue_desc" },
            { PurchaseTypes.BATTLE_ENERGY, "loc_battle_result_battle_energy_description" },
            { PurchaseTypes.STAMINA, "loc_battle_result_stamina_description" },
            { PurchaseTypes.CHAR_SLOTS, "loc_card_slot_description" },
            { PurchaseTypes.SOUL_SLOTS, "loc_soul_slot_description" },
            { PurchaseTypes.GEAR_SLOTS, "loc_rune_slot_description" },
            { PurchaseTypes.CARDBACK_SLOTS, "loc_cardback_slot_description" }
        };

        /// <summary>
        /// CONTINUE is the only kind with its own button label. The other six share one key.
        /// </summary>
        public static Dictionary<PurchaseTypes, string> purchaseButtonLabelKeys = new Dictionary<PurchaseTypes, string>()
        {
            { PurchaseTypes.CONTINUE, "loc_battle_result_continue_btn" },
            { PurchaseTypes.BATTLE_ENERGY, "loc_ui_purchase_refill" },
            { PurchaseTypes.STAMINA, "loc_ui_purchase_refill" },
            { PurchaseTypes.CHAR_SLOTS, "loc_ui_purchase_refill" },
            { PurchaseTypes.SOUL_SLOTS, "loc_ui_purchase_refill" },
            { PurchaseTypes.GEAR_SLOTS, "loc_ui_purchase_refill" },
            { PurchaseTypes.CARDBACK_SLOTS, "loc_ui_purchase_refill" }
        };

        /// <summary>
        /// Paths are relative to a "Rewards/" folder. CHAR_SLOTS and CARDBACK_SLOTS use the same
        /// icon, and CONTINUE maps to string.Empty.
        /// </summary>
        public static Dictionary<PurchaseTypes, string> purchaseIconNames = new Dictionary<PurchaseTypes, string>()
        {
            { PurchaseTypes.CONTINUE, string.Empty },
            { PurchaseTypes.BATTLE_ENERGY, "Rewards/ENERGY_Battle_Large" },
            { PurchaseTypes.STAMINA, "Rewards/ENERGY_Stamina_Large" },
            { PurchaseTypes.CHAR_SLOTS, "Rewards/card_add_slot" },
            { PurchaseTypes.SOUL_SLOTS, "Rewards/essence_add_slot" },
            { PurchaseTypes.GEAR_SLOTS, "Rewards/rune_add_slot" },
            { PurchaseTypes.CARDBACK_SLOTS, "Rewards/card_add_slot" }
        };

        /// <summary>
        /// True for exactly the four slot kinds and false for the three single purchases.
        /// </summary>
        public static Dictionary<PurchaseTypes, bool> purchaseQuantityFlags = new Dictionary<PurchaseTypes, bool>()
        {
            { PurchaseTypes.CONTINUE, false },
            { PurchaseTypes.BATTLE_ENERGY, false },
            { PurchaseTypes.STAMINA, false },
            { PurchaseTypes.CHAR_SLOTS, true },
            { PurchaseTypes.SOUL_SLOTS, true },
            { PurchaseTypes.GEAR_SLOTS, true },
            { PurchaseTypes.CARDBACK_SLOTS, true }
        };
    }

    /// <summary>
    /// Each method reads a dictionary with the indexer, not TryGetValue. A value cast from an int
    /// that has no entry, such as (PurchaseTypes)7, throws instead of returning null. For example,
    /// PurchaseTypes.GEAR_SLOTS.GetIconName() returns "Rewards/rune_add_slot".
    /// </summary>
    public static class PurchaseConstantsExtensions
    {
        public static string GetTitleLocalizationKey(this PurchaseConstants.PurchaseTypes type)
        {
            return PurchaseConstants.purchaseTitleKeys[type];
        }

        public static string GetDescriptionTitleLocalizationKey(this PurchaseConstants.PurchaseTypes type)
        {
            return PurchaseConstants.purchaseDescriptionTitleKeys[type];
        }

        public static string GetButtonLabelLocalizationKey(this PurchaseConstants.PurchaseTypes type)
        {
            return PurchaseConstants.purchaseButtonLabelKeys[type];
        }

        public static string GetDescriptionLocalizationKey(this PurchaseConstants.PurchaseTypes type)
        {
            return PurchaseConstants.purchaseDescriptionKeys[type];
        }

        public static bool UseQuantity(this PurchaseConstants.PurchaseTypes type)
        {
            return PurchaseConstants.purchaseQuantityFlags[type];
        }

        public static string GetIconName(this PurchaseConstants.PurchaseTypes type)
        {
            return PurchaseConstants.purchaseIconNames[type];
        }
    }
}
