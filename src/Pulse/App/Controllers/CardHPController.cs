/*
 * Animates a floating battle number for damage or healing. The value's sign and the affinity
 * advantage choose its colour, size, rise height and an optional caption. AnimateTakeDamage builds
 * a DOTween sequence that shows the object, may shake a target, then moves the label up while
 * scaling it, and at the end destroys or hides it. The object starts hidden, each new run
 * completes the previous sequence, and LocalizationService must be set before any run that needs a
 * caption.
 */
namespace BridaFen.Pulse.App.Controllers
{
	using System.Collections;

	using App.Battle.AnimationTimes;
	using App.Controllers.Common;

	using DG.Tweening;

	using Domain.GamerModule.Constants;
	using Domain.LocalizationModule.Services;

	using UnityEngine;
	using UnityEngine.UI;

	public class CardHPController : MonoBehaviour
	{
		#region Editor serialized fields

		[SerializeField]
		private NumberTextController damageLabel;

		[SerializeField]
		private ExtendedTextController textLabel;

		private Transform damageLabelTransform;
		/// <summary>
		/// The last sequence started; it is completed before a new one begins.
		/// </summary>
		private Sequence currentSequence;

		/// <summary>
		/// Offsets are added to the local Y and scale multipliers multiply the current local scale;
		/// these are defaults the inspector can override.
		/// </summary>
		public float affinityWeakVerticalOffset = 3.0f;
		public float regularVerticalOffset = 5.0f;
		public float affinityStrongVerticalOffset = 8.0f;

		public float affinityWeakScaleMultiplier = 0.9f;
		public float regularScaleMultiplier = 1.4f;
		public float affinityStrongScaleMultiplier = 1.7f;

		public Color healthColor = Color.green;
		public Color neutralColor = Color.white;
		public Color affinityWeakDamageColor = Color.red;
		public Color regularDamageColor = Color.red;
		public Color affinityStrongDamageColor = Color.red;

		/// <summary>
		/// When false, the object is hidden after the animation so it can be reused.
		/// </summary>
		public bool destroyOnFinish = true;
		#endregion

		#region Public properties

		public ILocalizationService LocalizationService { get; set; }
		#endregion

		private void Awake()
		{
			damageLabelTransform = transform;
			// Stays hidden until the sequence's first callback shows it.
			gameObject.SetActive(false);
		}

		#region Public Methods

		public Color GetDamageColorWithVaue(float damageValue, CharacterConstants.AffinityAdvantage affinityAdvantage)
		{
			// Negative values are heals and get healthColor, and zero gets neutralColor. Positive
			// values take the affinity colour; for example, 120 with STRONG returns
			// affinityStrongDamageColor.
			if (damageValue < 0.0f)
			{
				return healthColor;
			}

			if (damageValue > 0.0f)
			{
				switch (affinityAdvantage)
				{
					case (CharacterConstants.AffinityAdvantage.NONE):
						return neutralColor;
					case (CharacterConstants.AffinityAdvantage.NORMAL):
						return regularDamageColor;
					case (CharacterConstants.AffinityAdvantage.STRONG):
						return affinityStrongDamageColor;
					case (CharacterConstants.AffinityAdvantage.WEAK):
						return affinityWeakDamageColor;

					default:
						return neutralColor;
				}
			}

			return neutralColor;
		}

		public float GetVerticalOffsetWithAffinityAdvantage(CharacterConstants.AffinityAdvantage affinityAdvantage)
		{
			// NONE and NORMAL both fall through to the regular offset.
			switch (affinityAdvantage)
			{
				case (CharacterConstants.AffinityAdvantage.STRONG):
					return affinityStrongVerticalOffset;

				case (CharacterConstants.AffinityAdvantage.WEAK):
					return affinityWeakVerticalOffset;

				default:
					return regularVerticalOffset;
			}
		}

		public float GetScaleMultiplierWithAffinityAdvantage(CharacterConstants.AffinityAdvantage affinityAdvantage)
		{
			switch (affinityAdvantage)
			{
				case (CharacterConstants.AffinityAdvantage.STRONG):
					return affinityStrongScaleMultiplier;

				case (CharacterConstants.AffinityAdvantage.WEAK):
					return affinityWeakScaleMultiplier;

				default:
					return regularScaleMultiplier;
			}
		}

		public string GetLabelTextKey(CharacterConstants.AffinityAdvantage affinityAdvantage)
		{
			// Only STRONG has a caption; every other case returns empty, which AnimateTakeDamage
			// treats as no caption.
			switch (affinityAdvantage)
			{
				case (CharacterConstants.AffinityAdvantage.STRONG):
					return "loc_battle_affinity_weak_damage";

				default:
					return string.Empty;
			}
		}

