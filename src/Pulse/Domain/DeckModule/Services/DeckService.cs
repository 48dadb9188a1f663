/*
 * Exposes deck operations to the rest of the app by forwarding nearly every call to the deck
 * repository, which holds the working decks and the current index. Two members answer from the
 * given deck without the repository. CloneDecks also installs its clones as the repository's
 * working decks, so calling it changes the state later edits act on.
 */
using System;
using BridaFen.Pulse.Domain.DeckModule.Repositories;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.DeckModule.Services
{
    public class DeckService : IDeckService
    {
        #region IDeckService Implementation

        private IDeckRepository _deckRepository;

        /// <summary>
        /// Fails fast on a missing repository, so each forwarded call below can assume one exists.
        /// </summary>
        public DeckService(IDeckRepository deckRepository)
        {
            if (deckRepository == null)
            {
                throw new ArgumentNullException("deckRepository == null");
            }

            _deckRepository = deckRepository;
        }

        /// <summary>
        /// Reads the deck directly; the repository and the working copy are not involved.
        /// </summary>
        public long GetCharacterIdByDeckAndIndex(IGamerDeck deck, int slotIndex)
        {
            return deck.GetCharacterAtIndex(slotIndex);
        }

        /// <summary>
        /// True only when the deck's leader id equals the candidate id.
        /// </summary>
        public bool IsCharacterLeaderWithDeck(long leaderCandidateId, IGamerDeck deck)
        {
            var leaderInDeck = deck.GetLeaderId();
            return leaderInDeck == leaderCandidateId;
        }

        public IGamerDeck CloneDeck(IGamerDeck deck)
        {
            var deckModel = _deckRepository.CloneDeck<GamerDeck>(deck);
            return deckModel;
        }

        public IGamerDeck[] CloneDecks(IGamerDeck[] decks)
        {
            var decksModel = _deckRepository.CloneDecks<GamerDeck>(decks);
            // The clones become the repository's working decks, replacing any loaded copy and its
            // unsaved edits.
            _deckRepository.GamerDecks = decksModel;
            return decksModel;
        }

		public void SaveDecks(Action onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
        {
            _deckRepository.SaveDecks(onSuccessCallback, onErrorCallback);
        }

		public void ClearDeck()
        {
            _deckRepository.ClearDeck();
        }

		public void SetupDecksFromGamer()
        {
            _deckRepository.SetupDecksFromGamer();
        }

		public IGamerDeck[] GamerDecks
        {
            get
            {
                // Reading this can trigger the repository's lazy load from the gamer service.
                return _deckRepository.GamerDecks;
            }
        }

		public int GetCurrentDeckIndex()
        {
            return _deckRepository.GetCurrentDeckIndex();
        }

		/// <summary>
		/// Defaults to persisting the index, whereas the repository requires the flag.
		/// </summary>
		public void SetCurrentDeckIndex(int deckIndex, bool saveInStorage = true)
        {
            _deckRepository.SetCurrentDeckIndex(deckIndex, saveInStorage);
        }

		public IGamerDeck CurrentDeck
        {
            get
            {
                // Comes from the gamer service's decks, not the edited working copy.
                return _deckRepository.CurrentDeck;
            }
        }

        /// <summary>
        /// T is the response type the repository's post request parses.
        /// </summary>
        public void ResizeDeck<T>(int newSize) where T : BaseResponse, new()
        {
            _deckRepository.ResizeDeck<T>(newSize);
        }

        public void AutoDeck(int deckSize)
        {
            _deckRepository.AutoDeck(deckSize);
        }

		public void AutoDeck(DeckConstants.AutoDeckOptions option, IClassBoost classBoost)
        {
            _deckRepository.AutoDeck(option, classBoost);
        }

		public void FillDeck(DeckConstants.AutoDeckOptions option, IClassBoost classBoost)
        {
            _deckRepository.FillDeck(option, classBoost);
        }

		public int GetMaxSkillPoints()
        {
            return _deckRepository.GetMaxSkillPoints();
        }

		public void ClearSkillPoints()
        {
            _deckRepository.ClearSkillPoints();
        }

		public void AutoAssignSkillPoints(DeckConstants.AutoSkillPointsOptions option)
        {
            _deckRepository.AutoAssignSkillPoints(option);
        }

		public void ResetCurrentDeck()
        {
            _deckRepository.ResetCurrentDeck();
        }

		#endregion
    }
}
