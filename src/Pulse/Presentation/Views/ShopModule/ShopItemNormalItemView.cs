/*
 * Shop cell for runes, items and essences. For each data assignment it takes a reward-info object
 * from the factory, shows it in the item view and fills the description area. A rune gets one
 * attribute row per non-zero stat. Items and essences get a text description. The reward-info
 * object is handed back to the factory when the cell is reconfigured or disabled.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.EssenceModule.Service;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Services;
using BridaFen.Pulse.Presentation.Views.Common;
using BridaFen.Pulse.Presentation.Views.Utils;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using Zenject;
using CharacterStatsType = BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType;
using PulseUtils = BridaFen.Pulse.Presentation.Views.Utils;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
  public class ShopItemNormalItemView : ShopItemBaseItemView
  {
    [Inject]
    private IRuneService _runeService;

    [Inject]
    private IEssenceService _essenceService;

    [Inject]
    private AttributeCellFactory _attributeCellFactory;

    [Inject]
    private IRewardInfoFactory _rewardInfoFactory;

    [SerializeField]
    private BaseItemCellPrefabView baseItemView;

    [SerializeField]
    private UnityEngine.UI.Text description;

    [SerializeField]
    private Transform attributeParent;

    protected UIRewardInfo rewardInfo;

    /// <summary>
    /// The previous reward info goes back to the factory before a new one is created, so each reuse
    /// of the cell holds at most one.
    /// </summary>
    protected override void ConfigureItem()
    {
      ReturnRewardInfo();

      rewardInfo = _rewardInfoFactory.Create(Data.GamerShopItem);
      baseItemView.SetItem(rewardInfo, false);
      baseItemView.ClickOnItemEvent = ClickItemDetail;

      ConfigureDescription();
    }

    private void ReturnRewardInfo()
    {
      if (rewardInfo != null)
      {
        _rewardInfoFactory.ReturnObject(rewardInfo);
        rewardInfo = null;
      }
    }

    /// <summary>
    /// Returns the reward info first, then the base class destroys the spawned attribute rows.
    /// </summary>
    protected override void OnDisable()
    {
      ReturnRewardInfo();
      base.OnDisable();
    }

    /// <summary>
    /// Clears the description and hides the attribute area up front. Product types other than RUNE,
    /// ITEM and ESSENCE are left blank.
    /// </summary>
    private void ConfigureDescription()
    {
      description.text = string.Empty;
      attributeParent.gameObject.SetActive(false);

      switch (Data.GamerShopItem.ProductType)
      {
        case BankConstants.ProductType.RUNE:
          ConfigureRuneDescription();
          break;
        case BankConstants.ProductType.ITEM:
        case BankConstants.ProductType.ESSENCE:
          description.text = rewardInfo.Desc;
          break;
      }
    }

    /// <summary>
    /// Rows appear in a fixed order: speed from Agility, then attack, defense, HP, magic attack and
    /// magic defense. Stats equal to zero are skipped. For example, a rune with Attack 10 and Hp 50
    /// gets two rows, ATTACK then HP.
    /// </summary>
    private void ConfigureRuneDescription()
    {
      attributeParent.gameObject.SetActive(true);

      var gamerShopItem = Data.GamerShopItem;
      var rune = _runeService.GetRuneModel(gamerShopItem.ProductId);

      if (rune.Agility != 0)
      {
        InstantiateAttribute(CharacterStatsType.SPEED, rune.Agility);
      }

      if (rune.Attack != 0)
      {
        InstantiateAttribute(CharacterStatsType.ATTACK, rune.Attack);
      }

      if (rune.Defense != 0)
      {
        InstantiateAttribute(CharacterStatsType.DEFENSE, rune.Defense);
      }

      if (rune.Hp != 0)
      {
        InstantiateAttribute(CharacterStatsType.HP, rune.Hp);
      }

      if (rune.MagicAttack != 0)
      {
        InstantiateAttribute(CharacterStatsType.MAGIC_ATTACK, rune.MagicAttack);
      }

      if (rune.MagicDefense != 0)
      {
        InstantiateAttribute(CharacterStatsType.MAGIC_DEFENSE, rune.MagicDefense);
      }
    }

    /// <summary>
    /// The value is passed as both Init value arguments. Scale is reset after reparenting because
    /// SetParent keeps the world scale by default, which can distort the local scale. Adding the
    /// row to instantiatedObjects lets the base OnDisable destroy it.
    /// </summary>
    private void InstantiateAttribute(CharacterStatsType stat, int value)
    {
      var attributeCell = _attributeCellFactory.Create();
      attributeCell.Init(stat, value, value, false, false, null, false);

      var rectTransform = attributeCell.transform as RectTransform;
      rectTransform.transform.SetParent(attributeParent);
      rectTransform.transform.localScale = Vector3.one;

      instantiatedObjects.Add(attributeCell.gameObject);
    }
  }
}
