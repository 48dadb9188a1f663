/*
 * Pairs a deck size with its display string, both held in public fields set by the constructor.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
	public class DeckSize
	{
		public int deckSize;
		public string stringRepresentation;
		public DeckSize(int deckSize, string stringRepresentation)
		{
			this.deckSize = deckSize;
			this.stringRepresentation = stringRepresentation;
		}
	}

}
