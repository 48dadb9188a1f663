/*
 * Skill state read from JSON (level, pain, counter, resetTo, initial) that can be deep-copied
 * through ICloneable. The copy is independent because all its fields are value types.
 */
using System;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class CharacterSkill : ICloneable, ICharacterSkill
    {
        public CharacterSkill()
        {
        }

        #region ICharacterSkill implementation
        [Newtonsoft.Json.JsonProperty("level")]
        public int Level { get; set; }

        [Newtonsoft.Json.JsonProperty("pain")]
        public int Pain { get; set; }

        [Newtonsoft.Json.JsonProperty("counter")]
        public int Counter { get; set; }

        [Newtonsoft.Json.JsonProperty("resetTo")]
        public int ResetTo { get; set; }
        #endregion
        
        #region ICloneable implementation
        /// <summary>
        /// Copies each of the five properties by hand, so any property added later must also be
        /// copied here or clones will lose it.
        /// </summary>
        public object Clone()
        {
            CharacterSkill skill = new CharacterSkill();
            skill.Level = Level;
            skill.Pain = Pain;
            skill.Counter = Counter;
            skill.ResetTo = ResetTo;
            skill.Initial = Initial;
            return skill;
        }
        #endregion
        #region ICharacterSkill implementation
        [Newtonsoft.Json.JsonProperty("initial")]
        public int Initial { get; set; }
        #endregion
    }
}
