using System;
using System.Collections.Generic;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Deck;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.App.Factories;
using System.Linq;
using BridaFen.Pulse.App.Controllers.ControllerModels;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    /// <summary>
    /// Data source for the collection table view. It keeps the full list of owned cards plus a
    /// filtered and sorted list built from it, and the table renders only the second list.
    /// </summary>
    public class GamerCollectionController : MonoBehaviour, IUITableViewDataSource
	{
		// Local storage property for keeping filter preferences.
		const string LOCAL_FILTER_STORAGE_KEY = "CollectionCardFilters";

		// Association of Controllers.
		[SerializeField]
		private SortController sortDropDownController;
		[SerializeField]
		private SortController filterDropDownController;
		[SerializeField]
		private SortController classDropDownController;

		// Factory for creating instances of IDeckCard.
		[Inject]
		DeckCardFactory _deckCardFactory;

		[Inject]
		ICharacterService _characterService;
		[Inject]
		ILocalStorageService _localStorageService;

		// Auxiliary variables.
		string sortKey;
		bool reverseSort;
		string filterKey;
		string classKey;
		DeckSceneFlowController logicController;

		// Observer method to extend external functionalities.
		public event Action<ICharacter> OnRemoveCollectionCharacter;
		// Delegate to trigger the bind for the InitializeCell override.
		public event Action<Transform> OnInitializeCell = (a) => { };
		// Delegate to trigger the bind for the InstantiateCell override.
		public event Action<Transform> OnInstantiateCell = (a) => { };

		[SerializeField]
		CharacterConstants.CardResolution assetResolution;

		[SerializeField]
		CharacterConstants.CharacterAssetType assetType = CharacterConstants.CharacterAssetType.Full;

		/* Instance variables for Gamer collection:
		- tableView: Collection controller.
		- scrollRect: Infinite scrolling Settings.
		- cellHeight and cellWidth: Cell size Setting.
		- cellScale: Collection scale Setting. */
		public UITableView tableView;
		public ScrollRect scrollRect;
		public float cellHeight;
		public float cellWidth;
		public float cellScale = 0.5f;

		/* Properties responsible for holding the cards data for full content and filtered contents,
		which are self-explanatory. */
		protected List<ICharacterProfileComparable> gamerCardsCollection { get; set; }
		protected List<ICharacterProfileComparable> unfilteredGamerCardsCollection { get; set; }

		/// <summary>
		/// Initializes the GamerCollectionController.
		/// </summary>
		public void Initialize()
		{
			// Each index defaults to 0, the first key of its list, when nothing is stored or a
			// stored part is empty.
			int filterSelection = 0;
			int filterType = 0;
			int classType = 0;

			/* Checks if there are stored preferences for filtering and split by separator
			| expecting the keys for the values. */
			string sortFilter = _localStorageService.GetString(LOCAL_FILTER_STORAGE_KEY);
			// The stored value has the form "sortKey|filterKey|classKey", written by
			// SortFilterSelected in that order.
			if (!string.IsNullOrEmpty(sortFilter))
			{
				var filterValues = sortFilter.Split('|');
				// Any other number of parts is ignored, and all three defaults are kept.
				if (filterValues.Length == 3)
				{
					// Look up each stored key's index in the filter lists.
					if (!filterValues[0].IsNullOrEmpty())
					{
						// IndexOf returns -1 when the stored key is not among the dictionary keys,
						// and that -1 is passed to Setup unchanged.
						filterSelection = DeckConstants.deckSortComparer.Keys.ToList().IndexOf(filterValues[0]);
					}

					if (!filterValues[1].IsNullOrEmpty())
					{
						// The second part is looked up in deckFilterPredicate, and this index goes
						// to filterDropDownController below.
						classType = DeckConstants.deckFilterPredicate.Keys.ToList().IndexOf(filterValues[1]);
					}

					if (!filterValues[2].IsNullOrEmpty())
					{
						// The third part is looked up in characterClassPredicate, and this index
						// goes to classDropDownController below.
						filterType = DeckConstants.characterClassPredicate.Keys.ToList().IndexOf(filterValues[2]);
					}
				}
			}

			// Initialize with multiple Dictionaries for optimum legibility.
			sortDropDownController.Setup(new List<string>(DeckConstants.deckSortComparer.Keys), SortFilterSelected, OnSortExpand, startingOption: filterSelection);
			filterDropDownController.Setup(new List<string>(DeckConstants.deckFilterPredicate.Keys), SortFilterSelected, OnFilterExpand, startingOption: classType);
			classDropDownController.Setup(new List<string>(DeckConstants.characterClassPredicate.Keys), SortFilterSelected, OnClassExpand, startingOption: filterType);
		}

		/// <summary>
		///	Gets a List of ICharacter and stores as a list of IDeckCardCollectionCell.
		///	Reloads the view to render the character Cards onto the view.
		/// </summary>
		/// <param name="gamerCards">The list of ICharacter</param>
		/// <param name="logicController">The logic controller</param>
		public void UpdateController(List<ICharacter> gamerCards, DeckSceneFlowController logicController)
		{
			// Kept because InitializeCell wires every cell's drag callbacks to this controller.
			this.logicController = logicController;
			// The full list is built first, because ApplyFiltersAndSort derives the visible list
			// from it.
			unfilteredGamerCardsCollection = GetCharacterProfileList(gamerCards);
			ApplyFiltersAndSort();
			// Assigned last, so the table asks for NumberOfCells only after gamerCardsCollection
			// exists.
			tableView.DataSource = this;
		}

		/// <summary>
		/// Bubbled event handler executions coming from child elements.
		/// </summary>
		/// <param name="selectedCharacter">Selected Character model</param>
		public void OnSelectCharacter(ICharacter selectedCharacter)
		{
			// The card leaves the collection before listeners run, so they see the updated list.
			RemoveCharacterModelStatsFromCollection(selectedCharacter);
			OnRemoveCollectionCharacter?.Invoke(selectedCharacter);
		}

		/// <summary>
		/// Adds a Character to a collection.
		/// </summary>
		/// <param name="characterModel">Character model</param>
		public void AddCharacterModelStatsToCollection(ICharacter characterModel)
		{
			// Matching is by character Id. A card already present is ignored, so this method never
			// adds it twice.
			var existingCharacter = unfilteredGamerCardsCollection.Find(x => x.Character.Id == characterModel.Id);
			if (existingCharacter != null)
				return;

			// Stats come from the character service by Id rather than from the passed model.
			unfilteredGamerCardsCollection.Add(CreateCellData(_characterService.GetCharacterProfileStatsById(characterModel.Id, false)));
			ReloadData();
		}

		/// <summary>
		/// Removes a Character to the collection.
		/// </summary>
		/// <param name="characterModel">Character model</param>
		public void RemoveCharacterModelStatsFromCollection(ICharacter characterModel)
		{
			// An Id not in the collection does nothing and triggers no reload.
			var removeCharacter = unfilteredGamerCardsCollection.Find(x => x.Character.Id == characterModel.Id);
			if (removeCharacter == null)
				return;

			unfilteredGamerCardsCollection.Remove(removeCharacter);
			ReloadData();
		}

		/// <summary>
		/// Get the user Cards collection and maps it as IDeckCardCollectionCell.
		/// </summary>
		/// <param name="characterList">Card List</param>
		List<ICharacterProfileComparable> GetCharacterProfileList(List<ICharacter> characterList)
		{
			var listOfData = new List<ICharacterProfileComparable>();

			for (int i = 0; i < characterList.Count; i++)
			{
				// One service lookup per card. The order follows the input list until
				// ApplyFiltersAndSort sorts it.
				listOfData.Add(CreateCellData(_characterService.GetCharacterProfileStatsById(characterList[i].Id, false)));
			}

			return listOfData;
		}

		DeckCardCollectionCellData CreateCellData(ICharacterProfileStats character)
		{
			DeckCardCollectionCellData _ret = new DeckCardCollectionCellData();
			_ret.Character = character;
			return _ret;
		}

		/* When expanded close another ones. */
		void OnSortExpand()
		{
			/* Using the Filter/Sort/Class DropDown controllers, - Expand() method will be responsible to animate. All
			of them received the false as parameter to collapse the others. */
			filterDropDownController.Expand(false);
			classDropDownController.Expand(false);
		}

		void OnFilterExpand()
		{
			sortDropDownController.Expand(false);
			classDropDownController.Expand(false);
		}

		void OnClassExpand()
		{
			filterDropDownController.Expand(false);
			sortDropDownController.Expand(false);
		}

		/* Executed from SortController when sorting was applied. */
		void SortFilterSelected(string sortKey, bool reverseSort)
		{
			// Gets the keys and saves them in local storage.
			var filterPreference = $"{sortDropDownController.CurrentSortKey}|{filterDropDownController.CurrentSortKey}|{classDropDownController.CurrentSortKey}";
			// The handler's parameters are not used. All three current keys are read back, so any
			// single change saves the whole selection.
			_localStorageService.Save(LOCAL_FILTER_STORAGE_KEY, filterPreference);

			ReloadData();
		}

		/// <summary>
		/// Execute reloads on the component and invoke events of data update.
		/// </summary>
		void ReloadData()
		{
			// The dictionary indexers in ApplyFiltersAndSort throw KeyNotFoundException if a
			// controller's current key is missing from its dictionary.
			ApplyFiltersAndSort();

			/* Reloads the whole collection and resets the scroll position. */
			tableView.ReloadData();
			// Every reload scrolls back to the top, so a change of filter, sort or contents resets
			// the scroll position.
			tableView.ScrollY = 0;
		}

		/// <summary>
		///	Filters and sorts the collection based on the keys selected in the filter, class and sort controllers.
		/// </summary>
		void ApplyFiltersAndSort()
		{
			// Based in the filter key in filter comboBox.
			gamerCardsCollection = unfilteredGamerCardsCollection.FindAll(DeckConstants.deckFilterPredicate[filterDropDownController.CurrentSortKey]);

			// Based in the class key in class comboBox.
			gamerCardsCollection = gamerCardsCollection.FindAll(DeckConstants.characterClassPredicate[classDropDownController.CurrentSortKey]);

			// Based in the sorting key in sorting comboBox.
			gamerCardsCollection.Sort(DeckConstants.deckSortComparer[sortDropDownController.CurrentSortKey]);

			// Check if should've to reverse.
			if (sortDropDownController.CurrentReverseSort)
			{
				// FindAll returns new lists, so sorting and reversing never reorder
				// unfilteredGamerCardsCollection.
				gamerCardsCollection.Reverse();
			}
		}

		#region TableView Data Source Methods
		// Returns the amount of cards the viewport is supposed to have.
		public virtual int NumberOfColumns
		{
			get
			{
				// Inside the viewport, renders X cards accordingly to its size.
				var viewportWidth = ((RectTransform)tableView.transform).rect.width;
				// Example: a 1000-wide viewport with cellWidth 180 and spacing 20 gives 1000 / 200
				// = 5 columns. The cast truncates, so a viewport narrower than one cell plus
				// spacing gives 0.
				return (int)(viewportWidth / (GetCellWidth() + tableView.HorizontalSpacing));
			}
		}

		/* TableView property which calculates how many rows there actually
		are to populate. */
		public virtual int NumberOfCells { get { return gamerCardsCollection.Count; } }

		/* TableView property which states the width of a single card in the viewport.
		This prevents the thumbnails to overlay in the viewport. */
		public virtual float GetCellWidth()
		{
			return cellWidth;
		}

		/* TableView property which states the height of a single card in the viewport.
		This prevents the thumbnails to overlay in the viewport. */
		public virtual float GetCellHeightForRow(int row)
		{
			return cellHeight;
		}

		/* TableView property which provides the Id for a resource in the Cell in the viewport.
		This is necessary since the ListTableView saves an instantiated resource for performance. */
		public virtual string GetReusableIdForRow(int row)
		{
			// Every row returns the same id, so all cells share one reuse pool.
			return "test_value";
		}
			
		// Event sent from the TableView, renders data into the Cell components.
		public virtual void InitializeCell(int row, int index, Transform cell)
		{
			/* Using the index of the current iteration, checks if fetched the Controller from
			the GameObject cell, casts the model with the data corresponding and injects into the
			DeckCardController to render, otherwise just injects the dragging behaviour component. */
			int targetIndex = index;
			// The flat index, not the row, selects the card data.
			var cellController = cell.GetComponent<AbstractCardController>();
			if (cellController != null)
			{
				// The index passed to the card model is the position in the filtered, sorted list.
				var cellModel = new DeckCardControllerModel(gamerCardsCollection[targetIndex].Character, targetIndex,
					false, null, OnSelectCharacter);
				cellController.Initialize(cellModel);

				/* Adjusts the scale of an instantiated card. This should be done in a before
				cycle, but unfortunately, since the UITableView does not allow, this is the easiest way
				to scale the valid instances. */
				cell.transform.localScale = Vector3.one * cellScale;
			}

			var dragController = cell.GetComponent<CardDraggableController>();
			if (dragController != null)
			{
				// Needs UpdateController to have run first, because logicController is
				// dereferenced here.
				dragController.Initialize(scrollRect, logicController.OnBeginDrag, logicController.OnPointerUp,
					logicController.OnDrag, logicController.OnLongTap, logicController.OnShortTap, logicController.OnPointerDown);
			}

			// Allow external service injection.
			OnInitializeCell(cell);
		}

		// Event sent by the TableView, instantiates a prefab into the Cell components.
		public virtual Transform InstantiateCell(int row, int index)
		{
            // Asset settings are applied before OnInstantiateCell, so listeners see the configured
            // controller.
            var controller = _deckCardFactory.Create();

            // Configure controller with resolution and asset.
            controller.AssetType = assetType;
            controller.AssetResolution = assetResolution;

            // Allow external service injection.
            OnInstantiateCell(controller.transform);

			// If returns null, the component won't render the Cell.
			return controller.transform;
		}
		#endregion
	}
}
