/*
 * The facade that game code uses for decks: most calls forward to the injected deck repository,
 * which holds the working deck copies and the current index. Cloning is fixed to GamerDeck. Two
 * helpers read a given deck directly without touching the repository.
 */
using System;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Factories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.Services
{
	public class DeckService : IDeckService
	{
		private IDeckRepository _deckRepository;
		
		public DeckService(IDeckRepository deckRepository){
			_deckRepository = deckRepository;
		}

		public long GetCharacterIdByDeckAndIndex(IGamerDeck deck, int slotIndex){
			return deck.GetCharacterAtIndex(slotIndex);
		}

		/// <summary>
		/// Compares ids only; the deck's GetLeaderId decides which character counts as leader.
		/// </summary>
		public bool IsCharacterLeaderWithDeck (long leaderCandidateId, IGamerDeck deck) {
			long leaderId = deck.GetLeaderId ();
			return (leaderId == leaderCandidateId);
		}

		public IGamerDeck CloneDeck (IGamerDeck deck)
		{
			IGamerDeck clonedDeck = _deckRepository.CloneDeck<GamerDeck> (deck); 
			
			return clonedDeck;
		}
		
		public IGamerDeck[] CloneDecks (IGamerDeck[] decks)
		{
			IGamerDeck[] clonedDecks = _deckRepository.CloneDecks<GamerDeck> (decks);
			// Also replaces the repository's working decks with the clones, so later resize,
			// clear, auto-fill and save calls act on them; CloneDeck has no such side effect.
			_deckRepository.GamerDecks = clonedDecks;
			return clonedDecks;
		}
		
		public void SaveDecks<T> (Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
		{
			_deckRepository.SaveDecks<T> (onSuccessCallback, onErrorCallback);
		}
		
		public void ResizeDeck<T> (int newSize) where T : BaseResponse, new()
		{
			_deckRepository.ResizeDeck<T> (newSize);
		}
		
		public void ClearDeck ()
		{
			_deckRepository.ClearDeck ();
		}
		
		public void SetupDecksFromGamer ()
		{
			_deckRepository.SetupDecksFromGamer ();
		}
		
		#region IDecksServices implementation
		
		public IGamerDeck[] GamerDecks {
			get {
				// Returns the repository's working array itself, so changes to its elements affect
				// what SaveDecks sends.
				return _deckRepository.GamerDecks;
			}
		}
		
		public int GetCurrentDeckIndex ()
		{
			return _deckRepository.GetCurrentDeckIndex(); 
		}

		/// <summary>
		/// Persists the index to local storage unless the caller passes false.
		/// </summary>
		public void SetCurrentDeckIndex (int deckIndex, bool saveInStorage = true)
		{
			_deckRepository.SetCurrentDeckIndex (deckIndex, saveInStorage);
		}

		public IGamerDeck CurrentDeck {
			get {
				return _deckRepository.CurrentDeck;
			}
		}
		
		public void AutoDeck (int deckSize)
		{
			_deckRepository.AutoDeck (deckSize);
		}
		
		public bool GamerHasDeckOfSize(int deckSize){
			return _deckRepository.GamerHasDeckOfSize (deckSize);
		}
		
		#endregion
	}
}
