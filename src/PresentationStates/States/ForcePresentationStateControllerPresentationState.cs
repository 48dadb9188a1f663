/*
 * On entry, sets its own flag and switches the referenced controller at once to the configured
 * key, which does nothing if the controller is already in that state. Exit leaves the controller
 * alone.
 */
using UnityEngine;
using BridaFen.PresentationStates.Controllers;

namespace BridaFen.PresentationStates.States
{
	public abstract class ForcePresentationStateControllerPresentationState<STATE_CONTROLLER, STATE_KEY> : BasePresentationState where STATE_CONTROLLER : BasePresentationStateController<STATE_KEY> 
	{
		[SerializeField]
		STATE_CONTROLLER stateController;

		[SerializeField]
		STATE_KEY stateKey;

		public override void EnterState(BasePresentationState prevState = null) 
		{
			base.EnterState(prevState);

			stateController.EnterState(stateKey);
		}
	}
}
