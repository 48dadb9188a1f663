/*
 * DeckPosition groups a list of slots under a parent transform for one deck length.
 * PositionsController finds the slots for a length and activates only the matching parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.App.Controllers.Deck;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views
{
    [Serializable]
    public class DeckPosition<T>
    {
        public List<T> slots;
        public Transform slotParent;
        public int deckLength;
    }

    public class PositionsController<T, U> : MonoBehaviour where U : DeckPosition<T>
    {
        [SerializeField]
        private List<U> cardSlots;
        public int currentLength { get; private set; }

        public List<T> GetSlotsForLength(int length)
        {
            // If several entries share a length the first wins; if none match, the method returns
            // null.
            U entry = cardSlots.FirstOrDefault(x => x.deckLength == length);
            if (entry != null)
            {
                // Returns the stored list itself, not a copy.
                return entry.slots;
            }

            return null;
        }

        public void ShowSlotsForLength(int length)
        {
            // Recorded even when no entry matches, in which case every slot parent is hidden.
            currentLength = length;
            foreach (U entry in cardSlots)
            {
                entry.slotParent.gameObject.SetActive(entry.deckLength == length);
            }
        }
    }
}
