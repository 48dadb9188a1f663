/*
 * One puzzle list row: an item type string, the gamer puzzle, its index and its cell size.
 */
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.PuzzleModule
{
	public class PuzzleItemData
	{
		public string ItemType
		{
			get;
			set;
		}

		public IGamerPuzzle Puzzle
		{
			get;
			set;
		}

		public int index
		{
			get;
			set;
		}

		public Vector2 size
		{
			get;
			set;
		}
	}
}
