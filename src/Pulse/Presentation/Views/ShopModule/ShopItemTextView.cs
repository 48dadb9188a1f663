/*
 * Scroller cell that shows a localized currency description for a shop entry. Dependencies are
 * injected on the first SetData. The text changes only when the entry has a non-empty key;
 * otherwise it keeps its previous value.
 */
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
  public class ShopItemTextView : EnhancedScrollerCellView
  {
    [Inject]
    private ILocalizationService _localizationService;

    [SerializeField]
    private Text currencyDescription;

    private ShopPopupShopItemData Data;

    private bool initialized;

    private void Initialize()
    {
      if (!this.initialized)
      {
        this.gameObject.Inject();
        this.initialized = true;
      }
    }

    public void SetData(ShopPopupShopItemData data)
    {
      this.Initialize();
      this.Data = data;
      this.SetupUI();
    }

    private void SetupUI()
    {
      if (!string.IsNullOrEmpty(Data.CurrencyDescriptionKey))
      {
        currencyDescription.text = _localizationService.GetStringForKey(Data.CurrencyDescriptionKey);
      }
    }
  }
}
