/*
 * Uses the same pairing as the generic base, but in order. Entry disables the buttons meant to be
 * off before enabling the others, and exit disables the enabled ones first.
 */
namespace BridaFen.PresentationStates.States.UI
{
	public class ButtonEnabledPresentationState : ComponentEnabledPresentationState<UnityEngine.UI.Button>
	{
		public override void EnterState(BasePresentationState prevState = null) 
		{
			// Sets only the flag instead of calling base.EnterState, which would set every
			// component in a single pass.
			SetInternalStateActive(true);
			for (int i=0; i < Components.Length; ++i) 
			{
				if (!IsEnabled[i])
					Components[i].enabled = IsEnabled[i];
			}
			
			for (int i=0; i < Components.Length; ++i) 
			{
					if (IsEnabled[i])
						Components[i].enabled = IsEnabled[i];
			}
		}
		
		public override void ExitState(BasePresentationState nextState = null) 
		{	
			SetInternalStateActive(false);
			if (!ReverseOnExit)
				return;

			for (int i=0; i < Components.Length; ++i)
			{
				if (IsEnabled[i])
					Components[i].enabled = !IsEnabled[i];
			}
			
			for (int i=0; i < Components.Length; ++i)
			{
					if (!IsEnabled[i])
						Components[i].enabled = !IsEnabled[i];
			}
		}	
	}
}
