/*
 * Adds battle-rule logic on top of the serialized fields of PrimitiveSkill, the other half of this
 * partial class. The getters cast the stored integer codes to battle and character enums and
 * combine them into flags for targeting, absolute damage, HP-based damage and restrictions. The
 * level methods choose a level's parameter value: the base field named by LvlUpParam at level 1,
 * or the XLvl2–XLvl5 value for levels 2 to 5. GetCoefficientWithLevelAndCharacter is the entry
 * point. It either scales a character stat through paramA and paramB, or returns the level value,
 * multiplied by 100 for relative skills.
 */
using System.Collections.Generic;
using Thrift;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace ThriftMasterData
{
	public partial class PrimitiveSkill : IPrimitiveSkill {
		/// <summary>
		/// These enum getters cast the raw integers unchecked, so a code missing from the enum
		/// still comes through as that numeric value.
		/// </summary>
		public BattleConstants.PrimitiveSkillType SkillTypeEnum
		{
			get {
				return (BattleConstants.PrimitiveSkillType)SkillType;
			}
		}

		public BattleConstants.SkillTargetType TargetTypeEnum
		{
			get {
				return (BattleConstants.SkillTargetType)TargetType;
			}
		}

		public CharacterConstants.StatsType SkillStatTypeEnum
		{
			get {
				return (CharacterConstants.StatsType)SkillStat;
			}
		}
			
		public CharacterConstants.TargetStatType TargetStatTypeEnum
		{
			get {
				return (CharacterConstants.TargetStatType)TargetStat;
			}
		}

		public CharacterConstants.SourceType SourceTypeEnum
		{
			get {
				return (CharacterConstants.SourceType)SourceType;
			}
		}

		/// <summary>
		/// An EffectId of 0 means no effect, and the getter returns null without querying the data
		/// model service.
		/// </summary>
		public IBattleVisualEffect BattleVisualEffect
		{
			get {
				return EffectId != 0 ? DataModelService.GetMasterDataModelEntryById<IBattleVisualEffect>(EffectId) : null;
			}
		}

		public bool AffectsParty
		{
			get { 
				return TargetTypeEnum == BattleConstants.SkillTargetType.ENEMY_PARTY ||
					TargetTypeEnum == BattleConstants.SkillTargetType.SELF_PARTY ||
					TargetTypeEnum == BattleConstants.SkillTargetType.RANDOM_TEAM ||
				TargetTypeEnum == BattleConstants.SkillTargetType.RANDOM_TEAM_DOUBLE;
			}
		}
		/// <summary>
		/// A calc skill needs both a calc type and a LvlUpParam of paramA or paramB. Any other
		/// LvlUpParam sends the skill down the plain coefficient path.
		/// </summary>
		public bool IsCalcSkill
		{
			get {
				return (SkillTypeEnum == BattleConstants.PrimitiveSkillType.CALC_DAMAGE || SkillTypeEnum == BattleConstants.PrimitiveSkillType.CALC_HEAL) && (LvlUpParam == "paramA" || LvlUpParam == "paramB");
			}
		}

		/// <summary>
		/// True for a DAMAGE_ABS skill unless it levels by "prob", and for any FLAT-sourced skill
		/// whatever its type. This flag turns off the ×100 scaling and the affinity bonus.
		/// </summary>
		public bool IsAbsSkill
		{
			get {
				return (SkillTypeEnum == BattleConstants.PrimitiveSkillType.DAMAGE_ABS && LvlUpParam != "prob") || SourceTypeEnum == CharacterConstants.SourceType.FLAT;
			}
		}

		/// <summary>
		/// A ClassAffected of 0 and an AffinityAffected of -1 mean no restriction, so any other
		/// value in either field counts as one.
		/// </summary>
		public bool DoesContainRestriction
		{
			get { 
				return ClassAffected != 0 || AffinityAffected != -1;
			}
		}

		public bool IsHpBasedSkill
		{
			get {
				return SkillTypeEnum == BattleConstants.PrimitiveSkillType.DAMAGE_PERCENTAGE_CUR_HP || SkillTypeEnum == BattleConstants.PrimitiveSkillType.DAMAGE_PERCENTAGE_MAX_HP;
			}
		}

		public bool AffectedByAffinityAdvantage
		{
			get {
				return !IsAbsSkill && !IsHpBasedSkill;
			}
		}

		/// <summary>
		/// Only the parameter named by LvlUpParam varies by level. Example: with LvlUpParam
		/// "paramA" at level 3, asking for "paramA" returns XLvl3 and asking for "paramB" returns
		/// ParamB. A level of 1 or below always returns the base field.
		/// </summary>
		public double GetLevelUpParamWithTypeAndLevel(string levelUpParamType, long levelId)
		{
			double levelUpParameter = -1;
			if (LvlUpParam == levelUpParamType && levelId > 1) {
				levelUpParameter = GetLevelUpParamValueWithLevel (levelId);
			} else {
				levelUpParameter = GetBaseLevelUpParamWithType(levelUpParamType);
			}
			return levelUpParameter;
		}

		private double GetBaseLevelUpParamWithType(string levelUpParamType)
		{
			// -1 is returned for any name outside the five listed.
			double baseLevelUpParam = -1;
			switch (levelUpParamType) 
			{
			case "paramA":
				baseLevelUpParam = ParamA;
				break;
			case "paramB":
				baseLevelUpParam = ParamB;
				break;
			case "numTriggers":
				baseLevelUpParam = NumTriggers;
				break;
			case "prob":
				baseLevelUpParam = Prob;
				break;
			case "duration":
				baseLevelUpParam = Duration;
				break;
			}
			return baseLevelUpParam;
		}

		private double GetBaseLevelUpParamValue()
		{
			return GetBaseLevelUpParamWithType (LvlUpParam);
		}

		/// <summary>
		/// Levels outside 1–5 fall through and return -1. Level 1 reads the base field named by
		/// LvlUpParam.
		/// </summary>
		public double GetLevelUpParamValueWithLevel(long levelId)
		{
			double levelUpParameter = -1;
			switch (levelId) {
			case 1:
				levelUpParameter = GetBaseLevelUpParamValue ();
				break;
			case 2:
				levelUpParameter = XLvl2;
				break;
			case 3:
				levelUpParameter = XLvl3;
				break;
			case 4:
				levelUpParameter = XLvl4;
				break;
			case 5:
				levelUpParameter = XLvl5;
				break;
			}
			return levelUpParameter;
		}

		/// <summary>
		/// Result is multiplier × stat + flat bonus. Example: paramA 1.5, a stat of 200 and paramB
		/// 30 give 1.5 × 200 + 30 = 330.
		/// </summary>
		public double GetCalcDamageSkillValue(long levelId, ICharacter character)
		{
			int attackValue = CharacterConstants.GetStatValueforSkillStat (SkillStatTypeEnum, character);
			double multiplierValue = GetLevelUpParamWithTypeAndLevel("paramA", levelId);
			double addPower = GetLevelUpParamWithTypeAndLevel("paramB", levelId);
			return (multiplierValue * attackValue) + addPower;
		}

		/// <summary>
		/// The switch tests the LvlUpParam property. For a relative skill a fraction becomes a
		/// percentage: XLvl2 0.25 with LvlUpParam "prob" gives 25.
		/// </summary>
		private double GetTreatedCoefficientValueWithType(string lvlUpParam, double coefficientValue)
		{
			double returnValue = coefficientValue;
			if (!IsAbsSkill) {
				switch (LvlUpParam) {
				case "paramA":
				case "prob":
				case "paramB":
					returnValue *= 100;
					break;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Calc skills need the character for their stat lookup. All other skills ignore it and
		/// return the level value, after percentage scaling where it applies.
		/// </summary>
		public double GetCoefficientWithLevelAndCharacter(long levelId, ICharacter character)
		{
			if (IsCalcSkill) {
				return GetCalcDamageSkillValue (levelId, character);
			} else {
				double coefficient = GetLevelUpParamValueWithLevel (levelId);
				return GetTreatedCoefficientValueWithType (LvlUpParam, coefficient);
			}
		}

		/// <summary>
		/// Fills every required field. TargetStat, AffinityAffected and ClassAffected are left
		/// unassigned, so their __isset flags stay false and Write omits them.
		/// </summary>
		public PrimitiveSkill (long id,string name,double paramA,double paramB,int numTriggers,double prob,int duration,string lvlUpParam,double xLvl2,double xLvl3,double xLvl4,double xLvl5,List<long> sourceIds,int animationId,long effectId,long handlerId,int skillType,int skillStat,List<string> buff,List<long> remove,int targetType,int sourceType):this()
		{
			Id = id;
			Name = name;
			ParamA = paramA;
			ParamB = paramB;
			NumTriggers = numTriggers;
			Prob = prob;
			Duration = duration;
			LvlUpParam = lvlUpParam;
			XLvl2 = xLvl2;
			XLvl3 = xLvl3;
			XLvl4 = xLvl4;
			XLvl5 = xLvl5;
			SourceIds = sourceIds;
			AnimationId = animationId;
			EffectId = effectId;
			HandlerId = handlerId;
			SkillType = skillType;
			SkillStat = skillStat;
			Buff = buff;
			Remove = remove;
			TargetType = targetType;
			SourceType = sourceType;
		}

	}
}
