/*
 * Gives access to character master data and sends character actions to the server. It reads
 * characters, rarities, leader skills and the level table from the data model service, and finds
 * affinity advantage in a fixed three-entry table. It builds profile stats from an owned card's
 * runes and souls and whether the card is in a deck, then hands them to ICharacterFactory. It
 * converts between XP and level by binary search over the cached level list, and works out
 * level-up costs. Train, evolve, dismiss, rebirth, skill and fusion requests go through the server
 * communication service. Evolve and rebirth reject Common cards locally.
 */
using BridaFen.Pulse.Domain.EssenceModule.Service;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.Factories;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.RuneModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Services;
using BridaFen.Pulse.Domain.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.Pulse.Domain.Repositories
{
	public class CharacterRepository: ICharacterRepository
	{
		/// <summary>
		/// Loaded the first time CharacterLevels is read, then kept for the life of the repository.
		/// GetLevelFromXp and GetXpForLevel binary-search it, so it must be sorted ascending by
		/// both Xp and Level.
		/// </summary>
		List<ICharacterLevel> characterLevels;
		/// <summary>
		/// Only Earth, Fire and Water have entries, and each names the other two affinities. Any
		/// other affinity, such as Neutral, gets NORMAL from GetAffinityAdvantage and Neutral from
		/// GetAffinityAdvantageTo.
		/// </summary>
		Dictionary<CharacterConstants.Affinity, AffinityMatch> affinityMatches = new Dictionary<CharacterConstants.Affinity, AffinityMatch>
		{
			{ CharacterConstants.Affinity.Earth, new AffinityMatch(CharacterConstants.Affinity.Water, CharacterConstants.Affinity.Fire) },
			{ CharacterConstants.Affinity.Fire, new AffinityMatch(CharacterConstants.Affinity.Earth, CharacterConstants.Affinity.Water) },
			{ CharacterConstants.Affinity.Water, new AffinityMatch(CharacterConstants.Affinity.Fire, CharacterConstants.Affinity.Earth) },
		};

		ICharacterFactory _characterFactory;
		IGamerService _gamerService;
		IRuneService _runeService;
		IEssenceService _essenceService;
		IServerCommunicationService _serverCommunicationService;
		IDataModelService _dataModelService;
		IErrorService _errorService;
		ILocalizationService _localizationService;

		public CharacterRepository(
			IDataModelService dataModelService,
			ICharacterFactory characterFactory,
			IGamerService gamerService,
			IRuneService runeService,
			IServerCommunicationService serverCommunicationService,
			IEssenceService essenceService,
			IErrorService errorService,
			ILocalizationService localizationService)
		{
			_dataModelService = dataModelService;
			_characterFactory = characterFactory;
			_gamerService = gamerService;
			_runeService = runeService;
			_serverCommunicationService = serverCommunicationService;
			_essenceService = essenceService;
			_errorService = errorService;
			_localizationService = localizationService;
		}

		List<ICharacterLevel> CharacterLevels
		{
			get
			{
				if (characterLevels == null)
				{
					characterLevels = _dataModelService.GetListMasterDataModel<ICharacterLevel>();
				}

				return characterLevels;
			}
		}

		/// <summary>
		///     Retrieves the character by Id.
		/// </summary>
		public ICharacter GetCharacterById(long characterId)
		{
			// Id 0 is the no-character sentinel. Callers that read a member of the result, such as
			// GetCharacterEvolutionById, throw NullReferenceException for it.
			if (characterId == GamerConstants.INVALID_CHARACTER_ID)
			{
				return null;
			}

			var characterModel = _dataModelService.GetMasterDataModelEntryById<ICharacter>(characterId);
			return characterModel;
		}

		public long GetCharacterEvolutionById(long characterId)
		{
			var characterModel = GetCharacterById(characterId);
			return characterModel.EvolvesInto;
		}

		public IRarity GetRarityById(long rarity)
		{
			var characterRarityModel = _dataModelService.GetMasterDataModelEntryById<IRarity>(rarity);
			return characterRarityModel;
		}

		public CharacterConstants.AffinityAdvantage GetAffinityAdvantage(int attackAffinity, int defenseAffinity)
		{
			// The ints are cast to the enum without a range check. A value with no table entry as
			// attacker yields NORMAL.
			return GetAffinityAdvantage((CharacterConstants.Affinity) attackAffinity, (CharacterConstants.Affinity) defenseAffinity);
		}

		public CharacterConstants.AffinityAdvantage GetAffinityAdvantage(CharacterConstants.Affinity attackAffinity, CharacterConstants.Affinity defenseAffinity)
		{
			// The attacker's entry decides the result, whatever the defender's affinity is.
			if (affinityMatches.ContainsKey(attackAffinity))
			{
				AffinityMatch match = affinityMatches[attackAffinity];
				return match.GetAdvantageAgainstAffinity(defenseAffinity);
			}

			return CharacterConstants.AffinityAdvantage.NORMAL;
		}

		public CharacterConstants.Affinity GetAffinityAdvantageTo(CharacterConstants.Affinity currentAffinity)
		{
			if (affinityMatches.ContainsKey(currentAffinity))
			{
				AffinityMatch match = affinityMatches[currentAffinity];
				// Returns the matching entry's weakTo affinity.
				return match.weakTo;
			}

			return CharacterConstants.Affinity.Neutral;
		}

		public List<ICharacter> GetCharacterModelListByIds(List<long> characterIds)
		{
			List<ICharacter> charactersList = new List<ICharacter>();
		    // A null id list gives an empty list. An id of 0 adds a null entry, so the results
		    // stay aligned one-to-one with the input ids.
		    if (characterIds != null)
			    for (int x = 0; x < characterIds.Count; x++)
			    {
				    charactersList.Add(GetCharacterById(characterIds[x]));
			    }
			return charactersList;
		}

		public ILeaderSkill GetLeaderSkillById(long leaderSkillId)
		{
			var leaderSkillModel = _dataModelService.GetMasterDataModelEntryById<ILeaderSkill>(leaderSkillId);
			return leaderSkillModel;
		}

		/// <summary>
		///     Fills up the character profile
		/// </summary>
		public ICharacterProfileStats CreateGamerCharacterProfileStatsWithId(long characterId, bool ignoreOwnedCard, bool ignoreCardInDeck, IClassBoost classBoost)
		{
			var characterModel = GetCharacterById(characterId);

			// If owned data is ignored or the gamer does not own the card, a new GamerCharacter is
			// used, and the profile is built from master data without the gamer's own values.
			var cardData = ignoreOwnedCard ? null : _gamerService.GetGamerCharacterById(characterId);
			if (cardData == null)
			{
				cardData = new GamerCharacter();
			}

			var gearProfile = new List<IRuneProfile>();
			var essences = new Dictionary<CharacterConstants.StatsType, ISouls>(new CharacterConstants.StatsTypeComparer());

			if (cardData.Gear != null)
			{
				foreach (long gearId in cardData.Gear.Values)
				{
                        // Gear ids are stored as long and cast to int for the lookup. Runes with
                        // no profile are skipped rather than added as null.
                        var gearModel = _runeService.GetRuneProfile((int)gearId);
                        if (gearModel != null)
					    gearProfile.Add(gearModel);
				}
			}

			if (cardData.Souls != null)
			{
				// Soul keys are stat type numbers stored as strings. int.Parse throws
				// FormatException on a non-numeric key, and Add throws if two keys parse to the
				// same stat type, such as "1" and "01".
				foreach (string soulId in cardData.Souls.Keys)
				{
					var essenceId = cardData.Souls[soulId];
					var essenceModel = _essenceService.GetEssenceModelById(essenceId);
					if (essenceModel != null)
					{
						int typeId = int.Parse(soulId);
						essences.Add((CharacterConstants.StatsType) typeId, essenceModel);
					}
				}
			}

			// The decks are fetched even when ignoreCardInDeck is set; they are only scanned when
			// it is false.
			var decks = _gamerService.GetCurrentGamerDecks();

			bool isInDeck = false;
			if (!ignoreCardInDeck)
			{
				// Stops at the first deck that holds the character. Being in any one deck is
				// enough.
				for (int i = 0; i < decks.Length; i++)
				{
					if (decks[i].HasCharacter(characterId))
					{
						isInDeck = true;
						break;
					}
				}
			}

			// Rarity and soul fusion are read by the ids stored on the master character. A
			// characterId of 0 makes characterModel null, and this line then throws.
			IRarity rarity = _dataModelService.GetMasterDataModelEntryById<IRarity>(characterModel.Rarity);
			ISoulFusion soulFusion = _dataModelService.GetMasterDataModelEntryById<ISoulFusion>(characterModel.SoulFusionId);
			var cardProfile = _characterFactory.CreateGamerCharacterProfileStatsWithId(cardData, characterModel, gearProfile, essences, soulFusion, isInDeck, rarity, classBoost);

			return cardProfile;
		}

		public long GetCharacterLevelUpCost(ICharacterProfileStats characterProfileStats, int fromLevel = -1)
		{
			if (characterProfileStats.IsMaxLevel)
			{
				return GamerConstants.INVALID_COST;
			}

			// With fromLevel -1, the start is the card's current XP, so the cost covers only the
			// XP still needed. Otherwise the start is the table XP of fromLevel. Example: level 5
			// at 1000 XP, level 6 at 1500 XP, TrainMult 2, card Xp 1200. The default call costs
			// (1500-1200)*2 = 600; fromLevel 5 costs (1500-1000)*2 = 1000.
			int initialLevel = fromLevel != -1 ? fromLevel : GetLevelFromXp(characterProfileStats.Xp);
			long previousXp = 0;

			if (fromLevel == -1)
			{
				previousXp = characterProfileStats.Xp;
			}
			else
			{
				// A fromLevel missing from the level table gives INVALID_COST.
				ICharacterLevel fromCharacterLevel = _dataModelService.GetMasterDataModelEntryWithPredicate<ICharacterLevel>(x => x.Level == initialLevel);
				if (fromCharacterLevel == null)
				{
					return GamerConstants.INVALID_COST;
				}

				previousXp = fromCharacterLevel.Xp;
			}

			// we're only concerned with the next 1 level
			int nextLevel = initialLevel + 1;
			// With no table row for the next level, the cost is INVALID_COST.
			ICharacterLevel nextCharacterLevel = _dataModelService.GetMasterDataModelEntryWithPredicate<ICharacterLevel>(x => x.Level == nextLevel);
			if (nextCharacterLevel == null)
			{
				return GamerConstants.INVALID_COST;
			}
			// The training cost row is looked up by the card's rarity id.
			ITrainingCost trainingCost = _dataModelService.GetMasterDataModelEntryById<ITrainingCost>(characterProfileStats.Rarity);
			if (trainingCost == null)
			{
				return GamerConstants.INVALID_COST;
			}

			long cost =	(nextCharacterLevel.Xp - previousXp) * trainingCost.TrainMult;

			return cost;
		}

		public void TrainCharacter<T>(
			long characterId,
			int levelCount,
			Action<T> onSuccessCallback,
			Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			var request = new CharacterTrainRequest(characterId, levelCount);
			// The method returns at once. The result or error only comes back through the
			// callbacks passed on here.
			_serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
		}

		public void EvolveCard<T>(
			ICharacterProfileStats card,
			Action<T> onSuccessCallback,
			Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			// A Common card is rejected before any request is sent. A code 400 error with the
			// localized message goes to onErrorCallback, if one was given.
			if (card.RarityEnum == CharacterConstants.CardRarity.Common)
			{
				string msg = _localizationService.GetStringForKey("loc_error_code_400");
				IErrors error = _errorService.GetErrorByCode(400, msg);
				onErrorCallback?.Invoke(error);
				return;
			}

			var request = new CharacterEvolveRequest(card.Id);
			_serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
		}

		public void DismissCharacters<T>(
			long[] characterIds,
			Action<T> onSuccessCallback = null,
			Action<IErrors> onErrorCallback = null
			) where T : BaseResponse, new()
		{
			// Both callbacks default to null and are passed on unchanged.
			var request = new CharacterDismissRequest(characterIds);
			_serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
		}

		public void RebirthCard<T>(
			ICharacterProfileStats card,
			Action<T> onSuccessCallback,
			Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			// Same local Common-card check as EvolveCard, made before any absolve request is sent.
			if (card.RarityEnum == CharacterConstants.CardRarity.Common)
			{
				string msg = _localizationService.GetStringForKey("loc_error_code_400");
				IErrors error = _errorService.GetErrorByCode(400, msg);
				onErrorCallback?.Invoke(error);
				return;
			}

			var request = new CharacterAbsolveRequest(card.Id);
			_serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
		}

		public void TrainSkillLevel(
			long characterId,
			int levelUpCount,
			Action<CharacterSkillTrainResponse> onSuccessCallback,
			Action<IErrors> onErrorCallback)
		{
			var request = new CharacterSkillTrainRequest(characterId, levelUpCount);
			_serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
		}

		public void TrainFusionLevel(
			long characterId,
			int levelUpCount,
			Action<CharacterFusionTrainResponse> onSuccessCallback,
			Action<IErrors> onErrorCallback)
		{
			var request = new CharacterFusionTrainRequest(characterId, levelUpCount);
			_serverCommunicationService.SupernovaPostRequest(request, onSuccessCallback, onErrorCallback);
		}

		public int GetLevelFromXp(long xp)
		{
			// The key is the factory's shared instance with only Xp set, and the xp is cast to
			// int. When there is no exact match, ~index is the first entry with larger Xp, so
			// subtracting 1 picks the last entry at or below xp. Example: Xp column [0, 100, 300]
			// and xp 250 gives ~2 → index 1. If equal Xp values repeat, any one of the matching
			// entries may be found.
			int levelIndex = CharacterLevels.BinarySearch(_characterFactory.CreateLocalCharacterLevelWithXp((int)xp), _characterFactory.CreateXpComparer());
			if (levelIndex < 0)
			{
				levelIndex = ~levelIndex - 1;
			}

			if (levelIndex >= CharacterLevels.Count)
			{
				throw new ArgumentException("Invalid XP: " + xp);
			}

			return CharacterLevels[levelIndex].Level;
		}

		public long GetXpForLevel(int level)
		{
			// Works like GetLevelFromXp, but on the Level column: a level not in the table
			// resolves to the nearest lower row, and that row's Xp is returned.
			int levelIndex = CharacterLevels.BinarySearch(_characterFactory.CreateLocalCharacterLevelWithLevel(level), _characterFactory.CreateLevelComparer());
			if (levelIndex < 0)
			{
				levelIndex = ~levelIndex - 1;
			}

			if (levelIndex >= CharacterLevels.Count)
			{
				throw new ArgumentException("Invalid Level: " + level);
			}

			return CharacterLevels[levelIndex].Xp;
		}

		public int GetNextEvolutionsCount(long characterId)
		{
			// Follows the EvolvesInto links and counts each step until a link is id 0. Example:
			// A→B→C→0 gives 2. The loop has no step limit, so it ends only when the chain reaches
			// id 0.
			long nextCharacter = characterId;
			int evolutionCount = 0;
			bool eol = false;
			while (!eol)
			{
				nextCharacter = GetCharacterEvolutionById(nextCharacter);
				if (nextCharacter == GamerConstants.INVALID_CHARACTER_ID)
				{
					eol = true;
				}
				else
					evolutionCount++;
			}

			return evolutionCount;
		}

		public List<ICharacter> GetMasterDataCharacterModels()
		{
			var charactersDictionary = _dataModelService.GetDictionaryMasterDataModel<ICharacter>();
			// The list's order is the dictionary's enumeration order.
			var charactersList = charactersDictionary.Values.ToList();

			return charactersList;
		}
	}
}
