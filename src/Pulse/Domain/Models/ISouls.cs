/*
 * Contract for a soul record with name and description fields and their keys, get-only localized
 * forms, a sell value, and rarity, class and affinity codes with typed enum views.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.Models
{
    public interface ISouls : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        /// <summary>
        /// Get-only, unlike the settable Id.
        /// </summary>
        long CharId { get; }
        string Name { get; set; }
        string NameLK { get; set; }
        string LocalizedName { get; }
        int SellValue { get; set; }
        long Rarity { get; set; }
        int CardClass { get; set; }
        int Affinity { get; set; }
        string Description { get; set; }
        string DescriptionLK { get; set; }
        string LocalizedDescription { get; }

        /// <summary>
        /// Get-only typed views of the long Rarity and the int Affinity and CardClass codes above.
        /// </summary>
        CharacterConstants.CardRarity RarityEnum { get; }
        CharacterConstants.Affinity AffinityEnum { get; }
        CharacterConstants.CardClass CardClassEnum { get; }
    }
}
