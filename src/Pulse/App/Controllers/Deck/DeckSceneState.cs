/*
 * Three deck scene states, numbered 0 to 2, about whether the collection is showing.
 */
namespace BridaFen.Pulse.App.Controllers.Deck
{
	public enum DeckSceneState
	{
		NOTSHOWINGCOLLECTION = 0,
		COLLECTIONHIDDEN,
		SHOWINGCOLLECTION
	}
}
