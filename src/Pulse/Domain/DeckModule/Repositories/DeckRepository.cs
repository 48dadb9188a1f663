/*
 * Keeps an editable working copy of the player's decks, cloned from the gamer service, plus a
 * selected deck index that is loaded lazily from local storage. Edits such as clearing, resizing,
 * auto-building, filling and skill point assignment replace or change the current entry of that
 * copy, and SaveDecks and ResizeDeck post the whole array to the server. GetCurrentDeckIndex
 * resolves which entry is current, clamping the stored index to the number of decks the gamer
 * service holds. Most methods index gamerDecks directly, so the copy must first be loaded through
 * the GamerDecks getter, SetupDecksFromGamer or the setter.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.DeckModule.Factories;
using BridaFen.Infrastructure.LocalStorage.Services;
using ThriftMasterData;

namespace BridaFen.Pulse.Domain.DeckModule.Repositories
{
    public class DeckRepository : IDeckRepository
    {
        protected IDeckFactory _deckFactory;
        protected IServerCommunicationService _serverCommunicationService;
        protected IGamerService _gamerService;
        protected ICharacterService _characterService;
        protected ILocalStorageService _localStorageService;
        protected IKeyValueService _keyValueService;

        /// <summary>
        /// Working copy of the decks; edits go here, not into the gamer service's decks, until
        /// SaveDecks or ResizeDeck posts them.
        /// </summary>
        protected IGamerDeck[] gamerDecks;
        /// <summary>
        /// -1 means the index has not yet been read from storage; GetCurrentDeckIndex loads it on
        /// first use.
        /// </summary>
        protected int currentDeckIndex = -1;

        public DeckRepository(
            IDeckFactory deckFactory,
            IServerCommunicationService serverCommunicationService,
            IGamerService gamerService,
            ICharacterService characterService,
            ILocalStorageService localStorageService,
            IKeyValueService keyValueService)
        {
            _deckFactory = deckFactory;
            _serverCommunicationService = serverCommunicationService;
            _gamerService = gamerService;
            _characterService = characterService;
            _localStorageService = localStorageService;
            _keyValueService = keyValueService;
        }

        /// <summary>
        /// Cloning is delegated to the deck factory; T picks the concrete deck type of the result.
        /// </summary>
        public T CloneDeck<T> (IGamerDeck deck) where T : class, IGamerDeck, ICloneable
        {
            return _deckFactory.CloneDeck<T> (deck);
        }

        public T[] CloneDecks<T> (IGamerDeck[] decks) where T : class, IGamerDeck, ICloneable
        {
            return _deckFactory.CloneDecks<T> (decks);
        }

        #region IDeckRepository implementation

        public int CurrentDeckIndex
        {
            get
            {
                return currentDeckIndex;
            }
        }

        public IGamerDeck[] GamerDecks
        {
            get
            {
                // Lazy load: the first read clones the gamer service's decks, and later reads
                // return that same array, edits included.
                if (gamerDecks == null)
                {
                    SetupDecksFromGamer();
                }

                return gamerDecks;
            }
            set 
            {
                gamerDecks = value;
            }
        }

        public IGamerDeck CurrentDeck
        {
            get
            {
                // Reads the gamer service's decks rather than the working copy, so unsaved edits
                // are not visible here.
                var decks = _gamerService.GetCurrentGamerDecks();
                return decks[GetCurrentDeckIndex()];
            }
        }

        public int GetCurrentDeckIndex()
        {
            // Used as the upper bound only when the gamer service returns no decks.
            int maxDeckIndex = 1;

            var gamerDecks = _gamerService.GetCurrentGamerDecks();

            if (gamerDecks != null)
            {
                maxDeckIndex = gamerDecks.Length - 1;
            }

            // Storage is read until the field holds something other than -1; after that the cached
            // value is used.
            if (currentDeckIndex == -1)
            {
                currentDeckIndex = _localStorageService.GetInt("CurrentDeckIndex");
            }

            // Clamps without changing the field: with 3 decks and a stored 5, maxDeckIndex is 2
            // and 2 is returned, while a negative stored value gives 0.
            return currentDeckIndex >= 0
                ? (currentDeckIndex <= maxDeckIndex
                ? currentDeckIndex
                : maxDeckIndex) : 0;
        }

        public void SetCurrentDeckIndex(int deckIndex, bool saveInStorage)
        {
            // Out-of-range indices are ignored silently; the valid range is 0 up to
            // MAX_NUMBER_OF_DECKS minus one.
            if (deckIndex < 0 || deckIndex >= DeckConstants.MAX_NUMBER_OF_DECKS)
            {
                return;
            }

            currentDeckIndex = deckIndex;

            if (saveInStorage) 
            {
                _localStorageService.Save("CurrentDeckIndex", currentDeckIndex);
            }
        }

        public void SetupDecksFromGamer()
        {
            var decksFromGamer = _gamerService.GetCurrentGamerDecks();
            // Cloning keeps later edits from changing the gamer service's own deck objects.
            gamerDecks = CloneDecks<GamerDeck>(decksFromGamer);
            // Called for its side effect of loading the stored index into currentDeckIndex; the
            // return value is discarded.
            GetCurrentDeckIndex();
        }

        public int GetMaxSkillPoints()
        {
            // Total skill point budget per deck, shared by every auto-assign method below.
            var deckSkillPoints = _keyValueService.GetIntValue("deck_skill_points_medium");
            return deckSkillPoints;
        }

        /// <summary>
        /// Discards unsaved edits to the current deck by copying it again from the gamer service's
        /// version.
        /// </summary>
        public void ResetCurrentDeck()
        {
            // A new clone of the deck is made to make sure we're not keeping a reference to CurrentDeck.
            gamerDecks[GetCurrentDeckIndex()] = CloneDeck<GamerDeck>(CurrentDeck);
        }

        public void SaveDecks(Action onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
        {
            var setDecksRequest = new SetDeckRequest(gamerDecks);

            // Posts every working deck in one request; the response is ignored and the success
            // callback runs only when one was given.
            _serverCommunicationService.SupernovaPostRequest<SaveDecksResponse>(setDecksRequest, (DeckResponse) =>
            {
                if (onSuccessCallback != null)
                {
                    onSuccessCallback.Invoke();
                }
            }, onErrorCallback);
        }

        public void ClearDeck()
        {
            var originalDeck = gamerDecks[GetCurrentDeckIndex()];
            // The factory returns the cleared deck, which replaces the slot entry rather than the
            // old deck being changed in place.
            gamerDecks[GetCurrentDeckIndex()] = _deckFactory.ClearDeck(originalDeck);
        }

        /// <summary>
        /// Keeps the characters of the slots that fit the new size, then posts all the decks at
        /// once with no callbacks.
        /// </summary>
        public void ResizeDeck<T>(int newSize) where T : BaseResponse, new()
        {
            var originalDeck = gamerDecks[GetCurrentDeckIndex()];
            var resizedDeck = new GamerDeck(newSize);
            // Copies up to the smaller of the two sizes: shrinking 8 to 5 keeps slots 0 to 4, and
            // growing 5 to 8 leaves slots 5 to 7 empty.
            for (int i = 0; i < newSize && i < originalDeck.DeckLength; i++)
            {
                long characterId = originalDeck.GetCharacterAtIndex(i);
                // A character id of 0 marks an empty slot, which is not copied.
                if (characterId != 0)
                    resizedDeck.AddCharacter(characterId, i);
            }
            gamerDecks[GetCurrentDeckIndex()] = resizedDeck;
            // T is only the response type to parse; no callbacks are passed.
            _serverCommunicationService.SupernovaPostRequest<T>(new SetDeckRequest(gamerDecks), null, null);
        }

        /// <summary>
        /// Fills a deck of the given size with the strongest characters, replacing the current
        /// deck only when it differs.
        /// </summary>
        public void AutoDeck(int deckSize)
        {
            var characters = new List<ICharacterProfileStats>();
            foreach (var characterId in _gamerService.GetGamerCharacterIdsList())
            {
                // Stats are fetched without a class boost, unlike the overload below.
                characters.Add(_characterService.GetCharacterProfileStatsById(characterId, false));
            }

            // Starts from an empty deck of deckSize and lets the factory fill it with no class
            // restriction.
            var autoDeck = _deckFactory.FillDeck(new GamerDeck(deckSize), characters, DeckConstants.AutoDeckOptions.Any);
            // CompareDecks returns true when the decks match or either is null, so the deck is
            // replaced only on a real difference.
            if (!CompareDecks(gamerDecks[GetCurrentDeckIndex()], autoDeck))
                gamerDecks[GetCurrentDeckIndex()] = autoDeck;
        }

        /// <summary>
        /// Builds a whole new deck from every owned character with the class boost applied, keeping
        /// the current deck if the result matches it.
        /// </summary>
        public void AutoDeck(DeckConstants.AutoDeckOptions option, IClassBoost classBoost)
        {
            var gamerCharacterIds = _gamerService.GetGamerCharacterIdsList();
            var autoDeck = CreateAutoDeck(gamerCharacterIds, classBoost, option);
            
            var originalDeck = gamerDecks[GetCurrentDeckIndex()];
            // isNewDeck holds CompareDecks' result, which is true when the decks match; a null
            // auto deck also yields true and leaves the deck in place.
            var isNewDeck = CompareDecks(originalDeck, autoDeck);

            if(!isNewDeck)
                gamerDecks[GetCurrentDeckIndex()] = autoDeck;
        }

        public IGamerDeck CreateAutoDeck(List<long> gamerCharacterIds, IClassBoost classBoost, DeckConstants.AutoDeckOptions option)
        {
            if(gamerCharacterIds == null)
            {
                // Callers get null here; CompareDecks treats a null deck as equal, so AutoDeck
                // keeps the existing deck.
                return null;
            }

            var characterList = new List<ICharacterProfileStats>();

            for(int i = 0; i < gamerCharacterIds.Count; i++)
            {
                characterList.Add(_characterService.GetCharacterProfileStatsById(gamerCharacterIds[i], false, false, classBoost));
            }

            // The factory chooses the characters and the deck size from the boosted stats and the
            // option.
            var autoDeck = _deckFactory.AutoDeck(characterList, option);
            return autoDeck;
        }

        /// <summary>
        /// Keeps the characters already placed and fills remaining space from owned characters not
        /// yet in the deck.
        /// </summary>
        public void FillDeck(DeckConstants.AutoDeckOptions option, IClassBoost classBoost)
        {
            var availableCards = RemoveCardsFromCurrentDeck();
            var characters = new List<ICharacterProfileStats>();

            for(int i = 0; i < availableCards.Count; i++)
            {
                characters.Add(_characterService.GetCharacterProfileStatsById(availableCards[i], false, false, classBoost));
            }

            var originalDeck = gamerDecks[GetCurrentDeckIndex()];
            // Works on a clone so the working deck changes only if the filled result differs.
            var fillDeckModel = (IGamerDeck)originalDeck.Clone();
            fillDeckModel = _deckFactory.FillDeck(fillDeckModel, characters, option);

            var isNewDeck = CompareDecks(originalDeck, fillDeckModel);

            if(!isNewDeck)
                gamerDecks[GetCurrentDeckIndex()] = fillDeckModel;
        }

        /// <summary>
        /// Example: owned ids [1, 2, 3, 4] with deck [2, 4] give [1, 3]. It removes from the list
        /// GetGamerCharacterIdsList returned and returns that same list.
        /// </summary>
        private List<long> RemoveCardsFromCurrentDeck()
        {
            var gamerCharacterIds = _gamerService.GetGamerCharacterIdsList();
            // Uses the GamerDecks property, so this path loads the working copy if it is missing.
            var currentDeckIds = this.GamerDecks[this.GetCurrentDeckIndex()].Characters;

            for(int i = 0; i < currentDeckIds.Count; i++)
            {
                int index = gamerCharacterIds.IndexOf(currentDeckIds[i]);
                if(index != -1)
                {
                    gamerCharacterIds.Remove(currentDeckIds[i]);
                }
            }

            return gamerCharacterIds;
        }

        public bool CompareDecks(IGamerDeck originalDeck, IGamerDeck newDeck)
        {
            // A null on either side counts as the same deck, which callers read as no change.
            if (originalDeck == null || newDeck == null)
            {
                return true;
            }

            var areSameDeck = true;

            // Walks the new deck's slot count; any missing slot on either side or any differing
            // CharId makes the result false.
            for (int i = 0; i < newDeck.Slots.Keys.Count; i++)
            {
                var newDeckSlot = newDeck.GetDeckSlotAtIndex(i);
                var originalDeckSlot = originalDeck.GetDeckSlotAtIndex(i);
                areSameDeck = areSameDeck && newDeckSlot != null && originalDeckSlot != null && originalDeckSlot.CharId == newDeckSlot.CharId;
            }

            return areSameDeck;
        }

        public void ClearSkillPoints()
        {
            // Sets every slot of the current deck to zero points.
            foreach(var deckSlot in gamerDecks[GetCurrentDeckIndex()].Slots.Values)
            {
                deckSlot.SkillPoints = 0;
            }
        }

        public void AutoAssignSkillPoints(DeckConstants.AutoSkillPointsOptions option)
        {
            // Any option without a case below leaves skill points unchanged.
            switch (option)
            {
                case DeckConstants.AutoSkillPointsOptions.Distribute_Evenly:
                    AutoAssignSkillPointsEvenly(gamerDecks[GetCurrentDeckIndex()]);
                    break;

                case DeckConstants.AutoSkillPointsOptions.Fill_Short_First:
                    AutoAssignSkillPointsShortFirst(gamerDecks[GetCurrentDeckIndex()]);
                    break;

                case DeckConstants.AutoSkillPointsOptions.Fill_Long_First:
                    AutoAssignSkillPointsLongFirst(gamerDecks[GetCurrentDeckIndex()]);
                    break;
            }
        }

        public void AutoAssignSkillPointsShortFirst(IGamerDeck gamerDeck)
        {
            if (gamerDeck == null)
            {
                return;
            }

            var characterProfileList = _characterService.GetCharacterProfileListByIds(gamerDeck.Characters);
            // Ascending by SkillCounter, so the smallest demands are met in full first.
            characterProfileList.Sort(SkillPointsComparer);
            AssignSkillPointsWithCharacters(characterProfileList, gamerDeck);
        }

        public void AutoAssignSkillPointsLongFirst(IGamerDeck gamerDeck)
        {
            if (gamerDeck == null)
            {
                return;
            }

            var characterProfileList = _characterService.GetCharacterProfileListByIds(gamerDeck.Characters);
            characterProfileList.Sort(SkillPointsComparer);
            // Reverses the ascending sort so the largest demands are served first.
            characterProfileList.Reverse();
            AssignSkillPointsWithCharacters(characterProfileList, gamerDeck);
        }

        public void AutoAssignSkillPointsEvenly(IGamerDeck gamerDeck)
        {
            if (gamerDeck == null)
            {
                return;
            }

            int totalSkillPoints = GetMaxSkillPoints();
            // Integer division drops the remainder: 100 points over 3 slots gives 33 each with 1
            // unused. DeckLength must be nonzero, because integer division by zero throws.
            int skillPointsPerCharacter = totalSkillPoints / gamerDeck.DeckLength;
            foreach (var deckSlot in gamerDeck.Slots.Values)
            {
                deckSlot.SkillPoints = skillPointsPerCharacter;
            }
        }

        /// <summary>
        /// Orders characters by SkillCounter in ascending order.
        /// </summary>
        public int SkillPointsComparer(ICharacterProfileStats character1, ICharacterProfileStats character2)
        {
            if (character1 == null || character2 == null)
            {
                return -1;
            }

            return character1.SkillCounter.CompareTo(character2.SkillCounter);
        }

        // This function is called after the list of characters is sorted, based on the selected option.
        // It assigns the most amount of points it can first to the left-most character, etc.
        public void AssignSkillPointsWithCharacters(List<ICharacterProfileStats> characters, IGamerDeck gamerDeck)
        {
            // Greedy pass: with a budget of 100 and counters 40, 50, 30, the slots get 40, 50 and
            // 10, and every later character gets 0.
            int skillPointsAvailable = GetMaxSkillPoints();

            for (int i = 0; i < characters.Count; i++)
            {
                var skillCounter = characters[i].SkillCounter;

                if (skillPointsAvailable < characters[i].SkillCounter)
                {
                    skillCounter = skillPointsAvailable;
                }

                // Points are subtracted before the slot lookup, so a character whose slot is not
                // found still uses up its share.
                skillPointsAvailable -= skillCounter;

                var deckSlotIndex = gamerDeck.GetCharacterIndex(characters[i].Id);
                var deckSlot = gamerDeck.GetDeckSlotAtIndex(deckSlotIndex);

                if (deckSlot != null)
                {
                    deckSlot.SkillPoints = skillCounter;
                }
            }
        }

        #endregion
    }
}
