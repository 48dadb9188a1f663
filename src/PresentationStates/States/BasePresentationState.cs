/*
 * Base presentation state. Entering sets the active flag true and exiting sets it false. The
 * coroutine forms call the immediate forms and finish at once, so subclasses overriding only
 * EnterState or ExitState also work through routines.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.PresentationStates.States
{
	[ExecuteInEditMode]
	public abstract class BasePresentationState : MonoBehaviour
	{
		public bool StateIsActive { get; protected set; }

		[SerializeField]
		protected bool stateIsActive;
		
		protected virtual void Awake() 
		{ 
			// Copies the inspector-set field into the property on load.
			StateIsActive = stateIsActive;
		}

		public virtual IEnumerator EnterStateRoutine(BasePresentationState prevState = null) 
		{
			EnterState(prevState);
			yield break;
		}
		
		public virtual IEnumerator ExitStateRoutine(BasePresentationState nextState = null) 
		{
			ExitState(nextState);
			yield break;
		}
		
		public virtual void EnterState(BasePresentationState prevState = null) 
		{
			SetInternalStateActive(true);
		}
		
		public virtual void ExitState(BasePresentationState nextState = null)
		{
			SetInternalStateActive(false);
		}

		protected virtual void SetInternalStateActive(bool active) 
		{
			StateIsActive = stateIsActive = active;
		}
	}
}
