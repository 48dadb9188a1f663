/*
 * Holds the card details request; SetModel stores it and raises the model's event, and IsEmpty
 * reports whether no request is stored.
 */
using BridaFen.MVP.Common;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Presentation.Popups.CardDetailsPopup
{
    public class CardDetailsPopupModel : MonoEventModel<CardDetailsPopupModel>
    {
        private CardSummaryRequestData _model;

        public override bool IsEmpty => _model == null;

        public void SetModel(CardSummaryRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public CardSummaryRequestData Data => _model;
    }
}
