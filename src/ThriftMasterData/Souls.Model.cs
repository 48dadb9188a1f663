/*
 * Adds derived views over the Souls row. CharId reuses Id, the two localized strings look up
 * NameLK and DescriptionLK through localizationService, and the three enum properties cast the raw
 * numbers with no range check, so an unlisted number yields an undefined enum value.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class Souls : ISouls {
		/// <summary>
		/// A soul shares its id with the character it belongs to.
		/// </summary>
		public long CharId
		{
			get { return Id; }
		}

		public string LocalizedName
		{
			get { return localizationService.GetStringForKey(NameLK); }
		}

		public string LocalizedDescription
		{
			get { return localizationService.GetStringForKey(DescriptionLK); }
		}

		public CharacterConstants.CardRarity RarityEnum
		{
			get { return (CharacterConstants.CardRarity)Rarity; }
		}

		public CharacterConstants.Affinity AffinityEnum
		{
			get { return (CharacterConstants.Affinity)Affinity; }
		}

		public CharacterConstants.CardClass CardClassEnum
		{
			get { return (CharacterConstants.CardClass)CardClass; }
		}
	}
}
