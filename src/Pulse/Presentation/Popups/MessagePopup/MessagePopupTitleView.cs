/*
 * Sets a popup's title text from a MessagePopupModel each time the base view passes it in. An
 * explicit title in the model's data takes priority and is shown in upper case. Otherwise the
 * message type picks the title: a fixed string for None, or a string fetched by key from the
 * injected ILocalizationService. Nothing is written when the data is null.
 */
using BridaFen.MVP.Common;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.MessagePopup
{
    public class MessagePopupTitleView : SingleEventView<Text, MessagePopupModel>
    {
        [Inject]
        private ILocalizationService _localizationService;

        protected override void OnAllChecked(MessagePopupModel model)
        {
            if (model.Data == null)
                return;

            // IsNullOrEmpty sends an empty title to the type lookup, so "" and null behave alike;
            // ToUpper follows the current culture.
            if (!string.IsNullOrEmpty(model.Data.Title))
            {
                _uiComponent.text = model.Data.Title.ToUpper();
                return;
            }

            // A type with no case here leaves the text as it was before this call.
            switch (model.Data.Type)
            {
                case MessageType.None:
                    _uiComponent.text = "MESSAGE";
                    break;
                case MessageType.Information:
                    _uiComponent.text = _localizationService.GetStringForKey("loc_information_title");
                    break;
                case MessageType.Warning:
                    _uiComponent.text = _localizationService.GetStringForKey("loc_warning_title");
                    break;
                case MessageType.Confirmation:
                    _uiComponent.text = _localizationService.GetStringForKey("loc_confirmation_title");
                    break;
                case MessageType.PurchaseConfirmation:
                    _uiComponent.text = _localizationService.GetStringForKey("loc_purchase_confirmation_title");
                    break;
                case MessageType.Conflict:
                    _uiComponent.text = _localizationService.GetStringForKey("loc_conflict_title");
                    break;
                case MessageType.Congratulation:
                    _uiComponent.text = _localizationService.GetStringForKey("loc_congratulation_popup_title");
                    break;
                case MessageType.Error:
                    _uiComponent.text = _localizationService.GetStringForKey("loc_error_title");
                    break;
            }
        }
    }
}
