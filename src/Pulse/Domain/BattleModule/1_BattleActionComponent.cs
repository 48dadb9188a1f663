/*
 * Holds the outcome of one battle action against one defender, as read from server JSON, along
 * with derived flags that callers query instead of raw fields. Raw ints and ids arrive through
 * JsonProperty members. Enum views cast those ints, and skill and visual-effect objects are looked
 * up in master data through DataModelService on each read. Buff effects and the HP change are
 * stored behind interfaces, with protected concrete-typed properties that the serializer reads and
 * writes. PropagateDependencies hands this effect on to each of its buff effects, and HpChange
 * derives damage from its start and end HP.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
    //////////////////////////////////////////////////////
    // バトルで行われた1アクションの結果データ          //
    //////////////////////////////////////////////////////
    public class BattleActionEffect : ServerDataModel, IBattleActionEffect
    {
        public BattleActionEffect() { }

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("team")]
        public string Team { get; set; }

        [JsonProperty("defender")]
        public int Defender { get; set; }

        [JsonProperty("damage")]
        public int Damage { get; set; }

        [JsonProperty("damageType")]
        public int DamageType { get; set; }
        /// <summary>
        /// This is a plain cast of the stored int, so a value with no matching enum member yields
        /// an unnamed enum value rather than an error.
        /// </summary>
        public BattleConstants.DamageType DamageTypeEnum
        {
            get { return (BattleConstants.DamageType)DamageType; }
        }

        public IHpChange HpChange { get; set; }

        /// <summary>
        /// JSON "hp" goes through this concrete-typed view so the serializer can build an HpChange.
        /// The getter uses "as", so an IHpChange implemented by another class is written out as
        /// null.
        /// </summary>
        [JsonProperty("hp")]
        protected HpChange hpChange
        {
            get { return HpChange as HpChange; }
            set { HpChange = value; }
        }

        [JsonProperty("advantage")]
        public int Advantage { get; set; }
        public CharacterConstants.AffinityAdvantage AffinityAdvantageEnum
        {
            get { return (CharacterConstants.AffinityAdvantage)this.Advantage; }
        }

        [JsonProperty("effectIds")]
        public long[] EffectIds { get; set; }

        [JsonProperty("primitiveSkill")]
        public long PrimitiveSkillId { get; set; }

        /// <summary>
        /// Keyed by the string keys of the JSON "buffs" object. The setter is private, so inside
        /// this class it is filled only through the buffs property.
        /// </summary>
        public Dictionary<string, IGamerBattleBuffEffect[]> Buffs { get; private set; }

        /// <summary>
        /// Converts each key's array between the interface and concrete element types, in both
        /// directions. The getter builds a new dictionary on every read, and the setter ignores
        /// null, which leaves Buffs as it was.
        /// </summary>
        [JsonProperty("buffs")]
        protected Dictionary<string, GamerBattleBuffEffect[]> buffs
        {
            get
            {
                if (this.Buffs != null)
                {
                    return this.Buffs.ToDictionary(kv => kv.Key, kv => kv.Value.CastToArray<GamerBattleBuffEffect, IGamerBattleBuffEffect>());
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    this.Buffs = value.ToDictionary(kv => kv.Key, kv => kv.Value.CastToArray<IGamerBattleBuffEffect, GamerBattleBuffEffect>());
                }
            }
        }

        private IEnumerable<System.Collections.DictionaryEntry> CastDict(System.Collections.IDictionary dictionary)
        {
            foreach (System.Collections.DictionaryEntry entry in dictionary)
            {
                yield return entry;
            }
        }

        /// <summary>
        /// True only when a team is named and Defender is non-zero; for example, a named team with
        /// Defender 0 gives false.
        /// </summary>
        public bool HasDefender
        {
            get { return string.IsNullOrEmpty(this.Team) ? false : Defender != 0; } //文字列のコントロールは基本の nullだけでなく、 ""が入ってくる可能性があり、要素ありかはこれでコントロール
        }

        /// <summary>
        /// Looks up every id in EffectIds in master data on each read and returns a new array in
        /// the same order. With no ids it returns null, not an empty array.
        /// </summary>
        public IBattleVisualEffect[] BattleVisualEffects
        {
            get
            {
                if (this.ContainsEffectId)
                {
                    var visualEffects = new IBattleVisualEffect[this.EffectIds.Length];
                    for (int i = 0; i < this.EffectIds.Length; i++)
                    {
                        visualEffects[i] = DataModelService.GetMasterDataModelEntryById<IBattleVisualEffect>(this.EffectIds[i]);
                    }
                    return visualEffects;
                }
                return null;
            }
        }

        /// <summary>
        /// A PrimitiveSkillId of 0 means no skill and yields null; otherwise the entry is fetched
        /// from master data on every read.
        /// </summary>
        public IPrimitiveSkill PrimitiveSkill
        {
            get
            {
                if (this.PrimitiveSkillId != 0)
                {
                    return DataModelService.GetMasterDataModelEntryById<IPrimitiveSkill>(PrimitiveSkillId);
                }
                return null;
            }
        }

        /// <summary>
        /// A miss is only the negation of Success; no effect id is consulted.
        /// </summary>
        public bool IsMiss
        {
            get { return !Success; }
        }

        /// <summary>
        /// True when 1000 appears anywhere in EffectIds, whatever else the array holds.
        /// </summary>
        public bool IsImmune
        {
            get
            {
                if (this.ContainsEffectId)
                {
                    return this.EffectIds.Contains(1000L);
                }
                return false;
            }
        }

        /// <summary>
        /// True only for an array holding exactly one id, 902. [902] gives true, while [902, 903]
        /// gives false because the length check fails.
        /// </summary>
        public bool IsOnlyMissEffect
        {
            get
            {
                if (this.ContainsEffectId)
                {
                    return this.EffectIds.Contains(902L) ? this.EffectIds.Length == 1 : false;
                }
                return false;
            }
        }

        /// <summary>
        /// Same rule as IsOnlyMissEffect but for id 900: the array must be exactly [900].
        /// </summary>
        public bool IsOnlyNotAffectedEffect
        {
            get
            {
                if (this.ContainsEffectId)
                {
                    return this.EffectIds.Contains(900L) ? this.EffectIds.Length == 1 : false;
                }
                return false;
            }
        }

        /// <summary>
        /// Guard used by every id-based property; a null array and a zero-length array both count
        /// as having no ids.
        /// </summary>
        public bool ContainsEffectId
        {
            get { return this.EffectIds != null ? this.EffectIds.Length > 0 : false; }
        }

        /// <summary>
        /// True when 903 appears anywhere in EffectIds.
        /// </summary>
        public bool IsCritical
        {
            get
            {
                if (this.ContainsEffectId)
                {
                    return this.EffectIds.Contains(903L);
                }
                return false;
            }
        }

        #region DependencyPropagatable implementations

        /// <summary>
        /// Runs the base propagation first, then passes this effect to each buff effect in every
        /// key's list through CloneDependencies. Reading buffs here converts Buffs again, once for
        /// the null check and once for the loop.
        /// </summary>
        public override void PropagateDependencies()
        {
            base.PropagateDependencies();
            if (this.buffs != null)
            {
                foreach (var kv in this.buffs)
                {
                    foreach (var m in kv.Value)
                    {
                        m.CloneDependencies(this);
                    }
                }
            }
        }

        #endregion

        public override string ToString()
        {
            return string.Format("[BattleActionEffect: Success={0}, Team={1}, Defender={2}, Damage={3}, HpChange={4}, Advantage={5}, EffectId={6}, PrimitiveSkillId={7}, Buffs={8}, BattleVisualEffect={9}, PrimitiveSkill={10}, IsMiss={11}]",
                Success, Team, Defender, Damage, HpChange, Advantage, EffectIds, PrimitiveSkillId, Buffs, BattleVisualEffects, PrimitiveSkill, IsMiss);
        }
    }

    /// <summary>
    /// A key and a float value read from JSON, with no logic of its own.
    /// </summary>
    public class BuffPostEffect : IBuffPostEffect
    {
        public BuffPostEffect()
        {
        }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("value")]
        public float Value { get; set; }
    }

    //////////////////////////////////////////////////////
    // 1攻撃行動のHPの変動データ                         //
    //////////////////////////////////////////////////////
    public class HpChange : IHpChange
    {
        public HpChange() { }

        [JsonProperty("from")]
        public int fromAbs { get; set; }

        [JsonProperty("to")]
        public int toAbs { get; set; }

        /// <summary>
        /// Start HP minus end HP. From 120 to 85 gives 35, and a rise in HP, such as 50 to 70,
        /// gives -20.
        /// </summary>
        public int Damage
        {
            get { return fromAbs - toAbs; }
        }

        public override string ToString()
        {
            return string.Format("[HpChange: fromAbs={0}, toAbs={1}]",
               fromAbs, toAbs);
        }
    }
}
