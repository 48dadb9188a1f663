/*
 * Shows a mulligan result message by fading its label in while sliding the object by
 * movementOffset, holding it, then hiding the object. SetText fills the label ahead of
 * PlayAnimation, and PlayAnimation waits for the whole sequence to finish.
 */
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.Controllers.Common;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
	public class MulliganResultController : BaseUIAnimationController
	{
		public ExtendedTextController mulliganResultLabel;

		public Vector3 movementOffset;

		Color initialColor;

		#region UnityMethods

		protected override void Awake()
		{
			base.Awake();

			gameObject.SetActive(false);

			// The label starts transparent so the fade in the sequence runs from 0 to 1.
			mulliganResultLabel.SetAlpha(0.0f);
		}

		public void SetText(string text)
		{
			mulliganResultLabel.Value = text;
		}

		#endregion

		#region UIAnimationController

		public override System.Collections.IEnumerator PlayAnimation()
		{
			gameObject.SetActive(true);

			var animationSequence = BuildAnimationSequence();
			animationSequence.Play();
			yield return animationSequence.WaitForCompletion();
		}

		private Sequence BuildAnimationSequence(){
			var animationFadeInSequence = DOTween.Sequence();
			// The Join below fades the label in during this move, so the total duration is fade-in
			// plus show-off.
			animationFadeInSequence.Append(transform.DOLocalMove(initialLocalPosition + movementOffset, 
					BattleAnimationTimes.Instance.MulliganResult_FadeIn_AnimationDuration)
				.SetEase(BattleAnimationTimes.Instance.MulliganResult_FadeIn_Ease));

			animationFadeInSequence.Join (mulliganResultLabel.Text.DOFade (1.0f, BattleAnimationTimes.Instance.MulliganResult_FadeIn_AnimationDuration));

			animationFadeInSequence.AppendInterval(BattleAnimationTimes.Instance.MulliganResult_ShowOff_AnimationDuration);

			// Hides the object once the hold has finished.
			animationFadeInSequence.OnComplete(()=>{
				gameObject.SetActive(false);
			});

			return animationFadeInSequence;
		}

		#endregion

	}
}
