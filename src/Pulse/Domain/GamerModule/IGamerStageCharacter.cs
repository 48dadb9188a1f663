/*
 * Describes one character's state within a stage: settable combat stats, level and leader flag,
 * and a SkillState dictionary, alongside read-only skill values and the linked ICharacter.
 */
using BridaFen.Pulse.Domain.Models;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule {
    public interface IGamerStageCharacter {
        long CharId { get; set; }

        bool Leader { get; set; }

        int Hp { get; set; }

        int MaxHp { get; set; }

        int Atk { get; set; }

        int Def { get; set; }

        int MagAtk { get; set; }

        int MagDef { get; set; }

        int Speed { get; set; }

        int Level { get; set; }

        Dictionary<string, long> SkillState { get; set; }

        int SkillCounter { get; }

        int SkillMax { get; }

        bool SkillReady { get; }

        int SkillLevel { get; }

        ICharacter Character { get; }

        /// <summary>
        /// The maximum counter is passed in as an argument and is separate from the read-only
        /// SkillMax property.
        /// </summary>
        int GetSkillCurrentCooldown(int maxSkillCounter);
    }
}
