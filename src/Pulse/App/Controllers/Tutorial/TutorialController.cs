using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BridaFen.MVP.Scenes;
using BridaFen.Pulse.App.Controllers.Tutorial.Actions;
using BridaFen.Pulse.App.Controllers.Tutorial.Conditions;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Factories;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using UnityEngine;
using UnityUtils;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial
{
	/// <summary>
	/// Plays tutorial sequences. Each sequence is built as objects under this one (one per step,
	/// carrying its condition and action controllers); its steps run in order, each waiting until
	/// all its conditions are met and then performing its actions one after the other.
	/// </summary>
	public class TutorialController : MonoBehaviour
	{
		[Inject]
		private TutorialFactory _tutorialFactory;

		[Inject]
		private ITutorialService _tutorialService;

		private int running;
		private bool listening;
		private ITutorialSequence currentSequence;
		private Coroutine stepsRoutine;
		private bool sequenceDone;

		/// <summary>
		/// True from the start of a list of sequences, or of an on-demand sequence, to its end.
		/// </summary>
		public bool IsRunningSequence
		{
			get { return running > 0; }
		}

		/// <summary>
		/// Plays the sequences one after the other, then calls onFinished.
		/// </summary>
		public void PlaySequences(List<ITutorialSequence> sequences, Action onFinished)
		{
			StartCoroutine(PlaySequencesRoutine(sequences, onFinished));
		}

		/// <summary>
		/// Ends the sequence being played at once; the next one starts on the next frame. Actions
		/// already started run on to their end.
		/// </summary>
		public void CompleteSequence()
		{
			if (currentSequence == null)
			{
				return;
			}
			if (stepsRoutine != null)
			{
				StopCoroutine(stepsRoutine);
				stepsRoutine = null;
			}
			sequenceDone = true;
		}

		public void CompleteCurrentSequence(Action onComplete)
		{
			CompleteSequence();
			if (onComplete != null)
			{
				onComplete();
			}
		}

		/// <summary>
		/// From the next frame on, whenever no sequence is playing, plays the first remaining
		/// on-demand sequence of the current scene whose first step can start.
		/// </summary>
		public void ListenForOnDemandTutorial()
		{
			if (listening)
			{
				return;
			}
			listening = true;
			StartCoroutine(ListenRoutine());
		}

		/// <summary>
		/// Stops everything and removes the built sequences.
		/// </summary>
		public void Reset()
		{
			StopAllCoroutines();
			running = 0;
			listening = false;
			currentSequence = null;
			stepsRoutine = null;
			foreach (Transform child in transform.Cast<Transform>().ToList())
			{
				Destroy(child.gameObject);
			}
		}

		private IEnumerator PlaySequencesRoutine(List<ITutorialSequence> sequences, Action onFinished)
		{
			running++;
			foreach (ITutorialSequence sequence in sequences)
			{
				yield return StartCoroutine(PlaySequence(sequence));
			}
			running--;
			if (onFinished != null)
			{
				onFinished();
			}
		}

		private IEnumerator ListenRoutine()
		{
			while (true)
			{
				yield return null;
				if (IsRunningSequence)
				{
					continue;
				}
				string scene = SceneSystemController.instance.CurrentScene;
				ITutorialSequence sequence = _tutorialService.GetRemainingOnDemandSequencesForScene(scene).FirstOrDefault(CanStart);
				if (sequence != null)
				{
					running++;
					yield return StartCoroutine(PlaySequence(sequence));
					running--;
				}
			}
		}

		private bool CanStart(ITutorialSequence sequence)
		{
			Transform sequenceObject = _tutorialFactory.CreateSequenceObject(sequence, transform).transform;
			return sequenceObject.childCount == 0 || ConditionsMet(sequenceObject.GetChild(0));
		}

		private IEnumerator PlaySequence(ITutorialSequence sequence)
		{
			currentSequence = sequence;
			sequenceDone = false;
			GameObject sequenceObject = _tutorialFactory.CreateSequenceObject(sequence, transform);
			stepsRoutine = StartCoroutine(PlaySteps(sequenceObject.transform));
			while (!sequenceDone)
			{
				yield return null;
			}
			currentSequence = null;
			UnityLogger.LogInfo(string.Format("{0} sequence {1} complete", TutorialConstants.LogTag, sequence.Id));
		}

		private IEnumerator PlaySteps(Transform sequenceObject)
		{
			for (int i = 0; i < sequenceObject.childCount; i++)
			{
				Transform step = sequenceObject.GetChild(i);
				while (!ConditionsMet(step))
				{
					yield return null;
				}
				foreach (BaseTutorialActionController action in step.GetComponents<BaseTutorialActionController>())
				{
					yield return action.StartCoroutine(action.PerformAction());
				}
			}
			stepsRoutine = null;
			sequenceDone = true;
		}

		private static bool ConditionsMet(Transform step)
		{
			return step.GetComponents<BaseTutorialConditionController>().All(condition => condition.ConditionMet);
		}
	}
}
