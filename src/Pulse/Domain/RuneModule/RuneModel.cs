/*
 * Holds one rune's master-data stats, copied once from a gear record when it is built, and derives
 * summary values from them: a six-stat total, a localization key for the rune type, and which stat
 * is highest or lowest. Setters are protected, so only this class or a subclass can change the
 * values after construction. RuneProfile forwards its stat and requirement members to an instance
 * of this model.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RuneModule.Constants;

namespace BridaFen.Pulse.Domain.RuneModule
{
    public class RuneModel : IRuneModel
    {
        /// <summary>
        /// Each value is read from the gear record once, so later changes to that record do not
        /// show here. The gear's Speed is stored as Agility, and its numeric GearType is cast
        /// straight to RuneType, so both must use the same numbering.
        /// </summary>
        public RuneModel(IGear runeModel)
        {
            LocalizedName = runeModel.LocalizedName;
            ID = runeModel.Id;
            IconID = runeModel.IconId;
            Rarity = runeModel.Rarity;
            Hp = runeModel.Hp;
            Attack = runeModel.Attack;
            Defense = runeModel.Defense;
            MagicAttack = runeModel.MagicAttack;
            MagicDefense = runeModel.MagicDefense;
            Agility = runeModel.Speed;
            SellValue = runeModel.SellValue;
            RuneType = (RuneConstants.RuneType)runeModel.GearType;
            EquippableAffinity = runeModel.Affinity;
            EquippableClass = runeModel.CardClass;
            MinimumLevel = runeModel.MinLevel;
            MinimumRarity = runeModel.MinRarity;
        }

        public string LocalizedName { get; protected set;}
        public Int64 ID { get; protected set; }
        public Int64 IconID { get; protected set;}
        public Int64 Rarity { get; protected set; }
        public int MagicAttack { get; protected set; }
        public int MagicDefense { get; protected set; }
        public int Agility { get; protected set; }
        public int Hp { get; protected set; }
        public int Attack { get; protected set; }
        public int Defense { get; protected set; }
        public int SellValue { get; protected set; }
        public RuneConstants.RuneType RuneType { get; protected set; }
        public int MinimumLevel { get; protected set; }
        public Int64 MinimumRarity { get; protected set; }

        /// <summary>
        /// The raw class number is kept as given; EquippableClassEnum only casts it, and a number
        /// with no matching CardClass member comes back as an unnamed enum value.
        /// </summary>
        public int EquippableClass { get; protected set; }

        public CharacterConstants.CardClass EquippableClassEnum
        {
            get
            {
                return (CharacterConstants.CardClass) EquippableClass;
            }
        }

        public int EquippableAffinity { get; protected set; }
        public CharacterConstants.Affinity EquippableAffinityEnum
        {
            get
            {
                return (CharacterConstants.Affinity) EquippableAffinity;
            }
        }

        /// <summary>
        /// Negative stats lower the total: Hp 10, Attack 4, Defense -2 and the rest 0 give 12. The
        /// repository's auto-fill sorts by this value to pick the strongest rune of each type.
        /// </summary>
        public int TotalStats
        {
            get
            {
                return Hp + Attack + Defense + Agility + MagicAttack + MagicDefense;
            }
        }

        public string RuneTypeLK
        {
            get {
                return LocalizationKeys.Runes.TypeKey(RuneType);
            }
        }

        /// <summary>
        /// Hp is checked first and wins a tie with Attack because of &gt;=, while each later stat
        /// must be strictly greater to take over, so ties go to the earlier stat. With Hp 5, Attack
        /// 5 and Defense 5 the result is HP with boost 5.
        /// </summary>
        public CharacterConstants.StatsType GetMaxBoost(out int boost)
        {
            CharacterConstants.StatsType boostType;
            if (Hp >= Attack)
            {
                boostType = CharacterConstants.StatsType.HP;
                boost = Hp;
            }
            else 
            {
                boostType = CharacterConstants.StatsType.ATTACK;
                boost = Attack;
            }
            
            if (Defense > boost)
            {
                boostType = CharacterConstants.StatsType.DEFENSE;
                boost = Defense;
            }
            
            if (Agility > boost)
            {
                boostType = CharacterConstants.StatsType.SPEED;
                boost = Agility;
            }
            
            if (MagicAttack > boost)
            {
                boostType = CharacterConstants.StatsType.MAGIC_ATTACK;
                boost = MagicAttack;
            }
            
            if (MagicDefense > boost)
            {
                boostType = CharacterConstants.StatsType.MAGIC_DEFENSE;
                boost = MagicDefense;
            }
            
            return boostType;
            
        }

        /// <summary>
        /// The mirror of GetMaxBoost for the smallest stat: Hp wins a tie with Attack through
        /// &lt;=, and later stats must be strictly smaller. With Hp 10, Attack 3, Defense 0 and
        /// Agility 0 the result is DEFENSE with debuff 0, since Agility is not below 0.
        /// </summary>
        public CharacterConstants.StatsType GetMaxDebuff(out int debuff)
        {
            CharacterConstants.StatsType debuffType;
            if (Hp <= Attack)
            {
                debuffType = CharacterConstants.StatsType.HP;
                debuff = Hp;
            }
            else 
            {
                debuffType = CharacterConstants.StatsType.ATTACK;
                debuff = Attack;
            }
            
            if (Defense < debuff)
            {
                debuffType = CharacterConstants.StatsType.DEFENSE;
                debuff = Defense;
            }
            
            if (Agility < debuff)
            {
                debuffType = CharacterConstants.StatsType.SPEED;
                debuff = Agility;
            }
            
            if (MagicAttack < debuff)
            {
                debuffType = CharacterConstants.StatsType.MAGIC_ATTACK;
                debuff = MagicAttack;
            }
            
            if (MagicDefense < debuff)
            {
                debuffType = CharacterConstants.StatsType.MAGIC_DEFENSE;
                debuff = MagicDefense;
            }
            
            return debuffType;
        }
    }
}
