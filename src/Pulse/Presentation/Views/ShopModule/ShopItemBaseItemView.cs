/*
 * Drives one shop-item cell in a scroller list. Each SetData call stores the item, lets the
 * subclass draw its own content through ConfigureItem, then sets the stock, countdown or sold-out
 * state, the highlight text and the price. Subclasses add spawned objects to instantiatedObjects,
 * and OnDisable destroys them. The public events pass the cell's data out for detail clicks,
 * purchase clicks and an ended restock countdown.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ShopModule.Constants;
using BridaFen.Pulse.Presentation.Views.Common;
using BridaFen.Pulse.Presentation.Views.Utils;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
  public abstract class ShopItemBaseItemView : EnhancedScrollerCellView
  {
    [SerializeField]
    private Button purchaseButton;

    [SerializeField]
    private ItemPriceLabelController itemPriceLabelController;

    [SerializeField]
    private GameObject quantityLeftLabel;

    [SerializeField]
    private ExtendedTextController quantityLeft;

    [SerializeField]
    private GameObject timeLeftLabel;

    [SerializeField]
    private TimerController timeLeftTextView;

    [SerializeField]
    private GameObject soldOutLabel;

    [SerializeField]
    private Text hightlightText;

    /// <summary>
    /// Created on the first SetData. Stays null until then, which is why OnDisable checks it.
    /// </summary>
    protected List<GameObject> instantiatedObjects;

    protected ShopPopupShopItemData Data;

    private bool initialized;

    /// <summary>
    /// Raised when the countdown to the next sale reaches zero. It is only subscribed while that
    /// countdown is shown.
    /// </summary>
    public Action OnItemTimeFinishedEvent;

    public Action<ShopPopupShopItemData> ClickOnItemDetailEvent;

    public Action<ShopPopupShopItemData> ClickOnItemPurchaseEvent;

    public int TimeLeft
    {
      set { this.timeLeftTextView.StartTimer(value); }
    }

    /// <summary>
    /// Injection and list creation happen once, however many times the cell is reused with new
    /// data.
    /// </summary>
    private void Initialize()
    {
      if (!this.initialized)
      {
        this.gameObject.Inject();
        this.initialized = true;
        this.instantiatedObjects = new List<GameObject>();
      }
    }

    protected abstract void ConfigureItem();

    /// <summary>
    /// The null check covers a cell disabled before it ever received data.
    /// </summary>
    protected virtual void OnDisable()
    {
      if (this.instantiatedObjects != null)
      {
        for (int i = 0; i < this.instantiatedObjects.Count; i++)
        {
          UnityEngine.Object.Destroy(instantiatedObjects[i]);
        }
        this.instantiatedObjects.Clear();
      }
    }

    public void SetData(ShopPopupShopItemData data)
    {
      this.Initialize();
      this.Data = data;
      this.SetupUI();
    }

    /// <summary>
    /// ConfigureItem runs first so the subclass content exists before the limit, highlight and
    /// price parts are applied on top of it.
    /// </summary>
    private void SetupUI()
    {
      this.ConfigureItem();
      this.SetLimitLabel();
      this.SetHightlightText();

      this.itemPriceLabelController.SetItemPrice(Data.GamerShopItem.ItemPrice);
    }

    /// <summary>
    /// A Limit above zero marks a limited item. Its state is reset first because recycled cells
    /// keep whatever the previous item set.
    /// </summary>
    private void SetLimitLabel()
    {
      if (Data.GamerShopItem.Limit > 0)
      {
        // Dropping the handler before any resubscribe keeps a reused cell from stacking handlers
        // and firing the event more than once per countdown.
        this.timeLeftTextView.TimerFinished -= OnCountDownFinished;
        this.quantityLeftLabel.SetActive(false);
        this.timeLeftLabel.SetActive(false);
        this.soldOutLabel.SetActive(false);
        this.quantityLeft.Hide();
        this.timeLeftTextView.Hide();
        this.purchaseButton.interactable = false;

        // Buyable limited items show copies left, for example "3", and keep the button enabled.
        if (Data.GamerShopItem.Buyable)
        {
          this.quantityLeftLabel.SetActive(true);
          this.quantityLeft.Show();
          this.quantityLeft.Value = this.Data.GamerShopItem.CopiesLeft.ToString();

          this.purchaseButton.interactable = true;
        }
        else
        {
          // A GAMER limit that is exhausted shows sold out. Any other limit type shows a countdown
          // to the next sale instead.
          if (Data.GamerShopItem.LimitType == LimitType.GAMER)
          {
            this.soldOutLabel.SetActive(true);
          }
          else
          {
            this.timeLeftLabel.SetActive(true);
            this.timeLeftTextView.Show();
            this.TimeLeft = Data.GamerShopItem.TimeToNextSale;

            this.timeLeftTextView.TimerFinished += OnCountDownFinished;
          }
        }
      }
      else
      {
        this.quantityLeftLabel.SetActive(false);
        this.timeLeftLabel.SetActive(false);
        this.soldOutLabel.SetActive(false);

        this.purchaseButton.interactable = true;
      }
    }

    /// <summary>
    /// The highlight text component is disabled whenever there is no shop entry or its text is null
    /// or empty.
    /// </summary>
    private void SetHightlightText()
    {
      IItemShop currentItemShop = SafeItemShop;
      if (currentItemShop == null ||
        string.IsNullOrEmpty(currentItemShop.LocalizedHighlightText))
      {
        this.hightlightText.enabled = false;
        return;
      }
      this.hightlightText.enabled = true;
      this.hightlightText.text = currentItemShop.LocalizedHighlightText;
    }

    /// <summary>
    /// Walks Data, GamerShopItem and ItemShop, and returns null if any link in that chain is
    /// missing.
    /// </summary>
    protected IItemShop SafeItemShop
    {
      get
      {
        if (Data != null &&
          Data.GamerShopItem != null &&
          Data.GamerShopItem.ItemShop != null)
        {
          return Data.GamerShopItem.ItemShop;
        }
        return null;
      }
    }

    private void OnCountDownFinished()
    {
      if (this.OnItemTimeFinishedEvent != null)
      {
        OnItemTimeFinishedEvent();
      }
    }

    public void ClickItemDetail()
    {
      if (this.ClickOnItemDetailEvent != null)
      {
        ClickOnItemDetailEvent(Data);
      }
    }

    public void ClickPurchaseItem()
    {
      if (this.ClickOnItemPurchaseEvent != null)
      {
        ClickOnItemPurchaseEvent(Data);
      }
    }
  }
}
