/*
 * A PvP team read from JSON, with its deck under "deck", its characters under "chars" and its
 * class boosts under "boost". Each goes through a private property that casts to or from the
 * matching interface-typed member of GamerBattleTeam.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.StageModule;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpBattleTeam : GamerBattleTeam, IGamerBattleTeam, IPvpBattleTeam
    {
        #region Constructor

        public PvpBattleTeam ()
        {
        }

        #endregion


        #region IPvpBattleTeam

        [JsonProperty ("deck")] 
        private PvpBattleDeck  pvpDeck {
            // Uses an "as" cast, so a Deck that is not a PvpBattleDeck serializes as null.
            get { return this.Deck as PvpBattleDeck; }
            set { Deck = value; }
        }

        /// <summary>
        /// A read-only view of BattleCharacters recast to the PvP interface. It keeps the int keys.
        /// </summary>
        public Dictionary<int, IPvpBattleCharacter> BattlePvpCharacters {
            get { return this.BattleCharacters.CastToDictionary<int, IPvpBattleCharacter, int, IGamerBattleCharacter> (); }
        }

        /// <summary>
        /// JSON keys are strings, while BattleCharacters uses int keys. The CastToDictionary calls
        /// change the key type in both directions.
        /// </summary>
        [JsonProperty ("chars")] 
        private Dictionary<string, PvpBattleCharacter> battlePvpCharacters {
            get {
                return this.BattleCharacters.CastToDictionary<string, PvpBattleCharacter, int, IGamerBattleCharacter> ();

            }
            set  { this.BattleCharacters = value.CastToDictionary<int, IGamerBattleCharacter, string, PvpBattleCharacter> (); }
        }

        [JsonProperty ("boost")]
        private ClassBoostEvent  pvpStageClassBoosts {
            // Reads null when StageClassBoosts is not a ClassBoostEvent.
            get { return this.StageClassBoosts as ClassBoostEvent; }
            set { StageClassBoosts = value; }
        }
        #endregion
    }
}
