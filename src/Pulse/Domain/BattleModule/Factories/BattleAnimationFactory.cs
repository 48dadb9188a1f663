/*
 * Turns a battle action's effects into animation entries, one per effect in the same order, and
 * assigns each entry to an animation group. Effects whose primitive skill affects a party are
 * batched into shared groups of up to three, and only the first entry of each group is told to
 * emit particles. Single-target effects get a group of their own, and effects without primitive
 * skill data get no group. The grouping state is reset whenever a non-grouped effect appears, so a
 * grouped run never spans one.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.BattleModule.Factories
{
	public class BattleAnimationFactory : IBattleAnimationFactory
	{
		public BattleAnimationFactory()
		{

		}

		/// <summary>
		/// A null action yields an empty list rather than null.
		/// </summary>
		public List<IEffectAnimationData> GetAnimationEffectDataList(IBattleAction battleAction)
		{
			List<IEffectAnimationData> battleActionEffects = new List<IEffectAnimationData>();			

			if(battleAction == null)
			{
				return battleActionEffects;
			}

            return CreateAnimationDataWithEffects(battleAction.Effects);
		}		

		private List<IEffectAnimationData> CreateAnimationDataWithEffects(IBattleActionEffect[] battleActionEffect)
		{   
			List<IEffectAnimationData> effectAnimationDataList = new List<IEffectAnimationData>();

			long currentPrimitiveSkillId = 0;
			string lastTeam = string.Empty;
			
			// Raised before each use, so the first group is 0. For example, four party effects of
			// one non-zero skill id on different defenders, followed by one single-target effect,
			// get groups 0, 0, 0, 1 and 2.
			int groupId = -1;
			// Counts the members added to the current group after its first. It rises at the top
			// of each pass and resets to 0 when a group starts, so reaching 3 means the group
			// already has three members.
			int currentOffset = 0;

			List<int> targetIdsInGroup = new List<int>(BattleAnimationConstants.MAX_UNITS_PER_GROUP_VFX);

			for(int i = 0; i < battleActionEffect.Length; i++)
			{

				currentOffset++;

			    IEffectAnimationData effectAnimationData = new EffectAnimationData(battleActionEffect[i]);
                effectAnimationDataList.Add(effectAnimationData);			    			
			    
				bool useGroupingStrategy = true;
				
				// must check, server may not return the primitiveskills !
				if(!effectAnimationData.ContainsPrimitiveSkill)
				{
					useGroupingStrategy = false;
				}
				else if(!effectAnimationData.PrimitiveSkill.AffectsParty)
				{
					// INFO animate this effect as single event
					groupId++;
					effectAnimationData.BattleActionEffectGroup = groupId;
					useGroupingStrategy = false;
				}

				if(!useGroupingStrategy)
				{
					currentPrimitiveSkillId = 0;
					effectAnimationData.IsGroup = false;
					effectAnimationData.EmitsParticles = true;

					// Clearing this state makes the next party effect open a fresh group instead
					// of joining one from before the break.
					currentOffset = 0;
					lastTeam = string.Empty;
					targetIdsInGroup.Clear();
					
					continue;
				}	

              
				bool createNewGroup = false;

				if(currentPrimitiveSkillId != effectAnimationData.PrimitiveSkillId)
				{
					currentPrimitiveSkillId = battleActionEffect[i].PrimitiveSkillId;
					createNewGroup = true;
				}
				// group repeated targets, some primitive skills may generate this effect
				else if(lastTeam == effectAnimationData.BattleActionEffect.Team && effectAnimationData.BattleActionEffect.HasDefender && targetIdsInGroup.Contains(effectAnimationData.BattleActionEffect.Defender))
				{
					createNewGroup = true;
				}
				// limit max units per group
				else if(currentOffset >= BattleAnimationConstants.MAX_UNITS_PER_GROUP_VFX)
				{
					createNewGroup = true;
				}

				if(createNewGroup)
				{                   
					groupId++;
				    currentOffset = 0;
				    effectAnimationData.EmitsParticles = true;  // only first group member emits particles
                    targetIdsInGroup.Clear();
				}

				lastTeam = battleActionEffect[i].Team;
			    targetIdsInGroup.Add(battleActionEffect[i].Defender);

				effectAnimationData.BattleActionEffectGroup = groupId;
				effectAnimationData.IsGroup = true;

			}	

			return effectAnimationDataList;		
		}		
	}
}