		public IEnumerator AnimateTakeDamage(int damageValue, int maxHpValue, Transform sourceTransform, CharacterConstants.AffinityAdvantage affinityAdvantage, Transform shakeTransform = null)
		{
			if (currentSequence != null)
			{
				// Completing jumps the old tweens to their end values, so the new rise starts
				// where the last one finished.
				currentSequence.Complete();
			}

			var uiColor = GetDamageColorWithVaue(damageValue, affinityAdvantage);

			if (damageLabel)
			{
				// Shows the magnitude only: a heal of -30 displays 30 in healthColor.
				damageLabel.Value = Mathf.Abs(damageValue);
				damageLabel.Text.color = uiColor;
			}

			if (textLabel != null)
			{
				string labelTextKey = string.Empty;
				// Captions appear only for positive damage.
				if (damageValue > 0)
				{
					labelTextKey = GetLabelTextKey(affinityAdvantage);
				}

				if (!string.IsNullOrEmpty(labelTextKey))
				{
					textLabel.Value = LocalizationService.GetStringForKey(GetLabelTextKey(affinityAdvantage));
					textLabel.Text.color = uiColor;
				}
				else
				{
					textLabel.Value = string.Empty;
				}
			}

			// Heals and zero keep the regular scale, and only positive damage uses the affinity
			// scale; with the defaults, STRONG multiplies the current scale by 1.7. The vertical
			// offset below uses the affinity for any value.
			var scaleMultiplier = regularScaleMultiplier;

			if (damageValue > 0)
			{
				scaleMultiplier = GetScaleMultiplierWithAffinityAdvantage(affinityAdvantage);
			}

			float verticalOffset = GetVerticalOffsetWithAffinityAdvantage(affinityAdvantage);

			currentSequence = DOTween.Sequence();

			currentSequence.AppendCallback(() =>
			{
				gameObject.SetActive(true);
			});

			if (shakeTransform != null)
			{
				// The shake runs as an instant callback, so the rise starts at once instead of
				// waiting for the shake.
				currentSequence.AppendCallback(() =>
				{
					ShakeEffect(damageValue, maxHpValue, shakeTransform);
				});
			}

			// Move and scale are joined and share TakeDamage_HpLabelDuration with OutExpo easing.
			currentSequence.Append(damageLabelTransform.DOLocalMoveY(damageLabelTransform.localPosition.y + verticalOffset, BattleAnimationTimes.Instance.TakeDamage_HpLabelDuration).SetEase(Ease.OutExpo));
			currentSequence.Join(damageLabelTransform.DOScale(damageLabelTransform.localScale * scaleMultiplier, BattleAnimationTimes.Instance.TakeDamage_HpLabelDuration).SetEase(Ease.OutExpo));
			currentSequence.OnComplete(() =>
			{
				if (destroyOnFinish)
				{
					Destroy(gameObject);
				}
				else
				{
					gameObject.SetActive(false);
				}
			});

			currentSequence.Play();
			// Lets a calling coroutine wait until the label finishes.
			yield return currentSequence.WaitForCompletion();
		}

		private void ShakeEffect(int damageValue, int maxHpValue, Transform sourceTransform)
		{
			// Heals and zero damage do not shake.
			if (sourceTransform == null || damageValue <= 0)
			{
				return;
			}

			// Damage as a fraction of max HP, clamped to 0..1. For example, 250 of 1000 gives 0.25
			// of TakeDamage_MaxBrunt; overkill caps at 1, and a max of 0 divides to infinity,
			// which clamps to 1.
			float perc_damage = Mathf.Clamp01((float)damageValue / maxHpValue);
			float ShakeIntensity = perc_damage * (BattleAnimationTimes.Instance.TakeDamage_MaxBrunt);

			// This vector is passed as the shake strength: equal on X and Y, zero on Z.
			Vector3 shakeDuration = Vector3.zero;

			shakeDuration.x = ShakeIntensity;
			shakeDuration.y = ShakeIntensity;

			// The final false is DOTween's snapping flag, so the shaken positions are not rounded
			// to whole numbers.
			sourceTransform.DOShakePosition(
				BattleAnimationTimes.Instance.TakeDamage_Shake_Duration,
				shakeDuration,
				BattleAnimationTimes.Instance.TakeDamage_Shake_Vibrato,
				BattleAnimationTimes.Instance.TakeDamage_Shake_Randomness,
				false
			);
		}
		#endregion
	}
}
