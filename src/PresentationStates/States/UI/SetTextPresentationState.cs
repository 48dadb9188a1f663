/*
 * On entry, after the base EnterState runs, writes Values[i] into Text[i] for every Text element;
 * a shorter Values array throws IndexOutOfRangeException.
 */
using UnityEngine.UI;

namespace BridaFen.PresentationStates.States.UI
{
    public class SetTextPresentationState : BasePresentationState
    {
        public Text[] Text;
		public string[] Values;

        public override void EnterState (BasePresentationState prevState = null)
        {
            base.EnterState(prevState);

            for (var i = 0; i < Text.Length; i++)
            {
                Text[i].text = Values[i];
            }
        }
    }
}
