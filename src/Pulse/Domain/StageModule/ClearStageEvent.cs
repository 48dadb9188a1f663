/*
 * Models the stage-clear event: the clear result, alternate mode id, stars, gold, XP and
 * per-character changes. Each nested object is exposed as an interface property. A protected
 * property of the concrete type carries the JSON attribute, so Newtonsoft.Json builds concrete
 * classes and stores them through the interface setter. Reading a wrapper casts back with as, so
 * an interface value of any other class serializes as null.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class ClearStageEvent : IClearStageEvent
    {
        public IClearStageResult ClearStageResult { get; set; }

        [JsonProperty("clearStageResult")]
        protected ClearStageResult clearStageResult
        {
            get { return ClearStageResult as ClearStageResult; }
            set { ClearStageResult = value; }
        }

        [JsonProperty("altModeId")]
        public int AltModeId { get; set; }

        public IClearStageStar Stars { get; set; }

        [JsonProperty("stars")]
        protected ClearStageStar stars
        {
            get { return Stars as ClearStageStar; }
            set { Stars = value; }
        }

        public IClearStageItem Gold { get; set; }

        [JsonProperty("gold")]
        protected ClearStageItem gold
        {
            get { return Gold as ClearStageItem; }
            set { Gold = value; }
        }

        public IClearStageItem Xp { get; set; }

        [JsonProperty("xp")]
        protected ClearStageItem xp
        {
            get { return Xp as ClearStageItem; }
            set { Xp = value; }
        }

        public IClearStageCharacter[] Chars { get; set; }

        [JsonProperty("chars")]
        protected ClearStageCharacter[] chars
        {
            // The character array has no single cast between the two element types, so CastToArray
            // converts it element-wise in each direction.
            get { return Chars.CastToArray<ClearStageCharacter, IClearStageCharacter>(); }
            set { Chars = value.CastToArray<IClearStageCharacter, ClearStageCharacter>(); }
        }
    }
}
