/*
 * Popup model typed to skill training request data, adding no members of its own.
 */
namespace BridaFen.Pulse.Presentation.Popups.SkillTrain
{
    public class SkillTrainPopupModel : BasePopupModel<SkillTrainPopupRequestData>
    {
    }
}
