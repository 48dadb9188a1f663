/*
 * Tests of guilds and guild wars against a local server. The signed-in gamer acts through
 * IPulseGuildService, whose calls take ok and fail callbacks; TestGame.Answer runs such a call and
 * returns its response, and TestGame.Refused returns the error of a call that fails. Other players
 * are OtherPlayer accounts that post straight to the server's guild routes, such as /guild/create,
 * so a guild can exist before the gamer looks for it. After each call, the tests check both the
 * response and the state the service keeps in Guild, GamerGuild and GamerPermission. One test
 * instead drives the guild search screen by taps. The war tests read a war and its prize tiers
 * from the server.
 */
using System.Collections.Generic;
using BridaFen.GuildModule;
using BridaFen.GuildModule.Constants;
using BridaFen.GuildModule.Enums;
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using BridaFen.Pulse.Domain.GuildWarModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using Xunit;

namespace Pulse.Tests
{
	public class GuildTests
	{
		[Fact]
		public void TheGamerFindsAnOpenGuildJoinsItAndLeavesIt()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var guilds = container.Resolve<IPulseGuildService>();
				var gamer = container.Resolve<IGamerService>();
				var rival = new OtherPlayer(server, "guild-rival");
				// The rival's guild is created with false, unlike the true of the locked-guild
				// tests, so Join takes the gamer in at once.
				rival.Post("/guild/create", new CreateGuildRequest("Ironclad", "Hi", "", 1, false, null));

				Guild found = Assert.Single(TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Recommend(ok, fail)).Guilds);
				Assert.Equal("Ironclad", found.Name);

