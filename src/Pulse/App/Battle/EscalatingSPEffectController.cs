/*
 * Shows a floating label that announces a rise or fall in per-round skill points and animates it
 * in. A caller first passes a points model to SetSkillPointsModel, which stores it, turns the
 * particles on only for an increase and fills both labels from localized strings. PlayAnimation
 * then reads the stored model, plays a sound and runs a move-and-fade sequence. That sequence's
 * completion callback hides the object and restores its position and label alpha, so the next run
 * starts from the same state.
 */
using System.Collections;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using DG.Tweening;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Battle
{
	public class EscalatingSPEffectController : BaseUIAnimationController
	{
		#region Dependency

		[Inject]
		private ILocalizationService _localizationService;

		#endregion

		#region Members

		public ExtendedTextController escalatingSPTextLabel;
		public ExtendedTextController escalatingSPValueLabel;

		public GameObject surgeParticlesEffect;

		public Vector3 movementOffset;

		Color initialColor;
		IGamerBattleSkillPoints localGamerBattleSkillPoints;

		#endregion

		#region UnityMethods

		/// <summary>
		/// Runs after Zenject has injected dependencies. The labels start fully transparent because
		/// the sequence fades them up to 1, and the object stays hidden until PlayAnimation
		/// activates it.
		/// </summary>
		[PostInject]
		protected void Initialize()
		{
			gameObject.SetActive(false);

			escalatingSPTextLabel.SetAlpha(0.0f);
			escalatingSPValueLabel.SetAlpha(0.0f);
		}

		public void SetSkillPointsModel(IGamerBattleSkillPoints gamerBattleSkillPoints)
		{
			// A null model, or one whose point values match, returns here without replacing the
			// stored model or the label text.
			if (gamerBattleSkillPoints == null || gamerBattleSkillPoints.ArePointValuesEqual())
				return;

			localGamerBattleSkillPoints = gamerBattleSkillPoints;
			SetParticlesState(gamerBattleSkillPoints.IsIncrease());

			var textKey = gamerBattleSkillPoints.IsIncrease()
				? BattleConstants.ESCALATING_SP_INCREASE_KEY
				: BattleConstants.ESCALATING_SP_DECREASE_KEY;

			var resultText = _localizationService.GetStringForKey(textKey);

			var valueKey = BattleConstants.ESCALATING_SP_VALUE_KEY;
			var coinValuePlacholder = _localizationService.GetStringForKey(valueKey);
			// A missing or empty placeholder leaves the value label empty. Otherwise
			// currentSkillPointsPerRound fills {0}, so a value of 3 puts 3 where {0} was.
			var coinValue = !string.IsNullOrEmpty(coinValuePlacholder) ?
				string.Format(coinValuePlacholder, gamerBattleSkillPoints.currentSkillPointsPerRound) : string.Empty;

			escalatingSPTextLabel.Value = resultText;
			escalatingSPValueLabel.Value = coinValue;
		}

		void SetParticlesState(bool isIncrease)
		{
			if(surgeParticlesEffect != null)
				surgeParticlesEffect.SetActive(isIncrease);
		}

		#endregion

		#region UIAnimationController

		public override System.Collections.IEnumerator PlayAnimation()
		{
			// Nothing plays until SetSkillPointsModel has stored a model with differing values; in
			// that case the coroutine ends at once.
			if(localGamerBattleSkillPoints == null || localGamerBattleSkillPoints.ArePointValuesEqual())
				yield break;

			gameObject.SetActive(true);

			PlayAudio ();

			var animationSequence = BuildAnimationSequence();
			animationSequence.Play();
			yield return animationSequence.WaitForCompletion();
		}

		void PlayAudio()
		{
			var audioCacheManager = AudioCacheManager.instance;

			var audioTrigger = AudioTrigger.Spell_surge_cut_in;

			// The clip is registered with the cache before the trigger plays it.
			audioCacheManager.RegisterSingleAudioClip(audioTrigger);

			audioTrigger.PlaySfx();
		}

		private Sequence BuildAnimationSequence(){
			var animationFadeInSequence = DOTween.Sequence();
			// Moves to initialLocalPosition plus movementOffset. The two Join calls run the label
			// fades alongside this move rather than after it, so a fade-in of 0.3 and a show-off
			// of 1.0 make the whole sequence last 1.3 seconds.
			animationFadeInSequence.Append(transform.DOLocalMove(initialLocalPosition + movementOffset, 
					BattleAnimationTimes.Instance.EscalatingSP_FadeIn_AnimationDuration)
				.SetEase(BattleAnimationTimes.Instance.EscalatingSP_FadeIn_Ease));

			animationFadeInSequence.Join (escalatingSPTextLabel.Text.DOFade (1.0f, BattleAnimationTimes.Instance.EscalatingSP_FadeIn_AnimationDuration));
			animationFadeInSequence.Join (escalatingSPValueLabel.Text.DOFade (1.0f, BattleAnimationTimes.Instance.EscalatingSP_FadeIn_AnimationDuration));

			animationFadeInSequence.AppendInterval(BattleAnimationTimes.Instance.EscalatingSP_ShowOff_AnimationDuration);


			// Undoes what the sequence changed (visibility, position and text alpha), so a later
			// PlayAnimation starts from the hidden, transparent, unmoved state that Initialize set
			// up.
			animationFadeInSequence.OnComplete(()=>{
				gameObject.SetActive(false);
				transform.localPosition = initialLocalPosition;

				escalatingSPTextLabel.Text.SetAlpha(0.0f);
				escalatingSPValueLabel.Text.SetAlpha(0.0f);

			});

			return animationFadeInSequence;
		}

		#endregion
	}
}
