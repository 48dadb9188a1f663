/*
 * Holds the data for one gamer soul cell in the inventory: cell type, inventory state, layout size
 * and sale selection, comparable through IEssenceComparable.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.EssenceModule.Interfaces;

namespace BridaFen.Pulse.App.Controllers.Collection
{
	public class EssenceCellData : IEssenceComparable
	{
		public string ItemType { get; set; }
		public InventoryController.InventoryState InventoryState { get; set; }
		public Vector2 size { get; set; }
		public IGamerSoul GamerSoul { get; set; }
		public bool SelectedForSale { get; set; }
	}
}
