/*
 * Holds one snapshot of a character's level, level limit, XP and combat stats. Each is an int
 * bound by Newtonsoft.Json to the camelCase key in its attribute. ClearStageCharacter keeps two of
 * these, one for before the stage and one for after.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.StageModule
{
    public class ClearStageCharacterState : IClearStageCharacterState
    {
        [JsonProperty("level")]
        public int Level { get; set; }

        [JsonProperty("levelLimit")]
        public int LevelLimit { get; set; }

        [JsonProperty("xp")]
        public int Xp { get; set; }

        [JsonProperty("hp")]
        public int Hp { get; set; }

        [JsonProperty("attack")]
        public int Attack { get; set; }

        [JsonProperty("defense")]
        public int Defense { get; set; }

        [JsonProperty("magicAttack")]
        public int MagicAttack { get; set; }

        [JsonProperty("magicDefense")]
        public int MagicDefense { get; set; }

        [JsonProperty("speed")]
        public int Speed { get; set; }
    }
}
