/*
 * On entry, sets each button's interactable flag from the matching IsInteractable entry. With
 * ReverseOnExit, exit sets the opposite value. The enabled flag is never changed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.PresentationStates.States.UI
{
	public class ButtonInteractablePresentationState : BasePresentationState
	{
		public Button[] Buttons;
		public bool[] IsInteractable;
		public bool ReverseOnExit = true;

		public override void EnterState(BasePresentationState prevState = null) 
		{	
			base.EnterState(prevState);
			
			for (int i=0; i < Buttons.Length; ++i) 
			{
				Buttons[i].interactable = IsInteractable[i];
			}
		}
		
		public override void ExitState(BasePresentationState nextState = null) 
		{	
			base.ExitState(nextState);
			if (!ReverseOnExit)
				return;

			for (int i=0; i < Buttons.Length; ++i)
			{
				Buttons[i].interactable = !IsInteractable[i];
			}
		}
	}
}
