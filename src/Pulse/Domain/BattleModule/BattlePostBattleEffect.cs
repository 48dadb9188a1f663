/*
 * Groups the action effects applied to one target after a battle, identified by a target string
 * and an index. The public effects property maps the JSON "effects" array onto the interface-typed
 * Effects in both directions.
 */
using System;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class BattlePostBattleEffect : IBattlePostBattleEffect
    {
        public BattlePostBattleEffect()
        {
        }


        #region json properties

        [JsonProperty("target")]
        public string Target { get; set; }

        [JsonProperty("index")]
        public int Index { get; set; }

        public IBattleActionEffect[] Effects { get; set; }

        [JsonProperty("effects")]
        public BattleActionEffect[] effects
        {
            get { return this.Effects.CastToArray<BattleActionEffect, IBattleActionEffect>(); }
            set { this.Effects = value.CastToArray<IBattleActionEffect, BattleActionEffect>(); }
        }

        #endregion
    }
}
