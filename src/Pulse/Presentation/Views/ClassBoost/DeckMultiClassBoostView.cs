/*
 * Turns the header and body state objects of a multi-class boost panel on or off independently.
 */
using BridaFen.Pulse.App.Controllers.Common;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.ClassBoost
{
    public class DeckMultiClassBoostView : MonoBehaviour
    {
        [SerializeField]
        private OnState headerOnState;

        [SerializeField]
        private OnState bodyOnState;

        public void UpdateView(bool showHeader, bool showBody)
        {
            headerOnState.On = showHeader;
            bodyOnState.On = showBody;
        }
    }
}
