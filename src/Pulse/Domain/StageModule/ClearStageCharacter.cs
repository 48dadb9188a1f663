/*
 * Carries one character's entry from a stage-clear payload, with its stats before and after the
 * stage. The JSON keys "before" and "after" bind to protected properties of the concrete state
 * class, which forward to the interface-typed Before and After. Callers therefore see only
 * interfaces.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class ClearStageCharacter : IClearStageCharacter
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("isLevelUp")]
        public bool IsLevelup { get; set; }

        public IClearStageCharacterState Before { get; set; }

        [JsonProperty("before")]
        protected ClearStageCharacterState before
        {
            get { return Before as ClearStageCharacterState; }
            set { Before = value; }
        }

        public IClearStageCharacterState After { get; set; }

        [JsonProperty("after")]
        protected ClearStageCharacterState after
        {
            get { return After as ClearStageCharacterState; }
            set { After = value; }
        }
    }
}
