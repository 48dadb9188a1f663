/*
 * Server data for one character in a battle stage, read from JSON: stats, level, a leader flag and
 * a skill state dictionary. The skill properties read named entries from that dictionary.
 * Character resolves CharId against master data on every read.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerStageCharacter : ServerDataModel, IGamerStageCharacter
    {

		[JsonProperty("charId")]
        public long CharId { get; set; }

		[JsonProperty("leader")]
        public bool Leader { get; set; }

		[JsonProperty("hp")]
        public int Hp{ get; set; }

		[JsonProperty("maxHp")]
        public int MaxHp { get; set; }

		[JsonProperty("atk")]
        public int Atk { get; set; }

		[JsonProperty("def")]
        public int Def { get; set; }

		[JsonProperty("magAtk")]
        public int MagAtk { get; set; }

		[JsonProperty("magDef")]
        public int MagDef { get; set; }

		[JsonProperty("speed")]
        public int Speed { get; set; }

		[JsonProperty("level")]
        public int Level { get; set; }
		
		[JsonProperty("skill")]
        public Dictionary<string,long> SkillState { get; set; }

        /// <summary>
        /// Reads "counter" and leaves 0 when it is missing; the long is truncated to int.
        /// SkillState must be set, or every skill property throws.
        /// </summary>
        public int SkillCounter {
            get {
                long skillCounter = 0;
                SkillState.TryGetValue("counter", out skillCounter);
                return (int)skillCounter;
            }   
        }

        public int SkillMax {
            get {
                long skillMaxValue = 0;
                SkillState.TryGetValue("resetTo", out skillMaxValue);
                return (int)skillMaxValue;
            }
        }

        public int SkillLevel {
            get {
                // TryGetValue sets the out value to 0 when the key is missing, so the reset to 1
                // is what makes an absent level default to 1.
                long skillLevel = 1;
                if (!SkillState.TryGetValue("level", out skillLevel)) skillLevel = 1;
                return (int)skillLevel;
            }
        }

        public bool SkillReady {
            get {
                // Also true when "counter" is absent, since that reads as 0.
                return SkillCounter == 0;
            }
        } 

        public ICharacter Character {
            get {
                return DataModelService.GetMasterDataModelEntryById<ICharacter>(CharId);
            }
        } 
        public int GetSkillCurrentCooldown(int maxSkillCounter)
        {
            // Subtracts the remaining counter from the given maximum: with maxSkillCounter 4 and a
            // counter of 1 it returns 3.
            return maxSkillCounter - SkillCounter;
        }
    }
}
