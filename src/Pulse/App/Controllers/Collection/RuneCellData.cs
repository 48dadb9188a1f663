/*
 * Mutable per-row data for the rune scroller: RuneProfile is null on slot and add rows, size comes
 * from the row's prefab, and UpdateItemDataState clears the sell flag.
 */
using BridaFen.Pulse.Domain.RuneModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Collection
{
    public class RuneCellData : IRuneComparable
    {
        public string          ItemType       { get; set; }
        public IRuneProfile       RuneProfile    { get; set; }
        public InventoryController.InventoryState InventoryState { get; set; }
        public Vector2            size           { get; set; }
        public bool               SelectedForSale { get; set; }
    }
}
