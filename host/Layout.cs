// What a scene's or prefab's layout holds that no field of the code names: the tables the host builds
// screens from, as the project's scene and prefab files would give them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pulse.Host
{
	public static partial class Program
	{
		// Scenes and popups whose prefab holds a controller of another name than <Name>Controller.
		static readonly Dictionary<string, string> ScreenControllers = new Dictionary<string, string>
		{
			{ "StandardPopup", "MessagePopupController" },
			{ "GachaDetailsScene", "GachaDetailSceneController" },
			{ "ShopBundleDetailPopup", "ShopBundleDetailSceneController" },
			{ "ChatPopup", "ChatConcretePopupController" },
			{ "CardVesselActivationCutInPopup", "CardVesselActivationCutInController" },
			{ "FullVesselActivationCutInPopup", "FullVesselActivationCutInController" },
			// The loading popups of Loading/ share one controller; the same-screen one has its own.
			{ "FullScreenLoadingPopup", "LoadingPopupController" },
			{ "SpinnerOverlayLoadingPopup", "LoadingPopupController" },
			{ "BlockInputLoadingPopup", "LoadingPopupController" },
			{ "SimpleSpinnerLoadingPopup", "LoadingPopupController" },
			{ "LoginScreenLoadingPopup", "LoadingPopupController" },
			{ "BlackScreenLoadingPopup", "LoadingPopupController" },
		};

		// Prefab fields whose prefab holds a component the code reads from it, as the project's prefabs do.
		static readonly Dictionary<string, string> PrefabContents = new Dictionary<string, string>
		{
			{ "_productionController", "ProductionEnvironmentSetupController" },
			{ "_developmentController", "DevelopmentEnvironmentSetupController" },
		};

		// Cell prefab lists (Controller.field): the scroller's cell prefabs, one per cell identifier the
		// code asks for, each holding the cell view the code casts it to.
		static readonly Dictionary<string, string[][]> CellPrefabs = new Dictionary<string, string[][]>
		{
			{ "CollectionPuzzleController.prefabs", new[] { new[] { "cell", "PuzzleGridView" } } },
			{ "CollectionChecklistController.prefabs", new[] { new[] { "CARD", "CollectionChecklistCardPrefabController" } } },
			{ "GiftsController.prefabs", new[] { new[] { "Gift", "GiftBannerView" } } },
			{ "PlayerCollectionPopupController.prefabs", new[] { new[] { "Card", "CollectionCardController" } } },
			{ "GachaScrollerController.prefabs", new[] { new[] { "Divider", "GachaShopCellDividerView" },
				new[] { "Featured", "GachaShopCellView" }, new[] { "Premium", "GachaShopCellView" }, new[] { "Free", "GachaShopCellView" } } },
			{ "InventoryCardListController.prefabs", new[] { new[] { "Card", "InventoryCardItemView" }, new[] { "Slot", "EnhancedScrollerCellView" }, new[] { "Add", "InventoryCardItemAddView" } } },
			{ "InventoryCardBackListController.prefabs", new[] { new[] { "CardBack", "InventoryCardBackItemView" }, new[] { "Slot", "EnhancedScrollerCellView" }, new[] { "Add", "InventoryCardBackItemAddView" } } },
			{ "InventoryEssenceListController.prefabs", new[] { new[] { "Essence", "InventoryEssenceItemView" }, new[] { "Slot", "EnhancedScrollerCellView" }, new[] { "Add", "InventoryEssenceItemAddView" } } },
			// Shop and gacha: the shop's tabs' cells, and a spin's results.
			{ "ShopItemTabController.prefabs", new[] { new[] { "CARD", "ShopItemCardItemView" }, new[] { "ITEM", "ShopItemNormalItemView" }, new[] { "EMPTY", "ShopItemTextView" } } },
			{ "ShopGoldTabController.prefabs", new[] { new[] { "GOLD", "GoldBundleCellView" } } },
			{ "ShopEVBERATabController.prefabs", new[] { new[] { "EVBERA", "EVBERABundleCellView" }, new[] { "Invite", "EVBERABundleCellView" } } },
			{ "ShopBundleTabController.prefabs", new[] { new[] { "BUNDLE", "ShopBundleItemView" } } },
			{ "ShopBundleDetailSceneController.prefabs", new[] { new[] { "Card", "PrizeCardRewardItemView" }, new[] { "General", "PrizeGeneralRewardItemView" } } },
			{ "GachaResultsView.prefabs", new[] { new[] { "Card", "GachaResultsCardItemView" }, new[] { "Bonus", "GachaResultsBonusItemView" } } },
			{ "InventoryRuneListController.prefabs", new[] { new[] { "Rune", "InventoryRuneItemView" }, new[] { "Slot", "EnhancedScrollerCellView" }, new[] { "Add", "InventoryRuneItemAddView" } } },
		};

		// Lists of objects (Type.field) the layout fills, with a few blank objects as arrays are; other
		// lists of objects are empty.
		static readonly HashSet<string> FilledLists = new HashSet<string>
		{
			"DeckView.cardSlots",
			"MasteryHubSceneController.nodeControllers",
			// Shop and gacha: the reveal animation's entries, one per animation type.
			"GachaRevealAnimationPrefabSceneView.animationEntries",
		};

		// Components a view's object carries beside it, which its Awake or Start reads.
		static readonly Dictionary<string, string[]> CarriedParts = new Dictionary<string, string[]>
		{
			{ "GachaRevealSlotView", new[] { "Canvas" } },
			// Shop and gacha: a banner cell and an offer's purchase view are buttons (tutorials tag them).
			{ "GachaShopCellView", new[] { "Button" } },
			{ "GachaOfferPurchaseButtonView", new[] { "Button" } },
		};

		// A screen's own arrangement, done once its placeholders are given (children the code finds by
		// name, buttons wired to the tab they open, fields the prefab leaves empty), by component type.
		static readonly Dictionary<string, Action<Component>> Arrangements = new Dictionary<string, Action<Component>>
		{
			// Shop and gacha: the shop's tab buttons, one per tab type, each opening the shop's tab of its type
			// (found when clicked: a popup's clone shares its template's button events here).
			{ "ShopView", view =>
				{
					var buttons = (UnityEngine.UI.Button[])Field(view, "buttons");
					for (int i = 0; i < buttons.Length; i++)
					{
						var type = (BridaFen.Pulse.App.Controllers.ShopModule.ShopController.TabType)i;
						SetField(buttons[i].gameObject.AddComponent<BridaFen.Pulse.App.Controllers.ShopModule.ShopTabButton>(), "tabType", type);
						buttons[i].onClick.AddListener(() =>
						{
							var menu = UnityEngine.Object.FindObjectOfType<BridaFen.Pulse.Presentation.Views.ShopModule.ShopTabMenu>();
							menu.GoToSubmenu(Array.Find(menu.GetAllSubMenus(), tab => tab.GetTabType() == type));
						});
					}
				}
			},
			// The item tab's currency filters, gold and gems, each with its description.
			{ "ShopItemTabController", tab =>
				{
					var filters = (System.Collections.IList)Field(tab, "currencyTabButton");
					var descriptions = (System.Collections.IList)Field(tab, "currencyDescriptions");
					foreach (var currency in new[] { BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.CurrencyType.GOLD, BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.CurrencyType.MOONSTONE })
					{
						var filter = (Component)Placeholder(typeof(BridaFen.Pulse.App.Controllers.ShopModule.ShopItemCurrencyTabController), currency.ToString(), tab.transform, 1);
						SetField(filter, "CurrencyType", currency);
						filters.Add(filter);
						object description = Activator.CreateInstance(descriptions.GetType().GetGenericArguments()[0], true);
						SetField(description, "CurrencyType", currency);
						SetField(description, "currencyDescKey", currency == BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.CurrencyType.GOLD ? "loc_currency_gold_desc" : "loc_currency_gems_desc");
						descriptions.Add(description);
					}
				}
			},
			{ "ShopTabMenu", menu =>
				{
					foreach (var tab in (BridaFen.Pulse.App.Controllers.ShopModule.ShopTabController[])Field(menu, "submenuList"))
						SetField(tab, "tabType", Enum.Parse(typeof(BridaFen.Pulse.App.Controllers.ShopModule.ShopController.TabType), tab.GetType().Name.Replace("Shop", "").Replace("TabController", ""), true));
				}
			},
			// Shop and gacha: an offer's purchase view shows each rarity in a group of its own, and its
			// price button calls the view's purchase handler.
			{ "GachaOfferPurchaseButtonView", view =>
				{
					foreach (string field in new[] { "rarityView1", "rarityView2" })
					{
						var rarity = (Component)Field(view, field);
						var group = new GameObject(field + "Group");
						group.AddComponent<RectTransform>();
						group.transform.SetParent(view.transform);
						rarity.transform.SetParent(group.transform);
					}
					var purchase = (BridaFen.Pulse.Presentation.Views.ShopModule.GachaOfferPurchaseButtonView)view;
					((Component)Field(view, "priceButtonController")).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(purchase.ClickPrurchaseEventHandler);
				}
			},
		};

		static System.Reflection.FieldInfo FindField(object owner, string name)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				var field = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
				if (field != null)
					return field;
			}
			return null;
		}

		static object Field(object owner, string name)
		{
			return FindField(owner, name).GetValue(owner);
		}

		static void SetField(object owner, string name, object value)
		{
			FindField(owner, name).SetValue(owner, value);
		}
	}
}
