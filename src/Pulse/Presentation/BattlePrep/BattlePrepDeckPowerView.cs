/*
 * Writes a deck power number into its text controller on the battle-prep screen, and skips the
 * write when no controller is assigned.
 */
using BridaFen.Pulse.App.Controllers.Common;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.BattlePrep
{
    public class BattlePrepDeckPowerView : BattlePrepBaseView
    {
        #region Inspector

        [SerializeField] private NumberTextController deckPowerLevel;

        #endregion

        #region public methods

        public void UpdateView(int deckPower)
        {
            LoadDeckPower(deckPower);
        }
        #endregion

        #region Private Methods

        private void LoadDeckPower(int deckPower)
        {
            if(deckPowerLevel != null)
            {
                deckPowerLevel.Value = deckPower;
            }
        }

        #endregion
    }
}
