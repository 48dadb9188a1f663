/*
 * Shows the player's characters in a table view that two dropdowns can filter and sort.
 * UpdateController turns the characters into profile-stat cell data and holds it as an unfiltered
 * list. ApplyFiltersAndSort derives the visible list from it, using the predicate and comparer
 * that DeckConstants maps to each dropdown's current key, and reverses the result when the sort
 * dropdown says so. Selections are passed on to subscribers of OnSelectedCharacter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
	public class PlayerCollectionCellData : ICharacterProfileComparable
	{
		public ICharacterProfileStats Character{ get; set; }

		public PlayerCollectionCellData()
		{
		}
	}

	public class PlayerCollectionController : MonoBehaviour
	{
		[SerializeField]
		private SortController sortDropDownController;
 
		[SerializeField]
		private SortController filterDropDownController;

		private string sortKey;
		private bool reverseSort;
		private string filterKey;

		[Inject]
		private ICharacterService _characterService;

		public UITableView tableView;
		public ScrollRect scrollRect;
		public float cellScale = 0.5f;
		public float cellHeight;
		public float cellWidth;

		private bool initialized;
		private Action<ICharacter> onSelectedCharacter;
		protected List<ICharacterProfileComparable> gamerCardsCollection { get; set; }
		protected List<ICharacterProfileComparable> unfilteredGamerCardsCollection { get; set; }

		/// <summary>
		/// The dropdowns are set up on the first call only; their option lists are the key sets of
		/// the DeckConstants sort and filter dictionaries.
		/// </summary>
		public void Initialize()
		{
			if (!initialized)
			{
				sortDropDownController.Setup(new List<string>(DeckConstants.deckSortComparer.Keys), SortFilterSelected, OnSortExpand);
				filterDropDownController.Setup(new List<string>(DeckConstants.deckFilterPredicate.Keys), SortFilterSelected, OnFilterExpand);
			}
			initialized = true;
		}

		/// <summary>
		/// This rebuilds the lists but does not call tableView.ReloadData; only dropdown changes go
		/// through ReloadData.
		/// </summary>
		public void UpdateController(List<ICharacter> gamerCards)
		{
			unfilteredGamerCardsCollection = GetCharacterProfileList(gamerCards);
			ApplyFiltersAndSort();
		}

		public void OnSelectCharacter(ICharacter selectedCharacter)
		{
			if (onSelectedCharacter != null)
			{
				onSelectedCharacter(selectedCharacter);
			}
		}

		public event Action<ICharacter> OnSelectedCharacter
		{
			add
			{
				onSelectedCharacter += value;
			}
			remove
			{
				onSelectedCharacter -= value;
			}
		}

		private List<ICharacterProfileComparable> GetCharacterProfileList(List<ICharacter> characterList)
		{
			List<ICharacterProfileComparable> list = new List<ICharacterProfileComparable>();
			for (int i=0; i < characterList.Count; i++)
			{
				ICharacterProfileStats valueWithProto = _characterService.GetCharacterProfileStatsById(characterList[i].Id, false, false);
				list.Add((ICharacterProfileComparable)CreateCellData(valueWithProto));
			}
			return list;
		}

		private PlayerCollectionCellData CreateCellData(ICharacterProfileStats character)
		{
			PlayerCollectionCellData data = new PlayerCollectionCellData();
			data.Character = character;
			return data;
		}

		/// <summary>
		/// Expanding one dropdown collapses the other, so the two are not open together.
		/// </summary>
		private void OnSortExpand()
		{
			filterDropDownController.Expand(false);
		}

		private void OnFilterExpand()
		{
			sortDropDownController.Expand(false);
		}

		/// <summary>
		/// The arguments are not used; ApplyFiltersAndSort reads the current keys straight from the
		/// dropdown controllers.
		/// </summary>
		private void SortFilterSelected(string sortKey, bool reverseSort)
		{
			ReloadData();
		}

		private void ReloadData()
		{
			ApplyFiltersAndSort();
			tableView.ReloadData();
		}

		private void ApplyFiltersAndSort()
		{
			// FindAll returns a new list, so the unfiltered list keeps its order and contents
			// across repeated filter changes; a key missing from either dictionary throws.
			gamerCardsCollection = unfilteredGamerCardsCollection.FindAll(DeckConstants.deckFilterPredicate[filterDropDownController.CurrentSortKey]);
			gamerCardsCollection.Sort(DeckConstants.deckSortComparer[sortDropDownController.CurrentSortKey]);

			if (sortDropDownController.CurrentReverseSort)
				gamerCardsCollection.Reverse();
		}
	}
}
