/*
 * Wraps a multi class boost display for a deck. Initialize stores the boost and shows the boost
 * area only when a boost exists. ShowClassBoosts then toggles the detail part, and does nothing
 * while no boost is stored.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Presentation.Views.ClassBoost;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.ClassBoost {

    public class DeckMultiClassBoostController : MonoBehaviour
    {
        [SerializeField]
        private MultiClassBoostController multiClassBoostController;

        [SerializeField]
        private DeckMultiClassBoostView deckMultiClassBoostView;

        private IClassBoost classBoost;

        public void Initialize(IClassBoost classBoost)
        {
            this.classBoost = classBoost;
            if (classBoost == null) {
                // With a null boost the child controller is never initialized, and later
                // ShowClassBoosts calls are ignored.
                deckMultiClassBoostView.UpdateView(false, false);
                return;
            }

            multiClassBoostController.Initialize(classBoost);
            deckMultiClassBoostView.UpdateView(true, false);
        }

        public void ShowClassBoosts(bool show) {
            if (classBoost != null) {
                deckMultiClassBoostView.UpdateView(true, show);
            }
        }
    }
}
