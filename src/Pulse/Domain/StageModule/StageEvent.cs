/*
 * Data classes for stage events read from JSON through Newtonsoft attributes: a generic event with
 * an integer type and untyped contents, plus battle-wave, character cut-in and class-boost
 * payloads. Integer fields keep the raw JSON value, and the enum-typed properties cast it on read.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.Domain.StageModule
{
	public class StageEvent : IStageEvent
	{
		public StageEvent ()
		{

		}

        [JsonProperty("type")]
        public int stageEventType { get; set; }

		/// <summary>
		/// The cast has no range check, so an integer outside the enum's named values comes back as
		/// an unnamed enum value.
		/// </summary>
		public StageConstants.StageEventType StageEventType
        {
            get
            {
                return (StageConstants.StageEventType)this.stageEventType;
            }
        }

        [JsonProperty("contents")]
		public object Contents { get; set; }

		/// <summary>
		/// Converts the untyped contents by serializing them back to JSON and deserializing into T,
		/// such as BattleStageEvent for a battle payload.
		/// </summary>
		public T GetContents<T>()
		{
			return JsonConvert.DeserializeObject <T>(JsonConvert.SerializeObject(Contents));
		}
    }

    public class BattleStageEvent : IBattleStageEvent
    {
        public BattleStageEvent()
        {

        }

        [JsonProperty("waveNum")]
        public int WaveNum { get; set; }

        [JsonProperty("waveId")]
        public long WaveId { get; set; }
    }

    public class CharacterCutinStageEvent : ICharacterCutinStageEvent
    {
        public CharacterCutinStageEvent()
        {

        }

        [JsonProperty("cutinType")]
        public int cutinType { get; set; }

        public StageConstants.StageEventCutinType CutinType
        {
            get
            {
                return (StageConstants.StageEventCutinType)this.cutinType;
            }
        }

        [JsonProperty("charId")]
        public long characterId { get; set; }
    }

    public class ClassBoostEvent : IClassBoostEvent
    {
        public ClassBoostEvent()
        {

        }

        [JsonProperty("classBoost")]
        public long ClassBoostID { get; set; }
    }
}
