/*
 * Scroller cell that renders a title row: background colour, text and, when a tier is given, a
 * tier icon. The row's values arrive wrapped in PrizeItemData, whose Data must hold a
 * PvpTitleItemViewData.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Prize;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Pvp
{
    public class PvpTitleItemView : EnhancedScrollerCellView
    {

        [SerializeField]
        private Image background = null;

        [SerializeField]
        private Text titleText = null;

        [SerializeField]
        private PvpTierView tierView = null;

        public void SetData(PrizeItemData itemData)
        {
            // The as cast yields null for any other type, and the next line would then throw a
            // NullReferenceException.
            var viewData = itemData.Data as PvpTitleItemViewData;

            background.color = viewData.bgColor;
            titleText.text = viewData.text;

            // A null tier hides the icon rather than leaving it as it was. Because scroller cells
            // can be reused, this keeps a previous row's tier from showing.
            if (viewData.pvpTier != null)
            {
                this.tierView.gameObject.SetActive(true);
                tierView.SetTier(viewData.pvpTier);
            }
            else
            {
                this.tierView.gameObject.SetActive(false);
            }
        }

        public class PvpTitleItemViewData
        {
            public IPvpTiers pvpTier;
            public Color bgColor;
            public string text;
        }

    }



}
