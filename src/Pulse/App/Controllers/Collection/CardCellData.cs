/*
 * Holds the data for one character cell in the inventory, comparable through
 * ICharacterProfileComparable. It adds deck indexes, a research flag, a sort key and sale
 * selection.
 */
using BridaFen.Pulse.Domain.GamerModule;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Collection
{
	public class CardCellData : ICharacterProfileComparable
	{
		public string ItemType { get; set; }
		public InventoryController.InventoryState InventoryState { get; set; }
		public Vector2 size { get; set; }
		public ICharacterProfileStats Character { get; set; }
		public List<int> deckIndexes { get; set; }
		public bool IsInResearch { get; set; }
		public string SortKey { get; set; }
		public bool SelectedForSale { get; set; }
	}
}
