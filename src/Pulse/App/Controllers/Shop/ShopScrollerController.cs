/*
 * Builds the shop's scrolling banner list from ShopController's available gachas and acts as an
 * EnhancedScroller delegate. Initialize groups the gachas by their group number, adds a divider
 * cell before each group and a banner cell for each gacha of a known group, then refreshes the
 * scroller. It then yields until the banner cells that became visible during that refresh report
 * IsLoaded. The scroller takes counts, sizes and views from the delegate methods, and
 * CellViewVisibilityChanged fills each view with its data when it becomes active. Banner clicks go
 * back to ShopController, which must have loaded its gachas before Initialize runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using Zenject;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.Pulse.App.Services;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Enums;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Controllers.Gacha;
using BridaFen.Pulse.Domain.LocalizationModule.Services;

namespace BridaFen.Pulse.App.Controllers.Shop {
	public class ShopScrollerController : MonoBehaviour, IEnhancedScrollerDelegate {
		//------------------Injection------------------
		[Inject] private IPopupRequestService _popupRequestService;
		[Inject] private IPopupService _popupService;
		[Inject] private ILocalizationService _localizationService;
		
		[SerializeField] EnhancedScroller myScroller;
		[SerializeField] List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();
		private ShopController controller;
		/// <summary>
		/// Null until CreateGachaBannerItemDataList builds it; while null the scroller sees zero
		/// cells.
		/// </summary>
		private List<GachaShopCellData> itemDataList;

		/// <summary>
		/// Banner views that became visible before initialized was set; Initialize waits on them in
		/// order, front first.
		/// </summary>
		private List<GachaShopCellView> initialCells = new List<GachaShopCellView>();

		private bool initialized;
		/// <summary>
		/// Set by the first banner click and cleared only when Initialize runs again, so later
		/// clicks are ignored until then.
		/// </summary>
		private bool proccessingClickedItem;

		public IEnumerator Initialize(ShopController controller) {
			initialized = false;
			proccessingClickedItem = false;
			this.controller = controller;

			// Reads controller.AvailableGacha, so ShopController.InitializeShop has to finish
			// first; if the list is null, no cell data is built.
			CreateGachaBannerItemDataList ();

			// Subscribed before ForceRefresh so the views that this refresh makes visible are
			// filled and recorded in initialCells.
			myScroller.cellViewVisibilityChanged += CellViewVisibilityChanged;
			myScroller.Delegate = this;
			myScroller.ForceRefresh ();

			// Only the front cell is checked each frame and removed once loaded, so the wait takes
			// at least one frame per recorded cell.
			while (initialCells.Count > 0) {
				yield return 0;
				if (initialCells [0].IsLoaded) {
					initialCells.RemoveAt (0);
				}
			}

			initialized = true;
		}

		private void CreateGachaBannerItemDataList() {
			if (controller.AvailableGacha != null) {
				Dictionary<int, List<IGamerGacha>> gachaByGroup = new Dictionary<int, List<IGamerGacha>> ();

				for(int gachaIndex = 0; gachaIndex < controller.AvailableGacha.Length; gachaIndex++) {
					IGachaDetail gachaDetail = controller.AvailableGacha [gachaIndex].GachaDetail;

					if (gachaDetail != null) {
						if (!gachaByGroup.ContainsKey (gachaDetail.Group)) {
							gachaByGroup.Add (gachaDetail.Group, new List<IGamerGacha> ());
						}

						gachaByGroup [gachaDetail.Group].Add (controller.AvailableGacha [gachaIndex]);
					} else {
						// A gacha without detail gets no cell, and each such gacha opens its own
						// error popup.
						ShowError(string.Format("GachaOffer Id['{0}'] is refering to missing GachaGroup\nPlease add entry to master data.", controller.AvailableGacha [gachaIndex].GetPrimaryOffer ().Id));
					}
				}

				itemDataList = new List<GachaShopCellData>();
				foreach(KeyValuePair<int, List<IGamerGacha>> loopVariable in gachaByGroup) {

					int gachaGroup = loopVariable.Key;
					List<IGamerGacha> gachaForGroup = loopVariable.Value;

					if (gachaForGroup.Count > 0) {
						GachaShopCellData divider = new GachaShopCellData ();
						// The divider's text is the localized name of the first gacha's group.
						divider.Data = _localizationService.GetStringForKey(gachaForGroup[0].GachaDetail.GachaGroup.NameLK);
						divider.ItemType = ShopScrollerController.CellType.DIVIDER;
						// Needs a prefab whose cellIdentifier is the divider type, since
						// GetPrefabViewByType returns null when none matches.
						divider.Size = GetPrefabViewByType (divider.ItemType).GetComponent<RectTransform> ().rect.size;

						itemDataList.Add (divider);

						for (int gachaIndex = 0; gachaIndex < gachaForGroup.Count; gachaIndex++) {

							GachaShopCellData cell = new GachaShopCellData ();

							// Groups 2, 3 and 4 become featured, premium and free banners. A gacha
							// in any other group gets no cell, yet its group still gets a divider.
							switch(gachaGroup) {
								case 2: {
									cell.ItemType = ShopScrollerController.CellType.FEATURED;
									break;
								}
								case 3: {
									cell.ItemType = ShopScrollerController.CellType.PREMIUM;
									break;
								}
								case 4: {
									cell.ItemType = ShopScrollerController.CellType.FREE;
									break;
								}
								default:
									cell = null;
									break;
							}

							if (cell != null) {
								cell.Data = loopVariable.Value [gachaIndex];
								// Banner sizes come from the prefab's GetCellSize, while the
								// divider uses its RectTransform size; GetCellViewSize uses only
								// the ratio of the two dimensions.
								cell.Size = GetPrefabViewByType (cell.ItemType).GetComponent<GachaShopCellView> ().GetCellSize ();
								cell.OnClick = OnGachaBannerClicked;
								itemDataList.Add (cell);
							}
						}
					}
				}
			}
		}



		//------------------- IEnhancedScrollerDelegateMethods----------------
		public int GetNumberOfCells(EnhancedScroller scroller) {
			return itemDataList != null ? itemDataList.Count : 0;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) {
			if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical) {
				// Keeps the stored aspect ratio, scaled to the scroller's lateral size: for a
				// vertical scroller, a 600 by 200 size and a lateral size of 900, the cell is 900
				// * (200 / 600) = 300 long.
				return scroller.EffectiveLateralCellSize * (itemDataList[dataIndex].Size.y / itemDataList[dataIndex].Size.x);
			} else {
				return scroller.EffectiveLateralCellSize * (itemDataList[dataIndex].Size.x / itemDataList[dataIndex].Size.y);
			}
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {
			// The scroller hands back a view based on the prefab whose identifier matches this
			// row's type.
			EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(itemDataList [dataIndex].ItemType));
			return cellView;
		}

		//----------------EVENT HANDLERS-------------
		private void OnGachaBannerClicked(EnhancedScrollerCellView item) {
			if (!proccessingClickedItem) {
				proccessingClickedItem = true;
				// Divider views fall through the switch and do nothing, yet the flag stays set.
				switch (item.cellIdentifier) {
					case CellType.FEATURED: 
					case CellType.FREE:
					case CellType.PREMIUM:
						IGamerGacha gachaDetail = ((GachaShopCellView)item).GetGamerGacha ();
						// A banner with no gacha is not forwarded, and the flag stays set as well.
						if (gachaDetail != null) {
							controller.HandleGachaBannerClickedEvent (gachaDetail);
						}
						break;
				}
			}
		}

		//UTIL POPUPS
		private void ShowError(string errorMessage) {
			PopupRequestModel success = _popupRequestService.GetSimpleOKPopup(
				"StandardPopup",
				"Server Error",
				errorMessage,
				null, null, true);
			_popupService.Push(success, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
		}

		private void CellViewVisibilityChanged(EnhancedScrollerCellView cellView) {
			// Views going inactive are ignored; data is only set when a view becomes active.
			if (cellView.active) {
				switch (cellView.cellIdentifier) {
					case CellType.DIVIDER: {
						((GachaShopCellDividerView)cellView).SetData (itemDataList [cellView.dataIndex]);
						break;
					}
					case CellType.FEATURED: 
					case CellType.FREE:
					case CellType.PREMIUM: {
						GachaShopCellView castedCellView = (GachaShopCellView)cellView;
						castedCellView.SetData (itemDataList [cellView.dataIndex]);

						// Only banners seen before initialization completes are waited on; banners
						// that appear later do not block anything.
						if (!initialized) {
							initialCells.Add (castedCellView);
						}
						break;
					}
				}
			}
		}

		private EnhancedScrollerCellView GetPrefabViewByType(string type) {
			// Linear search by cellIdentifier; the first match wins and null comes back when no
			// prefab matches.
			for (int prefabIndex = 0; prefabIndex < prefabs.Count; prefabIndex++) {
				if (prefabs [prefabIndex].cellIdentifier.Equals (type)) {
					return prefabs [prefabIndex];
				}
			}
			return null;
		}

		/// <summary>
		/// These strings have to equal the cellIdentifier of the matching prefabs, because lookups
		/// and switches compare them as strings.
		/// </summary>
		public class CellType {
			public const string PREMIUM = "Premium";
			public const string FEATURED = "Featured";
			public const string FREE = "Free";
			public const string DIVIDER = "Divider";
		}
	}
}
