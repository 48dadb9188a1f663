/*
 * Builds and fills player decks: clones go through ICloneable, ClearDeck makes an empty deck of
 * equal length, and AutoDeck and FillDeck put character ids into empty slots after sorting
 * characters by affinity fit, then by total stats, highest first.
 */
using System;
using System.Collections.Generic;

using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.DeckModule.Factories
{
	public class DeckFactory : IDeckFactory
	{
		public DeckFactory()
		{
		}

		public T CloneDeck<T>(IGamerDeck sourceDeck) where T : class, IGamerDeck, System.ICloneable
		{
			if (sourceDeck == null)
			{
				return null;
			}
			// A deck that is not a T throws InvalidCastException here; a clone that is not a T
			// comes back as null.
			T castedDeck = (T)sourceDeck;
			return castedDeck.Clone() as T;
		}

		public T[] CloneDecks<T>(IGamerDeck[] sourceDecks) where T : class, IGamerDeck, System.ICloneable
		{
			if (sourceDecks == null)
			{
				return null;
			}

			T[] decks = new T[sourceDecks.Length];

			for (var i = 0; i < sourceDecks.Length; ++i)
			{
				// Null entries stay null in the result array, which has the same length as the
				// input.
				decks[i] = CloneDeck<T>(sourceDecks[i]);
			}

			return decks;
		}

		public IGamerDeck ClearDeck(IGamerDeck deck)
		{
			if (deck == null)
			{
				return null;
			}

			// The passed deck is not modified here; only its length is reused.
			GamerDeck clearedDeck = new GamerDeck(deck.DeckLength);
			return clearedDeck;
		}

		public IGamerDeck AutoDeck(List<ICharacterProfileStats> characters, DeckConstants.AutoDeckOptions option)
		{
			int deckLen = DeckConstants.MEDIUM_SIZE_DECK;
			GamerDeck deck = new GamerDeck(deckLen);
			return this.FillDeck(deck, characters, option);
		}

		public IGamerDeck FillDeck(IGamerDeck gamerDeck, List<ICharacterProfileStats> characters, DeckConstants.AutoDeckOptions option)
		{
			if (characters != null)
			{
				// Sorts the caller's list in place, because List.Sort reorders that list and the
				// same list is returned.
				characters = SortCharactersForAuto(characters, option);

				// Fills at most the empty slots: with 3 empty slots and 10 characters, the ids of
				// the top 3 are added.
				int removeIndex = System.Math.Min(gamerDeck.EmptyCardsCount, characters.Count);

				for (int i = 0; i < removeIndex; i++)
				{
					gamerDeck.AddCharacter(characters[i].Id);
				}
			}

			return gamerDeck;
		}

		private List<ICharacterProfileStats> SortCharactersForAuto(List<ICharacterProfileStats> characters, DeckConstants.AutoDeckOptions option)
		{
			CharacterConstants.Affinity firstAffinityChoice = CharacterConstants.Affinity.None;
			CharacterConstants.Affinity secondAffinityChoice = CharacterConstants.Affinity.None;
			CharacterConstants.Affinity thirdAffinityChoice = CharacterConstants.Affinity.None;

			// Each element option sets a preference order, such as Fire, then Earth, then Water;
			// Neutral sets only a first choice, and any other option leaves all three choices
			// None.
			switch(option)
			{
				case DeckConstants.AutoDeckOptions.Earth:
					firstAffinityChoice = CharacterConstants.Affinity.Earth;
					secondAffinityChoice = CharacterConstants.Affinity.Water;
					thirdAffinityChoice = CharacterConstants.Affinity.Fire;
					break;
				case DeckConstants.AutoDeckOptions.Fire:
					firstAffinityChoice = CharacterConstants.Affinity.Fire;
					secondAffinityChoice = CharacterConstants.Affinity.Earth;
					thirdAffinityChoice = CharacterConstants.Affinity.Water;
					break;
				case DeckConstants.AutoDeckOptions.Neutral:
					firstAffinityChoice = CharacterConstants.Affinity.Neutral;
					break;
				case DeckConstants.AutoDeckOptions.Water:
					firstAffinityChoice = CharacterConstants.Affinity.Water;
					secondAffinityChoice = CharacterConstants.Affinity.Fire;
					thirdAffinityChoice = CharacterConstants.Affinity.Earth;
					break;
			}

			characters.Sort((c1, c2) =>
			{
				var comp = 0;
				var rank1 = AffinityRank(c1.AffinityEnum, firstAffinityChoice, secondAffinityChoice, thirdAffinityChoice);
				var rank2 = AffinityRank(c2.AffinityEnum, firstAffinityChoice, secondAffinityChoice, thirdAffinityChoice);

				//Character have the same affinity
				if (c1.AffinityEnum == c2.AffinityEnum ||
					(firstAffinityChoice == CharacterConstants.Affinity.None && c1.AffinityEnum != firstAffinityChoice && c2.AffinityEnum != firstAffinityChoice) ||
					//exchanged character affinity + 2 choices
					(secondAffinityChoice != CharacterConstants.Affinity.None && (c1.AffinityEnum == CharacterConstants.Affinity.None && c2.AffinityEnum == secondAffinityChoice
					|| c2.AffinityEnum == CharacterConstants.Affinity.None && c1.AffinityEnum == secondAffinityChoice)) ||
					//neutral 1 choice
					firstAffinityChoice == CharacterConstants.Affinity.None)
				{
					comp = 0;
				}
				//Character 1 ranks before Character 2 in the order of choices
				else if (rank1 < rank2)
				{
					comp = -1;
				}
				else //Character 2 ranks before Character 1, or both rank the same
				{
					comp = rank1 > rank2 ? 1 : 0;
				}

				return PostCompare(comp, c1, c2);
			});

			return characters;
		}

		int PostCompare(int prevComp, ICharacterProfileStats c1, ICharacterProfileStats c2)
		{
			if(prevComp == 0)
			{
				// Ties sort by TotalStats in descending order: 80 against 50 gives
				// 50.CompareTo(80), which is negative, so the character with 80 comes first.
				return c2.TotalStats.CompareTo(c1.TotalStats);
			}

			return prevComp;
		}

		/// <summary>
		/// Rank 0 for the first choice, 1 for the second choice or for no affinity when a second
		/// choice exists, 2 for the third, and 3 otherwise; with option Fire, Fire ranks 0, Earth 1
		/// and Water 2.
		/// </summary>
		private static int AffinityRank(CharacterConstants.Affinity affinity, CharacterConstants.Affinity first, CharacterConstants.Affinity second, CharacterConstants.Affinity third)
		{
			if (affinity == first)
			{
				return 0;
			}
			if (second != CharacterConstants.Affinity.None && (affinity == second || affinity == CharacterConstants.Affinity.None))
			{
				return 1;
			}
			if (third != CharacterConstants.Affinity.None && affinity == third)
			{
				return 2;
			}
			return 3;
		}
	}
}
