/*
 * Popup model typed to unused skill points request data, adding no members of its own.
 */
namespace BridaFen.Pulse.Presentation.Popups.UnusedSkillPoints
{
    public class UnusedSkillPointsPopupModel : BasePopupModel<UnusedSkillPointsPopupRequestData>
    {
    }
}
