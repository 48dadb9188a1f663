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
			{ "RuneSwapConfirmPopup", "RuneSwapPopupController" },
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
			{ "InventoryRuneListController.prefabs", new[] { new[] { "Rune", "InventoryRuneItemView" }, new[] { "Slot", "EnhancedScrollerCellView" }, new[] { "Add", "InventoryRuneItemAddView" } } },
		};

		// Lists of objects (Type.field) the layout fills, with a few blank objects as arrays are; other
		// lists of objects are empty.
		static readonly HashSet<string> FilledLists = new HashSet<string>
		{
			"MasteryHubSceneController.nodeControllers",
		};

		// Components a view's object carries beside it, which its Awake or Start reads.
		static readonly Dictionary<string, string[]> CarriedParts = new Dictionary<string, string[]>
		{
			{ "GachaRevealSlotView", new[] { "Canvas" } },
			// The deck screen's auto-fill drop-down is pressed as a button.
			{ "DropDownController", new[] { "Button" } },
		};

		// A screen's own arrangement, done once its placeholders are given (children the code finds by
		// name, buttons wired to the tab they open, fields the prefab leaves empty), by component type.
		static readonly Dictionary<string, Action<Component>> Arrangements = new Dictionary<string, Action<Component>>
		{
			// Deck, collection and research: a card's six rune slots (one per rune type); a puzzle board's
			// nine cards and twelve locks; the inventory opens on no tab until it is set up, and reads its
			// art resolutions from an asset of the project.
			{ "CardRuneDisplayView", view => LayOut(view, "runeSlots", 6) },
			// The deck screen: a slot for each card of the largest deck; its collection's card cell.
			{ "DeckView", view => LayOut(view, "cardSlots", BridaFen.Pulse.Domain.GamerModule.Constants.DeckConstants.MEDIUM_SIZE_DECK) },
			{ "CollectionController", list => Field(list, "cardPrefab").SetValue(list, CellPrefab("Card", "DeckListCardController")) },
			// A card's six vessels, one per stat.
			{ "CardEssencesDisplayView", view =>
				{
					LayOut(view, "vesselSlots", 6);
					var vessels = (System.Collections.IList)Field(view, "vesselSlots").GetValue(view);
					for (int i = 0; i < vessels.Count; i++)
						Field((Component)vessels[i], "vesselStat").SetValue(vessels[i], (BridaFen.Pulse.Domain.GamerModule.Constants.CharacterConstants.StatsType)(i + 1));
				} },
			// A card's essence tab: its essence cell.
			{ "EssenceTabController", tab => Field(tab, "essencePrefab").SetValue(tab, CellPrefab("Essence", "EssenceCellController")) },
			{ "PuzzleSceneController", scene => { LayOut(scene, "cardNodes", 9); LayOut(scene, "rewardNodes", 12); } },
			{ "PuzzleView", view => LayOut(view, "rewardNodes", 12) },
			{ "InventoryController", LayOutInventory },
		};

		// The inventory's tabs, in the order of their types (cards, card backs, runes, essences), each with
		// its button, named for it; the cards tab is the default.
		static void LayOutInventory(Component component)
		{
			var inventory = (BridaFen.Pulse.App.Controllers.Collection.InventoryController)component;
			var kinds = new[] { "InventoryCardListController", "InventoryCardBackListController", "InventoryRuneListController", "InventoryEssenceListController" };
			var tabs = ((BridaFen.Pulse.App.Controllers.Collection.InventoryTabController[])Field(inventory, "submenuList").GetValue(inventory)).OrderBy(tab => Array.IndexOf(kinds, tab.GetType().Name)).ToArray();
			var buttons = (UnityEngine.UI.Button[])Field(Field(inventory, "radioButtons").GetValue(inventory) as Component, "buttons").GetValue(Field(inventory, "radioButtons").GetValue(inventory));
			for (int i = 0; i < tabs.Length; i++)
			{
				var tab = tabs[i];
				tab.InventoryType = (BridaFen.Pulse.App.Controllers.Collection.InventoryController.InventoryType)i;
				buttons[i].name = tab.InventoryType + "Tab";
				buttons[i].onClick.AddListener(() => inventory.GotoSubMenuAndRefreshButtons(tab));
			}
			Field(inventory, "submenuList").SetValue(inventory, tabs);
			Field(inventory, "defaultTab").SetValue(inventory, tabs[0]);
			((UnityEngine.UI.Button)Field(inventory, "defaultTabButton").GetValue(inventory)).onClick.AddListener(() => inventory.GoToSubmenu(tabs[0]));
			Field(inventory, "rootSubmenu").SetValue(inventory, null);
			Field(inventory, "assetsResolutionConfiguration").SetValue(inventory, Asset(Field(inventory, "assetsResolutionConfiguration").FieldType));
		}

		static object CellPrefab(string identifier, string view)
		{
			return ((System.Collections.IList)CellPrefabList(typeof(List<EnhancedUI.EnhancedScroller.EnhancedScrollerCellView>), new[] { new[] { identifier, view } }))[0];
		}

		static System.Reflection.FieldInfo Field(Component component, string name)
		{
			for (Type t = component.GetType(); t != null; t = t.BaseType)
			{
				var field = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
				if (field != null)
					return field;
			}
			return null;
		}

		// A list or array the layout holds so many objects in, in place of the few a placeholder has.
		static void LayOut(Component component, string name, int count)
		{
			var field = Field(component, name);
			foreach (object old in (System.Collections.IEnumerable)field.GetValue(component) ?? new object[0])
				UnityEngine.Object.DestroyImmediate(((Component)old).gameObject);
			field.SetValue(component, Placeholder(field.FieldType, name, component.transform, 1, count));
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
