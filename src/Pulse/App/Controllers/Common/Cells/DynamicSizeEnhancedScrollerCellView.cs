/*
 * Scroller cell view whose size comes from its LayoutElement's preferred width and height, and
 * which reports taps with its data index. Awake wires the optional button's click to CellTapped,
 * which calls the onCellTapped delegate with dataIndex. Subscribers join through OnCellTapped, or
 * ResetOnTapped replaces them all at once.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common.Cells
{
    [RequireComponent(typeof(RectTransform), typeof(LayoutElement))]
    public class DynamicSizeEnhancedScrollerCellView : EnhancedScrollerCellView
    {
        public delegate void CellTappedDelegate(int dataIdx);

        public          Button            button;
        [SerializeField] LayoutElement     layoutElement;
        [SerializeField] RectTransform     rect;

        /// <summary>
        /// Fetched on first use when it is not assigned in the inspector.
        /// </summary>
        public LayoutElement LayoutElement
        {
            get
            {
                if (layoutElement == null)
                {
                    layoutElement = GetComponent<LayoutElement>();
                }

                return layoutElement;
            }
        }

        public RectTransform Rect
        {
            get
            {
                if (rect == null)
                {
                    rect = GetComponent<RectTransform>();
                }

                return rect;
            }
        }

        public virtual float CellHeight
        {
            get { return LayoutElement.preferredHeight; }
        }

        public virtual float CellWidth
        {
            get { return LayoutElement.preferredWidth;  }
        }

        /// <summary>
        /// Starts as an empty lambda, so invoking it has a target even before anyone subscribes.
        /// </summary>
        private CellTappedDelegate onCellTapped = (a) => {};
        public event CellTappedDelegate OnCellTapped
        {
            add { onCellTapped += value; }
            remove { onCellTapped -= value; }
        }

        /// <summary>
        /// Drops every earlier subscriber and keeps only action, which suits views the scroller
        /// reuses for different rows.
        /// </summary>
        public virtual void ResetOnTapped(CellTappedDelegate action)
        {
            onCellTapped = (a) => {};
            onCellTapped += action;
        }

        public virtual void CellTapped()
        {
            if (onCellTapped != null)
            {
                onCellTapped(dataIndex);
            }
        }

        protected virtual void Awake()
        {
            if (button != null)
            {
                button.onClick.AddListenerOnce(CellTapped);
            }
        }
    }
}
