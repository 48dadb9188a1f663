/*
 * Inventory cell for an enhanced scroller whose selection can only be true when the item can be
 * sold. Every assignment to Selected mirrors the resulting flag on an optional highlight object
 * and then calls the SelectedStatusChanged hook.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Collection
{
    public abstract class AbstractInventoryItemView : EnhancedScrollerCellView
    {
        [SerializeField]
        private GameObject selectedStateObject;

        private bool selected;
        public abstract bool CanBeSold { get; }

        public bool Selected
        {
            get
            {
                return selected;
            }

            set
            {
                // An unsellable item is forced to unselected whatever value is assigned, so a true
                // assignment still ends false.
                if (!CanBeSold)
                {
                    selected = false;
                }
                else if (selected != value)
                {
                    selected = value;
                }

                if (selectedStateObject != null)
                {
                    selectedStateObject.SetActive(selected);
                }

                // The hook runs on every assignment, even when the flag did not change, so
                // overrides must tolerate repeated calls.
                SelectedStatusChanged();
            }
        }

        protected abstract void EnableItem(bool enableItem);

        protected virtual void SelectedStatusChanged()
        {
        }
    }
}
