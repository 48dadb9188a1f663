/*
 * On entry, sets each component's enabled flag from the matching IsEnabled entry. With
 * ReverseOnExit, exit sets each flag to the opposite value.
 */
using UnityEngine;

namespace BridaFen.PresentationStates.States
{
	public class ComponentEnabledPresentationState<T> : BasePresentationState where T : MonoBehaviour
	{
		public T[] Components;
		public bool[] IsEnabled;
		public bool ReverseOnExit = true;

		public override void EnterState(BasePresentationState prevState = null)
		{
			base.EnterState(prevState);
			// Pairs by index, so IsEnabled must be at least as long as Components.
			for (int i=0; i < Components.Length; ++i)
				Components[i].enabled = IsEnabled[i];
		}
		
		public override void ExitState(BasePresentationState nextState = null) 
		{	
			base.ExitState(nextState);
			if (!ReverseOnExit)
				return;

			for (int i=0; i < Components.Length; ++i)
				Components[i].enabled = !IsEnabled[i];
		}
	}

	public class ComponentEnabledPresentationState : ComponentEnabledPresentationState<MonoBehaviour> {}
}
