/*
 * Base for scroller cells that show one reward: subclasses supply the reward and its description,
 * and decide how the previously shown reward is given back. ConfigureReward releases the old
 * reward before fetching the new one. It then fills the name, quantity and description texts and
 * moves the reward's own transform into the cell's container.
 */
using BridaFen.Pulse.Presentation.Views.Utils;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Utils
{
    public abstract class GeneralRewardItemView : EnhancedScrollerCellView
    {
        [SerializeField] private Transform rewardContainer;
        [SerializeField] private Text itemName;
        [SerializeField] private Text itemDescription;
        [SerializeField] private Text itemQuantity;
        [SerializeField] private Image itemImage;

        protected UIRewardInfo rewardInfo;

        private bool initialized = false;

        /// <summary>
        /// The initialized flag makes gameObject.Inject() run only on the first call, however often
        /// a recycled cell calls Initialize.
        /// </summary>
        protected void Initialize()
        {
            if (!initialized)
            {
                initialized = true;
                gameObject.Inject();
            }
        }

        protected void ConfigureReward()
        {
            ReturnPrevReward();
            rewardInfo = GetReward();
            
            SetupUI();
        }

        private void SetupUI()
        {
            // A null or empty name becomes an empty label.
            itemName.text       = string.IsNullOrEmpty(rewardInfo.Name) ? string.Empty : rewardInfo.Name.ToString();
            itemQuantity.text   = rewardInfo.Quantity.ToString();
            // Reparenting with worldPositionStays false, followed by FixRectTransform, places the
            // reward at the container's origin and stretches it to its anchors.
            rewardInfo.Transform.SetParent(rewardContainer, false);
            rewardInfo.FixRectTransform();
            itemDescription.text = GetDescription();
        }

        protected abstract string GetDescription();

        protected abstract UIRewardInfo GetReward();

        protected abstract void ReturnPrevReward();
    }
}
