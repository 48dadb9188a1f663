// Stand-in for the PubNub client: publish, subscribe and history on the in-process broker, every callback on the main thread.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PubNubMessaging.Core
{
	public class Pubnub
	{
		private readonly string publishKey;
		private readonly string subscribeKey;
		private readonly Dictionary<string, PubnubBroker.Subscription> subscriptions = new Dictionary<string, PubnubBroker.Subscription>();

		public Pubnub(string publishKey, string subscribeKey, string secretKey, string cipherKey, bool sslOn)
		{
			this.publishKey = publishKey;
			this.subscribeKey = subscribeKey;
			if (SetGameObject == null)
			{
				SetGameObject = new GameObject("PubnubGameObject");
			}
		}

		public static GameObject SetGameObject { get; set; }

		public string SessionUUID { get; set; }

		public int SubscribeTimeout { get; set; }

		public int NonSubscribeTimeout { get; set; }

		public int NetworkCheckMaxRetries { get; set; }

		public int NetworkCheckRetryInterval { get; set; }

		public int LocalClientHeartbeatInterval { get; set; }

		public bool EnableResumeOnReconnect { get; set; }

		public IJsonPluggableLibrary JsonPluggableLibrary { get; set; }

		/// <summary>
		/// The connect callback gets [1, "Connected", channel]; each message published on the channel
		/// afterwards reaches userCallback as [message, timetoken, channel].
		/// </summary>
		public void Subscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<PubnubClientError> errorCallback)
		{
			if (Rejected(channel, ResponseType.Subscribe, errorCallback))
			{
				return;
			}
			if (subscriptions.ContainsKey(channel))
			{
				Fail(errorCallback, 409, PubnubErrorSeverity.Warn, PubnubMessageSource.Client, "Already subscribed", channel, ResponseType.Subscribe, null);
				return;
			}
			PubnubBroker.Subscription subscription = null;
			subscription = new PubnubBroker.Subscription((timetoken, messageJson) => EngineLoop.Post(() =>
			{
				if (subscription.Active)
				{
					object message = JsonPluggableLibrary.DeserializeToObject(messageJson);
					userCallback(Result<T>(message, timetoken.ToString(), channel));
				}
			}));
			subscriptions.Add(channel, subscription);
			PubnubBroker.Subscribe(subscribeKey, channel, subscription);
			EngineLoop.Post(() => connectCallback(Result<T>(1, "Connected", channel)));
		}

		/// <summary>
		/// userCallback gets [1, "Sent", timetoken] once the broker holds the message.
		/// </summary>
		public void Publish<T>(string channel, object message, Action<T> userCallback, Action<PubnubClientError> errorCallback)
		{
			if (Rejected(channel, ResponseType.Publish, errorCallback))
			{
				return;
			}
			if (string.IsNullOrEmpty(publishKey))
			{
				Fail(errorCallback, 400, PubnubErrorSeverity.Critical, PubnubMessageSource.Server, "Invalid publish key", channel, ResponseType.Publish, null);
				return;
			}
			string messageJson;
			try
			{
				messageJson = JsonPluggableLibrary.SerializeToJsonString(message);
			}
			catch (Exception e)
			{
				Fail(errorCallback, 400, PubnubErrorSeverity.Critical, PubnubMessageSource.Client, "Message cannot be serialized", channel, ResponseType.Publish, e);
				return;
			}
			long timetoken = PubnubBroker.Publish(subscribeKey, channel, messageJson);
			EngineLoop.Post(() => userCallback(Result<T>(1, "Sent", timetoken.ToString())));
		}

		/// <summary>
		/// userCallback gets [[the last count messages, oldest first], first timetoken, last timetoken, channel].
		/// </summary>
		public void DetailedHistory<T>(string channel, int count, Action<T> userCallback, Action<PubnubClientError> errorCallback)
		{
			if (Rejected(channel, ResponseType.DetailedHistory, errorCallback))
			{
				return;
			}
			List<KeyValuePair<long, string>> history = PubnubBroker.History(subscribeKey, channel, count);
			EngineLoop.Post(() =>
			{
				List<object> messages = new List<object>();
				foreach (KeyValuePair<long, string> entry in history)
				{
					messages.Add(JsonPluggableLibrary.DeserializeToObject(entry.Value));
				}
				long start = history.Count > 0 ? history[0].Key : 0;
				long end = history.Count > 0 ? history[history.Count - 1].Key : 0;
				userCallback(Result<T>(messages, start, end, channel));
			});
		}

		/// <summary>
		/// Delivery stops at once; the disconnect callback gets [0, "Unsubscribed", channel].
		/// </summary>
		public void Unsubscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<T> disconnectCallback, Action<PubnubClientError> errorCallback)
		{
			PubnubBroker.Subscription subscription;
			if (!subscriptions.TryGetValue(channel, out subscription))
			{
				Fail(errorCallback, 404, PubnubErrorSeverity.Warn, PubnubMessageSource.Client, "Not subscribed", channel, ResponseType.Unsubscribe, null);
				return;
			}
			subscriptions.Remove(channel);
			PubnubBroker.Unsubscribe(subscribeKey, channel, subscription);
			EngineLoop.Post(() => disconnectCallback(Result<T>(0, "Unsubscribed", channel)));
		}

		/// <summary>
		/// Leaves every channel without callbacks.
		/// </summary>
		public void CleanUp()
		{
			foreach (KeyValuePair<string, PubnubBroker.Subscription> entry in subscriptions)
			{
				PubnubBroker.Unsubscribe(subscribeKey, entry.Key, entry.Value);
			}
			subscriptions.Clear();
		}

		private T Result<T>(params object[] parts)
		{
			return (T)(object)JsonPluggableLibrary.SerializeToJsonString(parts);
		}

		private bool Rejected(string channel, ResponseType operation, Action<PubnubClientError> errorCallback)
		{
			if (string.IsNullOrEmpty(subscribeKey))
			{
				Fail(errorCallback, 400, PubnubErrorSeverity.Critical, PubnubMessageSource.Server, "Invalid subscribe key", channel, operation, null);
				return true;
			}
			if (string.IsNullOrEmpty(channel))
			{
				Fail(errorCallback, 400, PubnubErrorSeverity.Critical, PubnubMessageSource.Client, "Missing channel", channel, operation, null);
				return true;
			}
			return false;
		}

		private void Fail(Action<PubnubClientError> errorCallback, int statusCode, PubnubErrorSeverity severity, PubnubMessageSource source, string message, string channel, ResponseType operation, Exception exception)
		{
			string uri = "/" + operation + "/" + subscribeKey + "/" + channel;
			PubnubClientError error = new PubnubClientError(statusCode, severity, source, message, channel, uri, exception);
			EngineLoop.Post(() => errorCallback(error));
		}
	}
}
