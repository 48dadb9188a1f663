/*
 * Holds one character's updated battle state from JSON: identity, maximum and current HP, stats,
 * skill cooldown and active buffs. Buffs are exposed as an interface list, while a private
 * concrete-typed property carries them to and from the serializer.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Models;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
    //////////////////////////////////////////////////////
    // バトルにおけるHP・バフ更新データ                 //
    //////////////////////////////////////////////////////
    public class BattleCharacterUpdate : IBattleCharacterUpdate
    {
        public BattleCharacterUpdate() { }


        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("uuid")]
        public string UUID { get; set; }

        [JsonProperty("charId")]
        public long characterId { get; set; }

        /// <summary>
        /// JSON "hp" is the maximum; the current value comes from "curHP".
        /// </summary>
        [JsonProperty("hp")]
        public int HpMax { get; set; }

        [JsonProperty("curHP")]
        public int HpCurrent { get; set; }

        [JsonProperty("atk")]
        public int Attack { get; set; }

        [JsonProperty("def")]
        public int Defense { get; set; }

        [JsonProperty("wis")]
        public int Wisdom { get; set; }

        [JsonProperty("cooldn")]
        public int SkillCooldown { get; set; }

        public List<ISessionBattleBuff> BattleBuffs { get; set; }

        /// <summary>
        /// Although private, this property is still bound by Newtonsoft.Json because of its
        /// JsonProperty attribute. It converts the list element type in each direction.
        /// </summary>
        [JsonProperty("battleBuffs")]
        private List<SessionBattleBuff> battleBuffs
        {
            get { return this.BattleBuffs.CastToList<SessionBattleBuff, ISessionBattleBuff>(); }
            set { this.BattleBuffs = value.CastToList<ISessionBattleBuff, SessionBattleBuff>(); }
        }
    }
}
