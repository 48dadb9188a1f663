/*
 * Wraps the Helpshift SDK behind a singleton that ignores support calls until Init succeeds. Init
 * installs the SDK and sets the user's identity. The show methods then fetch extra user data
 * through LCD, and the handler turns it into Helpshift config before the screen opens. Before a
 * successful Init, the show methods only run the caller's callback, breadcrumbs are dropped and
 * the notification count reads zero.
 */
using System;
using System.Collections.Generic;

using BridaFen.Common.Singleton;
using Helpshift;
using LCD;
using LCD.User;
using UnityEngine;

namespace BridaFen.HelpShiftWrapper
{
    public class HelpShiftController : Singleton<HelpShiftController>
    {
        private bool initialized;

        /// <summary>
        /// Any exception, whether from install or from setting the user, is swallowed and leaves
        /// initialized false, so a failed Init turns the later calls into no-ops.
        /// </summary>
        public void Init(User user, string nickname, Dictionary<string, object> config = null)
        {
            try
            {
                var hs = HelpshiftSdk.getInstance();

                // Without a config the SDK installs with no arguments; with one, the key, domain
                // and app id come from HelpshiftConfig alongside the given config.
                if (config == null)
                    hs.install();
                else
                    hs.install(HelpshiftConfig.Instance.ApiKey, HelpshiftConfig.Instance.DomainName, HelpshiftConfig.Instance.AndroidAppId, config);


                hs.setUserIdentifier(user.userId.ToString());
                hs.setNameAndEmail(nickname, null);

                this.initialized = true;
            }
            catch (Exception)
            {
            }
        }

        public void ShowConversation(Action callback)
        {
            if (this.initialized == false)
            {
                if (callback != null)
                {
                    callback();
                }

                return;
            }

            // The caller's callback runs just before the Helpshift screen opens, and not at all if
            // the handler fails to parse the extra-data response.
            var handler = new HelpShiftCallbackHandler(configId =>
            {
                if (callback != null)
                {
                    callback();
                }

                HelpshiftSdk.getInstance().showConversation(configId);
            });

            LCDSDK.LCDExecute("GET", "/helpshift/userextradata", null, null, handler);
        }

        public void ShowFAQs(Action callback)
        {
            if (this.initialized == false)
            {
                if (callback != null)
                {
                    callback();
                }

                return;
            }


            var handler = new HelpShiftCallbackHandler(configId =>
            {
                if (callback != null)
                {
                    callback();
                }

                HelpshiftSdk.getInstance().showFAQs(configId);
            });

            LCDSDK.LCDExecute("GET", "/helpshift/userextradata", null, null, handler);
        }

        public void LeaveBreadcrumb(string breadCrumb)
        {
            if (this.initialized == false)
            {
                return;
            }

            HelpshiftSdk.getInstance().leaveBreadCrumb(breadCrumb);
        }

        public int GetInAppNotifications()
        {
            if (this.initialized == false)
            {
                return 0;
            }
            var count = HelpshiftSdk.getInstance().getNotificationCount(false);
            return count;
        }
    }
}
