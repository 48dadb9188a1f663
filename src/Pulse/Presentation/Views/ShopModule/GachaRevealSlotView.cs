/*
 * A slot controller that shows or hides all its slots by toggling the Canvas on its own
 * GameObject.
 */
using BridaFen.Pulse.App.Battle;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    public class GachaRevealSlotView : SlotController
    {
        public Transform flipCardRevealPosition;

        private Canvas canvas;

        protected override void Awake()
        {
            base.Awake();
            // Fetched after base.Awake, so EnableSlots and DisableSlots need Awake to have run.
            canvas = gameObject.GetComponent<Canvas>();
        }

        public void EnableSlots()
        {
            canvas.enabled = true;
        }

        public void DisableSlots()
        {
            canvas.enabled = false;
        }
    }
}
