/*
 * Shows a deck power number. Initialize always hides the view first, then fills and shows it
 * unless Enable(false) was called before.
 */
using BridaFen.Pulse.Presentation.BattlePrep;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.BattlePrep
{
    public class BattlePrerDeckPowerController : MonoBehaviour
    {
        [SerializeField] private BattlePrepDeckPowerView deckPowerView;

        private bool forceDisable;

        public void Enable(bool value)
        {
            forceDisable = !value;

            if (deckPowerView != null)
            {
                deckPowerView.Enable(value);
            }
        }

        /// <summary>
        /// Enable(true) called later only re-shows the view and does not call UpdateView.
        /// </summary>
        public void Initialize(int deckPower)
        {
            deckPowerView.Enable(false);

            if (forceDisable)
            {
                return;
            }

            deckPowerView.UpdateView(deckPower);
            deckPowerView.Enable(true);
        }
    }
}
