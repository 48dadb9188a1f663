/*
 * Contract for a leader skill record with settable name, description and their keys, a double
 * Magnitude, and int codes for affected affinity and class. It also exposes get-only derived
 * members: another ILeaderSkill, HpBoost, a localized name and two description forms.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface ILeaderSkill : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        string Desc { get; set; }
        string DescLK { get; set; }
        double Magnitude { get; set; }
        int AffinityAffected { get; set; }
        int ClassAffected { get; set; }
        ILeaderSkill LeaderSkillModel { get; }
        double HpBoost { get; }
        string LocalizedName { get; }
        string LocalizedDescriptionRaw { get; }
        string LocalizedDescriptionWithValue { get; }
    }
}
