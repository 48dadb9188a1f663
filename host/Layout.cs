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
			"DeckView.cardSlots",
			// Battle: the positions of a hand's and a board's cards.
			"SlotController.slots",
			"MasteryHubSceneController.nodeControllers",
		};

		// Components a view's object carries beside it, which its Awake or Start reads.
		static readonly Dictionary<string, string[]> CarriedParts = new Dictionary<string, string[]>
		{
			{ "GachaRevealSlotView", new[] { "Canvas" } },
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
			// Battle: the scene's two decks are the player's and the enemy's, its animation times an asset;
			// each turn indicator pair is laid out as its offensive and defensive objects.
			{ "BattleSceneProperties", scene =>
				{
					var properties = typeof(BridaFen.Pulse.App.Battle.BattleSceneProperties);
					var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
					((BridaFen.Pulse.App.Battle.BattleDeckController)properties.GetField("playerDeckController", flags).GetValue(scene)).deckTeam = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants.Team.Player;
					((BridaFen.Pulse.App.Battle.BattleDeckController)properties.GetField("enemyDeckController", flags).GetValue(scene)).deckTeam = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants.Team.Enemy;
					properties.GetField("animationsParams", flags).SetValue(scene, ScriptableObject.CreateInstance<BridaFen.Pulse.App.Battle.AnimationTimes.BattleAnimationTimes>());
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
			// The world map scene holds the stage map and the stage details views.
			{ "WorldMapSceneController", scene =>
				{
					Placeholder(FindType("StageMapView"), "StageMapView", scene.transform, 1);
					Placeholder(FindType("StageDetailsView"), "StageDetailsView", scene.transform, 1);
				} },
		};
	}
}
