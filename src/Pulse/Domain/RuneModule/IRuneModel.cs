/*
 * Read-only definition of a rune. It gives rarity, six stat values, name, sell value, ids and
 * equip requirements. Class and affinity are given both as raw ints and as enums.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Repositories;

namespace BridaFen.Pulse.Domain.RuneModule
{
    public interface IRuneModel
    {
        long Rarity { get; }
        int MagicAttack { get; }
        int MagicDefense { get; }
        int Agility { get; }
        int Hp { get; }
        int Attack { get; }
        int Defense { get; }
        string LocalizedName { get; }
        int SellValue { get; }
        long ID { get; }
        long IconID { get; }
        int TotalStats { get; }
        int MinimumLevel { get; }
        long MinimumRarity { get; }
        int EquippableClass { get; }
        CharacterConstants.CardClass EquippableClassEnum { get; }
        int EquippableAffinity { get; }
        CharacterConstants.Affinity EquippableAffinityEnum { get; }
        RuneConstants.RuneType RuneType { get; }
        string RuneTypeLK { get; }

        /// <summary>
        /// Returns the stat type with the largest boost and writes its amount to the out parameter;
        /// GetMaxDebuff does the same for debuffs.
        /// </summary>
        CharacterConstants.StatsType  GetMaxBoost( out int boost);
        CharacterConstants.StatsType GetMaxDebuff( out int debuff);
    }
}
