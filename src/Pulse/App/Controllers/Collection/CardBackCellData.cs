/*
 * Holds the state of one inventory card-back cell: type, inventory state, size, card back (null
 * for slot and add cells), primary flag and sale selection.
 */
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Collection
{
	public class CardBackCellData
	{
		public string ItemType { get; set; }
		public InventoryController.InventoryState InventoryState { get; set; }
		public Vector2 size { get; set; }
		public ICardBacks CardBack { get; set; }
		public bool isPrimary { get; set; }
		public bool SelectedForSale { get; set; }
	}
}
