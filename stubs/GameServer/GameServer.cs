// Stand-in for the game server and CDN: an HttpListener on 127.0.0.1 answering the start chain's
// endpoints in the Supernova envelope, the production-environment file, the master data and the asset bundles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using BridaFen.GuildModule;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GameServer : IDisposable
	{
		const string TokenHeader = "lcd-token";
		const int UnauthorizedErrorCode = 1001002;
		const int SessionExpiredErrorCode = 1001001;

		readonly HttpListener listener = new HttpListener();
		readonly GamerStore gamers = new GamerStore();
		readonly Dictionary<string, Func<string, GamerState, JObject, JObject>> endpoints;
		readonly byte[] masterData;
		readonly Dictionary<string, byte[]> assetBundles;
		Thread thread;

		public string BaseUrl { get; private set; }

		public GamerStore Gamers { get { return gamers; } }

		public GameServer(string baseUrl)
		{
			BaseUrl = baseUrl.EndsWith("/") ? baseUrl : baseUrl + "/";
			listener.Prefixes.Add(BaseUrl);
			masterData = MasterDataBuilder.Build();
			assetBundles = AssetBundleBuilder.Build();
			endpoints = new Dictionary<string, Func<string, GamerState, JObject, JObject>>
			{
				{ Route(new LoginRequest().Path), Login },
				{ Route(new CompleteTutorialStepRequest(0).Path), CompleteTutorialStep },
				{ Route(new BankTransactionDoneRequest().Path), BankTransactionDone }
			};
			// Each area's endpoints stand in a file of their own, added by a method named <Area>Endpoints.
			foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Where(m => m.Name.EndsWith("Endpoints")))
			{
				method.Invoke(this, null);
			}
		}

		public void Start()
		{
			listener.Start();
			thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
			thread.Start();
		}

		// Close alone: after a Stop, the listener's Close binds the port again for a moment to let it go.
		public void Dispose()
		{
			listener.Close();
		}

		static string Route(string path)
		{
			return path.Trim('/');
		}

		static int Now()
		{
			return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		string MasterDataUrl
		{
			get { return BaseUrl + "masterdata/client_master_" + MasterDataBuilder.Version + ".bin"; }
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => Answer(context));
			}
		}

		void Answer(HttpListenerContext context)
		{
			try
			{
				string path = Route(context.Request.Url.AbsolutePath);
				while (path.Contains("//"))
				{
					path = path.Replace("//", "/");
				}
				if (path == "client_url_config.json")
				{
					var entry = new JObject { [BridaFen.Infrastructure.ProductionEnvironmentModule.Models.ClientUrlConfig.DEFAULT] = BaseUrl };
					Send(context, 200, "application/json", new JObject { ["android"] = entry, ["ios"] = entry.DeepClone() }.ToString(Formatting.None));
				}
				else if (path == Route(new Uri(MasterDataUrl).AbsolutePath))
				{
					Send(context, 200, "application/octet-stream", masterData);
				}
				else if (path.StartsWith(AssetBundlesPath))
				{
					AnswerAssetBundles(context, path.Substring(AssetBundlesPath.Length));
				}
				else if (path.StartsWith(PubnubPath))
				{
					AnswerPubnub(context, path.Substring(PubnubPath.Length));
				}
				else
				{
					AnswerSupernova(context, path);
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("[GameServer] " + e);
				try
				{
					Send(context, 500, "application/json", Envelope(false, e.Message, 0, null).ToString(Formatting.None));
				}
				catch (Exception)
				{
				}
			}
		}

		static string AssetBundlesPath
		{
			get { return Route(new Uri(AppConfig.URLcdn).AbsolutePath) + "/assetbundles/"; }
		}

		// The same files under the reported asset version and under 0, the version the client asks for when it loads local assets.
		void AnswerAssetBundles(HttpListenerContext context, string path)
		{
			Console.WriteLine("[GameServer] CDN " + path);
			int slash = path.IndexOf('/');
			byte[] bytes;
			if (slash > 0 && (path.Substring(0, slash) == "0" || path.Substring(0, slash) == MasterDataBuilder.AssetVersion.ToString()) && assetBundles.TryGetValue(path.Substring(slash + 1), out bytes))
			{
				Send(context, 200, "application/octet-stream", bytes);
				return;
			}
			Send(context, 404, "text/plain", "no asset bundle file " + path);
		}

		void AnswerSupernova(HttpListenerContext context, string path)
		{
			var request = context.Request;
			string token = request.Headers[TokenHeader] ?? request.QueryString["token"];
			string masterVersion = request.QueryString["masterVersion"];
			Console.WriteLine("[GameServer] " + request.HttpMethod + " /" + path);
			if (Closed(context, request))
			{
				return;
			}

			if (path == Route(new PreLoginRequest().Path))
			{
				var result = new JObject { ["masterDataVersion"] = MasterDataBuilder.Version, ["activeUser"] = token != null && gamers.Has(token), ["masterDataURL"] = MasterDataUrl };
				Send(context, 200, "application/json", Envelope(true, null, 0, result).ToString(Formatting.None));
				return;
			}
			Func<string, GamerState, JObject, JObject> endpoint;
			if (!endpoints.TryGetValue(path, out endpoint))
			{
				Send(context, 404, "application/json", Envelope(false, "no endpoint /" + path, 404, null).ToString(Formatting.None));
				return;
			}
			if (string.IsNullOrEmpty(token))
			{
				Send(context, 401, "application/json", Envelope(false, "no account token", UnauthorizedErrorCode, null).ToString(Formatting.None));
				return;
			}
			if (masterVersion != null && masterVersion != MasterDataBuilder.Version.ToString())
			{
				Send(context, 409, "application/json", Envelope(false, "master data version " + masterVersion + " is old", 409, null).ToString(Formatting.None));
				return;
			}
			GamerState gamer = path == Route(new LoginRequest().Path) ? gamers.GetOrCreate(token, Now()) : gamers.Get(token);
			if (gamer == null)
			{
				// A token that never logged in here (the server restarted since) is a lost session, which the client restarts from.
				Send(context, 401, "application/json", Envelope(false, "no session for this account token", SessionExpiredErrorCode, null).ToString(Formatting.None));
				return;
			}
			JObject body = null;
			if (request.HasEntityBody)
			{
				string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
				body = string.IsNullOrWhiteSpace(text) || text == "null" ? null : JObject.Parse(text);
			}
			// A request sent with GET carries its values in the query string: the endpoint reads them as a body.
			foreach (string key in request.QueryString.AllKeys.Where(k => k != null && k != "token" && k != "masterVersion"))
			{
				body = body ?? new JObject();
				body[key] = body[key] ?? request.QueryString[key];
			}
			JObject answer;
			try
			{
				lock (gamer)
				{
					answer = endpoint(token, gamer, body);
				}
			}
			catch (Refusal refusal)
			{
				Send(context, 200, "application/json", Envelope(false, refusal.Message, refusal.ErrorCode, null).ToString(Formatting.None));
				return;
			}
			Send(context, 200, "application/json", Envelope(true, null, 0, answer).ToString(Formatting.None));
		}

		JObject Envelope(bool success, string reason, int errorCode, JObject result)
		{
			var envelope = new JObject
			{
				["success"] = success,
				["timestamp"] = Now(),
				["masterDataVersion"] = MasterDataBuilder.Version,
				["masterDataURL"] = MasterDataUrl,
				["assetDataVersion"] = MasterDataBuilder.AssetVersion
			};
			if (reason != null)
			{
				// The reason of a refused request; the message of an error status, which the client shows.
				envelope["reason"] = reason;
				envelope["message"] = reason;
				envelope["errorCode"] = errorCode;
			}
			if (result != null)
			{
				envelope["result"] = result;
			}
			return envelope;
		}

		JObject Login(string token, GamerState gamer, JObject body)
		{
			return new JObject
			{
				["Gamer"] = gamer.GamerJson(),
				["GamerSub"] = gamer.SubJson(),
				["GamerProgress"] = gamer.ProgressJson(),
				["GamerCurrentStage"] = gamer.CurrentStageJson(),
				["GamerCollection"] = gamer.CollectionJson(),
				["GamerPersuade"] = new JObject { ["_id"] = gamer.Id, ["chars"] = gamer.PersuadeJson() },
				["GamerSync"] = GiftSync(gamer),
				["GamerChat"] = new JObject { ["_id"] = gamer.Id.ToString(), ["guild"] = GuildChatJson(gamer), ["url"] = string.Empty },
				["EventStatus"] = EventStatusJson()
			};
		}

		JObject CompleteTutorialStep(string token, GamerState gamer, JObject body)
		{
			int step = body != null && body["step"] != null ? (int)body["step"] : 0;
			if (step > 0 && !gamer.TutorialSteps.Contains(step))
			{
				gamer.TutorialSteps.Add(step);
			}
			// The client keeps the completed steps of its GamerSub from this patch (CompleteTutorialStepResponse holds no model).
			return new JObject { ["modelUpdatedPatch"] = ModelPatch(Tuple.Create("GamerSub", gamer.Id, new[] { Replace("/tutorial", new JArray(gamer.TutorialSteps)) })) };
		}

		// The bank stand-in completes no purchase, so every transaction id is one it never completed.
		JObject BankTransactionDone(string token, GamerState gamer, JObject body)
		{
			string transaction = body != null && body["transactionId"] != null ? (string)body["transactionId"] : null;
			throw new Refusal(ErrorConstants.TRANSACTION_ERROR_CODE, "the bank completed no transaction " + transaction);
		}

		// One change of a model patch: the value that replaces the one at the path.
		static JObject Replace(string path, JToken value)
		{
			return new JObject { ["op"] = "replace", ["path"] = path, ["value"] = value };
		}

		// The patch the client applies to its models (modelUpdatedPatch): { model: { id: [changes] } } for each model given as (name, id, changes).
		static JObject ModelPatch(params Tuple<string, long, JObject[]>[] models)
		{
			var patch = new JObject();
			foreach (var model in models)
			{
				patch[model.Item1] = new JObject { [model.Item2.ToString()] = new JArray(model.Item3) };
			}
			return patch;
		}

		// A patch of the gamer's Gamer model alone.
		static JObject GamerModelPatch(GamerState gamer, params JObject[] changes)
		{
			return ModelPatch(Tuple.Create("Gamer", gamer.Id, changes));
		}

		// A request the game's rules turn down: answered as the game server's own error, with its code.
		public class Refusal : Exception
		{
			public readonly int ErrorCode;

			public Refusal(int errorCode, string message) : base(message)
			{
				ErrorCode = errorCode;
			}
		}

		static void Send(HttpListenerContext context, int status, string contentType, string text)
		{
			Send(context, status, contentType, Encoding.UTF8.GetBytes(text));
		}

		static void Send(HttpListenerContext context, int status, string contentType, byte[] bytes)
		{
			var response = context.Response;
			response.StatusCode = status;
			response.ContentType = contentType;
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
			response.Close();
		}
	}
}
