/*
 * Card variant of the shop cell. It shows the product as a card and routes taps on the card to the
 * detail event. The card name label is replaced only when a non-empty localized name exists;
 * otherwise it keeps its current text.
 */
using BridaFen.Pulse.Presentation.Views.Common;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
  public class ShopItemCardItemView : ShopItemBaseItemView
  {
    [SerializeField]
    private BaseCardItemPrefabView baseItemView;

    [SerializeField]
    private Text cardName;

    protected override void ConfigureItem()
    {
      baseItemView.SetData(Data.GamerShopItem.ProductId, false, 0);
      baseItemView.ClickOnItemEvent = ClickItemDetail;

      if (cardName != null)
      {
        var safeItemShop = SafeItemShop;
        if (safeItemShop != null &&
          !string.IsNullOrEmpty(safeItemShop.LocalizedDisplayName))
        {
          cardName.text = safeItemShop.LocalizedDisplayName;
        }
      }
    }
  }
}
