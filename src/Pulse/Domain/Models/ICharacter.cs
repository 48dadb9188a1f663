/*
 * Describes a character card record in which every member is read-only, so nothing here can be
 * changed through this interface. Base stats sit beside Min/Max pairs. Rarity, affinity and card
 * class each appear in three forms: a number, an enum and a string. Linked records (rarity, active
 * skill and leader skill) are exposed as models next to their ids.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Repositories;

namespace BridaFen.Pulse.Domain.Models {
  public interface ICharacter : IDataModel, ILocalizedDataModel, IMasterDataModel {
    long Id { get; }
    int FamilyId { get; }
    string Name { get; }
    string NameLK { get; }
    string LocalizedName { get; }
    int Evo { get; }
    long EvolvesInto { get; }
    long EvoSoulId { get; }
    long EvoRewardId { get; }
    int BaseSkillCounter { get; }
    long Rarity { get; }
    string RarityString { get; }
    CharacterConstants.CardRarity RarityEnum { get; }
    int SkillProfileId { get; }
    long SoulFusionId { get; }
    int Affinity { get; }
    CharacterConstants.Affinity AffinityEnum { get; }
    string AffinityString { get; }
    int CardClass { get; }
    CharacterConstants.CardClass CardClassEnum { get; }
    string CardClassString { get; }
    long LeaderSkillId { get; }
    long ActiveSkillId { get; }
    int Hp { get; }
    int MinHP { get; }
    int MaxHP { get; }
    int Attack { get; }
    int MinAttack { get; }
    int MaxAttack { get; }
    int Defense { get; }
    int MinDefense { get; }
    int MaxDefense { get; }
    int MagicAttack { get; }
    int MinMagicAttack { get; }
    int MaxMagicAttack { get; }
    int MagicDefense { get; }
    int MinMagicDefense { get; }
    int MaxMagicDefense { get; }
    /// <summary>
    /// Speed is exposed here as Agility, while its bounds are named MinSpeed and MaxSpeed.
    /// </summary>
    int Agility { get; }
    int MinSpeed { get; }
    int MaxSpeed { get; }
    int MinLuck { get; }
    int MaxLuck { get; }
    int TotalStats { get; }
    int DismissGold { get; }
    double BaseFriendliness { get; }
    double MaxFriendliness { get; }
    double FriendlinessGrowth { get; }
    double NextBaseFriendliness { get; }
    IRarity RarityModel { get; }
    IActiveSkill ActiveSkill { get; }
    ILeaderSkill LeaderActiveSkill { get; }
    int EvolutionSteps { get; }
    int MinMaxLevel { get; }
    int MaxMaxLevel { get; }
    int MaxFusion { get; }
    int EvoMax { get; }

    /// <summary>
    /// This is the only method in the interface. It takes the stat as a
    /// CharacterConstants.StatsType value and the level as an int, and returns an int like the stat
    /// properties.
    /// </summary>
    int GetStatValueForAttributeAtLevel (CharacterConstants.StatsType stat, int level);
  }
}
