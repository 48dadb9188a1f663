/*
 * Describes one action taken in a battle round: which team and attacker acted, the target, the
 * action kind and skill, and the per-defender results. Results arrive from the JSON "args" array
 * as concrete BattleActionEffect objects and are exposed through the interface-typed Effects
 * array. PropagateDependencies pushes this action's dependencies down to each effect, which in
 * turn passes them to its buffs.
 */
using System;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.BattleModule
{
    //////////////////////////////////////////////////////
    // バトルで行われた1アクションのデータ              //
    //////////////////////////////////////////////////////
    public class BattleAction : ServerDataModel, IBattleAction
    {
        public BattleAction() { }


        [JsonProperty("team")]
        public string Team { get; set; }

        [JsonProperty("attacker")]
        public int Attacker { get; set; }

        [JsonProperty("target")]
        public int Target { get; set; }

        [JsonProperty("action")]
        public string Action { get; set; }

        [JsonProperty("skillId")]
        public long SkillId { get; set; }

        [JsonProperty("levelup")]
        public bool SkillLevelUp { get; set; }

        /// <summary>
        /// False when no team is named; otherwise an attacker number of 0 means nobody attacked.
        /// </summary>
        public bool HasAttacker
        {
            get { return string.IsNullOrEmpty(this.Team) ? false : Attacker != 0; } //文字列のコントロールは基本の nullだけでなく、 ""が入ってくる可能性があり、要素ありかはこれでコントロール
        }

        /// <summary>
        /// Null Effects counts as failed, and a single effect decides by its own miss flag. An
        /// empty array or several effects count as not failed, so [miss, miss] gives false.
        /// </summary>
        public bool HasFailed
        {
            get
            {
                if (this.Effects == null)
                {
                    return true;
                }
                else if (this.Effects.Length == 1)
                {
                    return this.Effects[0].IsMiss;
                }
                return false;
            }
        }


        #region DependencyPropagatable implementations

        /// <summary>
        /// Each effect first receives this action's dependencies through CloneDependencies and only
        /// then propagates, so it holds them before passing itself on to its buff effects.
        /// </summary>
        public override void PropagateDependencies()
        {
            if (effects != null)
            {
                foreach (var o in effects)
                {
                    o.CloneDependencies(this);
                    o.PropagateDependencies();
                }
            }
        }

        #endregion
        public override string ToString()
        {
            return string.Format("[BattleAction: Team={0}, Attacker={1}, Action={2}, SkillId={3}, SkillLevelUp={4}, ActiveSkill={5}, Effects={6}]",
               Team, Attacker, Action, SkillId, SkillLevelUp, ActiveSkill, Effects);
        }

        /// <summary>
        /// A SkillId of 0 means no skill and gives null; otherwise the master-data entry is looked
        /// up on every read.
        /// </summary>
        public IActiveSkill ActiveSkill
        {
            get
            {
                if (this.SkillId != 0)
                {
                    return DataModelService.GetMasterDataModelEntryById<IActiveSkill>(SkillId);
                }
                return null;
            }
        }

        public IBattleActionEffect[] Effects { get; set; }

        /// <summary>
        /// Serializer-facing view of Effects under the JSON key "args", converting between concrete
        /// and interface arrays in each direction.
        /// </summary>
        [JsonProperty("args")]
        protected BattleActionEffect[] effects
        {
            get { return this.Effects.CastToArray<BattleActionEffect, IBattleActionEffect>(); }
            set { this.Effects = value.CastToArray<IBattleActionEffect, BattleActionEffect>(); }
        }
    }
}
