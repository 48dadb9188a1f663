/*
 * Holds the data for one checklist card. CollectionChecklistController fills ItemType "CARD",
 * size, Character, SortKey, and locked when the character is missing from the gamer's records.
 */
using BridaFen.Pulse.App.Controllers.Shared;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Collection
{
	public class CheckListCardItemData : ICharacterComparable, IPrestigeComparable
	{
		public string ItemType { get; set; }
		public Vector2 size { get; set; }
		public ICharacter Character { get; set; }
		public string SortKey { get; set; }
		public PrestigeType CharacterPrestigeType { get; set; }
		public int CharacterPrestigeLevel { get; set; }
		public bool locked;
	}
}
