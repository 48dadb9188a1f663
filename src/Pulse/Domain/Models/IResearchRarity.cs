/*
 * Maps a rarity value to a double LengthModifier.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IResearchRarity : IDataModel, IMasterDataModel
    {
        long Rarity { get; set; }
        double LengthModifier { get; set; }
    }
}
