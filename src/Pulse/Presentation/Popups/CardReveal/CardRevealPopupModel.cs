/*
 * Holds the card reveal request; SetModel stores it and raises the model's event, and IsEmpty is
 * true while no request is stored.
 */
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.CardReveal
{
    public class CardRevealPopupModel : MonoEventModel<CardRevealPopupModel>
    {
        private CardRevealRequestData _model;

        public override bool IsEmpty => _model == null;

        public void SetModel(CardRevealRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public CardRevealRequestData Data => _model;
    }
}
