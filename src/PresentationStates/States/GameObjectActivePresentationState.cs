/*
 * On entry, sets each GameObject active or inactive from the matching IsActive entry. With
 * ReverseOnExit, exit sets the opposite value and does not restore the prior value.
 */
using UnityEngine;

namespace BridaFen.PresentationStates.States
{
	public class GameObjectActivePresentationState : BasePresentationState
	{
		public GameObject[] GameObjects;
		public bool[] IsActive;
		public bool ReverseOnExit = true;

		public override void EnterState(BasePresentationState prevState = null) 
		{	
			base.EnterState(prevState);
			
			for (int i=0; i < GameObjects.Length; ++i) 
			{
				GameObjects[i].SetActive(IsActive[i]);
			}
		}
		
		public override void ExitState(BasePresentationState nextState = null) 
		{
			base.ExitState(nextState);
			
			if (!ReverseOnExit)
				return;

			for (int i=0; i < GameObjects.Length; ++i)
			{
				GameObjects[i].SetActive(!IsActive[i]);
			}
		}
	}
}
