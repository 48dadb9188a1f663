/*
 * Shows one active-skill descriptor row in a recycled scroller list by copying the item's
 * localized title and description into two text controllers.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.PopupControllers.ActiveSkillDescriptors;
using BridaFen.Pulse.Domain.ClassBoostModule.Constants;
using BridaFen.Pulse.Domain.Models;
using EnhancedUI.EnhancedScroller ;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.ActiveSkillDescriptors
{
	public class ActiveSkillDescriptorsListItemView : EnhancedScrollerCellView
	{
		[SerializeField] ExtendedTextController itemTitle = null;
		[SerializeField] ExtendedTextController itemDescription = null;

		public ActiveSkillDescriptorslItemData ItemData { get; private set; }

		/// <summary>
		/// The item is stored even when it is null, but the text is only rewritten for non-null
		/// data, so a null item leaves the earlier row's text on screen.
		/// </summary>
		public void SetData(ActiveSkillDescriptorslItemData itemData) {
			ItemData = itemData;
			if (ItemData != null)
			{
				SetUI();
			}
		}

		void SetUI()
		{
			itemTitle.Value = ItemData.localizedTitle;
            itemDescription.Value = ItemData.localizedDescription;
		}
	}
}
