/*
 * Research tree record with a name, background image ids, unlock type and condition codes and a
 * display order, plus get-only IsUnlocked and ResearchUnlockReqLK.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IResearchTree : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        string BgImageId { get; set; }
        string TreeBgImageId { get; set; }
        int UnlockType { get; set; }
        int UnlockCondition { get; set; }
        int DisplayOrder { get; set; }
        bool IsUnlocked { get; }
        string ResearchUnlockReqLK { get; }
    }
}
