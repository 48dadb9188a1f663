/*
 * Holds the data for one cell of a scrolling character list: the type used to pick its cell
 * prefab, the character, the cell size, a class boost and a sort key.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.StageModule;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
	public class CharacterScrollData : ICharacterProfileComparable
	{
		public string ItemType { get; set; }
		public ICharacterProfileStats Character { get; set; }
		public Vector2 Size { get; set; }
        public IClassBoost ClassBoost {get;set;}
	    public string SortKey { get; set; }
	}
}
