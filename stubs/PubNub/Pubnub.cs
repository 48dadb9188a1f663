// Stand-in for the PubNub client: publish, subscribe, history and unsubscribe over HTTP on the broker that the
// game-server stand-in serves at the address AppConfig reads (PULSE_SERVER), every callback on the main thread.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace PubNubMessaging.Core
{
	public class Pubnub
	{
		private static readonly HttpClient http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
		private readonly string publishKey;
		private readonly string subscribeKey;
		private readonly string instanceUUID = Guid.NewGuid().ToString();
		private readonly Dictionary<string, CancellationTokenSource> subscriptions = new Dictionary<string, CancellationTokenSource>();

		/// <summary>
		/// secretKey, cipherKey and sslOn are ignored, and all traffic goes to the game-server
		/// broker at AppConfig.GameServerUrl. The PubNub client, by contrast, talks to the PubNub
		/// network, encrypts and decrypts messages with a cipher key, and uses HTTPS when sslOn is
		/// set.
		/// </summary>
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

		/// <summary>
		/// This is left at 0, and so is NonSubscribeTimeout. In this stub 0 means no deadline at
		/// all, because Deadline skips CancelAfter, whereas the PubNub client starts with non-zero
		/// timeouts.
		/// </summary>
		public int SubscribeTimeout { get; set; }

		public int NonSubscribeTimeout { get; set; }

		/// <summary>
		/// This is left at 0, so in Listen the first failed subscribe read ends the subscription
		/// with a Critical error and no retry. The PubNub client starts with non-zero retry
		/// settings.
		/// </summary>
		public int NetworkCheckMaxRetries { get; set; }

		public int NetworkCheckRetryInterval { get; set; }

		/// <summary>
		/// This and EnableResumeOnReconnect are stored but never read in this stub, and Listen
		/// always resumes from its last timetoken after a failed read. PubNub uses them for
		/// presence heartbeats and for resuming after a reconnect.
		/// </summary>
		public int LocalClientHeartbeatInterval { get; set; }

		public bool EnableResumeOnReconnect { get; set; }

		public IJsonPluggableLibrary JsonPluggableLibrary { get; set; }

		/// <summary>
		/// The connect callback gets [1, "Connected", channel] once the broker has taken the subscriber;
		/// each message published on the channel afterwards reaches userCallback as [message, timetoken, channel].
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
			CancellationTokenSource subscription = new CancellationTokenSource();
			subscriptions.Add(channel, subscription);
			Task.Run(() => Listen(channel, subscription.Token, userCallback, connectCallback, errorCallback));
		}

		// Reads the channel from the broker, from its timetoken cursor on, until unsubscribed; a failed read
		// is tried again NetworkCheckMaxRetries times, NetworkCheckRetryInterval seconds apart.
		private async Task Listen<T>(string channel, CancellationToken unsubscribed, Action<T> userCallback, Action<T> connectCallback, Action<PubnubClientError> errorCallback)
		{
			long timetoken = 0;
			int failures = 0;
			while (!unsubscribed.IsCancellationRequested)
			{
				JObject answer;
				try
				{
					using (CancellationTokenSource timeout = Deadline(SubscribeTimeout, unsubscribed))
					{
						answer = JObject.Parse(await http.GetStringAsync(BrokerUrl("subscribe", channel) + "?uuid=" + Uri.EscapeDataString(UUID) + "&timetoken=" + timetoken, timeout.Token));
					}
					failures = 0;
				}
				catch (Exception e)
				{
					if (unsubscribed.IsCancellationRequested)
					{
						return;
					}
					if (++failures > NetworkCheckMaxRetries)
					{
						Fail(errorCallback, 0, PubnubErrorSeverity.Critical, PubnubMessageSource.Client, e.Message, channel, ResponseType.Subscribe, e);
						return;
					}
					await Task.Delay(TimeSpan.FromSeconds(NetworkCheckRetryInterval));
					continue;
				}
				if (timetoken == 0)
				{
					EngineLoop.Post(() =>
					{
						if (!unsubscribed.IsCancellationRequested)
						{
							connectCallback(Result<T>(1, "Connected", channel));
						}
					});
				}
				timetoken = long.Parse((string)answer["timetoken"]);
				foreach (JToken message in answer["messages"])
				{
					string result = message.ToString(Formatting.None);
					EngineLoop.Post(() =>
					{
						if (!unsubscribed.IsCancellationRequested)
						{
							userCallback((T)(object)result);
						}
					});
				}
			}
		}

		/// <summary>
		/// userCallback gets the broker's answer, [1, "Sent", timetoken], once it holds the message.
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
			Request("publish", channel, string.Empty, messageJson, userCallback, errorCallback);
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
			Request("history", channel, "?count=" + count, null, userCallback, errorCallback);
		}

		/// <summary>
		/// Delivery stops at once; the disconnect callback gets [0, "Unsubscribed", channel] once the broker has let go.
		/// </summary>
		public void Unsubscribe<T>(string channel, Action<T> userCallback, Action<T> connectCallback, Action<T> disconnectCallback, Action<PubnubClientError> errorCallback)
		{
			CancellationTokenSource subscription;
			if (!subscriptions.TryGetValue(channel, out subscription))
			{
				Fail(errorCallback, 404, PubnubErrorSeverity.Warn, PubnubMessageSource.Client, "Not subscribed", channel, ResponseType.Unsubscribe, null);
				return;
			}
			subscriptions.Remove(channel);
			subscription.Cancel();
			Request("unsubscribe", channel, "?uuid=" + Uri.EscapeDataString(UUID), null, disconnectCallback, errorCallback);
		}

		/// <summary>
		/// Leaves every channel without callbacks.
		/// </summary>
		public void CleanUp()
		{
			foreach (KeyValuePair<string, CancellationTokenSource> entry in subscriptions)
			{
				entry.Value.Cancel();
				Request<string>("unsubscribe", entry.Key, "?uuid=" + Uri.EscapeDataString(UUID), null, answer => { }, error => { });
			}
			subscriptions.Clear();
		}

		private string UUID
		{
			get { return string.IsNullOrEmpty(SessionUUID) ? instanceUUID : SessionUUID; }
		}

		// The broker the game-server stand-in serves: pubnub/<operation>/<subscribe key>/<channel>.
		private string BrokerUrl(string operation, string channel)
		{
			return AppConfig.GameServerUrl + "pubnub/" + operation + "/" + Uri.EscapeDataString(subscribeKey) + "/" + Uri.EscapeDataString(channel);
		}

		private static CancellationTokenSource Deadline(int seconds, CancellationToken cancel)
		{
			CancellationTokenSource deadline = CancellationTokenSource.CreateLinkedTokenSource(cancel);
			if (seconds > 0)
			{
				deadline.CancelAfter(TimeSpan.FromSeconds(seconds));
			}
			return deadline;
		}

		// One call to the broker, GET or with a body POST; its answer goes to answered on the main thread,
		// a refusal or a failure to errorCallback.
		private void Request<T>(string operation, string channel, string query, string body, Action<T> answered, Action<PubnubClientError> errorCallback)
		{
			string url = BrokerUrl(operation, channel) + query;
			EngineLoop.BeginWork();
			Task.Run(async () =>
			{
				try
				{
					using (HttpRequestMessage request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, url))
					using (CancellationTokenSource timeout = Deadline(NonSubscribeTimeout, CancellationToken.None))
					{
						if (body != null)
						{
							request.Content = new StringContent(body, Encoding.UTF8, "application/json");
						}
						using (HttpResponseMessage response = await http.SendAsync(request, timeout.Token))
						{
							string answer = await response.Content.ReadAsStringAsync();
							if (response.IsSuccessStatusCode)
							{
								EngineLoop.PostWorkDone(() => answered((T)(object)answer));
							}
							else
							{
								EngineLoop.PostWorkDone(() => errorCallback(new PubnubClientError((int)response.StatusCode, PubnubErrorSeverity.Critical, PubnubMessageSource.Server, answer, channel, url, null)));
							}
						}
					}
				}
				catch (Exception e)
				{
					EngineLoop.PostWorkDone(() => errorCallback(new PubnubClientError(0, PubnubErrorSeverity.Critical, PubnubMessageSource.Client, e.Message, channel, url, e)));
				}
			});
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
