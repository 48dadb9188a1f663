/*
 * Maps one buff entry from server JSON, holding its value and its life. It can also look up buff
 * master data by key through the data model service.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.BattleModule
{
	public class GamerBattleBuffEffect : ServerDataModel, IGamerBattleBuffEffect
	{
		public GamerBattleBuffEffect()
		{
		}

        /// <summary>
        /// Returns null for a null or empty key. Through the as cast it also returns null when the
        /// entry found is not an IBattleBuffEffect.
        /// </summary>
        public IBattleBuffEffect GetEffectWithKey(string effectKey)
        {
            if (string.IsNullOrEmpty(effectKey)) return null;

            return DataModelService.GetMasterDataModelEntryById<string, IBattleBuffEffect>(effectKey) as IBattleBuffEffect;
        }

		[JsonProperty("value")]
		public float Value {
			get;
			set;
		}

		[JsonProperty("life")]
		public int Life {
			get;
			set;
		}

        public override string ToString()
        {
            return string.Format("[GamerBattleBuffEffect: Value={0}, Life={1}]", Value, Life);
        }
	}
}
