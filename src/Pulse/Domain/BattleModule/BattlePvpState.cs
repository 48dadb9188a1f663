/*
 * PvP variant of the battle state. It keeps the turn number, the sudden-death flag and the end
 * result taken from PvP battle sessions, and decides whether the battle is over by asking the PvP
 * service for its current state. The service comes from the first constructor data object.
 * Mulligan and round-ready updates refresh the turn and sudden death after the base handling, and
 * full session updates also refresh the end result.
 */
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using System;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.BattleModule.Constants;  

namespace BridaFen.Pulse.Domain.BattleModule
{
	public class BattlePvpState : BattleState, IBattlePvpState
	{
		public BattlePvpState(BattleConstants.BattleType battleType, params Object[] dataObjects) : base(battleType)
		{
			// Retrieve the pvp service
			if (dataObjects != null && dataObjects.Length > 0)
			{
				// The first data object has to be an IPvpService or the cast throws; with no data
				// objects the service stays null, and IsBattleFinished relies on it.
				_pvpService = (IPvpService)dataObjects[0];
			}
		}

		public override int Turn { get; set; }

		public IPvpEndResult PvpEndResult { get; set; }

		public bool HasEndResult
		{
			get
			{
				return (PvpEndResult == null) ? false : true;
			}
		}

		private bool isSuddenDeath;

		public override bool IsCurrentRoundSuddenDeath
        {
            get
            {
				return isSuddenDeath;
            }
        }

		public override bool IsBattleFinished 
		{
			get 
			{ 
				PvpConstants.PvpState pvpState = _pvpService.GetCurrentPvpState();
				// NEXT_SKIRMISH counts as finished as well as BATTLE_END, so the end of a skirmish
				// also ends this battle state.
				bool isFinished = pvpState == PvpConstants.PvpState.BATTLE_END || pvpState == PvpConstants.PvpState.NEXT_SKIRMISH;
				return isFinished;
			}
		} 

		public override void ProcessMulliganGamerBattleSession(IGamerBattleSession gamerBattleSession)
		{
			base.ProcessMulliganGamerBattleSession(gamerBattleSession);
			UpdateTurn(gamerBattleSession);
		}

		public override void ProcessRoundReadyGamerBattleSession(IGamerBattleSession gamerBattleSession)
		{
			base.ProcessRoundReadyGamerBattleSession(gamerBattleSession);
			UpdateTurn(gamerBattleSession);
		}

		public override void UpdateBattleState(IGamerBattleSessionLong gamerBattleSession)
		{
			base.UpdateBattleState(gamerBattleSession);
			// The type test uses IPvpBattleSession but the fields are read through
			// IPvpBattleSessionLong; a session that implements only the first leaves all three
			// values unchanged.
			if (gamerBattleSession is IPvpBattleSession)
			{
				IPvpBattleSessionLong pvpBattleSession = gamerBattleSession as IPvpBattleSessionLong;
				if (pvpBattleSession != null)
				{
					Turn = pvpBattleSession.PvpSession.Turn;
					isSuddenDeath = pvpBattleSession.PvpSession.IsSuddenDeath;
					PvpEndResult = pvpBattleSession.PvpEndResult;
				}
			}
		}

		private void UpdateTurn(IGamerBattleSession gamerBattleSession)
		{
			// Sessions that are not PvP sessions leave the turn and sudden death as they were;
			// this path never touches the end result.
			if (gamerBattleSession != null && gamerBattleSession is IPvpBattleSession)
			{
				IPvpBattleSession pvpBattleSession = gamerBattleSession as IPvpBattleSession;
				if (pvpBattleSession != null)
				{
					Turn = pvpBattleSession.PvpSession.Turn;
					isSuddenDeath = pvpBattleSession.PvpSession.IsSuddenDeath;
				}
			}
		}

		private IPvpService _pvpService;
	}
}
