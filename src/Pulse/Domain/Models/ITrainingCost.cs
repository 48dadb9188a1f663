/*
 * Maps a rarity value to an int TrainMult.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface ITrainingCost : IDataModel, IMasterDataModel
    {
        long Rarity { get; set; }
        int TrainMult { get; set; }
    }
}
