using System;
using System.Net.Http;
using System.Text;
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
}
