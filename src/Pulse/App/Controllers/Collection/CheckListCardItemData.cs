using UnityEngine;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.App.Controllers.Collection {

    // Used to describe different types of items on the character gallery like CHARACTER, FOOTER and CLASS (In case we want to show the class star instead of the Title)
	public class CheckListCardItemData : ICharacterComparable {
		public string ItemType { get; set; }

		public ICharacter Character { get; set; }

		/// <summary>
		/// When true, the card is drawn greyed out in the checklist.
		/// </summary>
		public bool locked { get; set; }
        
		public Vector2 size { get; set; }

		/// <summary>
		/// An empty value hides the attribute highlight for this item.
		/// </summary>
		public string SortKey { get; set; }
	}
}
