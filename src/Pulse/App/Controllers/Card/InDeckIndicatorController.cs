/*
 * Marks which decks a card belongs to. Each position label gets alpha 1 when its index is in the
 * list and 0 otherwise, so {0, 2} shows labels 0 and 2; a null list changes nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Card
{
    public class InDeckIndicatorController : MonoBehaviour
    {
        [SerializeField] private GameObject content;
        [SerializeField] private Text[] positions;

        public void SetDecks(List<int> deckIndexes)
        {
            if (deckIndexes != null)
            {
                for (int i = 0; i < positions.Length; ++i)
                {
                    positions[i].SetAlpha(deckIndexes != null && deckIndexes.Contains(i) ? 1 : 0);
                }
            }
        }
    }
}
