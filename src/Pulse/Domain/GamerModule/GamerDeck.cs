/*
 * Keeps a fixed-size deck of character slots keyed by position. DeckSize is the capacity, and
 * Slots holds only occupied positions, so an absent key is an empty slot. JSON stores slots under
 * string keys, and the private CardSlotsInternal converts between them and the int-keyed Slots.
 * Counting, lookup, add, swap and remove all work on Slots, and Clone copies every slot so the
 * copy can be edited without touching the original.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GamerModule
{
    using Newtonsoft.Json;
    
    public class GamerDeck : ICloneable, IGamerDeck
    {
        
        /// <summary>
        /// Leaves Slots unset; it is filled by JSON deserialization or by Clone.
        /// </summary>
        public GamerDeck() 
        {
        }

        public GamerDeck(int deckSize)
        {
            // Goes through the CardSlotsInternal setter, so Slots starts as an empty int-keyed
            // dictionary.
            CardSlotsInternal = new Dictionary<string, GamerDeckSlot>();
            DeckSize = deckSize;
        }

        public Dictionary<int, IGamerDeckSlot> Slots { get; set; }

        [JsonProperty("slots")]
        private Dictionary<string, GamerDeckSlot> CardSlotsInternal
        {
            set => Slots = value.CastToDictionary<int, IGamerDeckSlot, string, GamerDeckSlot>();
            get => Slots.CastToDictionary<string, GamerDeckSlot, int, IGamerDeckSlot>();
        }
        
        [JsonProperty("size")]
        public int DeckSize { get; set;}

        /// <summary>
        /// Order follows dictionary enumeration, not slot index.
        /// </summary>
        public List<long> Characters
        {
            get
            {
                var charIds = new List<long>();
                foreach (var deckSlot in Slots)
                {
                    charIds.Add(deckSlot.Value.CharId);
                }
                return charIds;
            }
        }

        public int DeckLength => DeckSize;

        public bool IsEmpty => NonEmptyCardsCount == 0;

        public bool IsFull => EmptyCardsCount == 0;

        /// <summary>
        /// Example: DeckSize 4 with slots at 0 and 2 gives 2 empty, so both IsFull and IsEmpty are
        /// false.
        /// </summary>
        public int EmptyCardsCount => DeckSize - NonEmptyCardsCount;

        public int NonEmptyCardsCount
        {
            get
            {
                int count = Slots.Keys.Count;
                return count;
            }
        }

        public bool CharacterExistsAtIndex(int index)
        {
            IGamerDeckSlot value = null;
            return Slots.TryGetValue(index, out value);
        }

        public long GetCharacterAtIndex(int index)
        {
            IGamerDeckSlot value = null;
            if (Slots.TryGetValue(index, out value))
            {
                return value.CharId;
            }
            return 0;
        }

        /// <summary>
        /// Scans positions 0 to DeckLength-1 for the lowest missing key, returning -1 when there is
        /// none. With DeckSize 3 and slots at 0 and 2, it returns 1.
        /// </summary>
        private int GetFirstEmptySlotIndex()
        {
            for (int i = 0; i < DeckLength; i++)
            {
                IGamerDeckSlot slot = null;
                if (!Slots.TryGetValue(i , out slot))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the CharId of the lowest-index slot flagged as leader, or 0 when no occupied
        /// slot has the flag.
        /// </summary>
        public long GetLeaderId()
        {
            for (int i = 0; i < DeckLength; i++)
            {
                IGamerDeckSlot slot = null;
                if (Slots.TryGetValue(i, out slot) && slot.IsLeader)
                {
                    return slot.CharId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the lowest index holding the character, or -1 when it is absent, so a character
        /// stored twice is found at its first slot.
        /// </summary>
        public int GetCharacterIndex(long characterId)
        {
            for (int i = 0; i < DeckLength; i++)
            {
                IGamerDeckSlot slot = null;
                if (Slots.TryGetValue(i, out slot) && slot.CharId == characterId)
                {
                    return i;
                }
            }
            return -1;
        }

        public bool AddCharacter(long characterId, int atIndex = -1)
        {
            // Because this check runs first, a full deck rejects even a replacement at an occupied
            // index.
            if (IsFull)
            {
                return false;
            }
            
            //No index supplied by caller. So, we need to fill the deck sequentially
            if (atIndex == -1)
            {
                atIndex = GetFirstEmptySlotIndex();
            }

            IGamerDeckSlot value;
            // An occupied slot keeps its SkillPoints and IsLeader; only the character changes.
            if (Slots.TryGetValue(atIndex, out value))
            {
                //If a character exists at an index, we need to replace that character with our new character.
                value.CharId = characterId;
            }
            else
            {
                //There is no character at current index. We need to add our new character at the given slot.
                value = new GamerDeckSlot();
                value.CharId = characterId;
                // Only a slot created at position 0 becomes leader; later adds never move the
                // leader flag.
                value.IsLeader = atIndex == 0;
                value.SkillPoints = 0;
                Slots[atIndex] = value;
            }
            return true;
        }

        /// <summary>
        /// Exchanges the character and skill points between the slot at atIndex and the first slot
        /// holding characterId, while IsLeader stays with the positions. Example: with slot 0 {A, 5
        /// pts, leader} and slot 2 {B, 2 pts}, SwapCharacter(B, 0) leaves slot 0 {B, 2 pts, leader}
        /// and slot 2 {A, 5 pts}.
        /// </summary>
        public bool SwapCharacter(long characterId, int atIndex)
        {
            if (NonEmptyCardsCount < 2)
            {
                return false;
            }
            
            if (atIndex < 0 || atIndex > DeckSize )
            {
                return false;
            }

            var previousCharacter = Slots[atIndex];
            var nextCharacter = Slots.Values.First(x => x.CharId == characterId);

            // The incoming character's skill points are saved before its slot is overwritten with
            // the previous occupant.
            var tempSkillPts = nextCharacter.SkillPoints;
            nextCharacter.CharId = previousCharacter.CharId;
            nextCharacter.SkillPoints = previousCharacter.SkillPoints;
            
            previousCharacter.CharId = characterId;
            previousCharacter.SkillPoints = tempSkillPts;
            
            return true;
        }
        
        /// <summary>
        /// Removes only the first slot found, leaving that position empty without shifting later
        /// slots or moving the leader flag.
        /// </summary>
        public bool RemoveCharacter(long characterId)
        {
            bool hasCardRemoved = false;

            int index = GetCharacterIndex(characterId);
            if (index != -1)
            {
                Slots.Remove(index);
                hasCardRemoved = true;
            }

            return hasCardRemoved;
        }

        public bool HasCharacter(long characterId)
        {
            return GetCharacterIndex(characterId) != -1;
        }

        public void ClearDeck()
        {
            Slots.Clear();
        }

        /// <summary>
        /// Each slot is cloned, so edits to the copy's slots do not reach this deck; keys are
        /// copied in their JSON string form and converted back through the setter.
        /// </summary>
        public System.Object Clone()
        {

            GamerDeck deck = new GamerDeck();
            Dictionary<string, GamerDeckSlot> newDeck = new Dictionary<string, GamerDeckSlot>();

            foreach (string key in CardSlotsInternal.Keys)
            {
                newDeck.Add(key, (GamerDeckSlot)CardSlotsInternal[key].Clone());
            }

            deck.CardSlotsInternal = newDeck;
            deck.DeckSize = DeckSize;

            return deck;
        }

        public IGamerDeckSlot GetDeckSlotAtIndex(int index)
        {
            IGamerDeckSlot value = null;
            if (Slots.TryGetValue(index, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Sums SkillPoints over occupied slots and skips null entries; for example, slots with 2
        /// and 3 points give 5.
        /// </summary>
        public int UsedSkillPoints
        {
            get
            {

                int count = 0;
                foreach (IGamerDeckSlot slot in Slots.Values)
                {
                    if (slot != null)
                    {
                        count += slot.SkillPoints;
                    }
                }

                return count;
            }
        }
    }
}
