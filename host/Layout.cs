// What a scene's or prefab's layout holds that no field of the code names: the tables the host builds
// screens from, as the project's scene and prefab files would give them.
using System;
using System.Collections.Generic;
using System.Linq;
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
			// Home (issue 28): the main menu's news list and the quest screen's daily list.
			{ "NewsController.prefabs", new[] { new[] { "newsItem", "NewsGridView" } } },
			{ "AchievementController.prefabs", new[] { new[] { "achievementItem", "AchievementGridView" } } },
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
			// Home (issue 28): the banner carousel's dragger sits beside the carousel, whose children are
			// its banners.
			// The main menu's tabs, each a panel its tab button shows; the quest screen's tabs, each a state
			// showing its panel (the daily list on the daily tab).
			{ "MainMenuPopupController", menu => Tabs(menu, "menus", entry => ((UnityEngine.UI.Button)entry.GetType().GetField("button").GetValue(entry)).onClick, MainMenuTabs) },
			{ "QuestSceneStateController", tabs => TabStates(tabs, QuestTabs) },
			// A pin board's cells and details panel: one look per state.
			{ "PinBoardAchievementCellStateController", cell => TabStates(cell, new Dictionary<string, string[]>()) },
			{ "PinBoardDetailsController", details => TabStates(details, new Dictionary<string, string[]>()) },
			// A news cell's looks when read and unread, each with its icon; an achievement cell's colours.
			{ "NewsGridView", cell => Configs(cell, "readConfig", "unreadConfig") },
			{ "AchievementGridView", cell => Configs(cell, "completeColor", "normalColor", "clearedColor") },
			// The header shows the gamer's energy gauge.
			{ "HeaderController", header => Placeholder(FindType("StaminaEnergyController"), "energy", header.transform, 1) },
			// The nickname field checks the name once the player ends the edit.
			{ "AssignNicknameController", nickname => ((UnityEngine.UI.InputField)nickname.GetType().GetField("inputField", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(nickname)).onEndEdit.AddListener(text =>
				{
					foreach (Component shown in UnityEngine.Object.FindObjectsOfType(nickname.GetType()))
						shown.GetType().GetMethod("HandleFinishedTextInput").Invoke(shown, null);
				}) },
			{ "BannerCarouselView", carousel => ((Component)carousel.GetType().BaseType.GetField("dragger", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(carousel)).transform.SetParent(carousel.transform.parent, false) },
		};

		// Home (issue 28): what each tab's panel holds, by the tab's key.
		static readonly Dictionary<string, string[]> MainMenuTabs = new Dictionary<string, string[]>
		{
			{ "GIFT", new[] { "GiftsController" } },
			{ "NEWS", new[] { "NewsController" } },
			{ "SETTINGS", new[] { "GamerTagController", "GamerIdController", "MusicToggle", "SfxToggle", "GraphicsQualityToggle", "LanguagePickerPopupButton", "HelpShiftButton", "AppVersionText", "DataModelVersionText", "AssetBundleVersionText" } },
		};

		static readonly Dictionary<string, string[]> QuestTabs = new Dictionary<string, string[]>
		{
			{ "Daily", new[] { "AchievementController" } },
		};

		// A hidden panel under the screen holding the tab's components, placeholders given.
		static GameObject TabPanel(Component screen, string key, Dictionary<string, string[]> contents)
		{
			var panel = new GameObject(key);
			panel.transform.SetParent(screen.transform);
			panel.AddComponent<RectTransform>();
			panel.SetActive(false);
			string[] parts;
			foreach (string part in contents.TryGetValue(key, out parts) ? parts : new string[0])
				Placeholder(FindType(part), part, panel.transform, 1);
			return panel;
		}

		// Tabs listed in a serialized list of entries, each a button that shows its panel and hides the
		// others, on the screen that is up (a popup's prefab lends its entries to the copies it is shown in).
		static void Tabs(Component screen, string field, Func<object, UnityEngine.Events.UnityEvent> button, Dictionary<string, string[]> contents)
		{
			Type type = screen.GetType();
			foreach (object entry in (System.Collections.IEnumerable)type.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen))
			{
				string key = TabPanel(screen, entry.GetType().GetFields().First(f => f.FieldType.IsEnum).GetValue(entry).ToString(), contents).name;
				button(entry).AddListener(() =>
				{
					foreach (Component shown in UnityEngine.Object.FindObjectsOfType(type))
					{
						foreach (Transform panel in shown.transform)
						{
							if (contents.ContainsKey(panel.name))
								panel.gameObject.SetActive(panel.name == key);
						}
					}
				});
			}
		}

		// Serialized entries of a plain class, which the prefab always holds, their objects given.
		static void Configs(Component view, params string[] fields)
		{
			foreach (string name in fields)
			{
				System.Reflection.FieldInfo field = view.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				object entry = Activator.CreateInstance(field.FieldType);
				foreach (System.Reflection.FieldInfo part in field.FieldType.GetFields().Where(f => f.GetValue(entry) == null))
					part.SetValue(entry, Placeholder(part.FieldType, name + part.Name, view.transform, 1));
				field.SetValue(view, entry);
			}
		}

		// A presentation-state controller's states, one per key, each showing its tab's panel.
		static void TabStates(Component controller, Dictionary<string, string[]> contents)
		{
			var keys = (Array)controller.GetType().GetField("StateKeys").GetValue(controller);
			var states = Array.CreateInstance(game.GetTypes().First(t => t.Name == "BasePresentationState"), keys.Length);
			for (int i = 0; i < keys.Length; i++)
			{
				GameObject panel = TabPanel(controller, keys.GetValue(i).ToString(), contents);
				Component state = panel.transform.parent.gameObject.AddComponent(game.GetTypes().First(t => t.Name == "GameObjectActivePresentationState"));
				state.GetType().GetField("GameObjects").SetValue(state, new[] { panel });
				state.GetType().GetField("IsActive").SetValue(state, new[] { true });
				states.SetValue(state, i);
			}
			controller.GetType().GetField("States").SetValue(controller, states);
		}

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
