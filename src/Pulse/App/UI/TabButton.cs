/*
 * Drives one tab. Init stores the tab's index and a click callback, SetHighlight swaps the
 * highlighted and default visuals, and OnClick reports the index back through the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.UI
{
    public class TabButton : MonoBehaviour
    {
        [SerializeField] private Button button;

        [SerializeField] private GameObject buttonHighlightedState;
        [SerializeField] private GameObject buttonDefaultState;

        private int index;
        private Action<int> onClick;

        public int Index { get; protected set; }

        public virtual void Init(int index, Action<int> onClick)
        {
            this.onClick = onClick;
            Index = index;
        }

        public void SetHighlight(bool isTabActive)
        {
            // The active tab's button is disabled so it can't be clicked again while selected.
            // Either state object may be left unassigned and is then skipped.
            button.enabled = !isTabActive;
            if (buttonHighlightedState)
            {
                buttonHighlightedState.SetActive(isTabActive);
            }

            if (buttonDefaultState)
            {
                buttonDefaultState.SetActive(!isTabActive);
            }
        }

        public void SetLock(bool flag)
        {
            // Locking uses interactable rather than enabled, so it doesn't overwrite the flag that
            // SetHighlight sets.
            button.interactable = !flag;
        }

        public virtual void OnClick()
        {
            // Until Init runs there is no callback, so earlier clicks do nothing.
            if (onClick != null)
            {
                onClick(Index);
            }
        }
    }
}
