/*
 * Presentation state that localizes several text controllers when it is entered, pairing each
 * controller with the key at the same index. All controllers receive the same format arguments,
 * set beforehand through SetArgs.
 */
using BridaFen.PresentationStates.States;
using BridaFen.Pulse.App.Controllers.Localizaton;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common.States
{
    public class LocalizedTextPresentationState : BasePresentationState
    {
        public LocalizationController[] TextControllers;

        /// <summary>
        /// Parallel to TextControllers. It must be at least as long, or EnterState throws an index
        /// error.
        /// </summary>
        public string[] LocKeys;

        /// <summary>
        /// Defaults to an empty array so EnterState works without a prior SetArgs call.
        /// </summary>
        private object[] Args = new object[] { };

        public LocalizedTextPresentationState() {}

        /// <summary>
        /// Arguments stay in place until replaced and are reused by every later EnterState.
        /// </summary>
        public void SetArgs(params object[] args)
        {
            Args = args;
        }

        public override void EnterState(BasePresentationState prevState = null)
        {
            base.EnterState(prevState);
            for (int i = 0; i < TextControllers.Length; i++)
            {
                TextControllers[i].LocalizeText(LocKeys[i], Args);
            }
        }
    }
}
