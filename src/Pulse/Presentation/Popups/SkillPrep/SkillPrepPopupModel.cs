/*
 * Popup model typed to skill preparation request data, adding no members of its own.
 */
namespace BridaFen.Pulse.Presentation.Popups.SkillPrep
{
    public class SkillPrepPopupModel: BasePopupModel<SkillPrepPopupRequestData>
    {
    }
}
