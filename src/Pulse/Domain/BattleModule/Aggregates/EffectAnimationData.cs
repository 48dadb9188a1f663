/*
 * Wraps a battle action effect and its primitive skill as read-only animation facts: miss,
 * critical, damage display, targeting and which visual effects to play. Every forwarding property
 * first checks that the action effect, or its primitive skill, is present, and returns false, 0 or
 * a None value when it is not. So an instance built with the parameterless constructor answers
 * each of them with a default. AnimationId and IsSkillCutIn are virtual so the cut-in subclass can
 * replace them.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.BattleModule.Aggregates
{
	public class EffectAnimationData : IEffectAnimationData
	{
		/// <summary>
		/// Backing store for AnimationId; it is protected so a subclass setter can write it.
		/// </summary>
		protected long internalAnimationId;

		public EffectAnimationData() { }

		public EffectAnimationData (IBattleActionEffect actionEffect)
		{
			this.BattleActionEffect = actionEffect;
			// Set to -1 here; instances from the parameterless constructor keep the default 0.
			this.BattleActionEffectGroup = -1;
		}
		public IBattleActionEffect BattleActionEffect {get;set;}

		public virtual bool IsSkillCutIn { get { return false; } }
		public virtual long AnimationId 
		{ 
			get { return internalAnimationId; }
			set { internalAnimationId = value; }
		}

		/// <summary>
		/// Determines whether this instance is critical.
		/// </summary>
		/// <returns><c>true</c> if this instance is critical; otherwise, <c>false</c>.</returns>
		public bool IsCritical
		{
			get { return ContainsBattleActionEffect ? BattleActionEffect.IsCritical : false;}
		}

		/// <summary>
		/// Determines whether the action effect contains an effect id.
		/// </summary>
		/// <returns><c>true</c> if the action effect contains an effect id; otherwise, <c>false</c>.</returns>
		public bool ContainsEffectId
		{
			get { return ContainsBattleActionEffect ? BattleActionEffect.ContainsEffectId : false;}
		}

		public bool IsOnlyMissEffect
		{
			get { return ContainsBattleActionEffect ? BattleActionEffect.IsOnlyMissEffect : false;}
		}

		public bool IsOnlyNotAffectedEffect
		{
			get { return ContainsBattleActionEffect ? BattleActionEffect.IsOnlyNotAffectedEffect : false;}
		}

		public bool EmitsParticles {get;set;}

		public bool IsGroup {get;set;}
		public bool ShowsDamage
		{
			get
			{
				if(BattleActionEffect == null) return false;

				// For BUFF, REMOVE_BUFF and NONE, damage is shown only when Damage is non-zero,
				// while every other skill type shows it. A BUFF with Damage 0 gives false; any
				// other type with Damage 0 gives true.
				return PrimitiveSkillType == BattleConstants.PrimitiveSkillType.BUFF
					|| PrimitiveSkillType == BattleConstants.PrimitiveSkillType.REMOVE_BUFF
					|| PrimitiveSkillType == BattleConstants.PrimitiveSkillType.NONE
					? BattleActionEffect.Damage != 0
						: true;
			}
		}

		public Int32 BattleActionEffectGroup {get;set;}
		public BattleConstants.PrimitiveSkillType PrimitiveSkillType
		{
			get{
				return PrimitiveSkill == null 
					? BattleConstants.PrimitiveSkillType.NONE
					: (BattleConstants.PrimitiveSkillType)this.PrimitiveSkill.SkillType;
			}
		}
		public BattleConstants.TargetType TargetType
		{
			get { return PrimitiveSkill == null ? BattleConstants.TargetType.None : (BattleConstants.TargetType)PrimitiveSkill.TargetType;}
		}

		public Int32 BuffId
		{
			get{return 0;}
		}
		public Single DurationType
		{
			get {return 0;}
		}
		public Int32 Duration
		{
			get { return PrimitiveSkill == null ? 0 : PrimitiveSkill.Duration; }
		}
		public Double Probability
		{
			get { return PrimitiveSkill == null ? 0 : PrimitiveSkill.Prob; }
		}
		public CharacterConstants.Affinity AffinityAffected
		{
			get { return PrimitiveSkill == null ? CharacterConstants.Affinity.None : (CharacterConstants.Affinity)PrimitiveSkill.AffinityAffected; }
		}
		public Int64 PrimitiveSkillId
		{
			get{return ContainsBattleActionEffect ? BattleActionEffect.PrimitiveSkillId : 0;}
		}
		public Int64 PrimitiveSkillAnimationId
		{
			get{return ContainsPrimitiveSkill ? this.PrimitiveSkill.AnimationId : 0;}
		}
		public Int64 PrimitiveSkillAnimationHandlerId
		{
			get{ return ContainsPrimitiveSkill ? this.PrimitiveSkill.HandlerId : 0L;}
		}

		public IBattleVisualEffect[] BattleVisualEffects
		{
			get{


				var effectList = new List<IBattleVisualEffect>();
				// Starts empty so AddRange still works when the action effect has no effect id.
				var effectIdEffect = new IBattleVisualEffect[]{};
				IBattleVisualEffect primitiveSkillIdEffect = null;

				if(ContainsEffectId)
				{
					effectIdEffect = this.BattleActionEffect.BattleVisualEffects;
				}

				// A primitive skill with EffectId 0 contributes no visual effect.
				if(ContainsPrimitiveSkill && PrimitiveSkill.EffectId != 0)
				{
					primitiveSkillIdEffect = PrimitiveSkill.BattleVisualEffect;
				}

				// The order depends on the outcome. A miss-only effect puts the primitive skill
				// effect first; a not-affected-only effect drops it entirely; any other case
				// appends it after the action's own effects.
				if(IsOnlyMissEffect)
				{
					if(primitiveSkillIdEffect != null)
						effectList.Add(primitiveSkillIdEffect);
					
					effectList.AddRange(effectIdEffect);
				}
				else if(IsOnlyNotAffectedEffect)
				{
						effectList.AddRange(effectIdEffect);
				}
				else{
					effectList.AddRange(effectIdEffect);

					if(primitiveSkillIdEffect != null)
						effectList.Add(primitiveSkillIdEffect);
				}

					

				// A new array is built on every read, and it is empty when neither source supplies
				// an effect.
				return effectList.ToArray();

			}
		}
		public IPrimitiveSkill PrimitiveSkill
		{
			get
			{
				return this.BattleActionEffect == null ? null : this.BattleActionEffect.PrimitiveSkill;
			}
		}

		public bool ContainsPrimitiveSkill
		{
			get
			{
				return this.PrimitiveSkill != null;
			}
		}

		public bool ContainsBattleActionEffect
		{
			get
			{
				return this.BattleActionEffect != null;
			}
		}

		public bool IsMiss
		{
			get { return ContainsBattleActionEffect ? BattleActionEffect.IsMiss : false;}
		}

		public bool IsImmune
		{
			get { return ContainsBattleActionEffect ? BattleActionEffect.IsImmune : false;}
		}
	}
}
