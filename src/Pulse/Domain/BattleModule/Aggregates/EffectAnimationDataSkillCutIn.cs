/*
 * Marks an animation entry as a skill cut-in and carries the cut-in id, affinity and skill levels.
 * It is built through the base parameterless constructor, so it holds no action effect, and the
 * inherited properties return their empty defaults.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.BattleModule.Aggregates
{
	public class EffectAnimationDataSkillCutIn : EffectAnimationData, IEffectAnimationDataSkillCutIn
	{
		public EffectAnimationDataSkillCutIn(Int64 cutInId, CharacterConstants.Affinity affinity,
			int currentSkillLevel, int maxSkillLevel){
			// A zero id leaves every property at its default, so AnimationId reads 0 and
			// IsSkillMaxLevel is true (0 >= 0).
			if(cutInId == 0)
				return;

			this.CutInAnimationId = cutInId;
			this.AnimationAffinity = affinity;
			this.CurrentSkillLevel = currentSkillLevel;
			this.MaxSkillLevel = maxSkillLevel;
		}

		public override bool IsSkillCutIn { get { return true; } }
		public override long AnimationId 
		{ 
			get { return CutInAnimationId; }
			set { internalAnimationId = value; }
		}

		public Int64 CutInAnimationId {get; set;}

		public Int32 CurrentSkillLevel {get; set;}

		public Int32 MaxSkillLevel {get; set;}

		public CharacterConstants.Affinity AnimationAffinity{get;set;}

		public bool IsSkillMaxLevel
		{
			// A current level at or above the maximum counts as max, for example 5 of 5 or 6 of 5.
			get { return CurrentSkillLevel >= MaxSkillLevel; }
		}
	}
}
