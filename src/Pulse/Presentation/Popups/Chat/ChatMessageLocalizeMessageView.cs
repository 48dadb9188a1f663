/*
 * Replaces a chat message that is a localization key with its localized text before the base
 * message view displays it.
 */
using BridaFen.Chat.App;
using BridaFen.Chat.Domain;
using BridaFen.Chat.Infrastructure;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using System;
using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.Chat
{
    public class ChatMessageLocalizeMessageView : BridaFen.Chat.Presentation.ChatMessageMessageView
    {
        [Inject]
        private ILocalizationService localizationService;

        /// <summary>
        /// Injects on first use if the field is still null, so localization works even when
        /// injection has not yet run for this object.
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
            if (LocalizationHelper.IsLocalizationKey(model.Message)) //try localize message
            {
                string[] formatArgsStrings = null;

                if (model.HasExtraDataFormatArgs)
                {
                    // Format arguments are the comma-separated extra data. An argument that is
                    // itself a key is replaced by its localized string, looked up with no format
                    // arguments of its own; for example a key followed by 5 becomes that key's
                    // text and 5.
                    formatArgsStrings = model.FormatArgsExtraData.Split(new char[] { ',' });
                    //args can also be keys
                    for (var i = 0; i < formatArgsStrings.Length; i++)
                    {
                        var arg = formatArgsStrings[i];
                        if (LocalizationHelper.IsLocalizationKey(arg))
                        {
                            formatArgsStrings[i] = LocalizationService.GetStringForKey(LocalizationHelper.RetrieveKey(arg));
                        }
                    }
                }

                var key = LocalizationHelper.RetrieveKey(model.Message);
                // Message is overwritten on the model, so later readers of the model see the
                // localized text rather than the key.
                model.Message = LocalizationService.GetStringForKey(key, formatArgsStrings);
            }
           
            base.OnModelChecked(model);
        }
    }

}
