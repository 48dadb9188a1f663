/*
 * Maps keys to presentation states through two parallel arrays and switches between them, keeping
 * one current state at a time. EnterState switches at once, and EnterStateRoutine does the same
 * across frames. Both paths look up the state by key and skip unknown keys and re-entry of the
 * current state. They then exit the old state with the new one as argument, set CurrentState,
 * dispatch OnStateEntered, update CurrentStateKey, and enter the new state with the old one as
 * argument. The event receives the previous key only because CurrentStateKey is updated after the
 * dispatch.
 */
using System;
using System.Collections;
using UnityEngine;

namespace BridaFen.PresentationStates.Controllers
{
	[ExecuteInEditMode]
	public abstract class BasePresentationStateController<STATE_KEY> : MonoBehaviour
	{
		/// <summary>
		/// These keys correspond to the States and must
		/// be in the same order
		/// </summary>
		public STATE_KEY[] StateKeys;
		public States.BasePresentationState[] States;

		public STATE_KEY CurrentStateKey;
		public States.BasePresentationState CurrentState;

		public delegate void StateEnteredDelegate(STATE_KEY newStateKey, STATE_KEY prevStateKey);

		public StateEnteredDelegate OnStateEntered = (newStateKey, prevStateKey) => {};
		
		string className;

		public virtual States.BasePresentationState StateForKey(STATE_KEY key) 
		{
			int index = Array.IndexOf(StateKeys, key);
			// A key that appears in StateKeys at an index past the end of States yields null
			// instead of throwing, so mismatched array lengths fail quietly.
			if (index < 0 || index >= States.Length)
				return null;

			return States[index];
		}

		public virtual void ExitCurrentState(States.BasePresentationState nextState = null) 
		{
			if (CurrentState != null)
				CurrentState.ExitState(nextState);

			CurrentState = null;
		}

		public virtual IEnumerator ExitCurrentStateRoutine(States.BasePresentationState nextState = null) 
		{
			if (CurrentState != null)
				yield return StartCoroutine(CurrentState.ExitStateRoutine(nextState));
			
			CurrentState = null;
		}

		public virtual void EnterState(STATE_KEY key, bool forceRefresh = false) 
		{
			var state = StateForKey(key);
			
			if (state == null)
				return;

			var prevState = CurrentState;

			// forceRefresh reruns exit and enter on the same state; the routine form has no such
			// option.
			if (!forceRefresh && state == prevState)
				return;

			ExitCurrentState(state);

			CurrentState = state;
			
			DispatchOnStateEntered(key);

			CurrentStateKey = key;

			CurrentState.EnterState(prevState);
		}
		
		public virtual IEnumerator EnterStateRoutine(STATE_KEY key) 
		{
			var newState = StateForKey(key);
			if (newState == null)
				yield break;

			var prevState = CurrentState;
			if(newState == prevState)
				yield break;

			yield return StartCoroutine(ExitCurrentStateRoutine(newState));

			CurrentState = newState;
			
			DispatchOnStateEntered(key);

			CurrentStateKey = key;

			yield return StartCoroutine(CurrentState.EnterStateRoutine(prevState));
		}
		
		protected virtual void Awake() 
		{
			className = GetType().Name;
		}
		
		protected virtual void Update() {}

		protected virtual void DispatchOnStateEntered(STATE_KEY newStateKey)
		{
			if (OnStateEntered != null)
				OnStateEntered(newStateKey, CurrentStateKey);
		}
	}


	public class BasePresentationStateController : BasePresentationStateController<int> {}
}
