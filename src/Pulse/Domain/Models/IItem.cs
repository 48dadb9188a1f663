/*
 * Contract for an item record that carries master data and accepts a localization service.
 * Settable raw text and LK fields sit beside get-only LocalizedName and LocalizedDesc, followed by
 * info text keys, an int effect id, an analytic key and an icon string.
 */
namespace BridaFen.Pulse.Domain.Models
{
    public interface IItem : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        string LocalizedName { get; }
        string Desc { get; set; }
        string DescLK { get; set; }
        string LocalizedDesc { get; }
        string InfoHeaderLK { get; set; }
        string InfoTitleLK { get; set; }
        string InfoBodyLK { get; set; }
        int EffectId { get; set; }
        string AnalyticKey { get; set; }
        string IconString { get; set; }
    }
}
