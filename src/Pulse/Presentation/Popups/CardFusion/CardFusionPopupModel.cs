/*
 * Holds the card fusion request; SetModel stores it and raises the model's event, and IsEmpty is
 * true while no request is stored.
 */
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.CardFusion
{
    public class CardFusionPopupModel : MonoEventModel<CardFusionPopupModel>
    {
        private CardFusionRequestData _model;

        public override bool IsEmpty => _model == null;

        public void SetModel(CardFusionRequestData model)
        {
            _model = model;
            RaiseEvent(this);
        }

        public CardFusionRequestData Data => _model;
    }
}
