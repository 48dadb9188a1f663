// Stand-in for the PubNub service: the broker served over HTTP under pubnub/<operation>/<subscribe key>/<channel>.
// publish (the message JSON as the body) answers [1,"Sent","<timetoken>"]; subscribe?uuid=&timetoken=
// answers {"timetoken", "messages": [[message, timetoken, channel], ...]}, held open while nothing is new;
// history?count= answers [[messages, oldest first], first timetoken, last timetoken, channel];
// unsubscribe?uuid= ends the subscriber's waiting read and answers [0,"Unsubscribed",channel].
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GameServer
	{
		const string PubnubPath = "pubnub/";
		const int PubnubWaitSeconds = 20;

		readonly PubnubBroker pubnub = new PubnubBroker();

		void AnswerPubnub(HttpListenerContext context, string path)
		{
			string[] parts = path.Split('/');
			if (parts.Length != 3)
			{
				Send(context, 404, "text/plain", "no broker operation " + path);
				return;
			}
			string subscribeKey = Uri.UnescapeDataString(parts[1]);
			string channel = Uri.UnescapeDataString(parts[2]);
			var query = context.Request.QueryString;
			switch (parts[0])
			{
				case "publish":
					string message = JToken.Parse(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd()).ToString(Formatting.None);
					long timetoken = pubnub.Publish(subscribeKey, channel, message);
					Send(context, 200, "application/json", new JArray(1, "Sent", timetoken.ToString()).ToString(Formatting.None));
					break;
				case "subscribe":
					if (query["timetoken"] == "0")
					{
						Console.WriteLine("[GameServer] pubnub " + channel + " joined by " + query["uuid"]);
					}
					_ = AnswerPubnubSubscribe(context, subscribeKey, channel, query["uuid"] ?? string.Empty, long.Parse(query["timetoken"]));
					break;
				case "history":
					List<KeyValuePair<long, string>> history = pubnub.History(subscribeKey, channel, int.Parse(query["count"]));
					var answer = new JArray(new JArray(history.Select(entry => JToken.Parse(entry.Value))), history.Count > 0 ? history[0].Key : 0, history.Count > 0 ? history[history.Count - 1].Key : 0, channel);
					Send(context, 200, "application/json", answer.ToString(Formatting.None));
					break;
				case "unsubscribe":
					Console.WriteLine("[GameServer] pubnub " + channel + " left by " + query["uuid"]);
					pubnub.Unsubscribe(subscribeKey, channel, query["uuid"] ?? string.Empty);
					Send(context, 200, "application/json", new JArray(0, "Unsubscribed", channel).ToString(Formatting.None));
					break;
				default:
					Send(context, 404, "text/plain", "no broker operation " + path);
					break;
			}
		}

		// Answers once the broker has something after the timetoken, without holding a thread while it waits.
		async Task AnswerPubnubSubscribe(HttpListenerContext context, string subscribeKey, string channel, string uuid, long timetoken)
		{
			try
			{
				KeyValuePair<long, List<KeyValuePair<long, string>>> read = await pubnub.Subscribe(subscribeKey, channel, uuid, timetoken, TimeSpan.FromSeconds(PubnubWaitSeconds));
				var answer = new JObject
				{
					["timetoken"] = read.Key.ToString(),
					["messages"] = new JArray(read.Value.Select(entry => new JArray(JToken.Parse(entry.Value), entry.Key.ToString(), channel)))
				};
				Send(context, 200, "application/json", answer.ToString(Formatting.None));
			}
			catch (Exception)
			{
				// The subscriber left or the server stopped while the read waited.
			}
		}
	}
}
