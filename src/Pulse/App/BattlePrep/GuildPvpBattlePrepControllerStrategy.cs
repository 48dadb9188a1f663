/*
 * Guild war PvP prep. Initialize fetches the active guild war arena event; if there is none, it
 * reports an error with GoBack as the callback and skips the base PvP setup. Load refreshes PvP
 * data and waits for the reply. The battle energy cost and the match option both come from the
 * stored event.
 */
namespace BridaFen.Pulse.App.BattlePrep
{
	using System.Collections;
	using BridaFen.Pulse.Domain.BattleModule.Constants;
	using BridaFen.Pulse.Domain.GamerModule;
	using BridaFen.Pulse.Domain.Models;
	using BridaFen.Pulse.Domain.ErrorModule.Constants;
	using BridaFen.Pulse.Domain.Networking.Responses;

	public class GuildPvpBattlePrepControllerStrategy : PvpBattlePrepControllerStrategy
	{
		IEvent eventGuildWar;

		public GuildPvpBattlePrepControllerStrategy(BattleConstants.BattleType pvpType) : base(pvpType) { }

		public override void Initialize()
		{
			// SetEnergy and MatchOption read this event, so they depend on Initialize having found
			// one.
			eventGuildWar = battlePrepController.EventService.GetActiveArenaEventByType("GW");

			if(eventGuildWar == null)
			{
				GuildWarExpired();
				return;
			}

			base.Initialize();
		}

		public override IEnumerator Load()
		{
			// Both callbacks set ready, so the coroutine ends after success or after the error is
			// processed; until a callback fires it keeps yielding.
			bool ready = false;

			battlePrepController.PvpService.Refresh
			(
				(PvpRefreshResponse resp) =>
				{
					ready = true;
				},
				(IErrors error) =>
				{
					battlePrepController.ProcessError(error);
					ready = true;
				}
			);

			while(!ready)
			{
				// Yielding 0 waits one frame before checking again.
				yield return 0;
			}
		}
		
		protected override void SetEnergy()
		{
			battlePrepController.EnergyBalance.ConfigureFaction( Const.EnergyType.Battle, battlePrepController.GamerService.GetGamerCurrentBattleEnergy (), battlePrepController.GamerService.GetGamerMaxBattleEnergy ());
			battlePrepController.BattleButton.SetEnergyPrice(Const.EnergyType.Battle, eventGuildWar.GuildWarContents.BattleEnergyCost);
		}

		protected override string HeaderTitleLocKey => "guild_wars_battle_prep_title";
		protected override string MatchOption => eventGuildWar.GuildWarContents.EventId.ToString();
		protected override string PopUntilScene => "GuildWarScene";
		
		protected void GuildWarExpired()
		{
			// Builds the error from a fixed code and passes GoBack as the callback the error
			// controller receives.
			var error = battlePrepController.ErrorService.GetErrorByCode( 1050002, string.Empty );
			battlePrepController.ErrorController.ProcessError ( error, GoBack, ErrorConstants.ErrorAction.NONE);
		}
	}
}
