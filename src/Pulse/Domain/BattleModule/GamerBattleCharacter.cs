/*
 * Extends a stage character with battle state: buff effects grouped by key, plus derived checks
 * for death, the health ratio and the stat total. JSON fills the buffs through a hidden adapter
 * property. PropagateDependencies then pushes this character's dependencies into every buff entry.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Infrastructure.Serialization;
using BridaFen.Pulse.Domain.Networking.Responses;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class GamerBattleCharacter : GamerStageCharacter, IGamerBattleCharacter
    {
        public GamerBattleCharacter()
        {
        }

        public Dictionary<string, IGamerBattleBuffEffect[]> GamerBattleBuffEffects { get; set; }

        /// <summary>
        /// Adapter between the JSON "buffEffects" object and GamerBattleBuffEffects. The getter
        /// builds a new dictionary on every read, and the setter ignores null so an earlier
        /// dictionary stays in place.
        /// </summary>
        [JsonProperty("buffEffects")]
        new protected Dictionary<string, GamerBattleBuffEffect[]> battleBuffs
        {
            get
            {
                if (GamerBattleBuffEffects == null) return null;
                return GamerBattleBuffEffects.ToDictionary(kv => kv.Key, kv => kv.Value.CastToArray<GamerBattleBuffEffect, IGamerBattleBuffEffect>());
            }
            set
            {
                if (value == null) return;
                GamerBattleBuffEffects = value.ToDictionary(kv => kv.Key, kv => kv.Value.CastToArray<IGamerBattleBuffEffect, GamerBattleBuffEffect>());
            }
        }

        private IEnumerable<DictionaryEntry> CastDict(IDictionary dictionary)
        {
            foreach (DictionaryEntry entry in dictionary)
            {
                yield return entry;
            }
        }

        public bool IsDead
        {
            get
            {
                // Zero or negative Hp both count as dead.
                return Hp <= 0;
            }
        }

        public float HpPercentage
        {
            get
            {
                // Float division, so with MaxHp at 0 the result is infinity or NaN rather than an
                // exception. For example, Hp 30 and MaxHp 120 give 0.25.
                return (float)Hp / (float)MaxHp;
            }
        }

        public bool HasBuffs
        {
            get
            {
                // Counts keys, so a key holding an empty array still counts as a buff.
                if (battleBuffs == null) return false;
                return battleBuffs.Count > 0;
            }
        }

        public int TotalStats
        {
            get
            {
                return MaxHp + Atk + Def + Speed + MagAtk + MagDef;
            }
        }

        /// <summary>
        /// Propagates the base dependencies, then clones this character's into each buff effect,
        /// when there are any.
        /// </summary>
        public override void PropagateDependencies()
        {
            base.PropagateDependencies();
            // When there are no buffs, nothing is left to propagate after the base step.
            if (battleBuffs == null) return;

            foreach (var dep in battleBuffs)
            {
                foreach (var subDep in dep.Value)
                {
                    subDep.CloneDependencies(this);
                }
            }
        }
    }
}
