/*
 * Shows or hides a single awaken icon on a deck sacrifice slot, using the flag passed to
 * SetAwaken.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule {

    public class DeckSacrificeSlotView : MonoBehaviour {
#pragma warning disable 0649
        [SerializeField]
        private GameObject AwakenIcon;
#pragma warning restore 0649
        public void SetAwaken(bool flag) {
            this.AwakenIcon.SetActive(flag);
        }
        
    }
}
