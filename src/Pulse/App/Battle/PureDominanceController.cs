/*
 * Pops an effect up from zero scale to its initial scale and, when a Shaker is assigned, shakes
 * the camera as soon as the scale-up ends. It then holds, runs the scale-down step and hides the
 * object. PlayAnimation resets the scale and activates the object before building the sequence,
 * then waits until the sequence completes.
 */
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.UI;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
	public class PureDominanceController : BaseUIAnimationController
	{
		#region Members
		[SerializeField] public Shaker cameraShaker;

		#endregion

		#region UnityMethods

		protected override void Awake()
		{
			base.Awake();
			gameObject.SetActive(false);
		}

		#endregion

		#region UIAnimationController

		public override System.Collections.IEnumerator PlayAnimation()
		{
			// Zero scale is the starting point of the scale-up tween.
			transform.localScale = Vector3.zero;
			gameObject.SetActive(true);

			var animationSequence = BuildAnimationSequence();
			animationSequence.Play();
			yield return animationSequence.WaitForCompletion();
		}

		private Sequence BuildAnimationSequence(){
			var animationFadeInSequence = DOTween.Sequence();
			animationFadeInSequence.Append(
				transform.DOScale(initialLocalScale, BattleAnimationTimes.Instance.PureDominanceEffect_ScaleUp_AnimationDuration)
				.SetEase(BattleAnimationTimes.Instance.PureDominanceEffect_ScaleUp_Ease));

			// The shake callback is added only when a shaker is assigned. It fires right after the
			// scale-up and before the hold.
			if(cameraShaker != null)
			{
				animationFadeInSequence.AppendCallback(()=>{
					ShakeCamera();
				});
			}

			animationFadeInSequence.AppendInterval(BattleAnimationTimes.Instance.PureDominanceEffect_ShowOff_AnimationDuration);

			animationFadeInSequence.Append(transform.DOScale(initialLocalScale, BattleAnimationTimes.Instance.PureDominanceEffect_ScaleDown_AnimationDuration)
				.SetEase(BattleAnimationTimes.Instance.PureDominanceEffect_ScaleDown_Ease));

			animationFadeInSequence.OnComplete(()=>{
				gameObject.SetActive(false);
			});

			return animationFadeInSequence;
		}

		void ShakeCamera()
		{
			if(cameraShaker != null){
				// Shake duration, strength, vibrato and randomness all come from
				// BattleAnimationTimes.
				cameraShaker.ShakeObject(BattleAnimationTimes.Instance.PureDominance_Shake_Duration,
					BattleAnimationTimes.Instance.PureDominance_Shake_Strength,
					BattleAnimationTimes.Instance.PureDominance_Shake_Vibrato,
					BattleAnimationTimes.Instance.PureDominance_Shake_Randomness);
			}
			
		}



		#endregion
	}
}
