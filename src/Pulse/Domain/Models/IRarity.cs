/*
 * Rarity record with a name, two level bounds named MinMaxLevel and MaxMaxLevel, and two fusion
 * ints.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IRarity : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        int MinMaxLevel { get; set; }
        int MaxMaxLevel { get; set; }
        int FusionNumber { get; set; }
        int FusionLevels { get; set; }
    }
}
