/*
 * Shows the current gamer's news in an EnhancedScroller, or an empty-state object when there is
 * none. On Start the controller makes itself the scroller's delegate and builds one NewsItemData
 * per news entry from the gamer service. The scroller then pulls cell counts, sizes and views back
 * through the delegate methods. A cell's read action sends a mark-read request and pushes a news
 * popup, and a flag blocks further taps until that popup's callback clears it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using EnhancedUI.EnhancedScroller;

using Zenject;

using BridaFen.MVP.Popups.Messages;

using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.NewsModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Networking.Responses;

using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.Presentation.Views.NewsModule;

using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.Common;

namespace BridaFen.Pulse.App.Controllers.News {
  public class NewsController : MonoBehaviour, IEnhancedScrollerDelegate {
    // Injected services
    [Inject]
    IGamerService _gamerService;
    [Inject]
    INewsService _newsService;
    [Inject]
    IPopupRequestService _popupRequestService;
    [Inject]
    IPopupService _popupService;
    [Inject]
    IErrorController _errorController;

    // Serialized fields
    [SerializeField]
    GameObject emptyListObject;
    [SerializeField]
    GameObject fullListObject;
    [SerializeField]
    List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();
    [SerializeField]
    EnhancedScroller myScroller;


    // Private variables
    List<NewsItemData> itemDataList;

    /// <summary>
    /// Guards OnRead so only one news popup opens at a time. It is set on tap and cleared by the
    /// popup's callback and on every OnEnable.
    /// </summary>
    bool proccessingClickedItem;

    // Initialization
    void OnEnable() {
      // Reset here so a flag left set while the object was disabled does not block taps after it
      // is enabled again.
      proccessingClickedItem = false;
    }

    public void Start() {
      // Must be set before any refresh, because the scroller asks this delegate for counts, sizes
      // and views.
      myScroller.Delegate = this;

      LoadNews();
    }

    void LoadNews() {
      CreateNewsItemDataList();
    }

    // Creates
    void CreateNewsItemDataList() {
      List<IGamerNews> gamerNews = _gamerService.GetCurrentGamerSub().GamerNews;

      // With no news only the empty-list object is shown and itemDataList is left untouched, so on
      // a first load it stays null and GetNumberOfCells returns 0.
      if(gamerNews.Count <= 0) {
        emptyListObject.SetActive(true);
        fullListObject.SetActive(false);
      } else {
        emptyListObject.SetActive(false);
        fullListObject.SetActive(true);

        itemDataList = new List<NewsItemData>();

        for(int i = 0; i < gamerNews.Count; i++) {
          // Every entry uses the "newsItem" prefab, and its RectTransform size is stored so
          // GetCellViewSize can answer without creating a view. OnRead is handed to each item so
          // the cell view can call back into this controller.
          NewsItemData newsItemData = new NewsItemData {
            ItemType = "newsItem",

            Size = GetPrefabViewByType("newsItem").GetComponent<RectTransform>().rect.size,

            News = gamerNews[i],

            Read = gamerNews[i].Read,

            OnRead = OnRead,
          };

          itemDataList.Add(newsItemData);
        }

        // Makes the scroller query the delegate again for the newly built list.
        myScroller.ForceRefresh(false);
      }
    }

    // USER HANDLED
    public int GetNumberOfCells(EnhancedScroller scroller) {
      // A null list counts as zero cells, whether nothing has loaded yet or there was no news.
      return itemDataList != null ? itemDataList.Count : 0;
    }

    /// <summary>
    /// Empties the list in place and reloads the scroller so it shows no cells. It does nothing
    /// before any news has been loaded.
    /// </summary>
    public void Clear() {
      if(itemDataList != null) {
        itemDataList.Clear();

        myScroller.ReloadData();
      }
    }

    /// <summary>
    /// Uses the stored prefab size: the height for a vertical scroller, the width otherwise. For
    /// example, a 600x120 prefab gives 120 in a vertical list.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) {
      if(scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical) {
        return itemDataList[dataIndex].Size.y;
      }

      return itemDataList[dataIndex].Size.x;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {
      // Gets a view from the prefab that matches the item's type. The cast assumes that prefab
      // carries a NewsGridView.
      EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(itemDataList[dataIndex].ItemType));

      ((NewsGridView)cellView).SetData(itemDataList[dataIndex]);

      return cellView;
    }

    void OnRead(NewsItemData itemData) {
      if(!proccessingClickedItem) {
        proccessingClickedItem = true;

        // The mark-read request has no success callback, and only failures go to the error
        // controller. The popup below is pushed without waiting for this request.
        _newsService.MarkRead<BaseResponse>(itemData.News, null, OnMarkReadError);

        PopupRequestModel popup = _popupRequestService.GetNewsPopup(
          "NewsPopup",
          itemData.News,
          () => {
            // Allows taps again once the news popup invokes its callback.
            proccessingClickedItem = false;
          }
        );

        _popupService.Push(popup, LoadingType.None);
      }
    }

    void OnMarkReadError(IErrors error) {
      _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
    }

    /// <summary>
    /// Linear search by cellIdentifier. It returns the first match, or null when no prefab has that
    /// identifier.
    /// </summary>
    EnhancedScrollerCellView GetPrefabViewByType(string type) {
      for(int i = 0; i < prefabs.Count; i++) {
        if(prefabs[i].cellIdentifier.Equals(type)) {
          return prefabs[i];
        }
      }

      return null;
    }
  }
}
