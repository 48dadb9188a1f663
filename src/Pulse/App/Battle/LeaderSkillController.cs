/*
 * Plays a scale-in, hold, scale-out banner naming the leader skill while a tutorial battle phase
 * is marked active. PlayAnimation enters the LEADER_BOOST phase, shows the DataObject's localized
 * name and starts the sequence. It keeps that sequence in animationSequence until it ends, which
 * is what IsRunning reports, and exits the phase one frame later. SkipAnimation finishes that
 * sequence and any sequences added through AppendSequence, firing their completion callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Common.Singleton;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using DG.Tweening;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Battle
{
	public class LeaderSkillController : UIAnimationController<ILeaderSkill>
	{		
		[Inject]
		private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;
		/// <summary>
		/// Injects this object on first read if the field is still null, so the service is
		/// available even when the property is read before injection has run.
		/// </summary>
		private ITutorialBattlePhaseDispatchService TutorialBattlePhaseDispatchService { get { if (_tutorialBattlePhaseDispatchService == null) this.Inject(); return _tutorialBattlePhaseDispatchService; } }
		public override bool IsRunning {
			get {
				// True from the moment PlayAnimation builds the sequence until the sequence
				// completes and the field is cleared.
				return animationSequence != null;
			}
		}

		public ExtendedTextController leaderSkillLabel;

		public GameObject particlesFX;

		Sequence animationSequence;

		/// <summary>
		/// SkipAnimation is the only place that completes and drops these extra sequences; nothing
		/// here plays them or clears them on a normal finish.
		/// </summary>
		List<Sequence> extraSequences = new List<Sequence> ();

		public void AppendSequence(Sequence sequence) {
			extraSequences.Add (sequence);
		}

		public override void SkipAnimation ()
		{
			base.SkipAnimation ();
			// Complete(true) jumps to the end and runs OnComplete, so the object and particles are
			// hidden just as after a normal finish.
			animationSequence.Complete (true);

			foreach (var sequence in extraSequences)
				if (sequence != null)
					sequence.Complete (true);
			
			extraSequences.Clear ();
		}

		#region UnityMethods

		protected override void Awake ()
		{
			// Adds the tag before base.Awake runs.
			var ReferenceTag = this.gameObject.AddComponent<ReferenceTag> ();
			ReferenceTag.Tag = "leader_skill_effect";
			 
			base.Awake();

			gameObject.SetActive(false);

			if(particlesFX)
			{
				particlesFX.SetActive(false);
			}
			
		}

		#endregion

		#region UIAnimationController

		public override System.Collections.IEnumerator PlayAnimation()
		{
			TutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.LEADER_BOOST);

			if(leaderSkillLabel && DataObject != null)
			{
				leaderSkillLabel.Value = DataObject.LocalizedName;
			}

			// Starting from zero scale lets the first tween grow the banner up to
			// initialLocalScale.
			transform.localScale = Vector3.zero;
			gameObject.SetActive(true);

			if(particlesFX)
			{
				particlesFX.SetActive(true);
			}

				
			
			animationSequence = BuildAnimationSequence();
			animationSequence.Play();

			AudioTrigger.Leader_boost.PlaySfx();
			
			yield return animationSequence.WaitForCompletion();
			// Cleared after completion so IsRunning turns false. The extra frame keeps the
			// tutorial phase active until the next frame before ExitPhase.
			animationSequence = null;

			yield return null;
			TutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.LEADER_BOOST);
		}

		private Sequence BuildAnimationSequence()
		{
			var animationFadeInSequence = DOTween.Sequence();
			animationFadeInSequence.Append(
				transform.DOScale(initialLocalScale, BattleAnimationTimes.Instance.LeaderSkillEffect_ScaleUp_AnimationDuration)
					.SetEase(BattleAnimationTimes.Instance.LeaderSkillEffect_ScaleUp_Ease));

			animationFadeInSequence.AppendInterval(BattleAnimationTimes.Instance.LeaderSkillEffect_ShowOff_AnimationDuration);

			animationFadeInSequence.Append(
				transform.DOScale(Vector3.zero, BattleAnimationTimes.Instance.LeaderSkillEffect_ScaleDown_AnimationDuration)
					.SetEase(BattleAnimationTimes.Instance.LeaderSkillEffect_ScaleDown_Ease));



			animationFadeInSequence.OnComplete(()=>{
				gameObject.SetActive(false);

				if(particlesFX)
				{
					particlesFX.SetActive(false);
				}
			});

			return animationFadeInSequence;
		}

		#endregion
	}
}
