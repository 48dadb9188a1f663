/*
 * Handles the rewards phase of the battle result; preparing it only turns off the popup's
 * finish-phase button, and it adds nothing else to BattleResultBasePhaseView.
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.Domain.AudioModule;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    public class BattleResultRewardsPhaseView : BattleResultBasePhaseView
    {
        public void PreparePhase(BattleResultPopupView battleResultPopupView)
        {
            battleResultPopupView.SetFinishPhaseButtonActive(false);
        }
    }
}
