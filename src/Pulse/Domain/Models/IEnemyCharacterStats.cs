/*
 * Holds an enemy's stat data. For HP, attack, defense, magic attack, magic defense, speed and luck
 * it stores a Min value and a PerLevel value, all as settable ints, plus a SkillCounter.
 */
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models {
  public interface IEnemyCharacterStats : IDataModel, IMasterDataModel {
    long Id { get; set; }
    int MinHP { get; set; }
    int PerLevelHP { get; set; }
    int MinAttack { get; set; }
    int PerLevelAttack { get; set; }
    int MinDefense { get; set; }
    int PerLevelDefense { get; set; }
    int MinMagicAttack { get; set; }
    int PerLevelMagicAttack { get; set; }
    int MinMagicDefense { get; set; }
    int PerLevelMagicDefense { get; set; }
    int MinSpeed { get; set; }
    int PerLevelSpeed { get; set; }
    int MinLuck { get; set; }
    int PerLevelLuck { get; set; }
    int SkillCounter { get; set; }
  }
}
