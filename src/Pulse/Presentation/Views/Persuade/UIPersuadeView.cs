/*
 * Plays a card persuade sequence with DOTween. Callers first register cards with
 * AddCharacterWithChance. StartMainCharacterAnimation then picks one card, moves it into place and
 * fills the chance wheel to its current chance. StartChancesAnimation spins the wheel and hands
 * off to FinishChancesAnimation, which shows success or failure, animates the chance to its next
 * value, fades the UI out and calls doneCb. Each stage keeps its Sequence in a field, so
 * SkipCharacterAnimation can complete it early with its callbacks. All durations and eases come
 * from BattleResultAnimationTimes.Instance.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.BattleResult.AnimationTimes;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.Persuade
{
	public class UIPersuadeView : MonoBehaviour
	{
		[SerializeField]
		private Text cardNameText;

		[SerializeField]
		private Text chancesText;

		[SerializeField]
		private Transform mainCardContainer;

		[SerializeField]
		private Transform secondaryCardsContainer;

		[SerializeField]
		private GameObject chanceContainer;

		[SerializeField]
		private ProgressBarController chanceWheel;

		[SerializeField]
		private GameObject successContainer;

		[SerializeField]
		private GameObject failContainer;

		[SerializeField]
		private Transform successCardContainer;

		[SerializeField]
		private Transform failCardContainer;

		[SerializeField]
		private Text[] chancesTexts;

		[SerializeField]
		private Image[] chancesImages;

		[SerializeField]
		private GameObject captureButton;

		[Inject]
		private ILocalizationService _localizationService;

		private BattleResultAnimationTimes times;

		private AudioManager.RepeatingSfx spinSfx;

		private AudioManager.RepeatingSfx circleSfx;

		/// <summary>
		/// Cards registered but not chosen; SetMainCharacter removes the chosen one, so only
		/// secondary cards stay here.
		/// </summary>
		private List<CharacterWithChance> characters;

		private CharacterWithChance mainCharacter;

		/// <summary>
		/// This field and currentChancesAnimationSecuence are set to null by their own final
		/// callbacks, so a non-null value means that stage is still playing.
		/// </summary>
		private Sequence currenCharacterAnimationSecuence;

		private Sequence currentChancesAnimationSecuence;

		private Sequence currentResultAnimationSecuence;

		/// <summary>
		/// Hides the button and containers and zeroes the name and chance alphas, so the first fade
		/// to alpha 1 starts from invisible.
		/// </summary>
		private void Awake()
		{
			times = BattleResultAnimationTimes.Instance;
			characters = new List<CharacterWithChance>();
			captureButton.SetActive(value: false);
			chanceContainer.SetActive(value: false);
			successContainer.SetActive(value: false);
			failContainer.SetActive(value: false);
			for (int i = 0; i < chancesImages.Length; i++)
			{
				chancesImages[i].SetAlpha(0f);
			}
			for (int j = 0; j < chancesTexts.Length; j++)
			{
				chancesTexts[j].SetAlpha(0f);
			}
			cardNameText.SetAlpha(0f);
		}

		private void Start()
		{
			this.Inject();
		}

		/// <summary>
		/// Linear search that returns the first card with a matching id, or null when none matches.
		/// </summary>
		private CharacterWithChance GetCharacter(long characterId)
		{
			for (int i = 0; i < characters.Count; i++)
			{
				if (characters[i].characterId == characterId)
				{
					return characters[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Resets the wheel to 0% so the fill in FinishCharacterAnimation grows from empty.
		/// </summary>
		private void SetMainCharacter(long characterId)
		{
			mainCharacter = GetCharacter(characterId);
			characters.Remove(mainCharacter);
			SetChance(0f);
			cardNameText.text = mainCharacter.characterName;
		}

		/// <summary>
		/// The card is hidden with ShowOpacity(false) and placed under secondaryCardsContainer,
		/// keeping its local values because worldPositionStays is false.
		/// </summary>
		public void AddCharacterWithChance(AbstractCardController cardController, string characterName, long characterId, float currentChances, float nextChances, bool success)
		{
			List<CharacterWithChance> obj = characters;
			CharacterWithChance characterWithChance = new CharacterWithChance();
			characterWithChance.cardController = cardController;
			characterWithChance.characterName = characterName;
			characterWithChance.characterId = characterId;
			characterWithChance.currentChances = currentChances;
			characterWithChance.nextChances = nextChances;
			characterWithChance.success = success;
			obj.Add(characterWithChance);
			cardController.ShowOpacity(show: false);
			cardController.transform.SetParent(secondaryCardsContainer, worldPositionStays: false);
		}

		/// <summary>
		/// Completing with callbacks still runs the final steps. For the character stage, the wheel
		/// snaps to currentChances and the capture button appears. For the chances stage,
		/// FinishChancesAnimation starts. The result sequence is not touched here.
		/// </summary>
		public void SkipCharacterAnimation()
		{
			if (currenCharacterAnimationSecuence != null)
			{
				currenCharacterAnimationSecuence.Complete(withCallbacks: true);
			}
			if (currentChancesAnimationSecuence != null)
			{
				currentChancesAnimationSecuence.Complete(withCallbacks: true);
			}
		}

		/// <summary>
		/// Order of steps: wait, detach the card, pause for 0.1 × Common_One_Second, then move and
		/// scale together.
		/// </summary>
		public void StartMainCharacterAnimation(long characterId)
		{
			SetMainCharacter(characterId);

			currenCharacterAnimationSecuence = DOTween.Sequence();
			currenCharacterAnimationSecuence.AppendInterval(times.Persuade_beforeCharacterAnimation_waitDuration);
			currenCharacterAnimationSecuence.AppendCallback(() => 
			{
				// After this, the card and mainCardContainer share a parent, so DOLocalMove to the
				// container's localPosition lands the card on the container while keeping its
				// current world spot as the start.
				mainCharacter.cardController.transform.SetParent(mainCardContainer.parent, true); //Quit parent for positioning on world
			});
			currenCharacterAnimationSecuence.AppendInterval(times.Common_One_Second * 0.1f);
			currenCharacterAnimationSecuence.Append(mainCharacter.cardController.transform.DOLocalMove(mainCardContainer.localPosition,
			times.Persuade_characterMove_duration).SetEase(times.Persuade_characterMove_easeType));
			// Only the x scale of the container is used, so the card scales uniformly.
			currenCharacterAnimationSecuence.Join(mainCharacter.cardController.transform.DOScale(mainCardContainer.localScale.x,
			times.Persuade_characterMove_duration).SetEase(times.Persuade_characterMove_easeType));

			FinishCharacterAnimation();
		}

		/// <summary>
		/// Appends in order: show the chance UI, fade it in, start the repeating meter sound, fill
		/// 0 → currentChances, stop the sound, then clear the field and show the capture button.
		/// </summary>
		private void FinishCharacterAnimation()
		{
			currenCharacterAnimationSecuence.AppendCallback(() => 
			{
				chanceContainer.SetActive(true);
			});

			SetUIFadeSequences(currenCharacterAnimationSecuence, 1f);

			currenCharacterAnimationSecuence.AppendCallback(() => 
			{
				circleSfx = AudioTriggerExtensions.PlayRepeating(AudioTrigger.Capture_meter_fill);
			});

			currenCharacterAnimationSecuence.Append(DOTween.To(delegate(float x)
			{
				SetChance(x);
			}, 0f, mainCharacter.currentChances, times.Persuade_chancesFill_duration).SetEase(times.Persuade_chancesFill_easeType));

			currenCharacterAnimationSecuence.AppendCallback(() =>
			{
				circleSfx.Stop();
			});

			currenCharacterAnimationSecuence.AppendCallback(delegate
			{
				// Writes the exact end value after the fill tween.
				SetChance(mainCharacter.currentChances);
				currenCharacterAnimationSecuence = null;
				captureButton.SetActive(value: true);
			});
		}

		/// <summary>
		/// chance is a 0–1 fraction; for example, 0.456 × 100 rounds to 46 and shows "46%".
		/// </summary>
		private void SetChance(float chance)
		{
			chanceWheel.SetProgress(chance);
			chancesText.text = Mathf.RoundToInt(chance * 100) + "%";
		}

		public void StartChancesAnimation(Action doneCb)
		{
			captureButton.SetActive(value: false);
			// At 0 or 1 the outcome is certain, so the spin is skipped and the result plays at
			// once.
			if (mainCharacter.currentChances < 1f && mainCharacter.currentChances > 0f)
			{
				currentChancesAnimationSecuence = DOTween.Sequence();
				float num = 0f;
				// Success draws between 0 and currentChances, and failure between currentChances
				// and 1, because currentChances + (1 − currentChances) is 1.
				num = ((!mainCharacter.success) ? UnityEngine.Random.Range(mainCharacter.currentChances, mainCharacter.currentChances + (1f - mainCharacter.currentChances)) : UnityEngine.Random.Range(0f, mainCharacter.currentChances));
				num -= 1f;
				// Example: 3 loops, currentChances 0.4, success draws 0.25. That gives 0.25 − 1 =
				// −0.75 and 360 × (−3 − 0.75) = −1350°, so the wheel makes whole negative turns
				// and ends at the drawn fraction.
				float endValue = 360f * (-(float)times.Persuade_chancesLoops_quantity + num);

				currentChancesAnimationSecuence.AppendCallback(() =>
				{
					spinSfx = AudioTriggerExtensions.PlayRepeating(AudioTrigger.Persuade_wheel_spin);
				});

				// FastBeyond360 makes the wheel pass through every full turn instead of taking the
				// shortest path.
				currentChancesAnimationSecuence.Append(chanceWheel.transform.DORotate(new Vector3(0f, 0f, endValue), times.Persuade_chancesSpin_duration, RotateMode.FastBeyond360).SetEase(times.Persuade_chancesSpin_easeType));

				currentChancesAnimationSecuence.AppendCallback(() => 
				{
					spinSfx.Stop();
				});

				currentChancesAnimationSecuence.AppendInterval(times.Persuade_afterSpinAnimation_waitDuration);
				currentChancesAnimationSecuence.AppendCallback(delegate
				{
					// Cleared before the handoff, so a later SkipCharacterAnimation no longer
					// completes this sequence.
					currentChancesAnimationSecuence = null;
					FinishChancesAnimation(doneCb);
				});
			}
			else
			{
				FinishChancesAnimation(doneCb);
			}
		}

		private void FinishChancesAnimation(Action doneCb)
		{
			currentResultAnimationSecuence = DOTween.Sequence();

			float initialChances = mainCharacter.currentChances;
			float finalChances = mainCharacter.nextChances;
			// The success flag picks the target container, the shown banner and the sound.
			Transform containerTransform = ((!mainCharacter.success) ? failCardContainer : successCardContainer);
			GameObject resultObject = ((!mainCharacter.success) ? failContainer : successContainer);
			// This is enabled while the sequence is built, not from a callback, so it appears at
			// once.
			resultObject.SetActive(value: true);

			AudioTrigger trigger = (!mainCharacter.success) ? AudioTrigger.Capture_fail : AudioTrigger.Capture_success;
			currentResultAnimationSecuence.AppendCallback(() => 
			{
				AudioTriggerExtensions.PlaySfx(trigger);
			});

			currentResultAnimationSecuence.Append(mainCharacter.cardController.transform.DOLocalMove(containerTransform.localPosition, times.Persuade_characterMove_duration));
			currentResultAnimationSecuence.Join(mainCharacter.cardController.transform.DOScale(containerTransform.localScale.x, times.Persuade_characterMove_duration));
			currentResultAnimationSecuence.AppendInterval(times.Persuade_afterResult_waitDuration);

			// The chance-change step is added only when nextChances differs. On failure it shows
			// the increase text, and on success the reset text.
			if (initialChances != finalChances)
			{
				currentResultAnimationSecuence.AppendCallback(delegate
				{
					cardNameText.text = _localizationService.GetStringForKey((!mainCharacter.success) ? "loc_persuade_increase" : "loc_persuade_reset");
				});

				currentResultAnimationSecuence.AppendInterval(times.Persuade_beforeSpinReset_waitDuration);
				
				currentResultAnimationSecuence.Append(DOTween.To(delegate(float x)
				{
					SetChance(x);
				}, initialChances, finalChances, times.Persuade_chancesFill_duration).SetEase(times.Persuade_chancesFill_easeType));


				currentResultAnimationSecuence.AppendCallback(() =>
				{
					SetChance(finalChances);
				});
				
				currentResultAnimationSecuence.AppendInterval(times.Persuade_afterSpinReset_waitDuration);
			}

			currentResultAnimationSecuence.AppendCallback(delegate
			{
				resultObject.SetActive(value: false);
			});

			SetUIFadeSequences(currentResultAnimationSecuence, 0f);

			// Hides the card, sets the wheel rotation back to zero for the next spin, hides the
			// chance UI and only then calls doneCb.
			currentResultAnimationSecuence.OnComplete(delegate
			{
				currentResultAnimationSecuence = null;
				mainCharacter.cardController.gameObject.SetActive(value: false);
				chanceWheel.transform.rotation = Quaternion.Euler(Vector3.zero);
				captureButton.SetActive(value: false);
				chanceContainer.SetActive(value: false);
				doneCb();
			});
		}

		/// <summary>
		/// The name fade is appended and the others are joined to it, so all of them fade together
		/// after the earlier steps.
		/// </summary>
		private void SetUIFadeSequences(Sequence sequence, float alpha)
		{
			sequence.Append(cardNameText.DOFade(alpha, times.Persuade_uiFade_duration).SetEase(times.Persuade_uiFade_easeType));

			for (int i = 0; i < chancesImages.Length; i++)
			{
				sequence.Join(chancesImages[i].DOFade(alpha, times.Persuade_uiFade_duration).SetEase(times.Persuade_uiFade_easeType));
			}
			for (int j = 0; j < chancesTexts.Length; j++)
			{
				sequence.Join(chancesTexts[j].DOFade(alpha, times.Persuade_uiFade_duration).SetEase(times.Persuade_uiFade_easeType));
			}
		}

		/// <summary>
		/// Per-card data: currentChances and nextChances are 0–1 fractions, and success is the
		/// outcome the caller decided.
		/// </summary>
		private class CharacterWithChance
		{
			public AbstractCardController cardController;

			public string characterName;

			public long characterId;

			public float currentChances;

			public float nextChances;

			public bool success;
		}
	}
}
