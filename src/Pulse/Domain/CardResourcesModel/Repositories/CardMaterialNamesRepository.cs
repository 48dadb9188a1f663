/*
 * Builds relative resource paths for card materials by joining folder prefixes with a material
 * name chosen from a card's affinity, class or skill strategy. Each of the three methods starts
 * from its own first folder, appends "Materials/", then switches on the enum to append one
 * constant name, so a result looks like "Card/Materials/MaterialAffinityFire". The class keeps no
 * state beyond its constants, so calls need no particular order and one instance can serve every
 * caller. CardMaterialNamesService forwards its calls to these methods and returns their results
 * unchanged.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.CardResourcesModel.Repositories
{
    public class CardMaterialNamesRepository : ICardMaterialNamesRepository
    {
        /// <summary>
        /// Each folder segment ends in its own slash so segments can be joined by plain
        /// concatenation; dropping a trailing slash here would run that folder name into the next
        /// segment.
        /// </summary>
        private const string MATERIALS_FOLDER = "Materials/";
        private const string CARD_FOLDER = "Card/";
        private const string SKILLS_FOLDER = "Skills/";
        /// <summary>
        /// The returned path is just these strings concatenated, so each constant has to match its
        /// asset's name exactly, and renaming an asset means updating its constant here.
        /// </summary>
        private const string MATERIAL_NEUTRAL_NAME = "MaterialAffinityNeutral";
        private const string MATERIAL_FIRE_NAME = "MaterialAffinityFire";
        private const string MATERIAL_EARTH_NAME = "MaterialAffinityEarth";
        private const string MATERIAL_WATER_NAME = "MaterialAffinityWater";
        private const string MATERIAL_WARRIOR_NAME = "MaterialWarrior";
        private const string MATERIAL_MAGE_NAME = "MaterialMage";
        private const string MATERIAL_THIEF_NAME = "MaterialThief";
        private const string MATERIAL_BEAST_NAME = "MaterialBeast";
        private const string MATERIAL_CLERIC_NAME = "MaterialCleric";
        private const string MATERIAL_HEAVY_NAME = "MaterialHeavy";
        private const string MATERIAL_ELEMENTAL_NAME = "MaterialElemental";
        private const string MATERIAL_SHAPESHIFTER_NAME = "MaterialShapeShifter";
        private const string MATERIAL_UNDEAD_NAME = "MaterialUndead";
        private const string MATERIAL_ANCIENT_NAME = "MaterialAncient";
        private const string MATERIAL_DEMON_NAME = "MaterialDemon";
        private const string MATERIAL_GOD_NAME = "MaterialGod";
        /// <summary>
        /// Skill material names are appended to "Skills/Materials/" rather than "Card/Materials/",
        /// so they are looked up in a separate folder tree from affinity materials.
        /// </summary>
        private const string MATERIAL_SKILL_NONE_NAME = "MaterialSkillNone";
        private const string MATERIAL_SKILL_BUFF_NAME = "MaterialSkillBuff";
        private const string MATERIAL_SKILL_DEBUFF_NAME = "MaterialSkillDebuff";
        private const string MATERIAL_SKILL_AOE_NAME = "MaterialSkillAOE";
        private const string MATERIAL_SKILL_HEAL_NAME = "MaterialSkillHeal";
        private const string MATERIAL_SKILL_PROTECT_NAME = "MaterialSkillProtect";
        private const string MATERIAL_SKILL_BRUTE_NAME = "MaterialSkillBrute";
        private const string MATERIAL_SKILL_SUMMON_NAME = "MaterialSkillSummon";
        private const string MATERIAL_SKILL_REPLACE_NAME = "MaterialSkillReplace";
        private const string MATERIAL_SKILL_LURE_NAME = "MaterialSkillLure";
        private const string MATERIAL_SKILL_FOCUS_NAME = "MaterialSkillFocus";
        private const string MATERIAL_SKILL_AFFINITY_NAME = "MaterialSkillAffinity";
        private const string MATERIAL_SKILL_MOMENTUM_NAME = "MaterialSkillMomentum";
        private const string MATERIAL_SKILL_INITIATIVE_NAME = "MaterialSkillInitiative";
        private const string MATERIAL_SKILL_SHIFT_NAME = "MaterialSkillShift";
        private const string MATERIAL_SKILL_CONCEAL_NAME = "MaterialSkillConceal";
        private const string MATERIAL_SKILL_BACKFIRE_NAME = "MaterialSkillBackfire";
        private const string MATERIAL_SKILL_DISRUPT_NAME = "MaterialSkillDisrupt";

        /// <summary>
        /// Fire, Earth and Water each get their own material; every other affinity value falls to
        /// the default branch and yields "Card/Materials/MaterialAffinityNeutral".
        /// </summary>
        public string GetCardAffinityMaterialName(CharacterConstants.Affinity affinity)
        {
            // The prefix is built before the switch and each branch only appends, so every result
            // shares the "Card/Materials/" start.
            string cardMaterialName = CARD_FOLDER + MATERIALS_FOLDER;
            switch (affinity)
            {
                case CharacterConstants.Affinity.Fire:
                    cardMaterialName += MATERIAL_FIRE_NAME;
                    break;
                case CharacterConstants.Affinity.Earth:
                    cardMaterialName += MATERIAL_EARTH_NAME;
                    break;
                case CharacterConstants.Affinity.Water:
                    cardMaterialName += MATERIAL_WATER_NAME;
                    break;
                default:
                    cardMaterialName += MATERIAL_NEUTRAL_NAME;
                    break;
            }
            return cardMaterialName;
        }

        /// <summary>
        /// Unlike the other two methods, the first folder comes from the caller, and the method
        /// inserts the "/" after it itself. A folder F and Beast give "F/Materials/MaterialBeast".
        /// A folder passed with its own trailing slash gives "F//Materials/...", and a null folder
        /// concatenates as an empty string, giving "/Materials/...".
        /// </summary>
        public string GetCardClassRarityMaterialName(CharacterConstants.CardClass cardClass, string cardRarityFolder)
        {
            string cardMaterialName = cardRarityFolder + "/" + MATERIALS_FOLDER;
            switch (cardClass)
            {
                case CharacterConstants.CardClass.Ancient:
                    cardMaterialName += MATERIAL_ANCIENT_NAME;
                    break;
                case CharacterConstants.CardClass.Beast:
                    cardMaterialName += MATERIAL_BEAST_NAME;
                    break;
                case CharacterConstants.CardClass.Cleric:
                    cardMaterialName += MATERIAL_CLERIC_NAME;
                    break;
                case CharacterConstants.CardClass.Demon:
                    cardMaterialName += MATERIAL_DEMON_NAME;
                    break;
                case CharacterConstants.CardClass.Elemental:
                    cardMaterialName += MATERIAL_ELEMENTAL_NAME;
                    break;
                case CharacterConstants.CardClass.God:
                    cardMaterialName += MATERIAL_GOD_NAME;
                    break;
                case CharacterConstants.CardClass.Heavy:
                    cardMaterialName += MATERIAL_HEAVY_NAME;
                    break;
                case CharacterConstants.CardClass.Mage:
                    cardMaterialName += MATERIAL_MAGE_NAME;
                    break;
                case CharacterConstants.CardClass.Shapeshifter:
                    cardMaterialName += MATERIAL_SHAPESHIFTER_NAME;
                    break;
                case CharacterConstants.CardClass.Thief:
                    cardMaterialName += MATERIAL_THIEF_NAME;
                    break;
                case CharacterConstants.CardClass.Undead:
                    cardMaterialName += MATERIAL_UNDEAD_NAME;
                    break;
                // Warrior has no case of its own; it and any class not listed above land here and
                // get MaterialWarrior.
                default:
                    cardMaterialName += MATERIAL_WARRIOR_NAME;
                    break;
            }
            return cardMaterialName;
        }

        /// <summary>
        /// Every listed strategy maps to its own material; for example, Heal gives
        /// "Skills/Materials/MaterialSkillHeal". The switch has no default branch, so a value
        /// outside the listed cases returns only the prefix "Skills/Materials/" with no material
        /// name appended.
        /// </summary>
        public string GetCardSkillStrategyMaterialName(CharacterConstants.SkillStrategy skillStrategy)
        {
            string cardSkillMaterialName = SKILLS_FOLDER + MATERIALS_FOLDER;
            switch (skillStrategy)
            {
                // None still maps to a real material, MaterialSkillNone, so a card without a skill
                // strategy still gets a complete path.
                case CharacterConstants.SkillStrategy.None:
                    cardSkillMaterialName += MATERIAL_SKILL_NONE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Affinity:
                    cardSkillMaterialName += MATERIAL_SKILL_AFFINITY_NAME;
                    break;
                case CharacterConstants.SkillStrategy.AOE:
                    cardSkillMaterialName += MATERIAL_SKILL_AOE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Backfire:
                    cardSkillMaterialName += MATERIAL_SKILL_BACKFIRE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Brute:
                    cardSkillMaterialName += MATERIAL_SKILL_BRUTE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Buff:
                    cardSkillMaterialName += MATERIAL_SKILL_BUFF_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Momentum:
                    cardSkillMaterialName += MATERIAL_SKILL_MOMENTUM_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Conceal:
                    cardSkillMaterialName += MATERIAL_SKILL_CONCEAL_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Debuff:
                    cardSkillMaterialName += MATERIAL_SKILL_DEBUFF_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Focus:
                    cardSkillMaterialName += MATERIAL_SKILL_FOCUS_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Heal:
                    cardSkillMaterialName += MATERIAL_SKILL_HEAL_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Initiative:
                    cardSkillMaterialName += MATERIAL_SKILL_INITIATIVE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Lure:
                    cardSkillMaterialName += MATERIAL_SKILL_LURE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Protect:
                    cardSkillMaterialName += MATERIAL_SKILL_PROTECT_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Shift:
                    cardSkillMaterialName += MATERIAL_SKILL_SHIFT_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Replace:
                    cardSkillMaterialName += MATERIAL_SKILL_REPLACE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Summon:
                    cardSkillMaterialName += MATERIAL_SKILL_SUMMON_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Disrupt:
                    cardSkillMaterialName += MATERIAL_SKILL_DISRUPT_NAME;
                    break;
            }

            return cardSkillMaterialName;
        }
    }
}
