/*
 * Shows a class-boost cut-in. PlayAnimation passes the data object to the multi-class-boost view,
 * scales this object up from zero, holds it, scales it back down and then hides it, playing a
 * sound effect as it starts. Durations and easing come from BattleAnimationTimes. IsRunning is
 * true while the main tween sequence exists. SkipAnimation jumps that sequence, and any sequences
 * added through AppendSequence, to their end.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ClassBoost;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.Models;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
	public class ClassBoostCutinController : UIAnimationController<IClassBoost>
	{
		public GameObject particlesFX;
		public MultiClassBoostController multiClassBoostController;

		private Sequence animationSequence;
		/// <summary>
		/// Sequences added from outside are cleared only by SkipAnimation.
		/// </summary>
		private List<Sequence> extraSequences = new List<Sequence>();

		#region IUIElementController<> implementation override

		public override bool IsRunning => animationSequence != null;

		public void AppendSequence(Sequence sequence)
		{
			extraSequences.Add(sequence);
		}

		public override void SkipAnimation()
		{
			base.SkipAnimation();

			// Complete(true) also fires the callbacks, so OnComplete hides the object and its
			// particles right away.
			animationSequence.Complete(true);
			foreach (var sequence in extraSequences)
			{
				sequence?.Complete(true);
			}

			extraSequences.Clear();
		}

		#endregion

		#region MonoBehaviour override

		protected override void Awake()
		{
			// The reference tag is added before base.Awake runs, and the object and its particles
			// start hidden.
			var tag = gameObject.AddComponent<ReferenceTag>();
			tag.Tag = "leader_skill_effect";

			base.Awake();
			gameObject.SetActive(false);

			if (particlesFX)
			{
				particlesFX.SetActive(false);
			}
		}

		#endregion

		#region UIAnimationController<> override

		public override IEnumerator PlayAnimation()
		{
			if (DataObject != null)
			{
				multiClassBoostController.Initialize(DataObject);
			}

			// Starting from zero scale lets the first tween grow the object to initialLocalScale.
			transform.localScale = Vector3.zero;
			gameObject.SetActive(true);

			if (particlesFX)
			{
				particlesFX.SetActive(true);
			}

			animationSequence = BuildAnimationSequence();
			animationSequence.Play();

			AudioTrigger.Leader_boost.PlaySfx();

			// Wait animation to complete
			yield return animationSequence.WaitForCompletion();

			// Clearing the field turns IsRunning false once the sequence has finished.
			animationSequence = null;

			yield return null;
		}
		#endregion

		#region Sequence buildings

		private Sequence BuildAnimationSequence()
		{
			var sequence = DOTween.Sequence();

			sequence.Append(
				transform.DOScale(initialLocalScale, BattleAnimationTimes.Instance.LeaderSkillEffect_ScaleUp_AnimationDuration)
				         .SetEase(BattleAnimationTimes.Instance.LeaderSkillEffect_ScaleUp_Ease));
			
			sequence.AppendInterval(BattleAnimationTimes.Instance.LeaderSkillEffect_ShowOff_AnimationDuration);

			sequence.Append(
				transform.DOScale(Vector3.zero, BattleAnimationTimes.Instance.LeaderSkillEffect_ScaleDown_AnimationDuration)
						 .SetEase(BattleAnimationTimes.Instance.LeaderSkillEffect_ScaleDown_Ease));
			
			// Hides the object and its particles at the end, whether the sequence finishes
			// normally or is completed by a skip.
			sequence.OnComplete(() => {
				gameObject.SetActive(false);
				if (particlesFX) {
					particlesFX.SetActive(false);
				}
			});

			return sequence;
		}
		#endregion
	}
}
