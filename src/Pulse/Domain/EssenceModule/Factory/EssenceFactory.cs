/*
 * Builds essence models and gamer-owned essence profiles; BuildEssenceProfiles turns every soul
 * the gamer owns into a profile by joining two master-data dictionaries.
 */
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Domain.EssenceModule.Factory
{
	public class EssenceFactory : IEssenceFactory
	{
		public EssenceFactory ()
		{
		}

		public IEssenceModel BuildEssenceModel (ISouls soul, ICharacter character) {
			var essenceModel = new EssenceModel (soul, character); 
			return essenceModel;
		}

		public IEssenceProfile BuildEssenceProfile (IEssenceModel essenceModel, IGamerSoul gamerSoul) {
			var essenceProfile = new EssenceProfile (essenceModel, gamerSoul);
			return essenceProfile;
		}

		public List<IEssenceProfile> BuildEssenceProfiles (Dictionary<long, ISouls> soulsMasterData, Dictionary<long, ICharacter> charsMasterData, IGamer currentGamer) {
			var profiles = new List<IEssenceProfile> ();
			// The keys are copied to a list first. Each key indexes the soul master data, and that
			// soul's CharId indexes the character master data. A key missing from either
			// dictionary throws KeyNotFoundException, and no list is returned.
			var souls = currentGamer.Souls.Keys.ToList ();
			foreach (var charId in souls) {
				ISouls masterData = soulsMasterData [charId];
				ICharacter characterData = charsMasterData [masterData.CharId];

				IEssenceModel essenceModel = this.BuildEssenceModel(masterData, characterData);
				IEssenceProfile essenceProfile = this.BuildEssenceProfile (essenceModel, currentGamer.Souls [charId]);
				profiles.Add (essenceProfile);
			}
			return profiles;
		}
	}

}
