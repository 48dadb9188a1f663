/*
 * Builds and reads chat strings marked with the "loc:" prefix, which the chat code uses for
 * senders and messages that must be localized on display.
 */
using System;

namespace BridaFen.Chat.Infrastructure
{
    public static class LocalizationHelper
    {
        public const string LocalizeKey = "loc:";
        public const string SystemSenderLocKey = "loc_chat_sender_system";
        public const string UserHasJoinedLocKey = "loc_chat_user_has_joined";
        public const char FormatArgDelim = ',';

        public static string LocalizeSenderFormat (string sender)
        {
            return string.Format ("{0}{1}", LocalizeKey, sender);
        }
        
        /// <summary>
        /// Yields "loc:loc_chat_sender_system", which SystemSubmit uses as the sender.
        /// </summary>
        public static string LocalizeSystemSender
        {
            get
            {
                return LocalizeSenderFormat (SystemSenderLocKey);
            }
        }

        /// <summary>
        /// Matches "loc:" anywhere in the string, not only at the start.
        /// </summary>
        public static bool IsLocalizationKey (string str)
        {
            return str.Contains (LocalizeKey);
        }

        /// <summary>
        /// Removes every occurrence of "loc:", not just the leading one.
        /// </summary>
        public static string RetrieveKey (string str)
        {
            return str.Replace (LocalizeKey, string.Empty);
        }

        public static string LocKey (string locKey)
        {
            return string.Format ("{0}{1}", LocalizeKey, locKey);
        }
    }
}
