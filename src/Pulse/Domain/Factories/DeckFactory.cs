/*
 * Creates deck objects for deck editing: it clones decks through ICloneable and builds fresh
 * GamerDeck instances for resizing, clearing and automatic filling.
 */
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Domain.Factories
{
	public class DeckFactory : IDeckFactory
	{

		public DeckFactory ()
		{
		}

		/// <summary>
		/// The source must actually be a T; the direct cast throws InvalidCastException otherwise.
		/// </summary>
		public T CloneDeck<T>(IGamerDeck sourceDeck) where T : class, IGamerDeck, System.ICloneable {
			T deck = (T)sourceDeck;
			return deck.Clone() as T;
		}
		
		public T[] CloneDecks<T> (IGamerDeck[] sourceDecks) where T : class, IGamerDeck, System.ICloneable {
			
			var decks = new T[sourceDecks.Length];

			for (int i = 0; i < sourceDecks.Length; i++) {
				decks[i] = ((T)sourceDecks[i]).Clone() as T;
			}

			return decks;
		}

		public int[][] GetDecks(IGamerDeck[] decks) {

			int [][] myArray = new int[decks.Length][]; 
			
			return myArray;
		}

		/// <summary>
		/// Copies ids from the first min(newSize, old length) slots to the same positions, skipping
		/// id 0 as empty. For example, shrinking from 5 to 3 keeps slots 0-2, and growing from 3 to
		/// 5 leaves slots 3-4 unset.
		/// </summary>
		public IGamerDeck ResizeDeck(IGamerDeck deck, int newSize) {
			GamerDeck gamerDeck = new GamerDeck(newSize);
			
			for (int i = 0; i < newSize; i++) {
				if(i < deck.DeckLength){
					long id = deck.GetCharacterAtIndex(i);
					if(id != 0)
						gamerDeck.AddCharacter(id, i);
				}
			}
			return gamerDeck;
		}

		public IGamerDeck ClearDeck(IGamerDeck deck) {
			GamerDeck gamerDeck = new GamerDeck(deck.DeckLength);
			return gamerDeck;
		}

		public IGamerDeck AutoDeck(int deckSize, List<ICharacterProfileStats> characters) {
			GamerDeck gamerDeck = new GamerDeck(deckSize);

			// Takes the deckSize characters with the highest Power; ties keep their list order
			// because OrderByDescending is a stable sort.
			var sorted = characters.OrderByDescending (x => x.Power).Take(deckSize).ToList();
			foreach (var character in sorted) {
				gamerDeck.AddCharacter (character.Id, -1);
			}
			return gamerDeck;
		}
	}
}
