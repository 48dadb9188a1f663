/*
 * Dynamic-size scroller cell that adds one UI Text reference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common.Cells
{
    public class TextEnhancedScrollerCell : DynamicSizeEnhancedScrollerCellView
    {
        public Text text;
    }
}
