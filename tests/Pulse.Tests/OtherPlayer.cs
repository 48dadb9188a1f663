using System;
using System.Net.Http;
using System.Text;
using BridaFen.BridaFenPubnub;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pulse.Tests
{
	// Another player on the same game server: a second account calling the server as its client would.
	public class OtherPlayer
	{
		static readonly HttpClient http = new HttpClient();
		readonly Pulse.GameServer.GameServer server;
		readonly string token;

		public OtherPlayer(Pulse.GameServer.GameServer server, string token)
		{
			this.server = server;
			this.token = token;
			Post("/login", null);
		}

		public long Id
		{
			get { return server.Gamers.Get(token).Id; }
		}

		public JObject Post(string path, object body)
		{
			var request = new HttpRequestMessage(HttpMethod.Post, server.BaseUrl + path.TrimStart('/'));
			request.Headers.Add("lcd-token", token);
			request.Content = new StringContent(body == null ? "null" : JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
			JObject envelope = JObject.Parse(http.Send(request).Content.ReadAsStringAsync().Result);
			if (!(bool)envelope["success"])
			{
				throw new InvalidOperationException(path + ": " + envelope["reason"]);
			}
			return envelope["result"] as JObject;
		}
	}

	// The PubNub client as the game starts it, under the game's keys (the ones the game server sends
	// on); stopped as the app quits, so a test that starts its own client later gets a new one.
	public static class GamePubnub
	{
		public static void Start()
		{
			Stop();
			PubnubManager.InstantiatePubnub(AppConfig.PubnubPublishKey, AppConfig.PubnubSubscribeKey, string.Empty, AppConfig.PubnubUUID, new DefaultPubnubConfig(), new DefaultPubnubHandler());
		}

		public static void Stop()
		{
			if (PubnubManager.IsInstantiated())
			{
				UnityEngine.Object.DestroyImmediate(PubnubManager.instance.gameObject);
			}
		}
	}
}
