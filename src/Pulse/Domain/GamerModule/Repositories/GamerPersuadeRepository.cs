/*
 * Works out a character's persuasion rate as a whole percentage. It starts from the master data
 * character's base friendliness. If the server data holds a non-null entry for that character, it
 * uses that entry's saved progress instead. It then takes the floor of the value times 100 and
 * caps the result at 100. The GamerPersuade property reads the server data model again on every
 * access.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Services;


namespace BridaFen.Pulse.Domain.GamerModule.Repositories
{
	public class GamerPersuadeRepository : IGamerPersuadeRepository
	{
		IDataModelService _dataModelService;
		ICharacterService _characterService;

		public GamerPersuadeRepository(IDataModelService dataModelService, ICharacterService characterService)
		{
			_dataModelService = dataModelService;
			_characterService = characterService;
		}

		public IGamerPersuade GamerPersuade
		{
			get
			{
				return _dataModelService.GetServerDataModel<IGamerPersuade>();
			}
		}

		bool HasSeenCharacter(long characterId)
		{
			var gamerPersuade = GamerPersuade;
			if (gamerPersuade.Characters.ContainsKey(characterId))
			{
				// A key that is present but maps to null counts as not seen, so GetPersuadeChar is
				// only reached for a non-null entry.
				return gamerPersuade.Characters[characterId] != null;
			}

			return false;
		}

		IGamerPersuadeChar GetPersuadeChar(long characterId)
		{
			var gamerPersuade = GamerPersuade;
			return gamerPersuade.Characters[characterId];
		}

		double CalculatePersuasionRate(double friendliness)
		{
			// Example: 0.456 gives 45.6, which floors to 45; 1.2 gives 120, which the cap cuts to
			// 100. No lower bound is applied.
			double percent = Math.Floor(friendliness * 100);
			percent = Math.Min(100, percent);
			return percent;
		}

		public double GetCumulativePersuasionRate(long characterId)
		{
			var characterModel = _characterService.GetCharacterById(characterId);
			double friendliness = characterModel.BaseFriendliness;

			if (HasSeenCharacter(characterId))
			{
				friendliness = GetPersuadeChar(characterId).Progress;
			}

			return CalculatePersuasionRate(friendliness);
		}
	}
}
