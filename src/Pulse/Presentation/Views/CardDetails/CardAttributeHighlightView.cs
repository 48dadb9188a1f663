/*
 * Shows one chosen card statistic, selected by a sort localization key. Numeric stats go through a
 * card attribute controller, while level, fusion count, skill charge and name are shown as plain
 * text. Numeric stats hide the text and activate the controller, and text stats do the reverse, so
 * only one of the two is visible. Profile stats supply awakened and current values with change and
 * essence flags, while a bare character passes its single value as both base and boosted, so no
 * boost or debuff state appears. Level, fusion and SP texts use localized prefix or suffix strings
 * that are fetched on first use and then cached.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class CardAttributeHighlightView : MonoBehaviour
    {
        [Inject] private ILocalizationService _localizationService;
        
        [SerializeField] private BaseCardAttributeController cardAttributeController;

        /// <summary>
        /// Plain text target used for the non-numeric stats.
        /// </summary>
        [SerializeField] private Text anormalAttributeValue;

        /// <summary>
        /// Cached localized strings. They are null until first use and are fetched again while the
        /// lookup returns null or empty.
        /// </summary>
        private string levelTextPrefix = null;
        private string fusionTextSufix = null;
        private string spTextSufix = null;

        /// <summary>
        /// A key that matches no case leaves the view unchanged.
        /// </summary>
        public void InitializeCharacterProfileStats(string statType, ICharacterProfileStats characterStats)
        {
            switch (statType)
            {
                case "loc_sort_hp":
                    // The awakened value becomes the base and the current value the boosted one.
                    // The fourth argument is true when the stat differs from its base, and the
                    // fifth when Essences has an entry for the stat, and these fill the
                    // controller's hasEssence and hasVessel.
                    InitCardAttibuteController(CharacterConstants.StatsType.HP, characterStats.AwakenHp, characterStats.Hp, characterStats.BaseHp != characterStats.Hp, characterStats.Essences.ContainsKey(CharacterConstants.StatsType.HP));
                    break;
                case "loc_sort_attack":
                    InitCardAttibuteController(CharacterConstants.StatsType.ATTACK, characterStats.AwakenAttack, characterStats.Attack, characterStats.BaseAttack != characterStats.Attack, characterStats.Essences.ContainsKey(CharacterConstants.StatsType.ATTACK));
                    break;
                case "loc_sort_defence":
                    InitCardAttibuteController(CharacterConstants.StatsType.DEFENSE, characterStats.AwakenDefense, characterStats.Defense, characterStats.BaseDefense != characterStats.Defense, characterStats.Essences.ContainsKey(CharacterConstants.StatsType.DEFENSE));
                    break;
                case "loc_sort_magic_attack":
                    InitCardAttibuteController(CharacterConstants.StatsType.MAGIC_ATTACK, characterStats.AwakenMagicAttack, characterStats.MagicAttack, characterStats.BaseMagicAttack != characterStats.MagicAttack, characterStats.Essences.ContainsKey(CharacterConstants.StatsType.MAGIC_ATTACK));
                    break;
                case "loc_sort_magic_defence":
                    InitCardAttibuteController(CharacterConstants.StatsType.MAGIC_DEFENSE, characterStats.AwakenMagicDefense, characterStats.MagicDefense, characterStats.BaseMagicDefense != characterStats.MagicDefense, characterStats.Essences.ContainsKey(CharacterConstants.StatsType.MAGIC_DEFENSE));
                    break;
                case "loc_sort_speed":
                    // Speed reads the Agility values.
                    InitCardAttibuteController(CharacterConstants.StatsType.SPEED, characterStats.AwakenAgility, characterStats.Agility, characterStats.BaseAgility != characterStats.Agility, characterStats.Essences.ContainsKey(CharacterConstants.StatsType.SPEED));
                    break;
                case "loc_sort_level":
                    InitAnormalAttributeValue(GetLevelText(characterStats.Level.ToString()));
                    break;
                case "loc_sort_fusion_count":
                    // Fusion is shown one higher, so a Fusion of 0 displays as "1" followed by the
                    // suffix.
                    InitAnormalAttributeValue(GetFusionText((characterStats.Fusion + 1).ToString()));
                    break;
                case "loc_sort_spell_charge":
                    InitAnormalAttributeValue(GetSPText(characterStats.SkillCounter.ToString()));
                    break;
                case "loc_sort_name":
                    InitAnormalAttributeValue(characterStats.LocalizedName);
                    break;
            }
        }

        /// <summary>
        /// Uses the same keys as the profile version, with equal base and boosted values, and with
        /// level and fusion fixed at 1.
        /// </summary>
        public void InitializeCharacter(string statType, ICharacter character)
        {
            switch (statType)
            {
                case "loc_sort_hp":
                    InitCardAttibuteController(CharacterConstants.StatsType.HP, character.Hp, character.Hp);
                    break;
                case "loc_sort_attack":
                    InitCardAttibuteController(CharacterConstants.StatsType.ATTACK, character.Attack, character.Attack);
                    break;
                case "loc_sort_defence":
                    InitCardAttibuteController(CharacterConstants.StatsType.DEFENSE, character.Defense, character.Defense);
                    break;
                case "loc_sort_magic_attack":
                    InitCardAttibuteController(CharacterConstants.StatsType.MAGIC_ATTACK, character.MagicAttack, character.MagicAttack);
                    break;
                case "loc_sort_magic_defence":
                    InitCardAttibuteController(CharacterConstants.StatsType.MAGIC_DEFENSE, character.MagicDefense, character.MagicDefense);
                    break;
                case "loc_sort_speed":
                    InitCardAttibuteController(CharacterConstants.StatsType.SPEED, character.Agility, character.Agility);
                    break;
                case "loc_sort_level":
                    InitAnormalAttributeValue(GetLevelText("1"));
                    break;
                case "loc_sort_fusion_count":
                    InitAnormalAttributeValue(GetFusionText("1"));
                    break;
                case "loc_sort_spell_charge":
                    // Uses BaseSkillCounter for the charge text.
                    InitAnormalAttributeValue(GetSPText(character.BaseSkillCounter.ToString()));
                    break;
                case "loc_sort_name":
                    InitAnormalAttributeValue(character.LocalizedName);
                    break;
            }
        }

        /// <summary>
        /// overrideValue reaches the controller as enemyCharacterStat. Neither caller here passes
        /// it, so the boosted value is what gets shown.
        /// </summary>
        private void InitCardAttibuteController(CharacterConstants.StatsType statType, int baseAttribute, int boostedAttribute, bool hasEssence = false, bool hasVessel = false, int? overrideValue = null)
        {
            anormalAttributeValue.enabled = false;
            cardAttributeController.gameObject.SetActive(true);
            cardAttributeController.Init(statType, baseAttribute, boostedAttribute, hasEssence, hasVessel, overrideValue);
        }

        private void InitAnormalAttributeValue(string value)
        {
            cardAttributeController.gameObject.SetActive(false);
            anormalAttributeValue.enabled = true;
            anormalAttributeValue.text = value;
        }

        private string GetLevelText(string levelValue)
        {
            if (string.IsNullOrEmpty(levelTextPrefix))
            {
                levelTextPrefix = _localizationService.GetStringForKey("loc_sort_visuals_prefix_level");
            }

            // The prefix comes before the value, so prefix P and value 12 give "P 12".
            return string.Format("{0} {1}", levelTextPrefix, levelValue);
        }

        private string GetFusionText(string fusionValue)
        {
            if (string.IsNullOrEmpty(fusionTextSufix))
            {
                fusionTextSufix = _localizationService.GetStringForKey("loc_sort_visuals_sufix_fusion");
            }

            // Here the value comes first and the suffix follows, so "3" and suffix S give "3 S".
            return string.Format("{0} {1}", fusionValue, fusionTextSufix);
        }

        private string GetSPText(string spValue)
        {
            if (string.IsNullOrEmpty(spTextSufix))
            {
                spTextSufix = _localizationService.GetStringForKey("loc_sort_visuals_sufix_sp");
            }

            return string.Format("{0} {1}", spValue, spTextSufix);
        }
    }
}
