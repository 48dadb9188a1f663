/*
 * On entering, greys out or restores each card controller according to its matching GreyOut flag.
 * On exit, unless ReverseOnExit is false, it applies the opposite flag to each card. Both arrays
 * are read by the same index, so GreyOut needs at least as many entries as CardControllers.
 */
using BridaFen.PresentationStates.States;
using BridaFen.Pulse.App.Controllers.Card;

namespace BridaFen.Pulse.App.Controllers.Common.States.Cards {
    public class GreyOutCardPresentationState : BasePresentationState {
		public BaseCardController[] CardControllers;
        public bool[] GreyOut;
        public bool ReverseOnExit = true;
        
        public override void EnterState(BasePresentationState prevState = null) {
            base.EnterState(prevState);
            for (int i = 0; i < CardControllers.Length; i++) {
				CardControllers[i].GreyOutCard(GreyOut[i]);
            }
        }

        public override void ExitState(BasePresentationState nextState = null) {
            base.ExitState(nextState);
            if (!ReverseOnExit) { return; }
            for (int i = 0; i < CardControllers.Length; i++) {
				CardControllers[i].GreyOutCard(!GreyOut[i]);
			}
        }
    }
}
