/*
 * Keeps working copies of the gamer's decks and the selected deck index, and applies edits to
 * them. SetupDecksFromGamer clones the gamer's decks into gamerDecks and loads the index from
 * local storage. ResizeDeck, ClearDeck and AutoDeck then replace the deck at that index, and
 * SaveDecks posts the working copies to the server. CurrentDeck and GamerHasDeckOfSize read the
 * gamer service's decks instead of the working copies.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Factories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.SupernovaModule.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Supernova.Client;
using BridaFen.Infraestructure.LocalStorageModule.Services;

namespace BridaFen.Pulse.Domain.Services
{
	public class DeckRepository : IDeckRepository
	{
		private IDeckFactory _deckFactory;
		private SupernovaModule.Services.ISupernovaService _supernovaService;
		private IGamerService _gamerService;
		private ICharacterService _characterService;
		private ILocalStorageService _localStorageService;
		
		private IGamerDeck[] gamerDecks;
		/// <summary>
		/// A value of -1 means the index is not yet loaded; GetCurrentDeckIndex fills it from local
		/// storage on first use.
		/// </summary>
		private int currentDeckIndex = -1;

		public DeckRepository (IDeckFactory deckFactory,
		                       SupernovaModule.Services.ISupernovaService supernovaService,
		                       IGamerService gamerService,
		                       ICharacterService characterService,
		                       ILocalStorageService localStorageService)
		{
			_deckFactory = deckFactory;
			_supernovaService = supernovaService;
			_gamerService = gamerService;
			_characterService = characterService;
			_localStorageService = localStorageService;
		}
		
		#region IDecksServices implementation
		
		public T CloneDeck<T>(IGamerDeck deck) where T : class, IGamerDeck, System.ICloneable {
			return _deckFactory.CloneDeck<T> (deck);
		}

		public T[] CloneDecks<T> (IGamerDeck[] decks) where T : class, IGamerDeck, System.ICloneable {
			
			return _deckFactory.CloneDecks<T>(decks);
		}
		
		public IGamerDeck[] GamerDecks {
			get {
				return gamerDecks;
			}
			set {
				gamerDecks = value;
			}
		}
		
		public int GetCurrentDeckIndex ()
		{
			if (currentDeckIndex == -1) {
				currentDeckIndex = _localStorageService.Get<int> ("CurrentDeckIndex");
			}

			return currentDeckIndex;
		}
		
		public void SetCurrentDeckIndex (int deckIndex, bool saveInStorage)
		{
			currentDeckIndex = deckIndex;

			if (saveInStorage)
				_localStorageService.Save<int> ("CurrentDeckIndex", currentDeckIndex);
		}
		
		public IGamerDeck CurrentDeck {
			get {
				// Indexes the gamer service's decks, not gamerDecks, so edits made to the working
				// copies are not reflected through this property.
				return _gamerService.GetCurrentGamerDecks () [GetCurrentDeckIndex ()];
			}
		}
		
		public void SetupDecksFromGamer ()
		{
			IGamerDeck[] decksFromGamer = _gamerService.GetCurrentGamerDecks ();
			gamerDecks = this.CloneDecks<GamerDeck> (decksFromGamer);
			// Called for its side effect of loading the stored index. ResizeDeck, ClearDeck and
			// AutoDeck need that index because they read currentDeckIndex directly; while it is
			// still -1, their indexing throws IndexOutOfRangeException.
			GetCurrentDeckIndex ();
		}
		
		public bool GamerHasDeckOfSize(int deckSize){
			IGamerDeck[] gamerDecks = _gamerService.GetCurrentGamerDecks ();
			
			bool hasDeck = false;
			foreach (IGamerDeck deck in gamerDecks) {
				if(deck.DeckLength == deckSize){
					hasDeck = true;
					break;
				}
			}
			
			return hasDeck;
		}
		
		public void SaveDecks<T> (Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
		{
			var setDeckRequest = new SetDeckRequest(gamerDecks);
			_supernovaService.SupernovaPostRequest<T> (setDeckRequest, onSuccessCallback, onErrorCallback);
		}
		
		public void ResizeDeck<T> (int newSize) where T : BaseResponse, new()
		{
			// Replaces the slot with a new deck and immediately saves all decks without callbacks,
			// so the caller gets no success or error notification.
			IGamerDeck gamerCurrentDeck = gamerDecks [currentDeckIndex];
			gamerDecks [currentDeckIndex] = _deckFactory.ResizeDeck (gamerCurrentDeck, newSize);
			this.SaveDecks<T> ();
		}
		
		public void ClearDeck ()
		{
			// Unlike ResizeDeck, this does not save; callers must call SaveDecks to send the
			// cleared deck.
			IGamerDeck gamerCurrentDeck = gamerDecks [currentDeckIndex];
			gamerDecks [currentDeckIndex] = _deckFactory.ClearDeck (gamerCurrentDeck);

		}
		
		public void AutoDeck (int deckSize)
		{
			var collection_ids = _gamerService.GetGamerCharacterIdsList();
			List<ICharacterProfileStats> gamercharacters = new List<ICharacterProfileStats>();
			
			foreach (var id in collection_ids) {
				gamercharacters.Add( _characterService.GetCharacterProfileStatsById (id, false) ); 
			}
			
			// Starts true and stays true only if every slot of the new deck matches the current
			// deck's slot by character id. For example, a new deck of A,B,C against a current deck
			// of A,B,C keeps the current deck, while A,B,D replaces it.
			bool repeatDeck = true;

			IGamerDeck autoDeck = _deckFactory.AutoDeck (deckSize, gamercharacters);
			
			for(int i=0; i<autoDeck.Slots.Keys.Count; i++){
				
				IGamerDeckSlot newCharInSlot = autoDeck.GetDeckSlotAtIndex(i);
				IGamerDeckSlot currentCharInSlot = gamerDecks [currentDeckIndex].GetDeckSlotAtIndex(i);
				
				repeatDeck = repeatDeck && (newCharInSlot != null && currentCharInSlot != null && currentCharInSlot.CharId == newCharInSlot.CharId);
			}
			
			if(!repeatDeck)
				gamerDecks [currentDeckIndex] = autoDeck;
		}
		#endregion
	}
}
