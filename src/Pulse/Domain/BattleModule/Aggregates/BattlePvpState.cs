/*
 * Tracks PvP-specific battle state on top of BattleState. Round and battle completion come from
 * the current state reported by the injected IPvpService, while turn, sudden-death flags and the
 * end result are copied from PvP session payloads. Mulligan and round-ready sessions first go
 * through the base handling and then refresh the turn and sudden death. Full state updates also
 * refresh the end result and record whether sudden death was already reported by the previous
 * update.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Aggregates
{
	using Constants;
	using PvpModule;
	using PvpModule.Constants;
    using PvpModule.Services;

	public class BattlePvpState : BattleState, IBattlePvpState
	{
        /// <summary>
        /// Taken from the first constructor data object. Both finished checks query it, so an
        /// instance built without data objects has no service for them to call.
        /// </summary>
        private IPvpService _pvpService;

        private bool isSuddenDeath;
        private bool wasSuddenDeath;

        /// <summary>
        /// The first data object is cast directly, so anything other than an IPvpService in that
        /// position throws InvalidCastException.
        /// </summary>
        public BattlePvpState(BattleConstants.BattleType battleType, params object[] dataObjects) : base(battleType)
        {
            if (dataObjects != null && dataObjects.Length > 0)
            {
                _pvpService = (IPvpService)dataObjects[0];
            }
        }

        /// <summary>
        /// Replaces the base getter, which always returns -1, with a stored value that PvP session
        /// turns keep up to date.
        /// </summary>
        public override int Turn
		{
			get;
			set;
		}

		public IPvpEndResult PvpEndResult
		{
			get;
			set;
		}

		public bool HasEndResult
		{
			get
			{
				return this.PvpEndResult != null;
			}
		}

        /// <summary>
        /// True only for the first state update that reports sudden death. For example, a
        /// false-then-true sequence gives true; a second true report sets wasSuddenDeath, and the
        /// property turns false.
        /// </summary>
        public override bool IsCurrentRoundSuddenDeath
        {
            get { return isSuddenDeath && !wasSuddenDeath; }
        }

        public override bool IsRoundFinished
		{
			get
			{
                // A finished skirmish also ends the round, whereas IsBattleFinished accepts only
                // BATTLE_END.
                PvpConstants.PvpState state = _pvpService.GetCurrentPvpState();
                bool isRoundFinished = state == PvpConstants.PvpState.BATTLE_END ||
                    state == PvpConstants.PvpState.NEXT_SKIRMISH;
				return isRoundFinished;
			}
		}

		public override bool IsBattleFinished
		{
			get
			{
                PvpConstants.PvpState state = _pvpService.GetCurrentPvpState();
				bool isBattleFinished = state == PvpConstants.PvpState.BATTLE_END;
				return isBattleFinished;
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

        public override void UpdateBattleState(Networking.Responses.IGamerBattleSessionLong gamerBattleSession)
        {
            base.UpdateBattleState(gamerBattleSession);
            if (!(gamerBattleSession is IPvpBattleSession))
                return;            

            IPvpBattleSessionLong pvpBattleSession = gamerBattleSession as IPvpBattleSessionLong;
            if (pvpBattleSession != null)
            {
                Turn = pvpBattleSession.PvpSession.Turn;
                // wasSuddenDeath is decided from the previous isSuddenDeath, so it must be set
                // before the next statement overwrites that field.
                if (isSuddenDeath && pvpBattleSession.PvpSession.IsSuddenDeath)
                    wasSuddenDeath = true;
                else if (!pvpBattleSession.PvpSession.IsSuddenDeath)
                    wasSuddenDeath = false;

                isSuddenDeath = pvpBattleSession.PvpSession.IsSuddenDeath;
                PvpEndResult = pvpBattleSession.PvpEndResult;
            }
        }

        private void UpdateTurn(IGamerBattleSession gamerBattleSession)
        {
            // Sessions that are not PvP leave the turn unchanged. This path sets isSuddenDeath but
            // never touches wasSuddenDeath.
            if (gamerBattleSession == null || !(gamerBattleSession is IPvpBattleSession))
                return;

            IPvpBattleSession pvpBattleSession = gamerBattleSession as IPvpBattleSession;
            if (pvpBattleSession != null)
            {
                Turn = pvpBattleSession.PvpSession.Turn;
                isSuddenDeath = pvpBattleSession.PvpSession.IsSuddenDeath;
            }
        }
    }
}
