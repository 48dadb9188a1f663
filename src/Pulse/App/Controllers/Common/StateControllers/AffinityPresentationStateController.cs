/*
 * Presentation state controller whose state keys are character affinity values.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.PresentationStates.Controllers;

namespace BridaFen.Pulse.App.Controllers.Common.StateControllers {
    public class AffinityPresentationStateController : BasePresentationStateController<CharacterConstants.Affinity> {
    }
}
