/*
 * Holds the request for the card battle details popup. SetModel stores it and raises the model's
 * event with itself; IsEmpty is true until a non-null request is set, and true again if null is
 * set.
 */
using BridaFen.MVP.Common;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.CardDetailsPopup;

namespace BridaFen.Pulse.Presentation.Popups.CardBattleDetailsPopup
{
    public class CardBattleDetailsPopupModel : MonoEventModel<CardBattleDetailsPopupModel>
    {
        private CardBattleSummaryRequestData _model;

        public override bool IsEmpty => _model == null;

        public void SetModel(CardBattleSummaryRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public CardBattleSummaryRequestData Data => _model;
    }
}
