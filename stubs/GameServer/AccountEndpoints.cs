// Stand-in for the game server: the account's endpoints (nickname, page visits, gamer refresh) and the
// server-wide states that close it to the client (maintenance, an outdated client).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.NicknameModule.Constants;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GamerState
	{
		// When the energy is full again; ExtraEnergy raises the maximum over the master data's default.
		public int EnergyRecoverAt;

		/// The energy now, as the client counts it: the maximum once EnergyRecoverAt is past, one point less
		/// for each recovery period, begun, before it.
		public int Energy(int now)
		{
			return Refilled(MasterDataBuilder.DefaultEnergy + ExtraEnergy, EnergyRecoverAt, now, MasterDataBuilder.EnergyRecoverRate);
		}

		static int Refilled(int max, int recoverAt, int now, int rate)
		{
			int missing = recoverAt <= now ? 0 : (recoverAt - now + rate - 1) / rate;
			return Math.Max(0, max - missing);
		}

		// When the battle energy is full again; a ranked match and a guild war battle take it.
		public int BattleEnergyRecoverAt;

		public int MaxBattleEnergy
		{
			get { return MasterDataBuilder.DefaultBattleEnergy + ExtraPvp; }
		}

		/// The battle energy now, counted as the energy is, at the battle energy's recovery rate.
		public int BattleEnergy(int now)
		{
			return Refilled(MaxBattleEnergy, BattleEnergyRecoverAt, now, MasterDataBuilder.BattleEnergyRecoverRate);
		}

		public void TakeBattleEnergy(int cost, int now)
		{
			Take(ref BattleEnergyRecoverAt, cost, now, MasterDataBuilder.BattleEnergyRecoverRate);
		}

		/// Takes energy: the full recovery comes the cost's recovery time later.
		public void TakeEnergy(int cost, int now)
		{
			Take(ref EnergyRecoverAt, cost, now, MasterDataBuilder.EnergyRecoverRate);
		}

		static void Take(ref int recoverAt, int cost, int now, int rate)
		{
			recoverAt = Math.Max(recoverAt, now) + cost * rate;
		}
	}

	public partial class GameServer
	{
		const int InvalidClientVersionErrorCode = 412;
		const int MaintenanceErrorCode = 503;

		readonly Dictionary<string, long> nicknames = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);

		/// While true every game-server request is answered 503, as during a maintenance.
		public bool Maintenance { get; set; }

		/// The oldest client version the server still serves; an older client is asked to update.
		public Version MinClientVersion { get; set; }

		void AccountEndpoints()
		{
			endpoints.Add(Route(new SetNicknameRequest(null).Path), SetNickname);
			endpoints.Add(Route(new GamerVisitRequest(GamerConstants.PageVisitType.NONE).Path), (token, gamer, body) => new JObject());
			endpoints.Add(Route(new GamerRefreshRequest().Path), GamerRefresh);
		}

		bool Closed(HttpListenerContext context, HttpListenerRequest request)
		{
			if (Maintenance)
			{
				var closed = Envelope(false, "The server is under maintenance", MaintenanceErrorCode, null);
				Send(context, 503, "application/json", closed.ToString(Formatting.None));
				return true;
			}
			Version client;
			if (MinClientVersion != null && (!Version.TryParse(request.QueryString["clientVersion"], out client) || client < MinClientVersion))
			{
				var envelope = Envelope(false, "Client version " + request.QueryString["clientVersion"] + " is no longer served", InvalidClientVersionErrorCode, null);
				envelope["androidAppstoreUrl"] = "market://details?id=" + AppConfig.BundleId;
				Send(context, 412, "application/json", envelope.ToString(Formatting.None));
				return true;
			}
			return false;
		}

		/// The name must have the client's length bounds and be no other gamer's.
		JObject SetNickname(string token, GamerState gamer, JObject body)
		{
			string nickname = body != null && body["nickname"] != null ? ((string)body["nickname"]).Trim() : string.Empty;
			if (nickname.Length < NicknameConstants.MinCharacters || nickname.Length > NicknameConstants.MaxCharacters)
			{
				throw new Refusal(NicknameErrors.InvalidNameFormat, "A nickname has " + NicknameConstants.MinCharacters + " to " + NicknameConstants.MaxCharacters + " characters");
			}
			lock (nicknames)
			{
				long owner;
				if (nicknames.TryGetValue(nickname, out owner) && owner != gamer.Id)
				{
					throw new Refusal(NicknameErrors.NotUniqueName, "The nickname " + nickname + " is taken");
				}
				nicknames.Remove(gamer.Nickname);
				nicknames[nickname] = gamer.Id;
			}
			gamer.Nickname = nickname;
			return new JObject { ["Gamer"] = gamer.GamerJson() };
		}

		JObject GamerRefresh(string token, GamerState gamer, JObject body)
		{
			JObject dailyBonus = DailyBonusOnRefresh(gamer);
			return new JObject
			{
				["Gamer"] = gamer.GamerJson(),
				["GamerSub"] = gamer.SubJson(),
				["GamerSync"] = GiftSync(gamer),
				["dailyBonus"] = dailyBonus,
				["modelUpdatedPatch"] = GamerPatch(gamer)
			};
		}

		/// The gamer's profile and stats as patches of the client's Gamer model.
		static JObject GamerPatch(GamerState gamer)
		{
			var changes = new List<JObject> { Replace("/nickname", gamer.Nickname) };
			changes.AddRange(((JObject)gamer.GamerJson()["stats"]).Properties().Select(stat => Replace("/stats/" + stat.Name, stat.Value)));
			return GamerModelPatch(gamer, changes.ToArray());
		}
	}
}
