/*
 * On entering the phase, shows the controller's error popup with the localized generic error title
 * and description, passing true as its third argument.
 */
using BridaFen.Pulse.Domain.BattleModule;
using UnityEngine;
using BridaFen.Pulse.App.Battle;

namespace BridaFen.Pulse.App.Controllers
{
    public class AbandonPhase : AbstractMonoBehaviourBattlePhase<BattleController>
    {
        public override void OnEnterPhase()
        {
            Controller.ShowErrorPopup(
                Controller.LocalizationService.GetStringForKey("pvp_generic_error_title"),
                Controller.LocalizationService.GetStringForKey("pvp_generic_error_desc"),
                true);
        }
    }
}
