/*
 * Shared constants and lookups for characters and cards: sentinel values, enums for affinity,
 * class, rarity, assets, skills and stats, and static tables that map enum values to localization
 * keys, asset names and short stat field names. The extension methods at the top turn an enum
 * value into a localization key. For class and affinity they read classKeys and affinityKeys, and
 * for rarity they build the key from the member name. GetStatValueforSkillStat reads one stat from
 * a character by StatsType. statsTypesByString maps the short field names used in stage character
 * data back to a StatsType.
 */
using BridaFen.Pulse.Domain.Models;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule.Constants
{

    public static class CharacterConstantsExtensions
    {
        /// <summary>
        /// Looks the class up in classKeys with the indexer, so a value without an entry, such as
        /// an int cast outside the enum, throws KeyNotFoundException; every named CardClass member
        /// has an entry.
        /// </summary>
        public static string GetLocalizationKey(this CharacterConstants.CardClass cardsEnum)
        {
            return CharacterConstants.classKeys[cardsEnum];
        }
        /// <summary>
        /// Same indexer lookup against affinityKeys, which has an entry for all five Affinity
        /// members including None.
        /// </summary>
        public static string GetLocalizationKey(this CharacterConstants.Affinity cardsEnum)
        {
            return CharacterConstants.affinityKeys[cardsEnum];
        }
        /// <summary>
        /// Built from the member name rather than a table, so any rarity yields a key: Legendary
        /// gives "card_rarity_legendary", and a value with no named member gives its number, such
        /// as "card_rarity_9".
        /// </summary>
        public static string GetLocalizationKey(this CharacterConstants.CardRarity cardRarity)
        {
            return string.Format("card_rarity_{0}", cardRarity.ToString().ToLower());
        }
    }
    
    public class CharacterConstants
	{
        /// <summary>
        /// Sentinels: -1 marks an unset id, level, count or value, while a primitive skill id of 0
        /// means none.
        /// </summary>
        public const int INVALID_CHARACTER_ID = -1;
        public const int INVALID_CHARACTER_LEVEL = -1;

		public const long INVALID_PRIMITIVE_SKILL_ID = 0L;
		public const int INVALID_NEXT_EVOLUTIONS_COUNT = -1;
		public const double INVALID_VALUE = -1.0;
		
		public const long INVALID_SKILL_LEVEL = -1L;


		/// <summary>
		/// Inclusive bounds of a skill level; INVALID_SKILL_LEVEL lies outside them.
		/// </summary>
		public const long SKILL_LEVEL_MIN = 1L;
		public const long SKILL_LEVEL_MAX = 5L;
        
        public const string STRONG_AFFINITY_DAMAGE_LABEL_KEY = "loc_battle_affinity_weak_damage";

        public enum Affinity
        {
            /// <summary>
            /// None sits below Neutral at -1, so default(Affinity) is Neutral, not None.
            /// </summary>
            None = -1,
            Neutral = 0,
            Fire = 1,
            Water = 2,
            Earth = 3,
        }

        public enum CardClass
        {
            None = 0,
            Warrior = 1,
            Thief = 2,
            Mage = 3,
            Shapeshifter = 4,
            Ancient = 5,
            God = 6,
            Beast = 7,
            Heavy = 8,
            Elemental = 9,
            Undead = 10,
            Cleric = 11,
            Demon = 12
        }

        public enum CardResolution
        {
            High_Res,
            Low_Res
        }
        
        public enum CardbackResolution
        {
            High_Res
        }
        
        public enum CharacterAssetType
        {
            Face,
            Portrait,
            Full,
            Battle_Prep_Player,
            Battle_Prep_Enemy
        }
        
        public enum CardbackAssetType
        {
            Full
        }
        
        public enum AffinityAdvantage
        {
            NONE,
            NORMAL,
            STRONG,
            WEAK
        }

        public static Dictionary<CardClass, string> classKeys = new Dictionary<CardClass, string>
        {
            {CardClass.Warrior, "card_class_warrior"},
            {CardClass.Thief, "card_class_thief"},
            {CardClass.Mage, "card_class_mage"},
            {CardClass.Shapeshifter, "card_class_shapeshifter"},
            {CardClass.Ancient, "card_class_ancient"},
            {CardClass.God, "card_class_god"},
            {CardClass.Beast, "card_class_beast"},
            {CardClass.Heavy, "card_class_heavy"},
            {CardClass.Elemental, "card_class_elemental"},
            {CardClass.Undead, "card_class_undead"},
            {CardClass.Cleric, "card_class_cleric"},
            {CardClass.Demon, "card_class_demon"},
            {CardClass.None, "card_class_none"}
        };
		
	public enum CardRarity {
                None = 0,
		        Common = 1,
		        Uncommon = 2,
		        Rare = 3,
		        Epic = 4,
		        Legendary = 5,
		        Mythic = 6,
		        Exalted = 7,
	        }

        public static Dictionary<Affinity, string> affinityKeys = new Dictionary<Affinity, string>
        {
            { Affinity.Earth, "card_class_earth" },
            { Affinity.Fire, "card_class_fire" },
            { Affinity.Neutral, "card_class_neutral" },
            { Affinity.Water, "card_class_water" },
            { Affinity.None, "card_class_none" }
        };

        public enum EvolutionState
		{
			/// <summary>
			/// Starts at 1, so default(EvolutionState) is 0 and matches no named member.
			/// </summary>
			Empty = 1,
			Potential = 2,
			Completed = 3
		}

        public static class LevelUpParameters
        {
            /// <summary>
            /// String keys naming level-up parameters; Probability is stored under "prob".
            /// </summary>
            public const string ParamA = "paramA";
            public const string ParamB = "paramB";
            public const string NumTriggers = "numTriggers";
            public const string Probability = "prob";
            public const string Duration = "duration";
        }

        public enum SkillStrategy
        {
            None,
            Brute,
            AOE,
            Heal,
            Buff,
            Debuff,
            Disrupt,
            Protect,
            Backfire,
            Momentum,
            Initiative,
            Affinity,
            Replace,
            Summon,
            Lure,
            Shift,
            Focus,
            Conceal
        }

        /// <summary>
        /// Compares StatsType values directly and hashes by the underlying int, so HP hashes to 1;
        /// it can serve as the comparer of collections keyed by StatsType.
        /// </summary>
        public struct StatsTypeComparer : IEqualityComparer<StatsType>
        {
            public bool Equals(StatsType x, StatsType y)
            {
                return x == y;
            }

            public int GetHashCode(StatsType obj)
            {
                return (int) obj;
            }
        }
        
        public enum SourceType
        {
            NONE = 0,
            CASTER = 1,
            CASTED = 2,
            FLAT = 3
        }

        public enum StatsType
        {
            NONE = 0,
            HP = 1,
            ATTACK = 2,
            DEFENSE = 3,
            MAGIC_ATTACK = 4,
            MAGIC_DEFENSE = 5,
            SPEED = 6,
        }
        
        /// <summary>
        /// Covers NONE as well as the six real stats, unlike the small icon table below.
        /// </summary>
        public static Dictionary<StatsType, string> statTypeAssetName = new Dictionary<StatsType, string>
	{
		{StatsType.NONE, "None"},
	    {StatsType.HP, "Hp"},
		{StatsType.ATTACK, "Attack"},
		{StatsType.DEFENSE, "Defense"},
		{StatsType.MAGIC_ATTACK, "Magic_Attack"},
		{StatsType.MAGIC_DEFENSE, "Magic_Defense"},
		{StatsType.SPEED, "Speed"},
	};
        
        /// <summary>
        /// Has no NONE entry, so indexing it with StatsType.NONE throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<StatsType, string> smallStatIconSpriteCollectionAssetName = new Dictionary<StatsType, string>
	{
		{StatsType.ATTACK, "atk"},
		{StatsType.DEFENSE, "def"},
	    {StatsType.HP, "maxHp"},
		{StatsType.MAGIC_ATTACK, "magAtk"},
		{StatsType.MAGIC_DEFENSE, "magDef"},
		{StatsType.SPEED, "speed"},
	};
        
        /// <summary>
        /// Inverse of the small icon table: the same six short names, which are also the JSON field
        /// names of a stage character's stats, map back to their StatsType.
        /// </summary>
        public static Dictionary<string, StatsType> statsTypesByString = new Dictionary<string, StatsType>
        {
            {"maxHp", StatsType.HP},
            {"atk", StatsType.ATTACK},
            {"def", StatsType.DEFENSE},
            {"magAtk", StatsType.MAGIC_ATTACK},
            {"magDef", StatsType.MAGIC_DEFENSE},
            {"speed", StatsType.SPEED}
        };

        /// <summary>
        /// Returns the character's current value of the given stat, with SPEED read from Agility. A
        /// null character, NONE or any unmapped value returns INVALID_CHARACTER_LEVEL, which is -1.
        /// </summary>
        public static int GetStatValueforSkillStat(StatsType skillStat, ICharacter character)
        {
            if (character == null)
            {
                return INVALID_CHARACTER_LEVEL;
            }
                
            switch (skillStat)
            {
                case StatsType.HP:
                    return character.Hp;
                case StatsType.ATTACK:
                    return character.Attack;
                case StatsType.DEFENSE:
                    return character.Defense;
                case StatsType.MAGIC_ATTACK:
                    return character.MagicAttack;
                case StatsType.MAGIC_DEFENSE:
                    return character.MagicDefense;
                case StatsType.SPEED:
                    return character.Agility;
            }
            return INVALID_CHARACTER_LEVEL;
        }

        public enum TargetStatType
        {
            NONE = 0,
            HP = 1,
            ATK = 2,
            DEF = 3,
            MAG_ATK = 4,
            MAG_DEF = 5,
            SPD = 6,
            LUCK = 7,
            /// <summary>
            /// The values from 100 up name positions rather than stats and stay clear of the stat
            /// range 0 to 7.
            /// </summary>
            LEFT = 100,
            RIGHT = 101,
            CENTRE = 102
        }

        public enum TriggerType
        {
            Normal,
            Blitz
        }
    }
}
