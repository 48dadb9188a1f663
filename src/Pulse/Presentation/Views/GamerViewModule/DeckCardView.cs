/*
 * Shows or hides a deck card and, only while shown, sets its leader tag.
 */
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class DeckCardView : MonoBehaviour
    {
        public Image raceIcon;
        public GameObject leaderTag;
        
        public void UpdateView(bool enabled, ICharacter characterStats, bool isLeader)
        {
            gameObject.SetActive(enabled);

            // When disabled, the leader tag keeps its previous state.
            if (enabled)
            {
                SetLeaderTypeState(isLeader);
            }
        }

        public void SetLeaderTypeState(bool state)
        {
            if (leaderTag)
            {
                leaderTag.SetActive(state);
            }
        }
    }
}