				GuildResponseBase joined = TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Join(found.Id, ok, fail));
				Assert.True(gamer.GetCurrentGamer().IsInGuild);
				Assert.Equal(found.Id, guilds.Guild.Id);
				Assert.Equal(GuildRank.Member, guilds.GamerGuild.Rank);
				// Two members: the rival who leads and the gamer who joined.
				Assert.Equal(2, joined.Members.Length);
				Assert.Equal(rival.Id, joined.GetLeader().GamerId);

				TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Leave(ok, fail));
				// The checks follow a Refresh, so they see the state the server reports after
				// leaving.
				TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Refresh(ok, fail));
				Assert.False(gamer.GetCurrentGamer().IsInGuild);
				Assert.Null(guilds.Guild);
			}
		}

		[Fact]
		public void TheGamerFindsAGuildByPartOfItsNameSeesItsMembersAndANamelessGuildIsRefusedForItsName()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var guilds = container.Resolve<IPulseGuildService>();
				var rival = new OtherPlayer(server, "search-rival");
				rival.Post("/guild/create", new CreateGuildRequest("Silver Wolves", "", "", 1, false, null));

				// Search matches part of the name regardless of case: "wolves" finds "Silver
				// Wolves", and "ravens" finds nothing.
				Guild found = Assert.Single(TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Search("wolves", ok, fail)).Guilds);
				Assert.Empty(TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Search("ravens", ok, fail)).Guilds);
				GuildResponseBase detail = TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Detail(found.Id, ok, fail));
				Assert.Equal("Silver Wolves", detail.Guild.Name);
				Assert.Equal(rival.Id, Assert.Single(detail.Members).GamerId);

				// A name of a single space counts as no name and is refused with InvalidFormat and
				// the localized text checked below.
				IErrors error = TestGame.Refused<GuildResponseBase>((ok, fail) => guilds.Create(" ", "", "", 1, false, null, ok, fail));
				Assert.Equal(GuildErrors.InvalidFormat, error.ErrorCode);
				Assert.Equal("A guild needs a name.", error.LocalizedName);
			}
		}

		[Fact]
		public void ANewGuildMakesTheGamerItsLeaderAndKeepsOnlyTheOfficersPermissions()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var guilds = container.Resolve<IPulseGuildService>();
				var officers = new Permission { CanKick = true, CanChangeRank = false, CanProcessRequest = true };
				// Officers get CanKick and CanProcessRequest without CanChangeRank, and members
				// are offered CanKick. The checks show that the officer settings hold while
				// members do not get CanKick.
				var permissions = new Dictionary<string, Permission> { { GuildRank.Officer.GetPermissionKey(), officers }, { GuildRank.Member.GetPermissionKey(), new Permission { CanKick = true } } };

				TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Create("Wardens", "", "", guilds.GetRandomGuildIcon().Id, false, permissions, ok, fail));

				Assert.Equal("Wardens", guilds.Guild.Name);
				Assert.Equal(GuildRank.Leader, guilds.GamerGuild.Rank);
				Assert.True(guilds.GamerPermission.CanKick);
				Assert.False(guilds.Guild.GetPermission(GuildRank.Officer).CanChangeRank);
				Assert.False(guilds.Guild.GetPermission(GuildRank.Member).CanKick);
			}
		}

		[Fact]
		public void ALockedGuildHoldsTheGamerAsARequestUntilItsLeaderAccepts()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var guilds = container.Resolve<IPulseGuildService>();
				var rival = new OtherPlayer(server, "guild-lock-rival");
				// true locks the guild; the new guild's id is read from guild.id in the JSON
				// reply.
				long guildId = (long)rival.Post("/guild/create", new CreateGuildRequest("Closed Gate", "", "", 2, true, null))["guild"]["id"];

				TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Join(guildId, ok, fail));
				// Joining a locked guild leaves the gamer as a pending request, not a member.
				Assert.True(guilds.GamerGuild.IsPendingRequest);
				Assert.False(guilds.GamerGuild.IsInGuild);

				// The rival, as leader, accepts the gamer's request; the gamer's service shows the
				// change only after Refresh.
				rival.Post("/guild/process", new ProcessGuildRequest(container.Resolve<IGamerService>().GetCurrentGamer().Id, true));
				TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Refresh(ok, fail));
				Assert.True(guilds.GamerGuild.IsInGuild);
				Assert.Equal(2, guilds.Guild.MemberCount);
			}
		}

		[Fact]
		public void TheLeaderSeesARequestAcceptsItThenPromotesDemotesAndKicksTheMember()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var guilds = container.Resolve<IPulseGuildService>();
				// Roles are reversed from the previous test: the gamer leads a locked guild and
				// the rival asks to join.
				long guildId = TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Create("Watchtower", "", "", 1, true, null, ok, fail)).Guild.Id;
				var rival = new OtherPlayer(server, "guild-leader-rival");
				rival.Post("/guild/join", new JoinGuildRequest(guildId));

				IGuildMember pending = Assert.Single(TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Detail(guildId, ok, fail)).Members, m => m.GamerId == rival.Id);
				// A pending request appears among Detail's members but is not active.
				Assert.False(pending.IsActiveMember);
				TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Process(rival.Id, true, ok, fail));

				IGuildMember member = Assert.Single(TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Detail(guildId, ok, fail)).Members, m => m.GamerId == rival.Id);
				// From Member, the leader's promote rank is Officer; from Officer, the demote rank
				// is Member.
				GuildRank promoted = guilds.GamerGuild.GuildMember.GetPromoteRank(member);
				Assert.Equal(GuildRank.Officer, promoted);
				TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.ChangeRank(rival.Id, promoted, ok, fail));
				IGuildMember officer = Assert.Single(TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Detail(guildId, ok, fail)).Members, m => m.GamerId == rival.Id);
				Assert.Equal(GuildRank.Officer, officer.Rank);
				Assert.Equal(GuildRank.Member, guilds.GamerGuild.GuildMember.GetDemoteRank(officer));

				Assert.True(guilds.GamerGuild.GuildMember.CanKick(officer));
				TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Kick(rival.Id, ok, fail));
				// After the kick, only the gamer remains.
				Assert.Single(TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Detail(guildId, ok, fail)).Members);
			}
		}

		[Fact]
		public void AGamerInAGuildIsRefusedASecondOneAndStaysInTheFirst()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var guilds = container.Resolve<IPulseGuildService>();
				// The other guild is open, so the refusal comes only from the gamer already
				// leading First Home.
				long other = (long)new OtherPlayer(server, "guild-second-rival").Post("/guild/create", new CreateGuildRequest("Second Home", "", "", 1, false, null))["guild"]["id"];
				TestGame.Answer<GuildResponseBase>((ok, fail) => guilds.Create("First Home", "", "", 1, false, null, ok, fail));

				IErrors error = TestGame.Refused<GuildResponseBase>((ok, fail) => guilds.Join(other, ok, fail));
				Assert.Equal(GuildErrors.GamerAlreadyInGuild, error.ErrorCode);
				Assert.Equal("First Home", guilds.Guild.Name);
				Assert.Equal(GuildRank.Leader, guilds.GamerGuild.Rank);
			}
		}

		[Fact]
		public void ASearchMadeBeforeTheLastIsAnsweredListsOnlyItsOwnResults()
		{
			using (var server = TestGame.StartServer())
			{
				var container = TestGame.Load();
				var loading = container.Resolve<BridaFen.Pulse.App.Services.ILoadingService>();
				new OtherPlayer(server, "search-rival").Post("/guild/create", new CreateGuildRequest("Silver Wolves", "", "", 1, false, null));
				// Drives the real screens: a new player's start, its popups closed in order, and
				// the guild scene opened by its button.
				TestGame.NewPlayerStart();
				foreach (string close in new[] { "DailyRewardPopupController.Close", "NewsPopupController.Close", "RewardCutinPopupController.Close" })
					Assert.True(TestGame.TapWhen(() => !loading.IsLoading, close), close);
				Assert.True(TestGame.TapWhen(() => !loading.IsLoading, "+PushGuildSceneButton.OnClick"));
				Assert.True(TestGame.RunUntil(() => UnityEngine.Object.FindObjectOfType<BridaFen.Pulse.App.Controllers.Guild.GuildSearchController>() != null && !loading.IsLoading));

				// The second search is made while the first is still unanswered.
				foreach (string tap in new[] { "GuildSearchController.searchInput=wolves", "GuildSearchController.OnSearchClicked", "GuildSearchController.searchInput=ravens", "GuildSearchController.OnSearchClicked" })
					Assert.True(Pulse.Host.Program.Tap(tap), tap);
				Assert.True(TestGame.RunUntil(() => !loading.IsLoading));
				// The condition never holds, so this simply runs the loop to the limit of 2 and
				// gives a late first answer time to arrive.
				TestGame.RunUntil(() => false, 2);

				string[] shown = System.Array.ConvertAll(UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>(), t => t.text);
				// The screen must show the second search's "No results" and not the first search's
				// hit, so a late answer to an earlier search must not replace a newer one.
				Assert.Contains("No results", shown);
				Assert.DoesNotContain("Silver Wolves", shown);
			}
		}
	}

	public class GuildWarTests
	{
		[Fact]
		public void TheGamersGuildMeetsAnotherGuildInAGuildWar()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var rival = new OtherPlayer(server, "war-rival");
				rival.Post("/guild/create", new CreateGuildRequest("Red Banner", "", "", 1, false, null));
				var guilds = container.Resolve<IPulseGuildService>();
				// The success callback is empty; the test waits for guilds.Guild to be set
				// instead.
				guilds.Create<GuildResponseBase>("Blue Banner", "", "", 2, false, null, r => { }, null);
				Assert.True(TestGame.RunUntil(() => guilds.Guild != null));

				IGuildWar war = null;
				// The war of the guild-war event that the login's event status holds.
				IEvent warEvent = container.Resolve<IEventService>().GetActiveArenaEventByType("GW");
				container.Resolve<IGuildWarService>().GetGuildWarDetail(warEvent.Id, w => war = w, null);
				Assert.True(TestGame.RunUntil(() => war != null));

				// The war is READY with no winner yet. The gamer's guild is the gamer side, and
				// the rival's guild, with its single member, is the opponent.
				Assert.Equal(GuildWarConstants.GuildWarState.READY, war.GuildWarState);
				Assert.Equal("Blue Banner", war.GamerGuildWarGuild.Name);
				Assert.Equal("Red Banner", war.OpponentGuildWarGuild.Name);
				Assert.Equal(rival.Id, Assert.Single(war.OpponentGuildWarGuild.Members).GamerId);
				Assert.Equal(GuildWarConstants.GuildIndex.NONE, war.GetWinner);
			}
		}

		[Fact]
		public void GuildWarPrizeTiersGoByWarPoints()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var wars = container.Resolve<IGuildWarService>();
				List<IGuildWarReward> tiers = wars.GetSortedRewards(Pulse.GameServer.MasterDataBuilder.GuildWarRewardStructureId);

				// Tiers are sorted from most to fewest EP required: 1000, 500, 0. At 600 EP the
				// current tier is 500 and 1000 - 600 = 400 more are needed; at 1000, the top tier,
				// no more are needed.
				Assert.Equal(new long[] { 1000, 500, 0 }, tiers.ConvertAll(t => t.EpRequired));
				Assert.Equal(500, wars.GetCurrentTierEp(tiers, 600));
				Assert.Equal(400, wars.GetEpForNextTier(tiers, 600));
				Assert.Equal(0, wars.GetEpForNextTier(tiers, 1000));
				// At 999 EP, just short of the top tier, the main reward's id must be 9102.
				Assert.Equal(9102, wars.GetMainRewardForEp(Pulse.GameServer.MasterDataBuilder.GuildWarRewardStructureId, 999).RewardId);
			}
		}
	}
}
