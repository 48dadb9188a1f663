/*
 * Replaces a sender name that is a localization key with its localized text before the base sender
 * view shows it.
 */
using BridaFen.Chat.App;
using BridaFen.Chat.Infrastructure;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.Chat
{
    public class ChatMessageLocalizeSenderView : BridaFen.Chat.Presentation.ChatMessageSenderView
    {
        [Inject]
        private ILocalizationService localizationService;

        /// <summary>
        /// Injects on first access if the field is still null.
        /// </summary>
        private ILocalizationService LocalizationService
        {
            get
            {
                if (localizationService == null)
                    this.gameObject.Inject();

                return localizationService;
            }
        }

        protected override void OnModelChecked(ChatMessageModel model)
        {
            if (LocalizationHelper.IsLocalizationKey(model.Sender))
            {
                var key = LocalizationHelper.RetrieveKey(model.Sender);
                // Sender is overwritten on the model, so the key is no longer available to later
                // readers.
                model.Sender = LocalizationService.GetStringForKey(key);
            }

            base.OnModelChecked(model);
        }
    }
}
