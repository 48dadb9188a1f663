/*
 * Store achievement row: a long achievement type with a typed Const.StoneAchievementEnum view, a
 * value, and separate Google and Apple achievement id strings.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IStoreAchievement : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        long AchievementType { get; set; }
        Const.StoneAchievementEnum AchievementTypeEnum { get; }
        long Value { get; set; }
        string GoogleAchievementId { get; set; }
        string AppleAchievementId { get; set; }
    }
}
