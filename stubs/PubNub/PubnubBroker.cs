// Stand-in for the PubNub service: one in-process broker for the program, channels keyed by subscribe key.
using System;
using System.Collections.Generic;

namespace PubNubMessaging.Core
{
	internal static class PubnubBroker
	{
		internal class Subscription
		{
			public Subscription(Action<long, string> deliver)
			{
				Deliver = deliver;
				Active = true;
			}

			public Action<long, string> Deliver { get; private set; }

			public bool Active { get; set; }
		}

		private class ChannelLog
		{
			public readonly List<Subscription> Subscribers = new List<Subscription>();
			public readonly List<KeyValuePair<long, string>> History = new List<KeyValuePair<long, string>>();
		}

		private const int HistoryLimit = 100;
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private static readonly object sync = new object();
		private static readonly Dictionary<(string, string), ChannelLog> channels = new Dictionary<(string, string), ChannelLog>();
		private static long lastTimetoken;

		private static ChannelLog Log(string subscribeKey, string channel)
		{
			ChannelLog log;
			if (!channels.TryGetValue((subscribeKey, channel), out log))
			{
				log = new ChannelLog();
				channels.Add((subscribeKey, channel), log);
			}
			return log;
		}

		public static void Subscribe(string subscribeKey, string channel, Subscription subscription)
		{
			lock (sync)
			{
				Log(subscribeKey, channel).Subscribers.Add(subscription);
			}
		}

		public static void Unsubscribe(string subscribeKey, string channel, Subscription subscription)
		{
			lock (sync)
			{
				subscription.Active = false;
				Log(subscribeKey, channel).Subscribers.Remove(subscription);
			}
		}

		/// <summary>
		/// Stores the message with a new timetoken (100 ns units since 1970, always increasing) and
		/// hands it to every subscriber of the channel, in publish order.
		/// </summary>
		public static long Publish(string subscribeKey, string channel, string messageJson)
		{
			lock (sync)
			{
				long timetoken = Math.Max((DateTime.UtcNow - Epoch).Ticks, lastTimetoken + 1);
				lastTimetoken = timetoken;
				ChannelLog log = Log(subscribeKey, channel);
				log.History.Add(new KeyValuePair<long, string>(timetoken, messageJson));
				if (log.History.Count > HistoryLimit)
				{
					log.History.RemoveAt(0);
				}
				foreach (Subscription subscription in log.Subscribers)
				{
					subscription.Deliver(timetoken, messageJson);
				}
				return timetoken;
			}
		}

		/// <summary>
		/// The last count messages of the channel, oldest first.
		/// </summary>
		public static List<KeyValuePair<long, string>> History(string subscribeKey, string channel, int count)
		{
			lock (sync)
			{
				List<KeyValuePair<long, string>> history = Log(subscribeKey, channel).History;
				int take = Math.Max(0, Math.Min(count, history.Count));
				return history.GetRange(history.Count - take, take);
			}
		}
	}
}
