/*
 * A scroller cell that takes a colour and a string from a prize item and shows them.
 */
using BridaFen.Pulse.Presentation.Views.Prize;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class TitleItemView : EnhancedScrollerCellView
    {
        [SerializeField] private Image background;
        [SerializeField] private Text titleText;

        public void SetData(PrizeItemData itemData)
        {
            // The as cast yields null for any other data type, and the next line then throws a
            // NullReferenceException.
            var data = itemData.Data as TitleItemViewData;
            background.color = data.bgColor;
            titleText.text = data.text;
        }

        public class TitleItemViewData
        {
            public Color bgColor;
            public string text;
        }
    }
}
