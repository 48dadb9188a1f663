using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.EssenceModule
{
	/// <summary>
	/// An essence as shown to the player: the soul's id, name and sell value with its character's
	/// rarity, affinity and class.
	/// </summary>
	public interface IEssenceModel
	{
		long Id { get; }
		long CharId { get; }
		long Rarity { get; }
		CharacterConstants.CardRarity RarityEnum { get; }
		int Affinity { get; }
		CharacterConstants.Affinity AffinityEnum { get; }
		int Class { get; }
		int SellValue { get; }
		string LocalizedName { get; }
	}
}
