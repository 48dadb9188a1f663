/*
 * Joins a rune's shared master-data model with the player's owned gear record and the UUID of that
 * owned copy. Stats, requirements, TotalStats and the boost and debuff lookups are all passed
 * through to the model, while equip state and ObtainedAt come from the gear record. The repository
 * builds one of these for each entry in the gamer's gear dictionary.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Constants;

namespace BridaFen.Pulse.Domain.RuneModule
{
    public class RuneProfile : IRuneModel, IRuneProfile
    {
        /// <summary>
        /// Holds no copied values, so every forwarded member reflects whatever this model returns
        /// at the time it is read.
        /// </summary>
        private readonly IRuneModel runeModel;
        /// <summary>
        /// The player's own record for this copy, read live for EquipBy and ObtainedAt.
        /// </summary>
        private readonly IGamerGear gamerRune;

        /// <summary>
        /// The UUID is passed in separately because it is the key under which the repository found
        /// the gear record, not a value read from that record.
        /// </summary>
        public RuneProfile(IGamerGear gamerRune, IRuneModel runeModel, Int64 uuid)
        {
            this.runeModel = runeModel;
            this.gamerRune = gamerRune;
            UUID = uuid;
        }

        /// <summary>
        /// This is the master-data ID shared by every copy of the same rune; UUID is what tells
        /// owned copies apart.
        /// </summary>
        public Int64 ID {
            get { return runeModel.ID; }
        }

        public Int64 IconID
        {
            get { return runeModel.IconID; }
        }

        public string LocalizedName
        {
            get { return runeModel.LocalizedName; }
        }

        public Int64 Rarity
        {
            get { return runeModel.Rarity; }
        }

        public int MagicAttack
        {
            get { return runeModel.MagicAttack; }
        }

        public int MagicDefense
        {
            get { return runeModel.MagicDefense; }
        }

        public int Agility
        {
            get { return runeModel.Agility; }
        }

        public int Hp
        {
            get { return runeModel.Hp; }
        }

        public int Attack
        {
            get { return runeModel.Attack; }
        }

        public int Defense
        {
            get { return runeModel.Defense; }
        }

        public int SellValue
        {
            get { return runeModel.SellValue; }
        }

        public int TotalStats
        {
            get { return runeModel.TotalStats; }
        }

        public CharacterConstants.StatsType GetMaxBoost(out int boost)
        {
            return runeModel.GetMaxBoost(out boost);
        }

        public CharacterConstants.StatsType GetMaxDebuff(out int debuff)
        {
            return runeModel.GetMaxDebuff(out debuff);
        }

       /// <summary>
       /// A stat counts as changed when the rune's value for it is nonzero, so negative values
       /// count as well. NONE, and any value not listed in the switch, give false.
       /// </summary>
       public bool IsChangingStat(CharacterConstants.StatsType statType)
       {
            var retType = false;
            switch (statType)
            {
                case CharacterConstants.StatsType.NONE:
                    break;
                case CharacterConstants.StatsType.HP:
                    retType = Hp != 0;
                    break;
                case CharacterConstants.StatsType.ATTACK:
                    retType = Attack != 0;
                    break;
                case CharacterConstants.StatsType.DEFENSE:
                    retType = Defense != 0;
                    break;
                case CharacterConstants.StatsType.MAGIC_ATTACK:
                    retType = MagicAttack != 0;
                    break;
                case CharacterConstants.StatsType.MAGIC_DEFENSE:
                    retType = MagicDefense != 0;
                    break;
                case CharacterConstants.StatsType.SPEED:
                    retType = Agility != 0;
                    break;
            }
            
            return retType;
        }


        public RuneConstants.RuneType RuneType
        {
            get { return runeModel.RuneType; }
        }

        public string RuneTypeLK
        {
            get { return runeModel.RuneTypeLK; }
        }

        public int MinimumLevel
        {
            get { return runeModel.MinimumLevel; }
        }

        public Int64 MinimumRarity
        {
            get { return runeModel.MinimumRarity; }
        }

        public int EquippableClass
        {
            get { return runeModel.EquippableClass; }
        }

        public int EquippableAffinity {
            get { return runeModel.EquippableAffinity; }
        }

        public CharacterConstants.CardClass EquippableClassEnum
        {
            get { return runeModel.EquippableClassEnum; }
        }
         
        public CharacterConstants.Affinity EquippableAffinityEnum
        {
            get { return runeModel.EquippableAffinityEnum; }
        }

        /// <summary>
        /// An EquipBy of zero means no character holds this copy; any other value is the one
        /// returned by EquippedBy.
        /// </summary>
        public bool IsInUse
        {
            get { return gamerRune.EquipBy != 0; }
        }

        public Int64 EquippedBy
        {
            get { return gamerRune.EquipBy; }
        }

        public Int64 UUID { get; private set; }
        public int ObtainedAt { get { return gamerRune.ObtainedAt; } }
    }
}
