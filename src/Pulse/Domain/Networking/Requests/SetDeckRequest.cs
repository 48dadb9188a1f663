/*
 * Sends all decks to /deck/syncDecks as a dictionary keyed by one-based position strings.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
	public class SetDeckRequest : BaseRequest
	{
		public SetDeckRequest( IGamerDeck[] decks )
		{
			Decks = new Dictionary<string, GamerDeck>();
			// A three-deck array gives the keys 1, 2 and 3; the as cast stores null for any deck
			// that is not a GamerDeck.
			for(int i = 0; i < decks.Length; ++i)
				Decks.Add( string.Empty + ( i + 1 ), decks[i] as GamerDeck );
		}
		
		[JsonProperty("decks")]
		public Dictionary<string, GamerDeck> Decks { get; private set; }
		
		override public string Path { get { return "/deck/syncDecks"; } }
	}
}
