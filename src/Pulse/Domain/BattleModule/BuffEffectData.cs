/*
 * Accumulates one buff effect's values and remaining lives, split into a positive side and a
 * negative side. BuffOutcomeType decides where input goes: AUTOMATIC sorts each value by its sign,
 * while POSITIVE or NEGATIVE send everything to one side and hide the other side from the Has
 * checks and from the total. AddValue, SetLife and Merge fill the sides and RemoveData clears one
 * of them. The read-only properties derive the total, its sign and the key that goes with it.
 */
using System;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.BattleModule
{
	public class BuffEffectData : IBuffEffectData
	{
		public BuffEffectData (string effectKey, string localizedName, BattleConstants.BattleBuffEffectOutcomeType buffOutcomeType, BattleConstants.BattleBuffEffectDurationType durationType)
		{
            EffectKey = effectKey;
			LocalizedName = localizedName;
			BuffOutcomeType = buffOutcomeType;
			BuffDurationType = durationType;
		}

		public string EffectKey { get; private set; }

		/// <summary>
		/// Passes true as the second argument whenever the total does not count as positive under
		/// IsPositiveTotalValue.
		/// </summary>
		public string EffectKeyNegative {
			get {
				return BattleConstants.EffectKeyWithSuffix (EffectKey, !IsPositiveTotalValue);
			}
		}

		public string LocalizedName { get; private set; }

		/// <summary>
		/// Parsed again on every read. Enum.Parse throws when EffectKey is null or names no member,
		/// and ToString reads this property as well.
		/// </summary>
		public BattleConstants.BuffEffectType EffectKeyEnum {
			get {
				return (BattleConstants.BuffEffectType)Enum.Parse (typeof(BattleConstants.BuffEffectType), EffectKey);
			}
		}

		public BattleConstants.BattleBuffEffectOutcomeType BuffOutcomeType { get; private set; }

		public BattleConstants.BattleBuffEffectDurationType BuffDurationType { get; private set; }

		/// <summary>
		/// Sums only the sides that pass the Has checks. With AUTOMATIC, a positive 5 and a
		/// negative -3 give 2, but with POSITIVE the -3 is left out and the total is 5.
		/// </summary>
		public float TotalValue {
			get {
				float totalValue = 0;

				if (HasPositiveValue) {
					totalValue += positiveValue.Value;
				}

				if (HasNegativeValue) {
					totalValue += negativeValue.Value;
				}

				return totalValue;
			}
		}

		/// <summary>
		/// A null field means that side holds nothing, and the same holds for the other three
		/// nullable fields below.
		/// </summary>
		float? positiveValue;
		public float? PositiveValue {
			get {
				return positiveValue;
			}
		}

		float? negativeValue;
		public float? NegativeValue {
			get {
				return negativeValue;
			}
		}

		int? positiveLife;
		public int? PositiveLife {
			get {
				return positiveLife;
			}
		}

		int? negativeLife;
		public int? NegativeLife {
			get {
				return negativeLife;
			}
		}

		public bool IsPositiveActive {
			get {
				return positiveLife != null;
			}
		}

		public bool IsNegativeActive {
			get {
				return negativeLife != null;
			}
		}

		public bool HasPositiveValue {
			get {
				return null != positiveValue && BuffOutcomeType != BattleConstants.BattleBuffEffectOutcomeType.NEGATIVE;
			}
		}

		public bool HasNegativeValue {
			get {
				return null != negativeValue && BuffOutcomeType != BattleConstants.BattleBuffEffectOutcomeType.POSITIVE;
			}
		}

		/// <summary>
		/// A zero total counts as positive only while no negative life is set, so a total of 0 with
		/// a negative life counts as negative.
		/// </summary>
		public bool IsPositiveTotalValue {
			get {
				return TotalValue > 0 || (TotalValue == 0 && !IsNegativeActive);
			}
		}

		public bool IsPositiveOutcomeWithTotalValue {
			get {
				return IsPositiveOutcomeWithValue(TotalValue);
			}
		}

		/// <summary>
		/// AUTOMATIC decides by sign, with null and zero going to the negative side; other
		/// outcome types ignore the value entirely.
		/// </summary>
		public bool IsPositiveOutcomeWithValue(float? value) {
			if (BattleConstants.BattleBuffEffectOutcomeType.AUTOMATIC == BuffOutcomeType) {
				return null != value && value.Value > 0;
			}

			return BuffOutcomeType == BattleConstants.BattleBuffEffectOutcomeType.POSITIVE;
		}

		public void AddValue(float? value) {
			if (IsPositiveOutcomeWithValue(value)) {
				// A side that is null, or hidden by the outcome type, restarts at 0 before the
				// add. Example with AUTOMATIC: AddValue(4) then AddValue(-1) gives positive 4 and
				// negative -1. Adding null uses lifted addition, so that side ends up null.
				if (!HasPositiveValue) {
					positiveValue = 0;
				}

				positiveValue += value;
			} else {
				if (!HasNegativeValue) {
					negativeValue = 0;
				}

				negativeValue += value;
			}
		}

		/// <summary>
		/// Keeps the larger life for each side and picks the side with the same rule as AddValue.
		/// Under AUTOMATIC, a value of 0 goes to the negative side.
		/// </summary>
		public void SetLife(int life, float value) {
			if (IsPositiveOutcomeWithValue(value)) {
				if (null == positiveLife || positiveLife < life) {
					positiveLife = life;
				}
			} else {
				if (null == negativeLife || negativeLife < life) {
					negativeLife = life;
				}
			}
		}

		/// <summary>
		/// Values are routed again by this instance's outcome type through AddValue. Lives are
		/// copied side for side and only when they are larger than the current life. A missing
		/// current life is read as 0, and a null incoming life is never copied.
		/// </summary>
		public void Merge(IBuffEffectData buffEffectDataToMerge) {
			if (buffEffectDataToMerge.HasPositiveValue) {
				AddValue(buffEffectDataToMerge.PositiveValue);

				if (buffEffectDataToMerge.PositiveLife > positiveLife.GetValueOrDefault()) {
					positiveLife = buffEffectDataToMerge.PositiveLife;
				}
			}

			if (buffEffectDataToMerge.HasNegativeValue) {
				AddValue(buffEffectDataToMerge.NegativeValue);

				if (buffEffectDataToMerge.NegativeLife > negativeLife.GetValueOrDefault()) {
					negativeLife = buffEffectDataToMerge.NegativeLife;
				}
			}
		}

		/// <summary>
		/// Clearing the life as well makes IsPositiveActive or IsNegativeActive false for that
		/// side.
		/// </summary>
		public void RemoveData(bool isNegative) {
			if (isNegative) {
				negativeLife = null;
				negativeValue = null;
			} else {
				positiveLife = null;
				positiveValue = null;
			}
		}

        public override string ToString()
        {
            return string.Format("[BuffEffectData: EffectKey={0}, EffectKeyNegative={1}, EffectKeyEnum={2}, BuffOutcomeType={3}, BuffDurationType={4}, TotalValue={5}, PositiveValue={6}, NegativeValue={7}, PositiveLife={8}, NegativeLife={9}, IsPositiveActive={10}, IsNegativeActive={11}, HasPositiveValue={12}, HasNegativeValue={13}, IsPositiveValue={14}]", EffectKey, EffectKeyNegative, EffectKeyEnum, BuffOutcomeType, BuffDurationType, TotalValue, PositiveValue, NegativeValue, PositiveLife, NegativeLife, IsPositiveActive, IsNegativeActive, HasPositiveValue, HasNegativeValue, IsPositiveTotalValue);
        }
	}
}
