/*
 * Drives battle selections without tap input. Preparing the hand for a mulligan wires each hand
 * unit's long tap to TriggerOnLongTapUnit. Preparing it for selection disables all callbacks.
 * BeginSelection then taps whatever unit AutoSelectNextUnit returns. The pre-selection and
 * auto-begin hooks are empty.
 */
using DG.Tweening;
using T =  BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class AutomaticPlayerInputStrategy : BasePlayerInputStrategy
    {
        public AutomaticPlayerInputStrategy()
        {
        }

        public override void PrePlayerMulliganSelection()
        {
        }

        public override void PrePlayerSelection()
        {
        }

        public override void BeginAutoMulligan(bool autoplay)
        {
        }

        public override void BeginAutoSelection(bool autoplay)
        {
        }

        public override void PrepareHandForMulliganSelection()
        {
            EnableMulliganCallbacks();
        }

        public override void PrepareHandForSelection()
        {
            DisableAllCallbacks();
        }

        public override void BeginSelection(bool autoplay)
        {
            // The autoplay flag is not read; the chosen unit goes through
            // OnPlayerSelectionInternal to TriggerOnTapUnit.
            OnPlayerSelectionInternal(AutoSelectNextUnit());
        }
        
        private void EnableMulliganCallbacks()
        {
            foreach(var battleUnit in battleController.GetAllHandBattleUnits())
            {
                // Each hand unit's long-tap action is replaced with one that forwards the tapped
                // unit to TriggerOnLongTapUnit.
                battleUnit.UpdateOnLongTapUnitAction((unit) => TriggerOnLongTapUnit(unit));
            }
        }
        private void OnPlayerSelectionInternal(IBattleUnit battleUnit)
        {
            TriggerOnTapUnit(battleUnit);
        }
    }
}
