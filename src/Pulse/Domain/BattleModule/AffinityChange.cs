/*
 * Carries one affinity change as two ints read from JSON, the affinity before and after the
 * change, with no logic and no model base class.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Domain.BattleModule
{
    /// <summary>
    /// 属性変化データ
    /// DataModelオブジェクトではない。
    /// 攻撃行動の結果及びスキル発動行動の結果に、1つでも属性値が変更されるような結果を含む場合は、この情報も含める。
    /// PVEでのバフ等で怪獣の属性値に変更が起きるだけで誰も行動しなかった場合や、隊のキャラクターが同士討ちして属性値に変化が起きた場合等は、各行動や属性変化データが含まれている訳ではないので、
    ///この属性情報にしか情報が反映されないケースもある事に注意する事。
    /// </summary>
    public class AffinityChange : IAffinityChange
    {
        public AffinityChange(){ }


        /// <summary>
        /// Both values stay raw ints; no enum view is offered here.
        /// </summary>
        [JsonProperty("originalAffinity")]
        public int originalAffinity
        {
            get;
            set;
        }
            
        [JsonProperty("newAffinity")]
        public int newAffinity
        {
            get;
            set;
        }
    }
}
