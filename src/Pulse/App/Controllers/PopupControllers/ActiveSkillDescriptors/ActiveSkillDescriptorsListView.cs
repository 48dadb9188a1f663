/*
 * Shows a list of active skill descriptors in an EnhancedScroller, or an empty panel when there
 * are none. CheckModel rejects a model whose Data is null. OnAllChecked rebuilds one item per
 * descriptor, switches the panels, and only then makes this view the scroller's delegate and
 * forces a refresh. The scroller then calls back into GetNumberOfCells, GetCellViewSize and
 * GetCellView. GetCellView picks the cell prefab by the item's type and fills it with the item
 * data.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.ActiveSkillDescriptors;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.ActiveSkillDescriptors
{
	public class ActiveSkillDescriptorsListView : SingleEventView<ActiveSkillDescriptorsModel>,IEnhancedScrollerDelegate
	{
		private const string SKILL_DESCRIPTOR_TYPE = "SkillDescriptor";

		[SerializeField]
		private GameObject emptyPanel;
		[SerializeField]
		private GameObject contentPanel;
		[SerializeField]
		private EnhancedScroller myScroller;
		[SerializeField]
		private List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();

		/// <summary>
		/// Stays null until OnAllChecked first runs; every scroller callback indexes into it, which
		/// is why the delegate is assigned only after it is built.
		/// </summary>
		private List<ActiveSkillDescriptorslItemData> itemDataList;


		override protected void Awake()
		{
			if (emptyPanel != null)
				emptyPanel.SetActive(false);
			contentPanel.SetActive(false);

			base.Awake();
		}

		override protected bool CheckModel(ActiveSkillDescriptorsModel model)
		{
			if(!base.CheckModel(model))
				return false;

			return model.Data != null;
		}


		override protected void OnAllChecked(ActiveSkillDescriptorsModel model)
		{
			// Drops recycled cell views before the item list is replaced, so cells made for the
			// old data are not reused.
			myScroller.ClearRecycled();
		
			IActiveSkillDescriptors[] activeSkillDescriptors = model.Data.skillDescriptors;

			// With no descriptors the list is still created, empty, so GetNumberOfCells returns 0
			// rather than reading a null list.
			if (activeSkillDescriptors.Length <= 0) {
				itemDataList = new List<ActiveSkillDescriptorslItemData>(0);
				contentPanel.SetActive(false);
				emptyPanel.SetActive(true);
			}
			else
			{
				emptyPanel.SetActive(false);
				contentPanel.SetActive(true);

				itemDataList = new List<ActiveSkillDescriptorslItemData>(activeSkillDescriptors.Length);


				foreach(IActiveSkillDescriptors descriptor in activeSkillDescriptors){
					// Every item is given the rect size of the "SkillDescriptor" prefab, so all
					// rows are the same size whatever their text.
					itemDataList.Add(new ActiveSkillDescriptorslItemData() 
						{
							ItemType = SKILL_DESCRIPTOR_TYPE,
                            localizedTitle = descriptor.LocalizedTitle,
							localizedDescription = descriptor.LocalizedDescription,
							Size = GetPrefabViewByType(SKILL_DESCRIPTOR_TYPE).GetComponent<RectTransform>().rect.size
						} );

				}

			}
					
			// Set after itemDataList is filled; ForceRefresh then makes the scroller ask again for
			// the cell count, sizes and views.
			myScroller.Delegate = this;
			myScroller.ForceRefresh(false);
		}

		public int GetNumberOfCells (EnhancedScroller scroller)
		{
			return itemDataList.Count;
		}


		public void Clear()
		{
			if (itemDataList != null) {
				itemDataList.Clear();
				myScroller.ReloadData();
			}
		}
			
		/// <summary>
		/// Returns the height for a vertical scroller and the width otherwise; for example, a
		/// prefab rect of 400 by 120 gives 120 when vertical and 400 when horizontal.
		/// </summary>
		public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
		{
			if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical) {
				var size = itemDataList[dataIndex].Size;
				return size.y;
			}
			return  itemDataList[dataIndex].Size.x;
		}

		public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			EnhancedScrollerCellView viewCell = scroller.GetCellView (GetPrefabViewByType (itemDataList[dataIndex].ItemType));

			var view = (ActiveSkillDescriptorsListItemView)viewCell;
			view.SetData(itemDataList [dataIndex]);
			return viewCell;
		}

		/// <summary>
		/// Linear search on cellIdentifier that returns the first match, or null when no prefab has
		/// that identifier.
		/// </summary>
		private EnhancedScrollerCellView GetPrefabViewByType(string type) {
			for (int i = 0; i < prefabs.Count; i++) {
				if (prefabs [i].cellIdentifier.Equals (type)) {
					return prefabs [i];
				}
			}
			return null;
		}
	}

}
