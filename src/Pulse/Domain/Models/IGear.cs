/*
 * Describes a gear item with a name, rarity, icon, sell value and gear type. It also holds a
 * minimum level and rarity, an affinity and card class, and int values for HP, attack, defense,
 * magic attack, magic defense and speed. Every member is settable except LocalizedName.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models {
  public interface IGear : IDataModel, ILocalizedDataModel,  IMasterDataModel {
    long Id { get; set; }
    string Name { get; set; }
    string NameLK { get; set; }
    string LocalizedName { get; }
    long Rarity { get; set; }
    long IconId { get; set; }
    int SellValue { get; set; }
    int GearType { get; set; }
    int MinLevel { get; set; }
    long MinRarity { get; set; }
    int Affinity { get; set; }
    int CardClass { get; set; }
    int Hp { get; set; }
    int Attack { get; set; }
    int Defense { get; set; }
    int MagicAttack { get; set; }
    int MagicDefense { get; set; }
    int Speed { get; set; }
  }
}
