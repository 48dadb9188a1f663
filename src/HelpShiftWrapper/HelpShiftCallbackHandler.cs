/*
 * Turns the player's extra data from an LCD web call into Helpshift configuration and hands it to
 * a callback. Both onSuccess and onFailure end in processSupport, which adds a device timestamp,
 * wraps the collected metadata with contact-us flags and invokes the callback. Before that,
 * onSuccess copies spend, tier and account dates into the metadata and tags. The metadata map is
 * filled with Add, so each key can be written only once per instance; HelpShiftController builds a
 * fresh handler for each request.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using LCD;
using UnityEngine;

using LCD.User;
using LCD.Internal.Web;
using BridaFen.Users.Model;
using Helpshift;

namespace BridaFen.HelpShiftWrapper
{
    public class HelpShiftCallbackHandler : SDKWebCallbackHandler
    {
        private Dictionary<string, object> customMetaDataMap = new Dictionary<string, object>();

        private Action<Dictionary<string, object>> callback;

        public HelpShiftCallbackHandler(Action<Dictionary<string, object>> callback)
        {
            this.callback = callback;
        }

        private void processSupport()
        {
            var configId = new Dictionary<string, object>();
            configId.Add("gotoConversationAfterContactUs", "yes");
            configId.Add("enableContactUs", "yes");
            //Added custom Meta Data throughout the process
            customMetaDataMap.Add("Device Timestamp", DateTime.UtcNow.ToLongTimeString());
            configId.Add("hs-custom-metadata", customMetaDataMap);

            callback(configId);
        }

        public void onSuccess(string message)
        {
            try
            {
                Debug.Log(message);

                // A payload that parses to something other than an object, or a paid value that is
                // not a bool, makes a cast throw. The catch then logs the error and the callback
                // never runs, so no support screen opens.
                var _customData = (Dictionary<string, object>)HSMiniJSON.Json.Deserialize(message);

                string[] _tags = null;
                if (customMetaDataMap.ContainsKey("hs-tags"))
                {
                    var _tagsValue = customMetaDataMap["hs-tags"];
                    if (_tagsValue != null)
                    {
                        _tags = (string[])_tagsValue;
                    }
                }

                // Existing tags are kept and new ones appended; for example, a paid player in tier
                // gold ends with the tags "Paid" and "gold".
                var _list = _tags == null ? new List<string>() : _tags.ToList();

                if (_customData != null)
                {
                    // spender
                    var paid = _customData.ContainsKey("paid") && (bool)_customData["paid"];

                    if (paid == true)
                    {
                        customMetaDataMap.Add("Spender", "yes");
                        _list.Add("Paid");
                    }
                    else
                    {
                        customMetaDataMap.Add("Spender", "false");
                    }

                    // tier
                    if (_customData.ContainsKey("tier"))
                    {
                        var tier = (string)_customData["tier"];
                        _list.Add(tier);
                    }

                    // created At
                    if (_customData.ContainsKey("createdAt"))
                    {
                        var createdAt = (string)_customData["createdAt"];
                        customMetaDataMap.Add("Install Date", createdAt);
                    }

                    // updated At
                    if (_customData.ContainsKey("updatedAt"))
                    {
                        var updatedAt = (string)_customData["updatedAt"];
                        customMetaDataMap.Add("Last Login", updatedAt);
                    }
                }

                customMetaDataMap.Add("hs-tags", _list.ToArray());

                processSupport();
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                Debug.Log(e.StackTrace);
            }
        }

        public void onFailure(string message)
        {
            Debug.LogWarning(message);
            // A failed lookup still opens support, just with the timestamp as the only metadata.
            processSupport();
        }
    }
}
