/*
 * On entry, reparents each transform to the matching ParentTransforms entry. With ReverseOnExit,
 * exit reparents it to the matching OriginalParentTransforms entry. The three arrays pair by
 * index.
 */
using UnityEngine;

namespace BridaFen.PresentationStates.States
{
	public class TransformParentChangePresentationState : BasePresentationState
	{
		public Transform[] Transforms;
		public Transform[] ParentTransforms;
		public Transform[] OriginalParentTransforms;
		
		public bool ReverseOnExit = true;

		public override void EnterState(BasePresentationState prevState = null) 
		{	
			base.EnterState(prevState);
			
			for (int i=0; i < Transforms.Length; ++i) 
			{
				// Passing false keeps local position, rotation and scale, so the world placement
				// may change.
				Transforms[i].SetParent(ParentTransforms[i],false);
			}
		}
		
		public override void ExitState(BasePresentationState nextState = null) 
		{
			base.ExitState(nextState);
			
			if (!ReverseOnExit)
				return;

			for (int i=0; i < Transforms.Length; ++i)
			{
				Transforms[i].SetParent(OriginalParentTransforms[i],false);
			}
		}
	}
}
