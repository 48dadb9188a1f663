/*
 * On entry shows an error popup with the localized PvP timeout title and description, passing
 * false as the popup's third argument; it has no other behaviour.
 */
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.App.Battle;

namespace BridaFen.Pulse.App.Controllers {
    public class TimeoutPvpPhase : AbstractMonoBehaviourBattlePhase<BattleController> {
        public TimeoutPvpPhase () {
        }

        public override void OnEnterPhase () {
            Controller.ShowErrorPopup (Controller.LocalizationService.GetStringForKey ("pvp_timeout_error_title"), Controller.LocalizationService.GetStringForKey ("pvp_timeout_error_desc"), false);
        }
    }
}
