/*
 * Fills a reward cell with a name and an optional quantity, then moves the reward's own display
 * object under rewardContainer and fixes its RectTransform. Clicks are forwarded to
 * ClickOnItemEvent when a listener is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Pulse.Presentation.Views.Utils;

namespace BridaFen.Pulse.Presentation.Views.Common
{
	public class BaseItemCellPrefabView : MonoBehaviour
	{
		[SerializeField] private Transform rewardContainer;
		[SerializeField] private Text itemName;
		[SerializeField] private GameObject itemQuantityLabel;
		[SerializeField] private Text itemQuantity;

        public Action ClickOnItemEvent;

        public void SetItem(UIRewardInfo rewardInfo, bool showQuantity = true)
        {
            itemName.text = rewardInfo.Name;
            itemQuantityLabel.SetActive(showQuantity);

            if (showQuantity)
            {
                itemQuantity.text = rewardInfo.Quantity.ToString();
            }

            if (rewardInfo.Transform == null)
            {
                return;
            }
		
			// Passing false to SetParent keeps the local position, rotation and scale rather than
			// the world ones.
			rewardInfo.Transform.SetParent(rewardContainer, false);
			rewardInfo.FixRectTransform();
		}

        public void ClickOnItem()
		{
			if (this.ClickOnItemEvent != null)
			{
				this.ClickOnItemEvent();
			}
		}
    }
}
