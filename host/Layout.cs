// What a scene's or prefab's layout holds that no field of the code names: the tables the host builds
// screens from, as the project's scene and prefab files would give them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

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
			{ "RuneSwapConfirmPopup", "RuneSwapPopupController" },
			// The loading popups of Loading/ share one controller; the same-screen one has its own.
			{ "FullScreenLoadingPopup", "LoadingPopupController" },
			{ "SpinnerOverlayLoadingPopup", "LoadingPopupController" },
			{ "BlockInputLoadingPopup", "LoadingPopupController" },
			{ "SimpleSpinnerLoadingPopup", "LoadingPopupController" },
			{ "LoginScreenLoadingPopup", "LoadingPopupController" },
			{ "BlackScreenLoadingPopup", "LoadingPopupController" },
		};

		// Installers a scene's own context holds, whose bindings differ from the app-wide ones (PvP: each
		// screen of a match has its own PvP event handler factory).
		static readonly Dictionary<string, string[]> SceneInstallers = new Dictionary<string, string[]>
		{
			{ "BattlePrepScene", new[] { "BattlePrepModuleInstaller" } },
			{ "BattleScene", new[] { "BattleModuleInstaller" } },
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
			// Home: the main menu's news list and the quest screen's daily list.
			{ "NewsController.prefabs", new[] { new[] { "newsItem", "NewsGridView" } } },
			{ "AchievementController.prefabs", new[] { new[] { "achievementItem", "AchievementGridView" } } },
			// PvP, guild, guild war and chat: the prize lists.
			{ "PvpPrizesSceneController.prefabs", new[] { new[] { "Title", "PvpTitleItemView" }, new[] { "Card", "PrizeCardRewardItemView" }, new[] { "General", "PrizeGeneralRewardItemView" } } },
			{ "GuildWarPrizesSceneController.prefabs", new[] { new[] { "Title", "TitleItemView" }, new[] { "Card", "PrizeCardRewardItemView" }, new[] { "General", "PrizeGeneralRewardItemView" } } },
			{ "InventoryRuneListController.prefabs", new[] { new[] { "Rune", "InventoryRuneItemView" }, new[] { "Slot", "EnhancedScrollerCellView" }, new[] { "Add", "InventoryRuneItemAddView" } } },
		};

		// Lists of objects (Type.field) the layout fills, with a few blank objects as arrays are; other
		// lists of objects are empty.
		static readonly HashSet<string> FilledLists = new HashSet<string>
		{
			// Battle: the positions of a hand's and a board's cards.
			"SlotController.slots",
			"MasteryHubSceneController.nodeControllers",
			// Shop and gacha: the reveal animation's entries, one per animation type.
			"GachaRevealAnimationPrefabSceneView.animationEntries",
		};

		// Fields (Type.field) that hold the part of their type on the component's own object, where the
		// code also looks for it.
		static readonly HashSet<string> OwnObjectParts = new HashSet<string>
		{
			"BaseButtonOverride.button",
		};

		// Components a view's object carries beside it, which its Awake or Start reads.
		static readonly Dictionary<string, string[]> CarriedParts = new Dictionary<string, string[]>
		{
			{ "GachaRevealSlotView", new[] { "Canvas" } },
			// The deck screen's auto-fill drop-down is pressed as a button.
			{ "DropDownController", new[] { "Button" } },
			// Shop and gacha: a banner cell and an offer's purchase view are buttons (tutorials tag them).
			{ "GachaShopCellView", new[] { "Button" } },
			{ "GachaOfferPurchaseButtonView", new[] { "Button" } },
		};

		// A map's nodes, as its prefab lays them out: NodeRoot/Node-1... (a few), each holding the node's
		// view, if the map has one.
		static void MapNodes(Component map, Type view = null)
		{
			var nodes = new GameObject("NodeRoot");
			nodes.transform.SetParent(map.transform);
			for (int i = 1; i <= 4; i++)
			{
				var node = new GameObject("Node-" + i);
				node.transform.SetParent(nodes.transform);
				if (view != null)
					Placeholder(view, view.Name, node.transform, 1);
			}
		}

		// The prefab a field of the component holds, with the script it carries and the components that
		// requires, their fields filled.
		static void PrefabHolds(Component owner, Type declaring, string field, Type script)
		{
			var prefab = (GameObject)declaring.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
			if (prefab == null || prefab.GetComponent(script) != null)
				return;
			prefab.AddComponent(script);
			foreach (Component component in prefab.GetComponents<Component>())
				GivePlaceholders(component);
		}

		// A node loader's prefab holds the node its loader hands out.
		static void NodePrefabContent(Component loader)
		{
			PrefabHolds(loader, typeof(BridaFen.Pulse.App.Controllers.Common.NodeLoader), "nodePrefab", loader.GetType().BaseType.GetGenericArguments()[0]);
		}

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
			// The main menu's tabs, each a panel its tab button shows; the quest screen's tabs, each a state
			// showing its panel (the daily list on the daily tab).
			{ "MainMenuPopupController", menu => Tabs(menu, "menus", MainMenuTabs) },
			{ "QuestSceneStateController", tabs => TabStates(tabs, QuestTabs) },
			// A pin board's cells and details panel: one look per state.
			{ "PinBoardAchievementCellStateController", cell => TabStates(cell, new Dictionary<string, string[]>()) },
			{ "PinBoardDetailsController", details => TabStates(details, new Dictionary<string, string[]>()) },
			// A pin board's grid: its nine squares.
			{ "PinBoardAchievementGridController", grid => LayOut(grid, "achievementCellControllers", BridaFen.Pulse.Domain.PinboardModule.Constants.PinBoardConstants.MAX_PIN_BOARD_SLOTS) },
			// The home screen's notification queue, in the order its prefab lists the triggers: the daily
			// reward, the news, the reward's cut-in once the daily reward popup is closed, the energy
			// reminders, PvP.
			{ "NotificationPopupQueueController", queue =>
				{
					var order = new[] { "DailyRewardNotificationController", "AnnouncementNotificationController", "DailyRewardCutinNotificationController",
						"EnergyLocalNotificationController", "BattleEnergyLocalNotificationController", "PvpNotificationController" };
					SetField(queue, "_notificationPopupQueue", ((Component[])Field(queue, "_notificationPopupQueue")).OrderBy(trigger => Array.IndexOf(order, trigger.GetType().Name)).ToArray());
				} },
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
			// The banner carousel's dragger sits beside the carousel, whose children are its banners.
			{ "BannerCarouselView", carousel => ((Component)carousel.GetType().BaseType.GetField("dragger", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(carousel)).transform.SetParent(carousel.transform.parent, false) },
			// The special campaigns list's cell prefabs: the divider, and one banner view for the four banner kinds.
			{ "SpecialCampaignsListElementDictionary", cells => CellMap(cells, "SpecialCampaignsListDividerView", "SpecialCampaignsListBannerView", "SpecialCampaignsListBannerView", "SpecialCampaignsListBannerView", "SpecialCampaignsListBannerView") },
			// The PvP main screen: a panel per radio menu, opened by its button, each holding its tab's
			// controller and the battle-prep button of its battle type (the direct tab's input wired to it).
			{ "PvpMainSceneController", screen => Tabs(screen, "menus", new Dictionary<string, string[]>
				{
					{ "RANKED", new[] { "PvpRankedController", "PushBattlePrepSceneButton:PVP_RANKED" } },
					{ "UNRANKED", new[] { "PvpUnRankedController", "PushBattlePrepSceneButton:PVP_UNRANKED" } },
					{ "DIRECT", new[] { "PvpDirectController" } },
				}) },
			{ "PvpDirectController", direct =>
				{
					var input = (UnityEngine.UI.InputField)Field(direct, "inputField");
					input.onValueChanged.AddListener(text => ((BridaFen.Pulse.App.Controllers.Pvp.Direct.PvpDirectController)direct).OnInputTextChanged());
					((BridaFen.Pulse.App.Controllers.Common.SceneButtons.PushBattlePrepSceneButton)Field(direct, "battleButton")).battleType = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants.BattleType.PVP_DIRECT;
				} },
			// The guild screen: its tabs, the guild's info (the default in a guild), its members and the
			// search (the default with no guild), each holding its sub-scene controller, listed by the tab
			// map and the tab menu; a tab is chosen by name (RadioMenu.GotoSubMenuAndRefreshButtons(MembersTab)).
			{ "GuildSceneController", screen =>
				{
					Component map = (Component)Field(screen, "tabEntryMap");
					Component menu = (Component)Field(screen, "tabController");
					Component[] views = ((Array)Field(map, "components")).Cast<Component>().ToArray();
					var tabs = new[] { (Component)Field(screen, "inGuildDefaultSubMenu"), null, (Component)Field(screen, "noGuildDefaultSubMenu") };
					tabs[1] = new GameObject().AddComponent(tabs[0].GetType());
					tabs[1].transform.SetParent(menu.transform, false);
					var names = new[] { "InfoTab", "MembersTab", "SearchTab" };
					var tabViews = new[] { "GuildInfoController", "GuildMemberController", "GuildSearchController" }.Select(kind => views.First(v => v.GetType().Name == kind)).ToArray();
					for (int i = 0; i < tabs.Length; i++)
					{
						tabs[i].gameObject.name = names[i];
						tabViews[i].transform.SetParent(tabs[i].transform, false);
					}
					SetField(map, "keys", tabs);
					SetField(map, "components", tabViews);
					SetField(menu, "submenuList", tabs);
				} },
			// Cell prefabs by cell type, each a blank prefab holding the cell view the code casts it to.
			{ "GuildSearchCellPrefabDictionary", cells => CellMap(cells, "GuildSearchDividerCellView", "GuildSearchGuildCellView") },
			// The guild war screen's battle button: the war's battle preparation.
			{ "GuildWarSceneController", screen => ((BridaFen.Pulse.App.Controllers.Common.SceneButtons.PushBattlePrepSceneButton)Placeholder(FindType("PushBattlePrepSceneButton"), "battleButton", screen.transform, 1)).battleType = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants.BattleType.PVP_GUILDWAR },
			// The guild war screen's tabs: a radio button per tab.
			{ "GuildWarTabController", tabs =>
				{
					var radio = (Component)Field(tabs, "radioButtons") ?? (Component)Placeholder(typeof(BridaFen.Pulse.App.Controllers.Common.RadioButtons), "radioButtons", tabs.transform, 1);
					SetField(tabs, "radioButtons", radio);
					LayOut(radio, "buttons", Enum.GetValues(typeof(BridaFen.Pulse.Domain.GuildWarModule.Constants.GuildWarConstants.SceneTabs)).Length);
				} },
			{ "PlayerSelectPopupListElementDictionary", cells => CellMap(cells, "PlayerSelectItemGroupDividerCellController", "PlayerSelectItemPlayerCellController", "PlayerSelectItemMessageCellController") },
			// The guild war's presentation states colour each of their graphics: one colour per graphic.
			{ "GraphicColorPresentationState", state =>
				{
					var colors = (Array)Field(state, "Colors");
					if (colors == null || Field(state, "Graphics") == null)
						return;
					var sized = Array.CreateInstance(typeof(Color), ((Array)Field(state, "Graphics")).Length);
					Array.Copy(colors, sized, Math.Min(colors.Length, sized.Length));
					SetField(state, "Colors", sized);
				} },
			// The chat popup: its message field (MessageInput) and the submit part, whose button sends it
			// (ChatPopupSubmitComponent.Submit(MessageInput)), or the field's end of edit
			// (ChatPopupSubmitComponent.MessageInput=text). The popup is an instance of its prefab, so its
			// wiring finds the shown parts.
			{ "ChatConcretePopupController", popup =>
				{
					var field = new GameObject("MessageInput");
					field.transform.SetParent(popup.transform, false);
					field.AddComponent<RectTransform>();
					var input = (UnityEngine.UI.InputField)field.AddComponent(FindType("InputFieldExtended"));
					var holder = new GameObject("Submit");
					holder.transform.SetParent(popup.transform, false);
					holder.AddComponent<RectTransform>();
					GivePlaceholders(holder.AddComponent(FindType("ChatPopupSubmitComponent")));
					Action send = () => Shown<BridaFen.Pulse.Presentation.Popups.Chat.ChatPopupSubmitComponent>().Submit((UnityEngine.UI.InputField)Shown(FindType("InputFieldExtended")));
					((UnityEngine.UI.Button)Field(holder.GetComponent(FindType("ChatPopupSubmitComponent")), "_submitButton")).onClick.AddListener(() => send());
					// The field sends what is typed when its edit ends, as the keyboard's send key does.
					input.onEndEdit.AddListener(text => send());
					// A message sent counts toward the chat's page visit.
					var sent = new UnityEngine.Events.UnityEvent();
					SetField(holder.GetComponent(FindType("ChatPopupSubmitComponent")), "onSubmit", sent);
					sent.AddListener(() => Shown<BridaFen.Pulse.Presentation.Popups.Chat.ChatConcretePopupController>().OnSubmit());
				} },
			// The chat ticker shows the last message: its Message line, a message model with the view that localizes its text.
			{ "ChatTickerController", ticker =>
				{
					var line = new GameObject("Message");
					line.transform.SetParent(ticker.transform, false);
					line.AddComponent<RectTransform>();
					Component model = line.AddComponent(FindType("ChatMessageModel"));
					Text text = line.AddComponent<Text>();
					Component view = line.AddComponent(FindType("ChatMessageLocalizeMessageView"));
					SetField(view, "_model", model);
					SetField(view, "_uiComponent", text);
				} },
			{ "GuildMemberListDelegate", cells =>
				{
					var entries = (System.Collections.IList)Field(cells, "prefabs");
					entries.Clear();
					foreach (string[] kind in new[] { new[] { "DIVIDER", "GuildMemberItemDividerController" }, new[] { "MEMBER", "GuildMemberItemController" } })
					{
						object entry = Activator.CreateInstance(entries.GetType().GetGenericArguments()[0]);
						entry.GetType().GetField("CellType").SetValue(entry, Enum.Parse(entry.GetType().GetField("CellType").FieldType, kind[0]));
						entry.GetType().GetField("cellPrefab").SetValue(entry, CellPrefab(kind[1], kind[0]));
						entries.Add(entry);
					}
				} },
			// Deck, collection and research: a card's six rune slots (one per rune type); a puzzle board's
			// nine cards and twelve locks; the inventory opens on no tab until it is set up, and reads its
			// art resolutions from an asset of the project.
			{ "CardRuneDisplayView", view => LayOut(view, "runeSlots", 6) },
			// The deck screen: a slot for each card of the largest deck; its collection's card cell.
			{ "DeckView", view => LayOut(view, "cardSlots", BridaFen.Pulse.Domain.GamerModule.Constants.DeckConstants.MEDIUM_SIZE_DECK) },
			{ "CollectionController", list => SetField(list, "cardPrefab", CellPrefab("DeckListCardController", "Card")) },
			// A card's six vessels, one per stat.
			{ "CardEssencesDisplayView", view =>
				{
					LayOut(view, "vesselSlots", 6);
					var vessels = (System.Collections.IList)Field(view, "vesselSlots");
					for (int i = 0; i < vessels.Count; i++)
						SetField((Component)vessels[i], "vesselStat", (BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType)(i + 1));
				} },
			// A card's essence tab: its essence cell.
			{ "EssenceTabController", tab => SetField(tab, "essencePrefab", CellPrefab("EssenceCellController", "Essence")) },
			// The skill preparation's slot layouts, one per deck length.
			{ "SkillPrepPositionsController", DeckPositions },
			{ "PuzzleSceneController", scene => { LayOut(scene, "cardNodes", 9); LayOut(scene, "rewardNodes", 12); } },
			{ "PuzzleView", view => LayOut(view, "rewardNodes", 12) },
			{ "InventoryController", LayOutInventory },
			// World map: the world prefab holds its region nodes under NodeRoot (Node-1...), laid out on
			// the 3D map; the first world is no special campaign, so it has no stage map view of its own,
			// and its region nodes show no screen-space UI node.
			{ "WorldView", view =>
				{
					var world = view as BridaFen.Pulse.Presentation.Views.Maps.WorldView;
					if (world == null)
						return;
					world.customStagMapView = null;
					world.regionUiNodeRoot = null;
					MapNodes(world);
				} },
			// A region's stage map prefab holds its stage nodes the same way.
			{ "StageMapController", map => MapNodes(map, FindType("StageMapNodeView")) },
			// A node loader's prefab holds the node its loader hands out (a card, a stage node).
			{ "CardNodeLoader", NodePrefabContent },
			{ "StageNodeLoader", NodePrefabContent },
			// A region node's highlight is a mesh the fade effect draws on.
			{ "RegionMap3dNodeView", view => ((BridaFen.Pulse.Presentation.Views.Maps.RegionMap3dNodeView)view).highlightOverlay.AddComponent<MeshRenderer>() },
			// Battle: a deck's mulligan slots are its hand's slots, as the mulligan deals the hand into them.
			{ "BattleDeckView", view => SetField(view, "mulliganSlots", Field(view, "handSlots")) },
			// Battle: the scene's two decks are the player's and the enemy's, its animation times an asset;
			// each turn indicator pair is laid out as its offensive and defensive objects.
			{ "BattleSceneProperties", scene =>
				{
					var properties = typeof(BridaFen.Pulse.App.Battle.BattleSceneProperties);
					var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
					((BridaFen.Pulse.App.Battle.BattleDeckController)properties.GetField("playerDeckController", flags).GetValue(scene)).deckTeam = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants.Team.Player;
					((BridaFen.Pulse.App.Battle.BattleDeckController)properties.GetField("enemyDeckController", flags).GetValue(scene)).deckTeam = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants.Team.Enemy;
					properties.GetField("animationsParams", flags).SetValue(scene, ScriptableObject.CreateInstance<BridaFen.Pulse.App.Battle.AnimationTimes.BattleAnimationTimes>());
					// Each cut-in is the animation of its kind.
					foreach (var cutin in new[] { "playerPureDominance:PureDominanceController", "opponentPureDominance:PureDominanceController", "skillLevelUp:SkillLevelUpController",
						"suddenDeath:SuddenDeathController", "leaderSkill:LeaderSkillController", "mulliganResult:MulliganResultController", "escalatingSP:EscalatingSPEffectController",
						"classBoostCutinController:ClassBoostCutinController" }.Select(entry => entry.Split(':')))
						properties.GetField(cutin[0], flags).SetValue(scene, Placeholder(FindType(cutin[1]), cutin[0], scene.transform, 1));
				} },
			// The mulligan's speed panels: the player's team, then the enemy's.
			{ "MulliganPhaseViewController", view =>
				{
					var field = view.GetType().GetField("teamComponents", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
					Type team = field.FieldType.GetElementType();
					var teams = Array.CreateInstance(team, 2);
					for (int i = 0; i < teams.Length; i++)
					{
						object components = Activator.CreateInstance(team);
						foreach (var part in team.GetFields())
							part.SetValue(components, Placeholder(part.FieldType, part.Name + i, view.transform, 1));
						((Text)team.GetField("speedText").GetValue(components)).text = "0";
						teams.SetValue(components, i);
					}
					field.SetValue(view, teams);
				} },
			// The battle units' pool copies a battle unit's prefab.
			{ "GameObjectAsyncPool", pool => PrefabHolds(pool, pool.GetType(), "prefab", FindType("BattleUnit")) },
			{ "TurnIndicatorController", indicators =>
				{
					foreach (var field in indicators.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.FieldType == typeof(GameObject[])))
					{
						var pair = (GameObject[])field.GetValue(indicators);
						for (int i = 0; i < pair.Length; i++)
							pair[i] = (GameObject)Placeholder(typeof(GameObject), field.Name + i, indicators.transform, 1);
					}
				} },
			// Battle preparation: a deck holder per deck the game has.
			{ "BattlePrepSceneController", scene =>
				{
					var field = scene.GetType().GetField("deckHolderIcons", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
					var holders = Array.CreateInstance(field.FieldType.GetElementType(), BridaFen.Pulse.Domain.GamerModule.Constants.DeckConstants.MAX_NUMBER_OF_DECKS);
					for (int i = 0; i < holders.Length; i++)
						holders.SetValue(Placeholder(field.FieldType.GetElementType(), "deckHolderIcons" + i, scene.transform, 1), i);
					field.SetValue(scene, holders);
				} },
			// The battle's results: each stage event's phase prefabs hold the phases shown for it, in order; an
			// event no PvE result shows has none.
			{ "BattleResultPopupController", popup =>
				{
					SetField(popup, "animationsParams", Asset(FieldOf(popup, "animationsParams").FieldType));
					foreach (var info in (System.Collections.Generic.List<BridaFen.Pulse.App.Controllers.PopupControllers.BattleResultPopupPhaseInfo>)Field(popup, "phasesInfo"))
					{
						string[] phases;
						info.prefabs = (ResultPhases.TryGetValue(info.stageEventType.ToString(), out phases) ? phases : new string[0])
							.Select(ResultPhase).ToList();
					}
				} },
			// The results' drop animation: the clip its start trigger plays ends the drop's logic and
			// then the animation (its animation events).
			{ "BattleResultsDropAnimationView", view =>
				{
					var drop = (Component)Field(view, "animatorController");
					SetField(drop, "animator", ClipAnimator(drop.gameObject, new[] { "Drop" }, "StopLogic", "AnimationDone"));
					SetField(drop, "triggerStartAnimation", "Drop");
				} },
			// A reward's card (a dropped card in its cut-in) is a copy of the card pool's prefab, a card; the
			// pool sits in the project's context, whose container injects the cards it hands out.
			{ "CardPool", pool =>
				{
					PrefabHolds(pool, typeof(BridaFen.Common.ObjectPool.Sync.GameObjectSyncPool), "prefab", FindType("BaseCardController"));
					pool.transform.SetParent(Zenject.GlobalCompositionRoot.Instance.transform, false);
				} },
			// PvP: a tier view's animator sits on the view; its rise and fall clips show the new tier
			// (their animation event calls ChangeTierIcon).
			{ "PvpAnimatedTierView", view => SetField(view, "animator", ClipAnimator(view.gameObject, new[] { "PvPTierIconAnim", "PvPTierIconDownAnim" }, "ChangeTierIcon")) },
			// A stage's star conditions: one condition a star.
			{ "StarConditionsController", stars =>
				{
					for (int i = 0; i < Const.RoundStars; i++)
						Placeholder(FindType("StarConditionController"), "StarCondition" + i, stars.transform, 1);
				} },
			// The world map scene holds the stage map and the stage details views.
			{ "WorldMapSceneController", scene =>
				{
					Placeholder(FindType("StageMapView"), "StageMapView", scene.transform, 1);
					Placeholder(FindType("StageDetailsView"), "StageDetailsView", scene.transform, 1);
				} },
		};

		// A result phase's prefab: the phase and the view of its own kind that it shows.
		static Transform ResultPhase(string phase)
		{
			var controller = (Component)Resources.Load("Prefabs/BattleResult/" + phase, FindType(phase));
			Type view = controller.GetType().BaseType.GetGenericArguments()[0];
			if (!view.IsInstanceOfType(Field(controller, "battleResultBasePhaseView")))
				SetField(controller, "battleResultBasePhaseView", Placeholder(view, view.Name, controller.transform, 1));
			return controller.transform;
		}

		// World map and battle: the result popup's phases of each stage event.
		static readonly Dictionary<string, string[]> ResultPhases = new Dictionary<string, string[]>
		{
			{ "CLEAR_STAGE", new[] { "BattleResultRankingPhaseController", "BattleResultXpPhaseController", "BattleResultCurrencyPhaseController" } },
			{ "FAIL_STAGE", new[] { "BattleResultXpPhaseController", "BattleResultCurrencyPhaseController" } },
			{ "REWARD_CUTIN", new[] { "BattleResultRewardsPhaseController" } },
			{ "RANDOM_DROP_CUTIN", new[] { "BattleResultDropPhaseController" } },
			{ "CHARACTER_CUTIN", new[] { "BattleResultCharacterPhaseController" } },
			{ "STAGE_COMPLETE", new[] { "BattleResultPersuadePhaseController" } },
			{ "STAGE_FINAL_ACTION", new[] { "BattleResultHintPhaseController" } },
			// PvP: a ranked match's gold and tier, an unranked one's gold.
			{ "PVP_WIN", new[] { "BattleResultCurrencyPhaseController", "BattleResultPvpPhaseController" } },
			{ "PVP_FAIL", new[] { "BattleResultCurrencyPhaseController", "BattleResultPvpPhaseController" } },
			{ "PVP_UNRANKED_WIN", new[] { "BattleResultCurrencyPhaseController" } },
			{ "PVP_UNRANKED_FAIL", new[] { "BattleResultCurrencyPhaseController" } },
			// A guild war battle's gold and war points.
			{ "PVP_WAR_WIN", new[] { "BattleResultCurrencyPhaseController", "BattleResultGuildWarRewardPhaseController" } },
			{ "PVP_WAR_FAIL", new[] { "BattleResultCurrencyPhaseController", "BattleResultGuildWarRewardPhaseController" } },
		};

		// Home: what each tab's panel holds, by the tab's key.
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

		// A hidden panel under the screen holding the tab's parts, each an object of its own ("Type", or
		// "Type:BattleType" for a battle-prep button), its fields of the screen's type holding the screen.
		static GameObject TabPanel(Component screen, string key, Dictionary<string, string[]> contents)
		{
			var panel = new GameObject(key);
			panel.transform.SetParent(screen.transform, false);
			panel.AddComponent<RectTransform>();
			panel.SetActive(false);
			string[] parts;
			foreach (string part in contents.TryGetValue(key, out parts) ? parts : new string[0])
			{
				string[] typeAndKind = part.Split(':');
				var holder = new GameObject(typeAndKind[0]);
				holder.transform.SetParent(panel.transform, false);
				holder.AddComponent<RectTransform>();
				Component component = holder.AddComponent(FindType(typeAndKind[0]));
				for (Type t = component.GetType(); t != null && t.Assembly == game; t = t.BaseType)
					foreach (System.Reflection.FieldInfo field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						if (field.FieldType == screen.GetType())
							field.SetValue(component, screen);
				if (typeAndKind.Length > 1)
					SetField(component, "battleType", Enum.Parse(FieldOf(component, "battleType").FieldType, typeAndKind[1]));
				foreach (Component carried in holder.GetComponents<Component>())
					GivePlaceholders(carried, 1);
			}
			return panel;
		}

		// Tabs: the entries of the screen's list field (each an object with an enum key and a button) each
		// open a panel of their own under the screen, holding the parts named for the key; the screen shows
		// its first tab until another is chosen. A button shows its panel and hides the others on the
		// screen that is up (a popup's prefab lends its entries to the copies it is shown in).
		static void Tabs(Component screen, string listField, Dictionary<string, string[]> parts)
		{
			Type type = screen.GetType();
			bool first = true;
			foreach (object entry in (System.Collections.IEnumerable)Field(screen, listField))
			{
				string key = entry.GetType().GetFields().First(f => f.FieldType.IsEnum).GetValue(entry).ToString();
				if (!parts.ContainsKey(key))
					continue;
				TabPanel(screen, key, parts).SetActive(first);
				first = false;
				var button = (UnityEngine.UI.Button)entry.GetType().GetFields().First(f => typeof(UnityEngine.UI.Button).IsAssignableFrom(f.FieldType)).GetValue(entry);
				button.onClick.AddListener(() =>
				{
					foreach (Component shown in UnityEngine.Object.FindObjectsOfType(type))
					{
						foreach (Transform panel in shown.transform)
						{
							if (parts.ContainsKey(panel.name))
								panel.gameObject.SetActive(panel.name == key);
						}
					}
				});
			}
		}

		// The shown instance of a part (a popup is an instance of its prefab).
		static T Shown<T>() where T : Component
		{
			return (T)Shown(typeof(T));
		}

		static Component Shown(Type type)
		{
			return (Component)UnityEngine.Object.FindObjectOfType(type);
		}

		// A serialized map of cell prefabs: one blank cell prefab per key, holding the view named for it.
		static void CellMap(Component map, params string[] views)
		{
			Array keys = (Array)Field(map, "keys");
			SetField(map, "components", views.Take(keys.Length).Select((view, i) => (Component)CellPrefab(view, keys.GetValue(i).ToString())).ToArray());
		}

		// A blank cell prefab holding the cell view, laid out by a RectTransform: one per identifier, as
		// cells of one view may stand under several.
		static EnhancedUI.EnhancedScroller.EnhancedScrollerCellView CellPrefab(string view, string identifier)
		{
			var cell = (EnhancedUI.EnhancedScroller.EnhancedScrollerCellView)Resources.Load("Prefabs/Cells/" + identifier, FindType(view));
			cell.cellIdentifier = identifier;
			if (cell.GetComponent<RectTransform>() == null)
				cell.gameObject.AddComponent<RectTransform>();
			return cell;
		}

		static void SetField(object component, string name, object value)
		{
			FieldOf(component, name).SetValue(component, value);
		}

		// Sets a field, giving an array field the components as an array of its element type.
		static void SetField(Component component, string name, Component[] values)
		{
			System.Reflection.FieldInfo field = FieldOf(component, name);
			Array array = Array.CreateInstance(field.FieldType.GetElementType(), values.Length);
			Array.Copy(values, array, values.Length);
			field.SetValue(component, array);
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

		// A field of a component, public or serialized, by name.
		static object Field(object component, string name)
		{
			return FieldOf(component, name).GetValue(component);
		}

		static System.Reflection.FieldInfo FieldOf(object component, string name, bool required = true)
		{
			for (Type t = component.GetType(); t != null; t = t.BaseType)
			{
				System.Reflection.FieldInfo field = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
				if (field != null)
					return field;
			}
			if (required)
				throw new MissingFieldException(component.GetType().Name, name);
			return null;
		}

		// The inventory's tabs, in the order of their types (cards, card backs, runes, essences), each with
		// its button, named for it; the cards tab is the default.
		static void LayOutInventory(Component component)
		{
			var inventory = (BridaFen.Pulse.App.Controllers.Collection.InventoryController)component;
			var kinds = new[] { "InventoryCardListController", "InventoryCardBackListController", "InventoryRuneListController", "InventoryEssenceListController" };
			var tabs = ((BridaFen.Pulse.App.Controllers.Collection.InventoryTabController[])Field(inventory, "submenuList")).OrderBy(tab => Array.IndexOf(kinds, tab.GetType().Name)).ToArray();
			var buttons = (UnityEngine.UI.Button[])Field(Field(inventory, "radioButtons") as Component, "buttons");
			for (int i = 0; i < tabs.Length; i++)
			{
				var tab = tabs[i];
				tab.InventoryType = (BridaFen.Pulse.App.Controllers.Collection.InventoryController.InventoryType)i;
				buttons[i].name = tab.InventoryType + "Tab";
				buttons[i].onClick.AddListener(() => inventory.GotoSubMenuAndRefreshButtons(tab));
			}
			SetField(inventory, "submenuList", tabs);
			SetField(inventory, "defaultTab", tabs[0]);
			((UnityEngine.UI.Button)Field(inventory, "defaultTabButton")).onClick.AddListener(() => inventory.GoToSubmenu(tabs[0]));
			SetField(inventory, "rootSubmenu", (object)null);
			SetField(inventory, "assetsResolutionConfiguration", Asset(FieldOf(inventory, "assetsResolutionConfiguration").FieldType));
		}

		// A positions controller's slot layouts, one per deck length up to the largest deck's, each a parent
		// holding a slot per card.
		static void DeckPositions(Component positions)
		{
			System.Reflection.FieldInfo field = FieldOf(positions, "cardSlots");
			var layouts = (System.Collections.IList)Activator.CreateInstance(field.FieldType);
			for (int length = 1; length <= BridaFen.Pulse.Domain.GamerModule.Constants.DeckConstants.MEDIUM_SIZE_DECK; length++)
			{
				object layout = Activator.CreateInstance(field.FieldType.GetGenericArguments()[0]);
				var parent = new GameObject("Slots" + length);
				parent.transform.SetParent(positions.transform, false);
				parent.AddComponent<RectTransform>();
				SetField(layout, "slotParent", parent.transform);
				SetField(layout, "deckLength", length);
				SetField(layout, "slots", Placeholder(FieldOf(layout, "slots").FieldType, "slot", parent.transform, 1, length));
				layouts.Add(layout);
			}
			field.SetValue(positions, layouts);
		}

		// A list or array the layout holds so many objects in, in place of the few a placeholder has.
		static void LayOut(Component component, string name, int count)
		{
			var field = FieldOf(component, name);
			foreach (object old in (System.Collections.IEnumerable)field.GetValue(component) ?? new object[0])
				UnityEngine.Object.DestroyImmediate(((Component)old).gameObject);
			field.SetValue(component, Placeholder(field.FieldType, name, component.transform, 1, count));
		}

		// An animator whose triggers play clips that call the given methods (their animation events) on its object.
		static Animator ClipAnimator(GameObject owner, string[] triggers, params string[] methods)
		{
			var animator = owner.AddComponent<Animator>();
			animator.runtimeAnimatorController = new RuntimeAnimatorController();
			foreach (string trigger in triggers)
				animator.runtimeAnimatorController.clipEvents[Animator.StringToHash(trigger)] = methods;
			return animator;
		}

		// A project asset: its serialized classes are never empty, as the engine loads them.
		static ScriptableObject Asset(Type type)
		{
			ScriptableObject asset = ScriptableObject.CreateInstance(type);
			foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
			{
				if (field.FieldType.IsClass && field.FieldType.IsSerializable && field.FieldType.Assembly == type.Assembly && field.GetValue(asset) == null)
					field.SetValue(asset, Activator.CreateInstance(field.FieldType, true));
			}
			return asset;
		}
	}
}
