/*
 * Extends the battle session model with a round's outcome: the actions taken, a deck snapshot per
 * key, the winner, and captured characters by team. Each interface-typed collection has a
 * protected concrete-typed twin that the serializer reads and writes, converting in both
 * directions. PropagateDependencies runs the base propagation and then pushes dependencies down to
 * every action, which passes them on to its effects and their buffs.
 */
using System.Collections.Generic;
using BridaFen.Infrastructure;
using BridaFen.Infrastructure.Serialization;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class GamerBattleSessionLong : GamerBattleSession, IGamerBattleSessionLong
    {
        public GamerBattleSessionLong() { }

        [IsInheritedJsonProperty(false)]
        [JsonProperty("team")]
        protected Dictionary<string, GamerBattleTeam> battleTeams
        {
            get { return this.BattleTeams.CastToDictionary<string, GamerBattleTeam, string, IGamerBattleTeam>(); }
            set { this.BattleTeams = value.CastToDictionary<string, IGamerBattleTeam, string, GamerBattleTeam>(); }
        }

        public IBattleAction[] BattleActions { get; set; }

        [JsonProperty("roundResult")]
        protected BattleAction[] battleActions
        {
            get { return this.BattleActions.CastToArray<BattleAction, IBattleAction>(); }
            set { this.BattleActions = value.CastToArray<IBattleAction, BattleAction>(); }
        }

        public Dictionary<string, IGamerStageDeck> DeckSnapshot{ get; set; }

        [JsonProperty("deckSnapshot")]
        protected Dictionary<string, GamerBattleDeck> deckSnapshot
        {
            get { return this.DeckSnapshot.CastToDictionary<string, GamerBattleDeck, string, IGamerStageDeck>(); }
            set { this.DeckSnapshot = value.CastToDictionary<string, IGamerStageDeck, string, GamerBattleDeck>(); }
        }

        [JsonProperty("winner")]
        public string Winner { get; set; }

        /// <summary>
        /// The outer key is a team id. The inner keys are strings as in the JSON, and they become
        /// ints only when GetCapturedCharacters converts one team's entry.
        /// </summary>
        [JsonProperty("captured")]
        protected Dictionary<string, Dictionary<string, BattleCapture>> captured { get; set; }

        /// <summary>
        /// チームID（プレイヤーIDとは異なる）を指定し、捕獲された怪獣のBattleCaptureのIDでインデックスされたDict返す。
        /// なお、捕獲データがない場合や、指定したチームIDの捕獲データがない場合はnullを返す。
        /// </summary>
        public Dictionary<int, IBattleCapture> GetCapturedCharacters(string teamId)
        {
            if (this.captured == null || !this.captured.ContainsKey(teamId))
            {
                return null;
            }
            var capturedByTeam = this.captured[teamId];
            // Converts the string-keyed inner dictionary to int keys and interface values, so a
            // capture stored under "3" comes back under key 3.
            return capturedByTeam.CastToDictionary<int, IBattleCapture, string, BattleCapture>();
        }

        #region PropagateDependencies

        public override void PropagateDependencies()
        {
            base.PropagateDependencies();
            // Base propagation always runs first; a session without round actions stops there.
            if (this.battleActions == null)
            {
                return;
            }
            foreach (var o in this.battleActions)
            {
                // Each action gets the session's dependencies before propagating, so it can hand
                // them on to its effects.
                o.CloneDependencies(this);
                o.PropagateDependencies();
            }
        }

        #endregion
    }
}
