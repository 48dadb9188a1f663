/*
 * Maps card attributes to sprite names for a card's rarity frames, class and skill icons, affinity
 * icons and glows, buff icons and evolution markers. Unlike the material names, these are bare
 * sprite names with no folder path. Most methods switch on an enum and return one constant, with a
 * fallback for the values they do not list. The four rarity frame getters take no input and return
 * a fixed name. The class keeps no state beyond constants, so its methods can be called in any
 * order, and CardSpriteNamesService forwards every call to it unchanged.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.Domain.CardResourcesModel.Repositories
{
    public class CardSpriteNamesRepository : ICardSpriteNamesRepository
    {
        /// <summary>
        /// GetEvolutionStateSpriteName switches on CharacterConstants.EvolutionState, not on this
        /// nested type, even though both list empty, potential and completed states.
        /// </summary>
        public enum EvolutionState
        {
            Empty,
            Potential,
            Completed
        }

        private const string TOP_FRAME_NAME = "CardRarity_Top_0";
        private const string BOTTOM_FRAME_NAME = "CardRarity_Bottom_0";
        /// <summary>
        /// This holds the same sprite name as AFFINITY_EVOLUTION_CONTAINER_NAME, so the plain and
        /// the affinity-specific evolution frame getters return equal strings.
        /// </summary>
        private const string EVOLUTION_FAME_NAME = "Star_Background_0";
        private const string BATTLE_FRAME_NAME = "CardRarityFrame3D";
        /// <summary>
        /// Class icon names follow an "Icon_" plus class pattern; ShapeShifter's capital S differs
        /// from the enum member Shapeshifter, so the constant, not the enum name, must match the
        /// sprite.
        /// </summary>
        private const string ICON_WARRIOR_NAME = "Icon_Warrior";
        private const string ICON_MAGE_NAME = "Icon_Mage";
        private const string ICON_THIEF_NAME = "Icon_Thief";
        private const string ICON_BEAST_NAME = "Icon_Beast";
        private const string ICON_CLERIC_NAME = "Icon_Cleric";
        private const string ICON_HEAVY_NAME = "Icon_Heavy";
        private const string ICON_ELEMENTAL_NAME = "Icon_Elemental";
        private const string ICON_SHAPESHIFTER_NAME = "Icon_ShapeShifter";
        private const string ICON_UNDEAD_NAME = "Icon_Undead";
        private const string ICON_ANCIENT_NAME = "Icon_Ancient";
        private const string ICON_DEMON_NAME = "Icon_Demon";
        private const string ICON_GOD_NAME = "Icon_God";
        private const string ICON_SKILL_NONE_NAME = "Icon_Skill_None";
        private const string ICON_SKILL_BUFF_NAME = "Icon_Skill_Buff";
        private const string ICON_SKILL_DEBUFF_NAME = "Icon_Skill_Debuff";
        private const string ICON_SKILL_MAGE_NAME = "Icon_Skill_Mage";
        private const string ICON_SKILL_AOE_NAME = "Icon_Skill_AOE";
        private const string ICON_SKILL_HEAL_NAME = "Icon_Skill_Heal";
        private const string ICON_SKILL_PROTECT_NAME = "Icon_Skill_Protect";
        private const string ICON_SKILL_BRUTE_NAME = "Icon_Skill_Brute";
        private const string ICON_SKILL_SUMMON_NAME = "Icon_Skill_Summon";
        private const string ICON_SKILL_REPLACE_NAME = "Icon_Skill_Replace";
        private const string ICON_SKILL_LURE_NAME = "Icon_Skill_Lure";
        private const string ICON_SKILL_FOCUS_NAME = "Icon_Skill_Focus";
        private const string ICON_SKILL_AFFINITY_NAME = "Icon_Skill_Affinity";
        private const string ICON_SKILL_MOMENTUM_NAME = "Icon_Skill_Momentum";
        private const string ICON_SKILL_INITIATIVE_NAME = "Icon_Skill_Initiative";
        private const string ICON_SKILL_SHIFT_NAME = "Icon_Skill_Shift";
        private const string ICON_SKILL_CONCEAL_NAME = "Icon_Skill_Conceal";
        private const string ICON_SKILL_BACKFIRE_NAME = "Icon_Skill_Backfire";
        private const string ICON_SKILL_DISRUPT_NAME = "Icon_Skill_Disrupt";
        /// <summary>
        /// Affinity icons drop the "Icon_" prefix that class and skill icons use, so a new affinity
        /// sprite must be named in this style.
        /// </summary>
        private const string ICON_NEUTRAL_NAME = "AffinityNeutral";
        private const string ICON_FIRE_NAME = "AffinityFire";
        private const string ICON_EARTH_NAME = "AffinityEarth";
        private const string ICON_WATER_NAME = "AffinityWater";
        private const string AFFINITY_GLOW_NEUTRAL_NAME = "CardAffinity_Glow_Neutral_0";
        private const string AFFINITY_GLOW_FIRE_NAME = "CardAffinity_Glow_Fire_0";
        private const string AFFINITY_GLOW_EARTH_NAME = "CardAffinity_Glow_Earth_0";
        private const string AFFINITY_GLOW_WATER_NAME = "CardAffinity_Glow_Water_0";
        private const string AFFINITY_LINE_NEUTRAL_NAME = "CardAffinity_GlowLine_Neutral_0";
        private const string AFFINITY_LINE_FIRE_NAME = "CardAffinity_GlowLine_Fire_0";
        private const string AFFINITY_LINE_EARTH_NAME = "CardAffinity_GlowLine_Earth_0";
        private const string AFFINITY_LINE_WATER_NAME = "CardAffinity_GlowLine_Water_0";
        private const string AFFINITY_EVOLUTION_CONTAINER_NAME = "Star_Background_0";
        private const string AFFINITY_BOTTOM_NEUTRAL_NAME = "CardAffinity_GlowBottom_Neutral_0";
        private const string AFFINITY_BOTTOM_FIRE_NAME = "CardAffinity_GlowBottom_Fire_0";
        private const string AFFINITY_BOTTOM_EARTH_NAME = "CardAffinity_GlowBottom_Earth_0";
        private const string AFFINITY_BOTTOM_WATER_NAME = "CardAffinity_GlowBottom_Water_0";
        /// <summary>
        /// The black, green and orange circles are chosen by GetEvolutionStateSpriteName for empty,
        /// completed and potential evolution states respectively.
        /// </summary>
        private const string EVOLUTION_BLACK_NAME = "Circle_Empty_0";
        private const string EVOLUTION_GREEN_NAME = "Circle_GreenGlow_0";
        private const string EVOLUTION_ORANGE_NAME = "Circle_OrangeGlow_0";

        /// <summary>
        /// Takes no card data, so every card gets the same top frame name from this method.
        /// </summary>
        public string GetRarityTopFrameName()
        {
            return TOP_FRAME_NAME;
        }

        public string GetRarityBottomFrameName()
        {
            return BOTTOM_FRAME_NAME;
        }

        public string GetRarityEvolutionFrameName()
        {
            return EVOLUTION_FAME_NAME;
        }

        /// <summary>
        /// Returns "CardRarityFrame3D", a name without the "_0" ending the 2D frame sprites carry,
        /// so it has to match its asset exactly as written.
        /// </summary>
        public string GetRarity3DFrame()
        {
            return BATTLE_FRAME_NAME;
        }

        /// <summary>
        /// Returns the class icon sprite name. Warrior and any undefined class both give
        /// "Icon_Warrior". Every other class has its own icon.
        /// </summary>
        public string GetClassIconName(CharacterConstants.CardClass cardClass)
        {
            // Starts as null, but every branch, including default, assigns a name, so the method
            // never returns null.
            string iconName = null;
            switch (cardClass)
            {
                case CharacterConstants.CardClass.Warrior:
                    iconName = ICON_WARRIOR_NAME;
                    break;
                case CharacterConstants.CardClass.Mage:
                    iconName = ICON_MAGE_NAME;
                    break;
                case CharacterConstants.CardClass.Thief:
                    iconName = ICON_THIEF_NAME;
                    break;
                case CharacterConstants.CardClass.Beast:
                    iconName = ICON_BEAST_NAME;
                    break;
                case CharacterConstants.CardClass.Cleric:
                    iconName = ICON_CLERIC_NAME;
                    break;
                case CharacterConstants.CardClass.Heavy:
                    iconName = ICON_HEAVY_NAME;
                    break;
                case CharacterConstants.CardClass.Elemental:
                    iconName = ICON_ELEMENTAL_NAME;
                    break;
                case CharacterConstants.CardClass.Shapeshifter:
                    iconName = ICON_SHAPESHIFTER_NAME;
                    break;
                case CharacterConstants.CardClass.Undead:
                    iconName = ICON_UNDEAD_NAME;
                    break;
                case CharacterConstants.CardClass.Ancient:
                    iconName = ICON_ANCIENT_NAME;
                    break;
                case CharacterConstants.CardClass.Demon:
                    iconName = ICON_DEMON_NAME;
                    break;
                case CharacterConstants.CardClass.God:
                    iconName = ICON_GOD_NAME;
                    break;
                default:
                    iconName = ICON_WARRIOR_NAME;
                    break;
            }
            return iconName;
        }

        /// <summary>
        /// Fire, Water and Earth get their own icon; every other value returns "AffinityNeutral".
        /// </summary>
        public string GetAffinityIconName(CharacterConstants.Affinity affinity)
        {
            string iconName;
            switch (affinity)
            {
                case CharacterConstants.Affinity.Fire:
                    iconName = ICON_FIRE_NAME;
                    break;
                case CharacterConstants.Affinity.Water:
                    iconName = ICON_WATER_NAME;
                    break;
                case CharacterConstants.Affinity.Earth:
                    iconName = ICON_EARTH_NAME;
                    break;
                default:
                    iconName = ICON_NEUTRAL_NAME;
                    break;
            }

            return iconName;
        }

        public string GetSkillStrategyIconName(CharacterConstants.SkillStrategy skillStrategy)
        {
            // The variable starts at the None icon and the switch has no default, so a strategy
            // not listed below returns "Icon_Skill_None", just as None itself does.
            var iconName = ICON_SKILL_NONE_NAME;
            switch (skillStrategy)
            {
                case CharacterConstants.SkillStrategy.None:
                    iconName = ICON_SKILL_NONE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Affinity:
                    iconName = ICON_SKILL_AFFINITY_NAME;
                    break;
                case CharacterConstants.SkillStrategy.AOE:
                    iconName = ICON_SKILL_AOE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Backfire:
                    iconName = ICON_SKILL_BACKFIRE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Brute:
                    iconName = ICON_SKILL_BRUTE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Buff:
                    iconName = ICON_SKILL_BUFF_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Replace:
                    iconName = ICON_SKILL_REPLACE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Conceal:
                    iconName = ICON_SKILL_CONCEAL_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Debuff:
                    iconName = ICON_SKILL_DEBUFF_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Focus:
                    iconName = ICON_SKILL_FOCUS_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Heal:
                    iconName = ICON_SKILL_HEAL_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Initiative:
                    iconName = ICON_SKILL_INITIATIVE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Lure:
                    iconName = ICON_SKILL_LURE_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Protect:
                    iconName = ICON_SKILL_PROTECT_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Shift:
                    iconName = ICON_SKILL_SHIFT_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Momentum:
                    iconName = ICON_SKILL_MOMENTUM_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Summon:
                    iconName = ICON_SKILL_SUMMON_NAME;
                    break;
                case CharacterConstants.SkillStrategy.Disrupt:
                    iconName = ICON_SKILL_DISRUPT_NAME;
                    break;
            }
            return iconName;
        }

        /// <summary>
        /// Builds the name at runtime from the enum value's ToString, which is the member name for
        /// a defined member, so the sprite must be named "buffIcon_" followed by exactly that
        /// member name; an undefined numeric value yields its digits instead.
        /// </summary>
        public string GetBuffEffectIconName(BattleConstants.BuffEffectType buffEffect)
        {
            return "buffIcon_" + buffEffect;
        }

        public string GetAffinityGlowName(CharacterConstants.Affinity affinity)
        {
            // Only None, Fire, Water and Earth are listed; this neutral initial value also stands
            // for any affinity not listed, so both None and unlisted values give
            // "CardAffinity_Glow_Neutral_0".
            var affinityGlowName = AFFINITY_GLOW_NEUTRAL_NAME;
            switch (affinity)
            {
                case CharacterConstants.Affinity.None:
                    affinityGlowName = AFFINITY_GLOW_NEUTRAL_NAME;
                    break;
                case CharacterConstants.Affinity.Fire:
                    affinityGlowName = AFFINITY_GLOW_FIRE_NAME;
                    break;
                case CharacterConstants.Affinity.Water:
                    affinityGlowName = AFFINITY_GLOW_WATER_NAME;
                    break;
                case CharacterConstants.Affinity.Earth:
                    affinityGlowName = AFFINITY_GLOW_EARTH_NAME;
                    break;
            }

            return affinityGlowName;
        }

        public string GetAffinityLineName(CharacterConstants.Affinity affinity)
        {
            // Neutral and any unlisted value keep the neutral line set here; for example, Fire
            // gives "CardAffinity_GlowLine_Fire_0".
            var affinityLineName = AFFINITY_LINE_NEUTRAL_NAME;
            switch (affinity)
            {
                case CharacterConstants.Affinity.Neutral:
                    affinityLineName = AFFINITY_LINE_NEUTRAL_NAME;
                    break;
                case CharacterConstants.Affinity.Fire:
                    affinityLineName = AFFINITY_LINE_FIRE_NAME;
                    break;
                case CharacterConstants.Affinity.Water:
                    affinityLineName = AFFINITY_LINE_WATER_NAME;
                    break;
                case CharacterConstants.Affinity.Earth:
                    affinityLineName = AFFINITY_LINE_EARTH_NAME;
                    break;
            }

            return affinityLineName;
        }

        /// <summary>
        /// The affinity argument is not read: every affinity returns "Star_Background_0", the same
        /// value GetRarityEvolutionFrameName returns.
        /// </summary>
        public string GetAffinityRarityEvolutionFrameName(CharacterConstants.Affinity affinity)
        {
            return AFFINITY_EVOLUTION_CONTAINER_NAME;
        }

        public string GetAffinityRarityBottomFrameName(CharacterConstants.Affinity affinity)
        {
            // The neutral bottom frame set here covers Neutral and any unlisted affinity; Fire,
            // Water and Earth each replace it with their own bottom glow.
            var spriteName = AFFINITY_BOTTOM_NEUTRAL_NAME;
            switch (affinity)
            {
                case CharacterConstants.Affinity.Neutral:
                    spriteName = AFFINITY_BOTTOM_NEUTRAL_NAME;
                    break;
                case CharacterConstants.Affinity.Fire:
                    spriteName = AFFINITY_BOTTOM_FIRE_NAME;
                    break;
                case CharacterConstants.Affinity.Water:
                    spriteName = AFFINITY_BOTTOM_WATER_NAME;
                    break;
                case CharacterConstants.Affinity.Earth:
                    spriteName = AFFINITY_BOTTOM_EARTH_NAME;
                    break;
            }

            return spriteName;
        }

        /// <summary>
        /// Completed maps to the green circle and Potential to the orange one; Empty and any other
        /// value get the black empty circle. Both the initial assignment and the default branch set
        /// the black name, so the result is never null.
        /// </summary>
        public string GetEvolutionStateSpriteName(CharacterConstants.EvolutionState evolutionState)
        {
            string name = EVOLUTION_BLACK_NAME;
            switch (evolutionState)
            {
                case CharacterConstants.EvolutionState.Completed:
                    name = EVOLUTION_GREEN_NAME;
                    break;
                case CharacterConstants.EvolutionState.Potential:
                    name = EVOLUTION_ORANGE_NAME;
                    break;
                default:
                    name = EVOLUTION_BLACK_NAME;
                    break;
            }
            return name;
        }
    }
}
