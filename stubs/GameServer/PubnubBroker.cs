// Stand-in for the PubNub service: the broker the game-server stand-in serves, channels keyed by
// subscribe key. A subscriber reads what was published after its timetoken cursor, and waits for it
// while there is nothing new.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Pulse.GameServer
{
	public class PubnubBroker
	{
		class ChannelLog
		{
			public readonly List<KeyValuePair<long, string>> History = new List<KeyValuePair<long, string>>();
			public readonly HashSet<string> Leaving = new HashSet<string>();
			// Completed and replaced at each publish and each leave: what a waiting subscriber awaits.
			public TaskCompletionSource<bool> Changed = NewChange();
		}

		const int HistoryLimit = 100;
		static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		readonly object sync = new object();
		readonly Dictionary<(string, string), ChannelLog> channels = new Dictionary<(string, string), ChannelLog>();
		long lastTimetoken;

		static TaskCompletionSource<bool> NewChange()
		{
			return new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		}

		ChannelLog Log(string subscribeKey, string channel)
		{
			ChannelLog log;
			if (!channels.TryGetValue((subscribeKey, channel), out log))
			{
				log = new ChannelLog();
				channels.Add((subscribeKey, channel), log);
			}
			return log;
		}

		// 100 ns units since 1970, always increasing.
		long NextTimetoken()
		{
			lastTimetoken = Math.Max((DateTime.UtcNow - Epoch).Ticks, lastTimetoken + 1);
			return lastTimetoken;
		}

		static void Changed(ChannelLog log)
		{
			TaskCompletionSource<bool> changed = log.Changed;
			log.Changed = NewChange();
			changed.SetResult(true);
		}

		// Stores the message with a new timetoken, wakes the channel's waiting subscribers and prints it to the log.
		public long Publish(string subscribeKey, string channel, string messageJson)
		{
			lock (sync)
			{
				long timetoken = NextTimetoken();
				ChannelLog log = Log(subscribeKey, channel);
				log.History.Add(new KeyValuePair<long, string>(timetoken, messageJson));
				if (log.History.Count > HistoryLimit)
				{
					log.History.RemoveAt(0);
				}
				Changed(log);
				Console.WriteLine("[GameServer] pubnub " + channel + " " + timetoken + ": " + messageJson);
				return timetoken;
			}
		}

		// The messages published on the channel after the timetoken, oldest first, and the timetoken to
		// ask from next. Timetoken 0 joins the channel: no message, the cursor at now. With nothing new
		// the answer waits for a publish, the subscriber's leave or the end of the wait.
		public async Task<KeyValuePair<long, List<KeyValuePair<long, string>>>> Subscribe(string subscribeKey, string channel, string uuid, long timetoken, TimeSpan wait)
		{
			Task timeout = Task.Delay(wait);
			while (true)
			{
				Task changed;
				lock (sync)
				{
					ChannelLog log = Log(subscribeKey, channel);
					if (timetoken == 0)
					{
						log.Leaving.Remove(uuid);
						return new KeyValuePair<long, List<KeyValuePair<long, string>>>(NextTimetoken(), new List<KeyValuePair<long, string>>());
					}
					List<KeyValuePair<long, string>> messages = log.History.FindAll(entry => entry.Key > timetoken);
					if (messages.Count > 0 || log.Leaving.Remove(uuid) || timeout.IsCompleted)
					{
						return new KeyValuePair<long, List<KeyValuePair<long, string>>>(messages.Count > 0 ? messages[messages.Count - 1].Key : timetoken, messages);
					}
					changed = log.Changed.Task;
				}
				await Task.WhenAny(changed, timeout);
			}
		}

		// Ends the subscriber's waiting read on the channel at once.
		public void Unsubscribe(string subscribeKey, string channel, string uuid)
		{
			lock (sync)
			{
				ChannelLog log = Log(subscribeKey, channel);
				log.Leaving.Add(uuid);
				Changed(log);
			}
		}

		// The last count messages of the channel, oldest first.
		public List<KeyValuePair<long, string>> History(string subscribeKey, string channel, int count)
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
