/*
 * Holds inspector references to four slot views, one each for hp, attack, defense and wisdom; each
 * slot view can toggle its own awaken icon.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule {

    public class DeckSacrificeView : MonoBehaviour {
#pragma warning disable 0649
        [SerializeField]
        private DeckSacrificeSlotView hpSlot;

        [SerializeField]
        private DeckSacrificeSlotView attackSlot;

        [SerializeField]
        private DeckSacrificeSlotView defenseSlot;

        [SerializeField]
        private DeckSacrificeSlotView wisdomSlot;


#pragma warning restore 0649
    }
}
