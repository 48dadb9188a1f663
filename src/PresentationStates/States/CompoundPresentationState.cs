/*
 * Groups child states so they enter and exit together. The immediate forms call each non-null
 * child in array order. The routine forms start one coroutine per slot, including null slots, so
 * each slot decrements the shared counter exactly once. They then wait until the counter reaches
 * zero, so the compound routine ends only after every child has finished. With ReverseOnExit off,
 * exit only clears this state's own flag and leaves the children as they are.
 */
using System.Collections;

namespace BridaFen.PresentationStates.States
{
	/// <summary>
	/// Drives a group of child states together; null children are skipped.
	/// </summary>
	public class CompoundPresentationState : BasePresentationState
	{
		public BasePresentationState[] States;
		int enteringRoutineCount;
		int exitingRoutineCount;
		public bool ReverseOnExit = true;
		
		public override void EnterState(BasePresentationState prevState = null) 
		{
			base.EnterState(prevState);
			
			if (States == null)
				return;

			for(int i=0; i < States.Length; ++i)
			{
				if (States[i] == null)
					continue;

				States[i].EnterState(prevState);
			}
		}
		
		public override void ExitState(BasePresentationState nextState = null) 
		{
			base.ExitState(nextState);
			
			if (States == null || !ReverseOnExit)
				return;

			for(int i=0; i < States.Length; ++i)
			{
				if (States[i] == null)
					continue;

				States[i].ExitState(nextState);
			}
		}

		public override IEnumerator EnterStateRoutine(BasePresentationState prevState = null) 
		{
			// Calls base.EnterState rather than this class's override, so the children are not
			// entered twice.
			base.EnterState(prevState);
			
			if (States == null)
				yield break;

			// Must be set before the child coroutines start, because a null slot decrements it
			// immediately inside StartCoroutine.
			enteringRoutineCount = States.Length;
			for(int s=0; s < States.Length; ++s) 
			{
				StartCoroutine(EnterSingleStateRoutine(States[s], prevState));
			}
			
			while (enteringRoutineCount > 0)
				yield return null;
		}

		IEnumerator EnterSingleStateRoutine(BasePresentationState stateToEnter, BasePresentationState prevState = null)
		{
			if (stateToEnter != null)
				yield return StartCoroutine(stateToEnter.EnterStateRoutine(prevState));
			enteringRoutineCount--;
		}
		
		public override IEnumerator ExitStateRoutine(BasePresentationState nextState = null) 
		{
			base.ExitState(nextState);
			
			if (States == null || !ReverseOnExit)
				yield break;

			exitingRoutineCount = States.Length;
			for(int s=0; s < States.Length; ++s) 
			{
				StartCoroutine(ExitSingleStateRoutine(States[s], nextState));
			}
			
			while (exitingRoutineCount > 0)
				yield return null;
		}

		IEnumerator ExitSingleStateRoutine(BasePresentationState stateToExit, BasePresentationState nextState = null)
		{
			if (stateToExit != null)
				yield return StartCoroutine(stateToExit.ExitStateRoutine(nextState));
			exitingRoutineCount--;
		}
	}
}
