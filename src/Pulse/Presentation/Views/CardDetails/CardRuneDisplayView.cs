/*
 * Shows a card's attributes and its equipped runes. All rune slots are reset first, so slots with
 * no matching rune stay empty. Each rune is then placed in the slot at its rune type minus one.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.RuneModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class CardRuneDisplayView : MonoBehaviour
    {
        [SerializeField]
        private CardAttributesDisplayView attributesView;

        [SerializeField]
        private List<RuneSlotView> runeSlots;
        public void Init(ICharacterProfileStats stats)
        {
            attributesView.Reset();
            attributesView.Init(stats);
            var runes = stats.Runes;
            foreach (var runeSlotItem in runeSlots)
            {
                runeSlotItem.Reset();
            }
            foreach (var runeItem in runes)
            {
                // Rune types start at 1, so type 1 goes to slot 0 and type 3 to slot 2.
                int runeSlotIndex = (int)runeItem.RuneType - 1;
                runeSlots[runeSlotIndex].Init(runeItem.RuneType, runeItem.IconID);
            }
        }

        public void CleanResources()
        {
            for (int x = 0; x < runeSlots.Count; x++)
            {
                runeSlots[x].CleanResources();
            }
        }
    }
}
