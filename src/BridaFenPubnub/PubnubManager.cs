/*
 * Wraps one shared PubNub client behind static methods for subscribing, unsubscribing, publishing
 * and fetching history on a channel. InstantiatePubnub must run first: it creates the Unity
 * singleton, builds and configures the client, and installs the JSON handler and the
 * IPubnubHandler hooks that the other methods call. Client callbacks don't run user handlers
 * directly; they push closures onto three static queues, which Update drains each frame in the
 * order errors, messages, connects. Incoming payloads are JSON arrays whose first element holds
 * the content, and the parse helpers turn that element into T or a list of T, giving null or an
 * empty list on failure.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PubNubMessaging.Core;
using BridaFen.Common.Singleton;
using BridaFen.EvreRix;

namespace BridaFen.BridaFenPubnub
{
    public class PubnubManager : Singleton<PubnubManager>
    {
        const int DefaultStatusCode = -1;
        private static Pubnub pubnub;
        private static IPubnubHandler pubnubHandler;
        private static IPubnubServiceJsonHandler jsonHandler;
        private static string cipherKey = string.Empty;

        /// <summary>
        /// Pending actions are added by client callbacks and run by Update; each queue is drained
        /// in its own loop, so the three kinds run grouped by kind rather than in arrival order.
        /// </summary>
        private static Queue<Action> errorHandlers = new Queue<Action>();
        private static Queue<Action> messageHandlers = new Queue<Action>();
        private static Queue<Action> connectHandlers = new Queue<Action>();
        /// <summary>
        /// Subscribe's queued message actions hand their parse-and-dispatch work to this manager,
        /// which is built with 1.
        /// </summary>
        private static ThreadPoolManager threadPoolManager = new ThreadPoolManager(1);

        public static IPubnubHandler PubnubHandler
        {
            get { return pubnubHandler; }
            set { pubnubHandler = value; }
        }

        public static IPubnubServiceJsonHandler JsonHandler
        {
            get { return jsonHandler; }
            set { jsonHandler = value; }
        }

        public static IJsonPluggableLibrary PubnubJsonPluggableLibrary
        {
            // Forwards to the client, so reading or setting this before InstantiatePubnub has
            // built the client fails with a null reference.
            get { return pubnub.JsonPluggableLibrary; }
            set { pubnub.JsonPluggableLibrary = value; }
        }

        /// <summary>
        /// Only the first call has any effect: once the singleton exists, every argument, including
        /// handler, is ignored, so calling again cannot change the configuration.
        /// </summary>
        public static void InstantiatePubnub(string publishKey, string subscribeKey, string secretKey, string uuid, IPubnubConfig pubnubConfig, IPubnubHandler handler = null)
        {
            // Create Pubnub singleton instance if not exists yet.
            if (!IsInstantiated())
            {
                Instantiate();
                // The client must exist before the JSON library is assigned below, because that
                // property setter writes through it.
                pubnub = new Pubnub(publishKey, subscribeKey, secretKey, cipherKey, false);
                pubnub.SessionUUID = uuid;
                // The timeout, retry and heartbeat settings are read from pubnubConfig only here,
                // during the first instantiation.
                pubnub.SubscribeTimeout = pubnubConfig.SubscribeTimeoutInSeconds;
                pubnub.NonSubscribeTimeout = pubnubConfig.OperationTimeoutInSeconds;
                pubnub.NetworkCheckMaxRetries = pubnubConfig.NetworkMaxRetries;
                pubnub.NetworkCheckRetryInterval = pubnubConfig.NetworkRetryIntervalInSeconds;
                pubnub.LocalClientHeartbeatInterval = pubnubConfig.HeartbeatIntervalInSeconds;
                pubnub.EnableResumeOnReconnect = pubnubConfig.ResumeOnReconnect;
                // Attach pubnub CoroutineQueue to this gameobject.
                Pubnub.SetGameObject.name = "Pubnub";
                // Parenting the client's game object under the manager's object ties its lifetime
                // in the scene to the manager's.
                Pubnub.SetGameObject.transform.SetParent(PubnubManager.instance.transform);

                // Load json pluggable libraries.
                jsonHandler = new JsonDotNetPubnubHandler();
                PubnubJsonPluggableLibrary = new JsonDotNetPubnubLibrary();

                // Set handler if provided otherwise use default.
                if (handler == null)
                    handler = new DefaultPubnubHandler();

                PubnubHandler = handler;
            }
        }

        /// <summary>
        /// Reports the channel to pubnubHandler.OnSubscribe before subscribing. In this overload,
        /// connect notices go straight to pubnubHandler.OnConnect without queuing. Each message is
        /// queued; when Update runs it, the message is parsed into T and passed with the channel to
        /// messageHandler through the thread pool manager, so a failed parse reaches messageHandler
        /// as null.
        /// </summary>
        public static void Subscribe<T>(string channel, Action<string, T> messageHandler, Action<string, PubnubClientError> errorHandler = null) where T : class
        {
            Dictionary<string, object> connectInfo = new Dictionary<string, object>();
            connectInfo.Add("channel", channel);
            pubnubHandler.OnSubscribe(connectInfo);
            Action<string> cb = (s) =>
            {
                messageHandlers.Enqueue(() => {
                    threadPoolManager.Run((doneCb) => {
                        messageHandler(channel, ParsePubnubMessage<T>(s));
                        doneCb();
                    });                    
                });
            };
    
            pubnub.Subscribe<string>(channel, cb, pubnubHandler.OnConnect, GetErrorDelegate(channel, errorHandler));
        }

        /// <summary>
        /// Works like the other overload, except that the connect notice is also queued, so
        /// connectHandler(channel) runs from Update after that frame's errors and messages; the
        /// string the client passes to the connect callback is discarded.
        /// </summary>
        public static void Subscribe<T>(string channel, Action<string, T> messageHandler, Action<string> connectHandler, Action<string, PubnubClientError> errorHandler = null) where T : class
        {
            Dictionary<string, object> connectInfo = new Dictionary<string, object>();
            connectInfo.Add("channel", channel);
            pubnubHandler.OnSubscribe(connectInfo);

            Action<string> cb = (s) =>
            {
                messageHandlers.Enqueue(() => {
                    threadPoolManager.Run((doneCb) =>
                    {
                        messageHandler(channel, ParsePubnubMessage<T>(s));
                        doneCb();
                    });
                   
                });
            };

            Action<string> connectCb = (s) =>
            {
                connectHandlers.Enqueue(() => {                    
                    connectHandler(channel);
                });
            };
            pubnub.Subscribe<string>(channel, cb, connectCb, GetErrorDelegate(channel, errorHandler));
        }

        /// <summary>
        /// Unlike the subscribe methods, every callback here goes straight to the client with no
        /// queuing; onDisconnect, when given, replaces only pubnubHandler.OnDisconnect, and the
        /// user, connect and error callbacks stay the handler's.
        /// </summary>
        public static void Unsubscribe(string channel, Action<string> onDisconnect = null)
        {
            Dictionary<string, object> connectInfo = new Dictionary<string, object>();
            connectInfo.Add("channel", channel);
            pubnubHandler.OnUnsubscribe(connectInfo);

            if (onDisconnect != null)
            {
                pubnub.Unsubscribe<string>(channel, pubnubHandler.OnUser, pubnubHandler.OnConnect, onDisconnect, pubnubHandler.OnError);
            }
            else
            {
                pubnub.Unsubscribe<string>(channel, pubnubHandler.OnUser, pubnubHandler.OnConnect, pubnubHandler.OnDisconnect, pubnubHandler.OnError);
            }
        }

        /// <summary>
        /// The result reaches messageHandler from Update as the bool from IsPublishSuccess; with a
        /// null messageHandler the publish reply is dropped, but errors are still routed through
        /// GetErrorDelegate.
        /// </summary>
        public static void Publish<T>(string channel, T message, Action<string, bool> messageHandler, Action<string, PubnubClientError> errorHandler = null) where T : class
        {
            // The message param here need to be serizable by pubnub json pluggable libray

            Action<string> cb = (s) =>
            {
                if (messageHandler != null)
                {
                    // this is for thread-safe handling; message handler will be called at update()
                    messageHandlers.Enqueue(() =>
                    {
                        messageHandler(channel, IsPublishSuccess(s));
                    });
                }
            };

            pubnub.Publish<string>(channel, message, cb, GetErrorDelegate(channel, errorHandler));
        }

        /// <summary>
        /// count is passed unchanged to DetailedHistory; the reply goes through
        /// ParsePubnubMessageHistory, so messageHandler receives an empty list rather than null
        /// when parsing fails.
        /// </summary>
        public static void History<T>(string channel, int count, Action<string, List<T>> messageHandler, Action<string, PubnubClientError> errorHandler = null) where T : class
        {
            Action<string> cb = (s) =>
            {
                if (messageHandler != null)
                {
                    // this is for thread-safe handling; message handler will be called at update()
                    messageHandlers.Enqueue(() =>
                    {
                        messageHandler(channel, ParsePubnubMessageHistory<T>(s));
                    });
                }
            };

            pubnub.DetailedHistory(channel, count, cb, GetErrorDelegate(channel, errorHandler));
        }

        /// <summary>
        /// pubnubHandler.OnError runs at once inside the client callback, while the caller's
        /// errorHandler is queued for Update; with a null errorHandler only the global handler sees
        /// the error.
        /// </summary>
        private static Action<PubnubClientError> GetErrorDelegate(string channel, Action<string, PubnubClientError> errorHandler)
        {
            return err =>
            {
                // Set pubnubHandler as the primary error handler;
                pubnubHandler.OnError(err);

                if (errorHandler != null)
                {
                    // this is for thread-safe handling; error handler will be called at update()
                    errorHandlers.Enqueue(() =>
                    {
                        errorHandler(channel, err);
                    });
                }
            };
        }

        // in Update(), all related handlers from unilateral Native code is actually triggered
        private void Update() {
            // error handler dequeue + dispatch
            while (errorHandlers.Count > 0)
            {
                // Each loop re-checks Count after every dispatch, so an action added to the same
                // queue during the drain also runs this frame; an exception thrown by an action
                // stops the rest of this frame's drain.
                Action ev = errorHandlers.Dequeue();
                ev();
            }

            // message handler dequeue + dispatch
            while (messageHandlers.Count > 0)
            {
                Action ev = messageHandlers.Dequeue();
                ev();
            }

            // connect handler dequeue + dispatch
            while (connectHandlers.Count > 0)
            {                
                Action ev = connectHandlers.Dequeue();
                ev();
            }
        }

        /// <summary>
        /// Example: for data [{"id":5},"1474..."], the first element {"id":5} is serialized back to
        /// JSON and deserialized as T. Any exception, such as an empty array or a shape that T
        /// cannot take, yields null.
        /// </summary>
        private static T ParsePubnubMessage<T>(string data) where T : class
        {
            try
            {
                object[] message = jsonHandler.Deserialize<object[]>(data);
                return jsonHandler.Deserialize<T>(jsonHandler.Serialize(message[0]));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The first element of data must be a JSON array of entries; each entry is re-serialized,
        /// deserialized as T and inserted at the front, so the order is reversed: entries [A, B, C]
        /// come out as [C, B, A]. If the first element is not a JArray, historyList is null and the
        /// resulting exception returns an empty list.
        /// </summary>
        private static List<T> ParsePubnubMessageHistory<T>(string data) where T : class
        {
            try
            {
                object[] message = jsonHandler.Deserialize<object[]>(data);

                JArray historyList = message[0] as JArray;
                object[] history = historyList.ToObject<object[]>();
                List<T> result = new List<T>();
                if (history != null)
                {
                    foreach (var item in history)
                    {
                        result.Insert(0, jsonHandler.Deserialize<T>(jsonHandler.Serialize(item)));
                    }
                }
                return result;
            }
            catch (Exception)
            {
                return new List<T>();
            }
        }

        /// <summary>
        /// Cleans up the client before the base class clears the singleton reference, so a later
        /// access to instance creates a fresh manager.
        /// </summary>
        protected override void OnDestroy()
        {
            if (pubnub != null)
            {
                pubnub.CleanUp();
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Example: [1,"Sent","14743390714028535"] gives status 1 and description "sent" after
        /// lowering, so the result is true; [0,"Failed"] gives status 0 and returns false, as do
        /// null or blank input, input that deserializes to something other than a JSON array, and
        /// arrays with fewer than two items.
        /// </summary>
        private static bool IsPublishSuccess(string publishResult)
        {
            if (!string.IsNullOrEmpty(publishResult) && !string.IsNullOrEmpty(publishResult.Trim()))
            {
                // Check auditObject, result should look like this on success: [1,"Sent","14743390714028535"]
                var auditObject = (pubnub.JsonPluggableLibrary.DeserializeToObject(publishResult) as JArray)?.ToObject<object[]>();
                if (auditObject is object[] && auditObject.Length > 1)
                {
                    long status = long.Parse(auditObject[0].ToString());
                    string description = (string)auditObject[1];

                    if (status == 1 && description.ToLower().Equals("sent"))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private delegate void PubnubClientErrorHandler(PubnubClientError result);
    }
}
