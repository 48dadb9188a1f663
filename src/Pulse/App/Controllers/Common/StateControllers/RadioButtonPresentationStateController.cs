/*
 * Keeps a radio button group and the presentation states in step. Entering a state selects the
 * button at that key's position in StateKeys. A button change from the group enters the state at
 * that button's index, so buttons and keys must share the same order.
 */
using System;
using System.Collections;
using UnityEngine.UI;
using BridaFen.PresentationStates.Controllers;

namespace BridaFen.Pulse.App.Controllers.Common.StateControllers {
    public abstract class RadioButtonPresentationStateController<STATE_KEY> : BasePresentationStateController<STATE_KEY> {
        public RadioButtons radioButtons;

        protected override void Awake() {
            base.Awake();
            if (radioButtons != null) {
                radioButtons.OnActiveButtonChanged += HandleActiveButtonChanged;
            }
        }

        void HandleActiveButtonChanged(Button button, int idx) {
            // active button changed, presentation state does not know
            EnterState(StateKeys[idx]);
        }

        public override void EnterState(STATE_KEY key, bool forceRefresh = false) {
            SetActiveButton(key);
            base.EnterState(key, forceRefresh);
        }

        public override IEnumerator EnterStateRoutine(STATE_KEY key) {
            SetActiveButton(key);
            yield return StartCoroutine(base.EnterStateRoutine(key));
        }

        protected virtual void SetActiveButton(STATE_KEY key) {
            if (radioButtons == null) { return; }
            // A key missing from StateKeys makes Array.IndexOf return -1, and that -1 is passed to
            // the radio buttons unchanged.
            int idx = Array.IndexOf(StateKeys, key);
            radioButtons.SetActiveButtonAt(idx);
        }
    }
}
