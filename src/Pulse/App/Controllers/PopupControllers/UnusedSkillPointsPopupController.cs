/*
 * Offers deck-edit and battle actions. Each action runs its optional callback from the request
 * data and then closes the popup, so the callback runs while the popup is still open.
 */
using BridaFen.Pulse.Presentation.Popups.UnusedSkillPoints;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class UnusedSkillPointsPopupController : BaseModelPopupController<UnusedSkillPointsPopupModel, UnusedSkillPointsPopupRequestData>
    {
        public void DeckEditButtonClicked()
        {
            if (_modelData.onDeckEditClicked != null)
            {
                _modelData.onDeckEditClicked();
            }
            Close();
        }

        public void BattleButtonClicked()
        {
            if (_modelData.onBattleButtonClicked != null)
            {
                _modelData.onBattleButtonClicked();
            }
            Close();
        }
    }
}
