/*
 * Defines research effect types and maps them to localization keys and icon resource paths, which
 * the extension methods look up by effect type.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.ResearchModule.Constants
{
    public class ResearchConstants
    {
        public enum EffectType
        {
            NONE                = 0,
			REWARD				= 1,
			ENERGY				= 2,
			PVP_ENERGY			= 3,
			INVENTORY_CHAR		= 4,
			INVENTORY_GEAR		= 5,
			INVENTORY_SOUL		= 6,
        }

		/// <summary>
		/// NONE and REWARD have no entry here or in the icon map, so GetLocalizationKey and
		/// GetIconName throw KeyNotFoundException for them.
		/// </summary>
		public static Dictionary<EffectType, string> effectTypeNameKeys = new Dictionary<EffectType, string>
		{
			{ EffectType.ENERGY, "loc_mastery_effect_energy"},
			{ EffectType.PVP_ENERGY, "loc_mastery_effect_pvp_energy"},
			{ EffectType.INVENTORY_CHAR, "loc_mastery_effect_inv_char"},
			{ EffectType.INVENTORY_GEAR, "loc_mastery_effect_inv_gear"},
			{ EffectType.INVENTORY_SOUL, "loc_mastery_effect_inv_soul"},
		};

		public static Dictionary<EffectType, string> effectTypeNameIconNames = new Dictionary<EffectType, string>
		{
			{ EffectType.ENERGY, "Rewards/ENERGY_Stamina_Large"},
			{ EffectType.PVP_ENERGY, "Rewards/ENERGY_Battle_Large"},
			{ EffectType.INVENTORY_CHAR, "Rewards/card_add_slot"},
			{ EffectType.INVENTORY_GEAR, "Rewards/rune_add_slot"},
			{ EffectType.INVENTORY_SOUL, "Rewards/essence_add_slot"},
		};
    }

	/// <summary>
	/// Both methods use the dictionary indexer, so any effect type missing from the maps throws
	/// instead of returning null.
	/// </summary>
	public static class RewardConstantsExtensions
	{
		public static string GetLocalizationKey(this ResearchConstants.EffectType rewardType)
		{
			return ResearchConstants.effectTypeNameKeys[rewardType];
		}

		public static string GetIconName(this ResearchConstants.EffectType rewardType)
		{
			return ResearchConstants.effectTypeNameIconNames[rewardType];
		}
	}
}
