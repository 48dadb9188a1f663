/*
 * Builds read-only views of an essence. EssenceModel joins a soul master record with its character
 * record: rarity, affinity and class come from the character, and id, character id, sell value and
 * localized name come from the soul. EssenceProfile wraps any IEssenceModel, forwards those values
 * and adds the gamer's owned Amount and ObtainedAt. The enum and string variants are derived from
 * the integer fields by casting, so they always match the raw values.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Domain.EssenceModule
{
	public class EssenceModel : IEssenceModel
	{
		private ISouls soul;
		private ICharacter character;
		public EssenceModel (ISouls soul, ICharacter character)
		{
			this.soul = soul;
			this.character = character;
		}

		public long Rarity {
			get { return character.Rarity; }
		}

		public CharacterConstants.CardRarity RarityEnum {
			get { return (CharacterConstants.CardRarity)Rarity; }
		}

		public int SellValue {
			get { return soul.SellValue; }
		}

		public int Affinity {
			get { return character.Affinity; }
		}

		public CharacterConstants.Affinity AffinityEnum {
			get { return (CharacterConstants.Affinity)Affinity; }
		}

		public string AffinityString {
			// If the affinity number has no named member in the enum, ToString returns the number
			// as text, for example "7", rather than a name.
			get { return AffinityEnum.ToString (); }
		}

		public int Class {
			get { return character.CardClass; }
		}

		public CharacterConstants.CardClass CardClassEnum {
			get { return (CharacterConstants.CardClass)Class; }
		}

		public string CardClassString { 
			get { return CardClassEnum.ToString();}
		}

		public long Id {
			get { return soul.Id; }
		}

		public long CharId {
			get { return soul.CharId; }
		}

		public string LocalizedName {
			get { return soul.LocalizedName; }
		}

	}

	public class EssenceProfile : IEssenceModel, IEssenceProfile
	{
		private IEssenceModel essenceModel;

		public EssenceProfile (IEssenceModel essenceModel, IGamerSoul gamerSoul)
		{
			this.essenceModel = essenceModel;
			Amount = gamerSoul.Num;
			ObtainedAt = gamerSoul.ObtainedAt;
		}

		/// <summary>
		/// Used when no gamer soul record is supplied: Amount defaults to 1 and ObtainedAt to 0.
		/// </summary>
		public EssenceProfile (IEssenceModel essenceModel)
		{
			this.essenceModel = essenceModel;
			Amount = 1;
			ObtainedAt = 0;
		}
	
		/// <summary>
		/// Settable from outside, unlike ObtainedAt, so callers can change the count after
		/// construction.
		/// </summary>
		public int Amount { get; set; }

		public int ObtainedAt { get; private set; }

		public long Rarity {
			get { return essenceModel.Rarity; }
		}

		public CharacterConstants.CardRarity RarityEnum {
			get { return essenceModel.RarityEnum; }
		}

		public int Affinity {
			get { return essenceModel.Affinity; }
		}

		public CharacterConstants.Affinity AffinityEnum {
			get { return essenceModel.AffinityEnum; }
		}

		public string AffinityString {
			get { return AffinityEnum.ToString (); }
		}

		public int Class {
			get { return essenceModel.Class; }
		}

		public CharacterConstants.CardClass CardClassEnum {
			get { return (CharacterConstants.CardClass)Class; }
		}

		public string CardClassString { 
			get { return CardClassEnum.ToString();}
		}

		public long Id {
			get { return essenceModel.Id; }
		}

		public long CharId {
			get { return essenceModel.CharId; }
		}

		public int SellValue {
			get { return essenceModel.SellValue; }
		}

		public string LocalizedName {
			get { return essenceModel.LocalizedName; }
		}

	}

}
