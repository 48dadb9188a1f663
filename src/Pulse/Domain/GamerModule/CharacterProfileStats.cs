/*
 * Builds one character's derived stats and state from several sources: the shared character
 * definition, the player's owned copy, the equipped runes, the essence slots, a soul fusion table,
 * a rarity model and an optional class boost. Init must run first, and CharacterService must be
 * set before Level or any XP value is read unless Level has been overridden. Each final stat is
 * built in stages: a base value interpolated by level, then an essence bonus (the Awaken value),
 * then the summed rune stats, then the class boost multiplier, clamped to at least 1. Most
 * identity and range values are forwarded from the definition. Clone shares every reference except
 * the rune total, which it rebuilds.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Supernova.Client;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class CharacterProfileStats : LocalizedDataModel, ICloneable, ICharacterProfileStats
    {
        /// <summary>
        /// Character definition that supplies the min and max stat values, MaxFusion, EvolvesInto
        /// and the forwarded identity values.
        /// </summary>
        ICharacter _characterModel;
        /// <summary>
        /// The player's owned copy of the character, which may be null. When it is null, LevelMax,
        /// the Awaken stats, Xp and CharacterLevelPower return 0, IsAwaken and IsAbsolved are
        /// false, and Fusion falls back to the definition's MaxFusion.
        /// </summary>
        IGamerCharacter _gamerCharacter;

        List<IRuneProfile> _runes;
        /// <summary>
        /// Only the keys are read here. A stat gets its soul fusion slot bonus in the Awaken values
        /// only if its stat type is a key.
        /// </summary>
        Dictionary<CharacterConstants.StatsType, ISouls> _essences;

        /// <summary>
        /// Supplies, for each stat type, the bonus fraction that the Awaken and AwakenBoost values
        /// multiply the base stat by.
        /// </summary>
        ISoulFusion soulFusion;
        /// <summary>
        /// Running total of rune stats. Init and Clone rebuild it from the rune list, and
        /// AddRuneStats and RemoveRuneStats adjust it in place.
        /// </summary>
        IStatsBoost gearBoost;

        /// <summary>
        /// Optional. While it is null, every stat multiplier stays at 1 and GetBoostedStats returns
        /// an empty list. The BoostsValues setter creates one on demand.
        /// </summary>
        ClassBoostItem classBoost;

        /// <summary>
        /// -1 means no override, so Level is computed from XP. Any other value written through the
        /// Level setter is returned as it is, and writing -1 clears the override.
        /// </summary>
        int levelOverride = -1;

        /// <summary>
        /// Supplies the level caps and the fusion count used by LevelMax and CharacterLevelPower.
        /// </summary>
        IRarity rarityModel;

        public CharacterProfileStats() : base() { }

        public ICharacterService CharacterService { get; set; }

        /// <summary>
        /// Stores the passed list, dictionary and models by reference. Later edits to the runes
        /// list show up in Runes but not in the rune total, which is summed only once here. runes
        /// must not be null, because the foreach would throw. CharacterService is not set here and
        /// must be assigned separately.
        /// </summary>
        public void Init(ICharacter characterModel, IGamerCharacter gamerCharacter,
                                              List<IRuneProfile> runes,
                                              Dictionary<CharacterConstants.StatsType, ISouls> essences,
                                              ISoulFusion soulFusion,
                                              bool isInDeck,
                                              IRarity rarityModel,
                                              ClassBoostItem classBoost)
        {
            this.classBoost = classBoost;
            _characterModel = characterModel;
            _gamerCharacter = gamerCharacter;
            _runes = runes;
            this.soulFusion = soulFusion;

            _essences = essences;

            IsInDeck = isInDeck;
            this.rarityModel = rarityModel;

            // A fresh total means that calling Init again does not count the same runes twice.
            gearBoost = new StatsBoost();

            foreach (var runeProfile in runes)
                gearBoost.AddStats(runeProfile);

        }

        /// <summary>
        /// When this is set, the EnemyCharacterStats values are computed per level from it. While
        /// it is null, all of them return null.
        /// </summary>
        public IEnemyCharacterStats EnemyCharacterStats { get; set; }

        public bool ContainsEnemyCharacterStats { get { return EnemyCharacterStats != null; } }

        #region ICharacterProfileStats

        //Fusion, Awaken
        public ISoulFusion SoulFusion { get { return soulFusion; } }

        public List<IRuneProfile> Runes { get { return _runes; } }

        public Dictionary<CharacterConstants.StatsType, ISouls> Essences { get { return _essences; } }

        //Level
        public int Level
        {
            get
            {
                // An override takes priority, so a clone or preview can pin a level without having
                // any XP.
                if (levelOverride != -1)
                    return levelOverride;

                // Needs CharacterService and the owned copy. The service maps total XP to a level.
                return CharacterService.GetLevelFromXp(_gamerCharacter.Xp);
            }
            set
            {
                levelOverride = value;
            }
        }

        public int LevelMax
        {
            get
            {

                if (_gamerCharacter != null)
                {
                    // An absolved character always gets the full cap, whatever its fusion count.
                    if (IsAbsolved)
                        return MaxMaxLevel;
                    // Integer division runs before the multiplication. With caps 30 and 50, 4
                    // fusions and Fusion 2, the result is 30 + 20/4*2 = 40. With caps 30 and 55, a
                    // full Fusion of 4 gives 30 + 25/4*4 = 54, so the clamp to 55 is not reached.
                    return Mathf.Min(MinMaxLevel + (MaxMaxLevel - MinMaxLevel) / MaxFusion * Fusion, MaxMaxLevel);
                }
                return 0;
            }
        }

        /// <summary>
        /// This uses an exact comparison, so an overridden Level above LevelMax does not count as
        /// max level.
        /// </summary>
        public bool IsMaxLevel { get { return (Level == LevelMax); } }

        public float CurrentLevelProgressPercentage
        {
            get
            {
                long xpNextLevel = XpBetweenCurrentAndNextLevel;

                // The guard avoids a division by zero when the current and next level thresholds
                // are equal.
                if (xpNextLevel == 0)
                    return 0;

                // Fraction from 0 to 1. With thresholds 1000 and 1500 and Xp 1200, the result is
                // 200/500 = 0.4.
                return (float)((double)this.XpGainedInCurrentLevel / xpNextLevel);

            }
        }

        public int Fusion
        {
            get
            {
                if (_gamerCharacter != null)
                    return _gamerCharacter.Fusion;

                // An unowned character reports full fusion, which makes IsMaxFused true for it.
                return _characterModel.MaxFusion;

            }
        }

        public int Hp
        {
            get
            {
                // The multiplier starts at 1, and a boost value is a fraction added to it.
                float classBoostValue = 1;
                if (classBoost != null && classBoost.BoostsValues.ContainsKey(CharacterConstants.StatsType.HP))
                    classBoostValue += (float)classBoost.BoostsValues[CharacterConstants.StatsType.HP];

                // Awaken value plus rune total, scaled by the boost, floored, then clamped so that
                // it is never below 1. For example, AwakenHp 1000, rune Hp 200 and a boost of 0.25
                // give 1200 * 1.25 = 1500. An unowned character with no runes gets 1.
                return Mathf.Clamp(Mathf.FloorToInt((AwakenHp + gearBoost.Hp) * classBoostValue), 1, int.MaxValue);
            }
        }

        public int Attack
        {
            get
            {
                float classBoostValue = 1;
                if (classBoost != null && classBoost.BoostsValues.ContainsKey(CharacterConstants.StatsType.ATTACK))
                    classBoostValue += (float)classBoost.BoostsValues[CharacterConstants.StatsType.ATTACK];

                // Same pipeline as Hp, using the ATTACK boost and the rune Attack total.
                return Mathf.Clamp(Mathf.FloorToInt((AwakenAttack + gearBoost.Attack) * classBoostValue), 1, int.MaxValue);
            }
        }

        public int Defense
        {
            get
            {
                float classBoostValue = 1;
                if (classBoost != null && classBoost.BoostsValues.ContainsKey(CharacterConstants.StatsType.DEFENSE))
                    classBoostValue += (float)classBoost.BoostsValues[CharacterConstants.StatsType.DEFENSE];

                // Same pipeline as Hp, using the DEFENSE boost.
                return Mathf.Clamp(Mathf.FloorToInt((AwakenDefense + gearBoost.Defense) * classBoostValue), 1, int.MaxValue);
            }
        }

        public int MagicAttack
        {
            get
            {
                float classBoostValue = 1;
                if (classBoost != null && classBoost.BoostsValues.ContainsKey(CharacterConstants.StatsType.MAGIC_ATTACK))
                    classBoostValue += (float)classBoost.BoostsValues[CharacterConstants.StatsType.MAGIC_ATTACK];

                // Same pipeline as Hp, using the MAGIC_ATTACK boost.
                return Mathf.Clamp(Mathf.FloorToInt((AwakenMagicAttack + gearBoost.MagicAttack) * classBoostValue), 1, int.MaxValue);
            }
        }

        public int MagicDefense
        {
            get
            {
                float classBoostValue = 1;
                if (classBoost != null && classBoost.BoostsValues.ContainsKey(CharacterConstants.StatsType.MAGIC_DEFENSE))
                    classBoostValue += (float)classBoost.BoostsValues[CharacterConstants.StatsType.MAGIC_DEFENSE];

                // Same pipeline as Hp, using the MAGIC_DEFENSE boost.
                return Mathf.Clamp(Mathf.FloorToInt((AwakenMagicDefense + gearBoost.MagicDefense) * classBoostValue), 1, int.MaxValue);
            }
        }

        public int Agility
        {
            get
            {
                float classBoostValue = 1;
                // Agility is keyed by the SPEED stat type in both the class boost and the essence
                // bonus.
                if (classBoost != null && classBoost.BoostsValues.ContainsKey(CharacterConstants.StatsType.SPEED))
                    classBoostValue += (float)classBoost.BoostsValues[CharacterConstants.StatsType.SPEED];

                return Mathf.Clamp(Mathf.FloorToInt((AwakenAgility + gearBoost.Agility) * classBoostValue), 1, int.MaxValue);
            }
        }

        public int TotalStats
        {
            // Sum of the six final stats. Because each one is clamped, the total is at least 6.
            get { return Hp + Attack + Defense + Agility + MagicAttack + MagicDefense; }
        }

        int GetMinMaxStatValue(float minValue, float maxValue)
        {
            // Linear interpolation between the two values, truncated toward zero. With min 100,
            // max 500 and CharacterLevelPower 0.5, the result is 300.
            return (int)(minValue + (maxValue - minValue) * CharacterLevelPower);
        }

        int GetPerLevelStatValue(float minValue, float perLevelValue)
        {
            // The minimum applies at level 1, and the per-level amount is added for each level
            // above 1. With min 50, per level 5.5 and Level 11, the result is 50 + 55 = 105.
            return (int)(minValue + perLevelValue * (Level - 1));
        }

        /// <summary>
        /// At level 1 these equal the min values, and at MaxMaxLevel they equal the max values. An
        /// unowned character stays at the min values because CharacterLevelPower is 0.
        /// </summary>
        public int BaseHp { get { return GetMinMaxStatValue(MinHP, MaxHP); } }
        public int BaseAttack { get { return GetMinMaxStatValue(MinAttack, MaxAttack); } }
        public int BaseDefense { get { return GetMinMaxStatValue(MinDefense, MaxDefense); } }
        public int BaseMagicAttack { get { return GetMinMaxStatValue(MinMagicAttack, MaxMagicAttack); } }
        public int BaseMagicDefense { get { return GetMinMaxStatValue(MinMagicDefense, MaxMagicDefense); } }
        public int BaseAgility { get { return GetMinMaxStatValue(MinSpeed, MaxSpeed); } }

        public int AwakenHp
        {
            get
            {
                // Returns 0 for an unowned character before _essences or soulFusion are read.
                if (_gamerCharacter != null)
                {
                    float essenceBonus = 1;
                    if (_essences.ContainsKey(CharacterConstants.StatsType.HP))
                        essenceBonus += (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.HP);
                    return (int)(this.BaseHp * essenceBonus);
                }

                return 0;
            }
        }

        public int AwakenAttack
        {
            get
            {
                if (_gamerCharacter != null)
                {
                    float essenceBonus = 1;
                    // Same rule as AwakenHp, using the ATTACK slot.
                    if (_essences.ContainsKey(CharacterConstants.StatsType.ATTACK))
                        essenceBonus += (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.ATTACK);
                    return (int)(this.BaseAttack * essenceBonus);
                }

                return 0;
            }
        }

        public int AwakenDefense
        {
            get
            {
                if (_gamerCharacter != null)
                {
                    float essenceBonus = 1;
                    // Same rule as AwakenHp, using the DEFENSE slot.
                    if (_essences.ContainsKey(CharacterConstants.StatsType.DEFENSE))
                        essenceBonus += (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.DEFENSE);
                    return (int)(this.BaseDefense * essenceBonus);
                }

                return 0;
            }
        }

        public int AwakenMagicAttack
        {
            get
            {
                if (_gamerCharacter != null)
                {
                    float essenceBonus = 1;
                    // Same rule as AwakenHp, using the MAGIC_ATTACK slot.
                    if (_essences.ContainsKey(CharacterConstants.StatsType.MAGIC_ATTACK))
                        essenceBonus += (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.MAGIC_ATTACK);
                    return (int)(this.BaseMagicAttack * essenceBonus);
                }

                return 0;
            }
        }

        public int AwakenMagicDefense
        {
            get
            {
                if (_gamerCharacter != null)
                {
                    float essenceBonus = 1;
                    // Same rule as AwakenHp, using the MAGIC_DEFENSE slot.
                    if (_essences.ContainsKey(CharacterConstants.StatsType.MAGIC_DEFENSE))
                        essenceBonus += (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.MAGIC_DEFENSE);
                    return (int)(this.BaseMagicDefense * essenceBonus);
                }

                return 0;
            }
        }

        public int AwakenAgility
        {
            get
            {
                if (_gamerCharacter != null)
                {
                    float essenceBonus = 1;
                    // Same rule as AwakenHp, using the SPEED slot.
                    if (_essences.ContainsKey(CharacterConstants.StatsType.SPEED))
                        essenceBonus += (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.SPEED);
                    return (int)(this.BaseAgility * essenceBonus);
                }

                return 0;
            }
        }

        #region EnemyCharacterStats

        public int? EnemyCharacterStatsHP
        {
            get
            {
                int? result = null;
                // Uses this profile's Level, including any override, with the enemy table's
                // minimum and per-level values. Returns null when no enemy table is set.
                if (ContainsEnemyCharacterStats)
                    result = GetPerLevelStatValue(EnemyCharacterStats.MinHP, EnemyCharacterStats.PerLevelHP);
                return result;
            }
        }

        public int? EnemyCharacterStatsAttack
        {
            get
            {
                int? result = null;
                // Same per-level rule as the HP value, using the attack columns.
                if (ContainsEnemyCharacterStats)
                    result = GetPerLevelStatValue(EnemyCharacterStats.MinAttack, EnemyCharacterStats.PerLevelAttack);
                return result;
            }
        }

        public int? EnemyCharacterStatsDefense
        {
            get
            {
                int? result = null;
                // Same per-level rule as the HP value, using the defense columns.
                if (ContainsEnemyCharacterStats)
                    result = GetPerLevelStatValue(EnemyCharacterStats.MinDefense, EnemyCharacterStats.PerLevelDefense);
                return result;
            }
        }

        public int? EnemyCharacterStatsMagicAttack
        {
            get
            {
                int? result = null;
                // Same per-level rule as the HP value, using the magic attack columns.
                if (ContainsEnemyCharacterStats)
                    result = GetPerLevelStatValue(EnemyCharacterStats.MinMagicAttack, EnemyCharacterStats.PerLevelMagicAttack);
                return result;
            }
        }

        public int? EnemyCharacterStatsMagicDefense
        {
            get
            {
                int? result = null;
                // Same per-level rule as the HP value, using the magic defense columns.
                if (ContainsEnemyCharacterStats)
                    result = GetPerLevelStatValue(EnemyCharacterStats.MinMagicDefense, EnemyCharacterStats.PerLevelMagicDefense);
                return result;
            }
        }

        public int? EnemyCharacterStatsSpeed
        {
            get
            {
                int? result = null;
                // Same per-level rule as the HP value, using the speed columns.
                if (ContainsEnemyCharacterStats)
                    result = GetPerLevelStatValue(EnemyCharacterStats.MinSpeed, EnemyCharacterStats.PerLevelSpeed);
                return result;
            }
        }

        #endregion //EnemyCharacterStats

        //Awaken Boosts Only (individual)
        public int AwakenHpBoost
        {
            get
            {
                // Unlike AwakenHp, this ignores whether the essence slot exists and whether the
                // character is owned. It returns only the added part: BaseHp 1000 with a bonus of
                // 0.15 gives 150.
                float essenceBonus = (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.HP);
                return (int)(this.BaseHp * essenceBonus);
            }
        }

        public int AwakenAttackBoost
        {
            get
            {
                // Only the added part over BaseAttack, regardless of the essence slot.
                float essenceBonus = (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.ATTACK);
                return (int)(this.BaseAttack * essenceBonus);
            }
        }

        public int AwakenDefenseBoost
        {
            get
            {
                // Only the added part over BaseDefense, regardless of the essence slot.
                float essenceBonus = (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.DEFENSE);
                return (int)(this.BaseDefense * essenceBonus);
            }
        }

        public int AwakenMagicAttackBoost
        {
            get
            {
                // Only the added part over BaseMagicAttack, regardless of the essence slot.
                float essenceBonus = (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.MAGIC_ATTACK);
                return (int)(this.BaseMagicAttack * essenceBonus);
            }
        }

        public int AwakenMagicDefenseBoost
        {
            get
            {
                // Only the added part over BaseMagicDefense, regardless of the essence slot.
                float essenceBonus = (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.MAGIC_DEFENSE);
                return (int)(this.BaseMagicDefense * essenceBonus);
            }
        }

        public int AwakenAgilityBoost
        {
            get
            {
                // Only the added part over BaseAgility, using the SPEED bonus.
                float essenceBonus = (float)soulFusion.GetSlotBonusValue(CharacterConstants.StatsType.SPEED);
                return (int)(this.BaseAgility * essenceBonus);
            }
        }

        //XP / Level
        public long Xp
        {
            get
            {
                // Total lifetime XP of the owned copy. It is 0 when the character is unowned.
                if (_gamerCharacter != null)
                    return _gamerCharacter.Xp;

                return 0;
            }
        }

        public long XpCurrentLevel
        {
            // Total XP threshold of the current level, as defined by CharacterService.
            get { return CharacterService.GetXpForLevel(Level); }
        }

        public long XpNextLevel
        {
            // Threshold of the next level. With thresholds 1000 and 1500, this is 1500.
            get { return CharacterService.GetXpForLevel(Level + 1); }
        }

        public long XpGainedInCurrentLevel
        {
            get
            {
                // With Xp 1200 and a current threshold of 1000, the gained XP is 200. With a Level
                // override, the result can be negative or can exceed the level's span.
                var currentLevelTotalXp = CharacterService.GetXpForLevel(Level);
                var xpGainedInCurrentLevel = Xp - currentLevelTotalXp;
                return xpGainedInCurrentLevel;
            }
        }

        public long XpRemainingToNextLevel
        {
            // With Xp 1200 and a next threshold of 1500, 300 XP remain.
            get { return XpNextLevel - Xp; }
        }

        public long XpBetweenCurrentAndNextLevel
        {
            // Size of the current level's XP span, for example 1500 - 1000 = 500.
            // CurrentLevelProgressPercentage divides by this value.
            get { return XpNextLevel - XpCurrentLevel; }
        }

        /// <summary>
        /// Set only by Init and Clone.
        /// </summary>
        public bool IsInDeck { get; private set; }

        public bool IsAwaken
        {
            get { return (_gamerCharacter != null && _gamerCharacter.IsAwaken()); }
        }

        public bool IsAbsolved
        {
            get { return (_gamerCharacter != null && _gamerCharacter.Absolved); }
        }

        //separated from CanBeReborn for better code reading for new none-knowing colleagues
        public bool IsEvolvable
        {
            // Requires full fusion and LevelMax, plus a nonzero EvolvesInto. CanBeReborn requires
            // the same with EvolvesInto equal to 0, so at most one of the two is true.
            get { return ((Fusion >= _characterModel.MaxFusion && Level == LevelMax) && EvolvesInto != 0); }
        }

        public bool IsMaxFused { get { return Fusion >= _characterModel.MaxFusion; } }

        public bool CanBeReborn
        {
            get { return ((Fusion >= _characterModel.MaxFusion && Level == LevelMax) && EvolvesInto == 0); }
        }

        public int SkillCounter
        {
            get
            {
                // Awakening removes one point, so a base of 5 becomes 4.
                var awakenPointRemoval = (IsAwaken ? -1 : 0);
                return BaseSkillCounter + awakenPointRemoval;
            }
        }

        /// <summary>
        /// Reads the owned copy directly, so it needs _gamerCharacter to be set.
        /// </summary>
        public int ObtainedAt { get { return _gamerCharacter.ObtainedAt; } }

        public DateTime DateAquired
        {
            // Converts the stored Unix timestamp through ServerTime.
            get { return ServerTime.UnixTimeStampToDateTime(ObtainedAt); }
        }

        public float CharacterLevelPower
        {
            get
            {
                if (_gamerCharacter != null)
                {
                    // The float casts prevent integer division. With Level 26 and MaxMaxLevel 51,
                    // the result is 25/50 = 0.5. Level 1 gives 0, and MaxMaxLevel gives 1.
                    float CharacterLevelPower = (float)(Level - 1) / (float)(MaxMaxLevel - 1);
                    return CharacterLevelPower;
                }

                return 0.0f;
            }
        }

        public int ActiveSkillLevel
        {
            get
            {
                // Defaults to level 1 when the owned copy has no skill. The owned copy itself must
                // be set.
                int level = 1;

                if (_gamerCharacter.Skill != null)
                    level = _gamerCharacter.Skill.Level;

                return level;
            }
        }

        #region Rune Stats

        public void AddRuneStats(IStatsBoost statsBoost)
        {
            // Changes only the running total, not the Runes list. Clone rebuilds its total from
            // the list, so these adjustments are not carried over to a clone.
            gearBoost.AddStats(statsBoost);
        }

        public void RemoveRuneStats(IStatsBoost statsBoost)
        {
            gearBoost.RemoveStats(statsBoost);
        }

        #endregion

        #region Class boost

        public List<CharacterConstants.StatsType> GetBoostedStats()
        {
            if (classBoost != null)
            {
                return classBoost.GetBoostedStats();
            }
            // A new empty list is returned on each call when there is no class boost.
            return new List<CharacterConstants.StatsType>();
        }

        #endregion //Class Boost

        #endregion //ICharacterProfileStats

        #region ICharacter Proxy

        public long Id
        {
            get { return _characterModel.Id; }
        }

        public int FamilyId
        {
            get { return _characterModel.FamilyId; }
        }

        public string Name
        {
            get { return _characterModel.Name; }
        }

        public string NameLK
        {
            get { return _characterModel.NameLK; }
        }

        public string LocalizedName
        {
            get { return _characterModel.LocalizedName; }
        }

        public int Evo
        {
            get { return _characterModel.Evo; }
        }

        public long EvolvesInto
        {
            get { return _characterModel.EvolvesInto; }
        }

        public long EvoSoulId
        {
            get { return _characterModel.EvoSoulId; }
        }

        public long EvoRewardId
        {
            get { return _characterModel.EvoRewardId; }
        }

        public int BaseSkillCounter
        {
            get { return _characterModel.BaseSkillCounter; }
        }

        public CharacterConstants.CardRarity RarityEnum
        {
            get { return _characterModel.RarityEnum; }
        }

        public long Rarity
        {
            get { return _characterModel.Rarity; }
        }

        public string RarityString
        {
            // Formats the numeric Rarity value, not RarityEnum, so the result is a number string.
            get { return _characterModel.Rarity.ToString(); }
        }

        public int SkillProfileId
        {
            get { return _characterModel.SkillProfileId; }
        }

        public long SoulFusionId
        {
            get { return _characterModel.SoulFusionId; }
        }

        public int Affinity
        {
            get { return _characterModel.Affinity; }
        }

        public int CardClass
        {
            get { return _characterModel.CardClass; }
        }

        public CharacterConstants.Affinity AffinityEnum
        {
            get { return _characterModel.AffinityEnum; }
        }

        public string AffinityString
        {
            get { return AffinityEnum.ToString(); }
        }

        public CharacterConstants.CardClass CardClassEnum
        {
            get { return _characterModel.CardClassEnum; }
        }

        public string CardClassString
        {
            get { return CardClassEnum.ToString(); }
        }

        public long LeaderSkillId
        {
            get { return _characterModel.LeaderSkillId; }
        }

        public long ActiveSkillId
        {
            get { return _characterModel.ActiveSkillId; }
        }

        public int MinHP
        {
            get { return _characterModel.MinHP; }
        }

        public int MaxHP
        {
            get { return _characterModel.MaxHP; }
        }

        public int MinAttack
        {
            get { return _characterModel.MinAttack; }
        }

        public int MaxAttack
        {
            get { return _characterModel.MaxAttack; }
        }

        public int MinDefense
        {
            get { return _characterModel.MinDefense; }
        }

        public int MaxDefense
        {
            get { return _characterModel.MaxDefense; }
        }

        public int MinMagicAttack
        {
            get { return _characterModel.MinMagicAttack; }
        }

        public int MaxMagicAttack
        {
            get { return _characterModel.MaxMagicAttack; }
        }

        public int MinMagicDefense
        {
            get { return _characterModel.MinMagicDefense; }
        }

        public int MaxMagicDefense
        {
            get { return _characterModel.MaxMagicDefense; }
        }

        public int MinSpeed
        {
            get { return _characterModel.MinSpeed; }
        }

        public int MaxSpeed
        {
            get { return _characterModel.MaxSpeed; }
        }

        public int MinLuck
        {
            get { return _characterModel.MinLuck; }
        }

        public int MaxLuck
        {
            get { return _characterModel.MaxLuck; }
        }

        public int DismissGold
        {
            get { return _characterModel.DismissGold; }
        }

        public double BaseFriendliness
        {
            get { return _characterModel.BaseFriendliness; }
        }

        public double MaxFriendliness
        {
            get { return _characterModel.MaxFriendliness; }
        }

        public double FriendlinessGrowth
        {
            get { return _characterModel.FriendlinessGrowth; }
        }

        public double NextBaseFriendliness
        {
            get { return _characterModel.NextBaseFriendliness; }
        }

        public IRarity RarityModel
        {
            get { return rarityModel; }
        }

        public int EvolutionSteps
        {
            get { return _characterModel.EvolutionSteps; }
        }

        /// <summary>
        /// Read from the rarity model, which must be set by Init.
        /// </summary>
        public int MinMaxLevel { get { return RarityModel.MinMaxLevel; } }

        public int MaxMaxLevel { get { return RarityModel.MaxMaxLevel; } }

        public int MaxFusion { get { return RarityModel.FusionNumber; } }

        public int EvoMax { get { return _characterModel.EvoMax; } }

        public IActiveSkill ActiveSkill { get { return _characterModel.ActiveSkill; } }

        public ILeaderSkill LeaderActiveSkill { get { return _characterModel.LeaderActiveSkill; } }

        public bool ClassBoosted
        {
            get
            {
                // True only when the boost targets this character's class. The stat getters apply
                // the boost values whether or not this holds.
                if (classBoost != null)
                    return (classBoost.BoostClass == CardClass);

                return false;
            }
        }

        public Dictionary<CharacterConstants.StatsType, double> BoostsValues
        {
            get
            {
                if (classBoost != null)
                    return classBoost.BoostsValues;

                // Returns a new empty dictionary when there is no boost, so any entries added to
                // it are lost.
                return new Dictionary<CharacterConstants.StatsType, double>();
            }
            set
            {
                // Creating a boost on demand means that assigned values immediately affect the
                // stat getters.
                if (classBoost == null)
                    classBoost = new ClassBoostItem();

                classBoost.BoostsValues = value;
            }
        }

        #region ICharacter

        public int GetStatValueForAttributeAtLevel(CharacterConstants.StatsType stat, int level)
        {
            return _characterModel.GetStatValueForAttributeAtLevel(stat, level);
        }

        #endregion //ICharacter

        #endregion //ICharacter proxy

        #region ICloneable

        public object Clone()
        {
            // Shallow copy. The clone shares the definition, the owned copy, the runes list, the
            // essences, the soul fusion table and the class boost with this instance.
            var clone = new CharacterProfileStats();

            clone._characterModel = _characterModel;
            clone._gamerCharacter = _gamerCharacter;
            clone._runes = _runes;
            clone.soulFusion = soulFusion;
            clone._essences = _essences;
            clone.IsInDeck = IsInDeck;
            clone.CharacterService = CharacterService;
            // Copies the current Level into the override, which pins the clone's level so that
            // later XP changes on the shared owned copy do not move it. Reading Level here needs
            // CharacterService unless an override is already set.
            clone.Level = Level;
            clone.rarityModel = rarityModel;
            clone.classBoost = classBoost;

            clone.EnemyCharacterStats = EnemyCharacterStats;

            // A new total built from the shared rune list means that AddRuneStats adjustments on
            // either instance do not affect the other.
            clone.gearBoost = new StatsBoost();
            foreach (var runeProfile in _runes)
                clone.gearBoost.AddStats(runeProfile);

            return clone;
        }

        #endregion
    }
}
