/*
 * Tab state machine for the direct-challenge panel, with two public entry points that enter the
 * Active or Passive tab through the base class's EnterState.
 */
using BridaFen.Pulse.App.Enums.Pvp;
using BridaFen.Pulse.App.Controllers.Common.StateControllers;
using BridaFen.PresentationStates.Controllers;

namespace BridaFen.Pulse.App.Controllers.Pvp.Direct
{
    public class PvpDirectTabStateController : BasePresentationStateController<PvpDirectTabType>
    {
        #region - Public functions -

        public void SwitchToActiveState()
        {
            EnterState(PvpDirectTabType.Active);
        }

        public void SwitchToPassiveState()
        {
            EnterState(PvpDirectTabType.Passive);
        }

        #endregion
    }
}
