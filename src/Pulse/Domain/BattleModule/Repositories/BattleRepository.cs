/*
 * Holds the state of the battle in progress and routes its server-facing steps through a battle
 * handler chosen by battle type. The constructor registers a handler creation function for each
 * battle type, plus a state payload holding the PvP service for the four PvP types.
 * SetupBattleWithType must run first: it builds a fresh IBattleState through the factory with the
 * matching payload, and creates the handler from the registered functions. StartBattle,
 * DoMulligan, SetRoundReady and SendPlayerSelection then go to that handler, and their results are
 * applied to BattleState before the caller's success callback runs. The query methods read
 * BattleState and its current round state directly.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Repositories
{
    using BridaFen.Pulse.Domain.BattleModule.Constants;
    using BridaFen.Pulse.Domain.BattleModule.Factories;
    using BridaFen.Pulse.Domain.BattleModule.ModuleTest;
    using BridaFen.Pulse.Domain.GamerModule;
    using BridaFen.Pulse.Domain.Models;
    using BridaFen.Pulse.Domain.Networking.Responses;
    using BridaFen.Pulse.Domain.Network.Services;
    using BridaFen.Pulse.Domain.Services;
    using BridaFen.Pulse.Domain.StageModule.Services;
    using BridaFen.Pulse.Domain.PurchaseModule.Services;
    using BridaFen.Pulse.Domain.PvpModule.Services;
    using BridaFen.Pulse.Domain.LocalizationModule.Services;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using static BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants;

    public class BattleRepository : IBattleRepository
    {
        /// <summary>
        /// Creation functions keyed by battle type; CreateBattleHandler passes this whole map to
        /// the battle factory, which builds the handler from it.
        /// </summary>
        private Dictionary<BattleType, Func<BaseBattleHandler>> registeredBattleTypes = new Dictionary<BattleType, Func<BaseBattleHandler>>();
        private IBattleFactory _battleFactory;
        private IServerCommunicationService _serverCommunicationService;
        private IGamerService _gamerService;
        private IPvpService _pvpService;

        /// <summary>
        /// Replaced on every SetupBattleWithType call; of the methods that use it, only
        /// ArePlayerAndEnemyInSync tests it for null, so the rest need setup to have run.
        /// </summary>
        public IBattleState BattleState { get; set; }
        /// <summary>
        /// Set by SetupBattleWithType or SetCurrentBattleHandler; StartBattle, IsLastWave,
        /// DidBattleEnd, RefreshBattleState and the other generic forwarding methods use it without
        /// a null test.
        /// </summary>
        private IBaseBattleHandler currentBattleHandler;
        /// <summary>
        /// Extra arguments for building the battle state, keyed by type; only the four PvP types
        /// have an entry, and the other types get null.
        /// </summary>
        private Dictionary<BattleType, object[]> battleStatePayloads = new Dictionary<BattleType, object[]>();

        public BattleRepository(
            IBattleFactory battleFactory,
            IServerCommunicationService serverCommunicationService,
            IPurchaseService purchaseService,
            IStageService stageService,
            IPvpService pvpService,
            IGamerService gamerService,
            IStageInfoService stageInfoService,
            BridaFen.Pulse.App.Services.IWorldMapService worldMapService,
            BridaFen.Infrastructure.ErrorReporter.Services.IErrorReporterService errorReporterService,
            ILocalizationService localizationService
        )
        {
            this._battleFactory = battleFactory;
            this._serverCommunicationService = serverCommunicationService;
            this._gamerService = gamerService;
            this._pvpService = pvpService;

            // Each type gets its own creation function, so every setup builds a new handler; the
            // four PvP types share the PVPBattleHandler class and differ only by key.
            Register(BattleType.TUTORIAL, () => new TutorialBattleHandler(_serverCommunicationService, purchaseService, stageService, gamerService, stageInfoService, worldMapService, errorReporterService));
            Register(BattleType.PVE, () => new PVEBattleHandler(_serverCommunicationService, purchaseService, stageService, gamerService, stageInfoService, worldMapService, errorReporterService));
            Register(BattleType.JSON_TEST, () => new JSONTestBattleHandler(_serverCommunicationService));
            Register(BattleType.CUSTOM_TEST, () => new CustomTestBattleHandler(_serverCommunicationService));
            Register(BattleType.PVP_RANKED, () => new PVPBattleHandler(pvpService, errorReporterService, gamerService, localizationService));
            Register(BattleType.PVP_UNRANKED, () => new PVPBattleHandler(pvpService, errorReporterService, gamerService, localizationService));
            Register(BattleType.PVP_DIRECT, () => new PVPBattleHandler(pvpService, errorReporterService, gamerService, localizationService));
            Register(BattleType.PVP_GUILDWAR, () => new PVPBattleHandler(pvpService, errorReporterService, gamerService, localizationService));

            // Add throws on a duplicate key, so each PvP type may appear only once here.
            battleStatePayloads.Add(BattleType.PVP_RANKED, new object[] { this._pvpService });
            battleStatePayloads.Add(BattleType.PVP_UNRANKED, new object[] { this._pvpService });
            battleStatePayloads.Add(BattleType.PVP_DIRECT, new object[] { this._pvpService });
            battleStatePayloads.Add(BattleType.PVP_GUILDWAR, new object[] { this._pvpService });
        }

        /// <summary>
        /// Keeps the first function given for a type; a later call for the same type is ignored
        /// without error.
        /// </summary>
        public void Register(BattleType battleType, Func<BaseBattleHandler> creationFunction)
        {
            if (registeredBattleTypes.ContainsKey(battleType))
            {
                return;
            }
            else
            {
                registeredBattleTypes[battleType] = creationFunction;
            }
        }

        public void StartBattle(Action successCallback, Action<IErrors> onErrorCallback)
        {
            // Needs a handler from SetupBattleWithType; the handler's result goes through
            // OnInitBattleSuccess, which updates BattleState before successCallback runs.
            currentBattleHandler.StartBattle(result => OnInitBattleSuccess(result, successCallback), onErrorCallback);
        }

        private void OnInitBattleSuccess(object result, Action successCallback)
        {
            // Only a gamer battle session is applied, together with the current gamer's id as
            // text; any other result ends here and successCallback is never called.
            if (result is IGamerBattleSession gamerBattleSession)
            {
                IBattleState gameplayBattle = BattleState;

                gameplayBattle.ProcessInitialGamerBattleSession(gamerBattleSession, _gamerService.GetCurrentGamer().Id.ToString());

                successCallback?.Invoke();
            }
            else
            {
                return;
            }
        }

        private void OnMulliganSuccess(object result, Action successCallback)
        {
            // The post-mulligan session is applied to BattleState; a result of another type ends
            // the flow without calling successCallback.
            if (result is IGamerBattleSession gamerBattleSession)
            {
                IBattleState gameplayBattle = BattleState;

                gameplayBattle.ProcessMulliganGamerBattleSession(gamerBattleSession);

                successCallback();
            }
            else
            {
                return;
            }
        }

        private void OnRoundReadySuccess(object result, Action successCallback)
        {
            // A null result skips the state update but still calls successCallback, whereas a
            // non-null result of the wrong type returns without calling it.
            if (result != null)
            {
                if (result is IGamerBattleSession gamerBattleSession)
                {
                    IBattleState gameplayBattle = BattleState;

                    gameplayBattle.ProcessRoundReadyGamerBattleSession(gamerBattleSession);
                }
                else
                {
                    return;
                }
            }

            successCallback?.Invoke();
        }

        private void OnSelectCardSuccess(object result, Action successCallback)
        {
            // Only the long session form is accepted; any other result ends here without calling
            // successCallback.
            if (result is BridaFen.Pulse.Domain.Networking.Responses.IGamerBattleSessionLong)
            {
                var gamerBattleSessionLong = result as BridaFen.Pulse.Domain.Networking.Responses.IGamerBattleSessionLong;

                BattleState.UpdateBattleState(gamerBattleSessionLong);

                BattleState.UpdateCurrentBattleRoundState(gamerBattleSessionLong);

                // After the battle and the current round have been updated from the session, the
                // enemy's last selected slot is recorded as the opponent's selection for the
                // round. GetLastOpponentSelection therefore reflects it by the time
                // successCallback runs.
                IGamerBattleSlot opponentLastSlot = BattleState.GetLastSelectedSlotByTeam(Team.Enemy);

                this.AddOpponentSelectionToCurrentRound(opponentLastSlot.BattleCharacterId, opponentLastSlot.SkillEnabled);

                successCallback();
            }
            else
            {
                return;
            }
        }

        public bool SetupBattleWithType(BattleType battleType)
        {
            object[] statePayloads = null;
            // TryGetValue leaves statePayloads null for types without an entry, such as PVE, and
            // that null goes to the factory.
            battleStatePayloads.TryGetValue(battleType, out statePayloads);
            this.BattleState = this._battleFactory.CreateBattleStateWithType(battleType, statePayloads);

            // Success is judged by the handler alone; BattleState has already been replaced even
            // when no handler could be created.
            currentBattleHandler = CreateBattleHandler(battleType);
            return currentBattleHandler != null;
        }

        public IBaseBattleHandler GetCurrentBattleHandler()
        {
            return currentBattleHandler;
        }

        /// <summary>
        /// Installs a handler built elsewhere without touching BattleState.
        /// </summary>
        public void SetCurrentBattleHandler(IBaseBattleHandler battleHandler)
        {
            currentBattleHandler = battleHandler;
        }

        private BaseBattleHandler CreateBattleHandler(BattleType battleType)
        {
            return this._battleFactory.CreateBattleHandler(battleType, this.registeredBattleTypes);
        }

        public void AddNextBattleRound()
        {
            BattleState.AddNextRound();
        }

        public IGamerBattleTeam GetInitialTeamByType(Team team)
        {
            return BattleState.GetInitialBattleTeamWithType(team);
        }

        public IGamerBattleTeam GetCurrentTeamWithTeamType(Team team)
        {
            var battleTeam = BattleState.GetCurrentBattleTeamWithType(team);
            if (battleTeam == null)
            {
                // The current team hasn't been set-up yet, so we're setting it to the initial team.
                battleTeam = GetInitialTeamByType(team);
            }

            return battleTeam;
        }

        /// <summary>
        /// Returns null only when neither a current nor an initial team exists for the type.
        /// </summary>
        public IGamerStageDeck GetCurrentDeckWithTeamType(Team team)
        {
            IGamerBattleTeam curretBattleTeam = GetCurrentTeamWithTeamType(team);
            if (curretBattleTeam == null)
            {
                return null;
            }

            return curretBattleTeam.Deck;
        }

        public IBattleState GetCurrentBattleState()
        {
            return BattleState;
        }

        public void AddPlayerSelectionToCurrentRound(int unitIndex, bool useSkill)
        {
            // The selection and action-count methods below all work on the round state that
            // BattleState currently reports.
            BattleState.GetCurrentRoundState().AddPlayerSelection(unitIndex, useSkill);
        }

        public void AddOpponentSelectionToCurrentRound(int unitIndex, bool useSkill)
        {
            BattleState.GetCurrentRoundState().AddOpponentSelection(unitIndex, useSkill);
        }

        public int GetLastPlayerSelection()
        {
            return BattleState.GetCurrentRoundState().GetLastPlayerSelection();
        }

        public bool GetLastOpponentSkillSelection()
        {
            return BattleState.GetCurrentRoundState().GetLastOpponentSkillSelection();
        }

        public bool GetLastPlayerSkillSelection()
        {
            return BattleState.GetCurrentRoundState().GetLastPlayerSkillSelection();
        }

        public int GetLastOpponentSelection()
        {
            return BattleState.GetCurrentRoundState().GetLastOpponentSelection();
        }

        public int GetPlayerActionIndex()
        {
            // The action count serves as the index, so with two player actions recorded in the
            // round this returns 2.
            return BattleState.GetCurrentRoundState().GetPlayerActionCount();
        }

        public int GetOpponentActionIndex()
        {
            return BattleState.GetCurrentRoundState().GetEnemyActionCount();
        }

        public void SendPlayerSelection(int battleCharacterId, bool skillUsed, int turn, Action successCallback, Action<IErrors> onErrorCallback)
        {
            // With no handler, SendPlayerSelection, UpdateHand, DoMulligan and SetRoundReady do
            // nothing and invoke neither callback, so a caller waiting on them gets no answer.
            if (currentBattleHandler != null)
            {
                currentBattleHandler.SendPlayerSelection(battleCharacterId, skillUsed, turn, result => OnSelectCardSuccess(result, successCallback), onErrorCallback);
            }
        }

        public void UpdateHand(Action successCallback, Action<IErrors> onErrorCallback)
        {
            if (currentBattleHandler != null)
            {
                // The caller's callback is passed straight through, so unlike the other handler
                // calls no result is applied to BattleState here.
                currentBattleHandler.UpdateHand(successCallback, onErrorCallback);
            }
        }

        public void DoMulligan(int[] discards, Action successCallback, Action<IErrors> onErrorCallback)
        {
            if (currentBattleHandler != null)
            {
                currentBattleHandler.DoMulligan(discards, result => OnMulliganSuccess(result, successCallback), onErrorCallback);
            }
        }

        public void SetRoundReady(int turn, Action successCallback, Action<IErrors> onErrorCallback)
        {
            if (currentBattleHandler != null)
            {
                currentBattleHandler.SetRoundReady(turn, result => OnRoundReadySuccess(result, successCallback), onErrorCallback);
            }
        }

        public int GetCurrentTurn()
        {
            return BattleState.Turn;
        }

        public int GetCurrentBattleRoundsCount()
        {
            // Needs a current stage from the gamer service.
            int stageTotalRoundsCount = _gamerService.GetCurrentStage().Rounds;
            int battleRoundsCount = GetCurrentBattleState().ClientRound;

            // The first battle round [at the beginning of the battle] is always zero
            // So we're setting it to 1 for this particular case.
            if (battleRoundsCount.Equals(0))
            {
                battleRoundsCount = 1;
            }

            // For a stage with 3 rounds, a client round of 0 counts as 1 and gives 4, and a client
            // round of 2 gives 5.
            int totalBattleRoundsCount = stageTotalRoundsCount + battleRoundsCount;

            return totalBattleRoundsCount;
        }

        public IBattleAction[] GetCurrentRoundActions()
        {
            return BattleState.GetCurrentRoundActions();
        }

        public bool IsCurrentRoundSuddenDeath()
        {
            return BattleState.IsCurrentRoundSuddenDeath;
        }

        public bool IsCurrentRoundPureDominance(Team teamType)
        {
            // Reads the current team directly from BattleState, with no fall-back to the initial
            // team as in GetCurrentTeamWithTeamType.
            int currentRoundIndex = BattleState.CurrentRoundIndex;
            IGamerBattleTeam battleTeam = BattleState.GetCurrentBattleTeamWithType(teamType);

            return battleTeam.IsRoundPureDomination(currentRoundIndex);
        }

        public IGamerStageDeck GetCurrentDeckSnapshotWithTeamType(Team team)
        {
            Dictionary<string, IGamerStageDeck> currentDecksSnapshot = BattleState.GetCurrentRoundState().DeckSnapshot;
            IGamerStageDeck deckForTeam = null;
            // The snapshot is keyed by team name, so the type is converted to its name first; a
            // missing entry leaves the result null.
            currentDecksSnapshot.TryGetValue(BattleState.GetTeamNameWithType(team), out deckForTeam);
            return deckForTeam;
        }

        public bool ArePlayerAndEnemyInSync()
        {
            if (this.BattleState == null)
            {
                return false;
            }
            return BattleState.ArePlayerAndEnemyInSync;
        }

        public bool IsRoundFinished()
        {
            return BattleState.IsRoundFinished;
        }

        public bool IsBattleFinished()
        {
            return BattleState.IsBattleFinished;
        }

        public bool IsLastWave()
        {
            // IsLastWave and DidBattleEnd come from the handler rather than from BattleState.
            return currentBattleHandler.IsLastWave;
        }

        public bool IsRoundResultAvailable()
        {
            // A round result counts as available as soon as the current round's action array is
            // non-null, even if it is empty.
            return BattleState.GetCurrentRoundActions() != null;
        }

        public bool DidBattleEnd()
        {
            return currentBattleHandler.DidBattleEnd;
        }

        public int GetTeamType(string teamName)
        {
            // Returns the Team enum's numeric value for the named team.
            return (int)BattleState.GetTeamType(teamName);
        }

        /// <summary>
        /// Flattens the effect arrays grouped under each key into one entry per EffectKey, using
        /// the first effect seen for a key as the target of Merge for later ones. For example, two
        /// effects under "atk" that share an EffectKey produce a single entry holding both. A null
        /// map gives an empty result.
        /// </summary>
        public Dictionary<string, IBuffEffectData> GetBuffEffectData(Dictionary<string, IGamerBattleBuffEffect[]> gamerBattleBuffEffects)
        {
            Dictionary<string, IBuffEffectData> buffEffectData = new Dictionary<string, IBuffEffectData>();
            if (gamerBattleBuffEffects == null)
            {
                return buffEffectData;
            }

            foreach (KeyValuePair<string, IGamerBattleBuffEffect[]> gamerBattleBuffEffectsPair in gamerBattleBuffEffects)
            {
                IGamerBattleBuffEffect[] gamerBattleBuffEffectsForKey = gamerBattleBuffEffectsPair.Value;
                // Null or empty arrays add nothing and are skipped.
                if (gamerBattleBuffEffectsForKey == null || gamerBattleBuffEffectsForKey.Count() <= 0)
                {
                    continue;
                }

                for (int i = 0; i < gamerBattleBuffEffectsForKey.Length; ++i)
                {
                    IBuffEffectData buffEffect = GetBuffEffectDataForGamerBattleBuffEffect(gamerBattleBuffEffectsPair.Key, gamerBattleBuffEffectsForKey[i]);
                    IBuffEffectData mergedBuffEffect = null;
                    if (buffEffectData.TryGetValue(buffEffect.EffectKey, out mergedBuffEffect))
                    {
                        mergedBuffEffect.Merge(buffEffect);
                    }
                    else
                    {
                        buffEffectData.Add(buffEffect.EffectKey, buffEffect);
                    }
                }
            }

            return buffEffectData;
        }

        private IBuffEffectData GetBuffEffectDataForGamerBattleBuffEffect(string key, IGamerBattleBuffEffect gamerBattleBuffEffect)
        {
            // The effect's definition is looked up with the same key it was grouped under; its
            // localized name and its outcome and duration types seed the new data object.
            IBattleBuffEffect battleBuffEffect = gamerBattleBuffEffect.GetEffectWithKey(key);
            IBuffEffectData buffEffect = new BuffEffectData(key, battleBuffEffect.LocalizedName, battleBuffEffect.BuffOutcomeTypeEnum, battleBuffEffect.BuffDurationTypeEnum);
            // The value is added once, and the life is set together with that same value.
            buffEffect.AddValue(gamerBattleBuffEffect.Value);
            buffEffect.SetLife(gamerBattleBuffEffect.Life, gamerBattleBuffEffect.Value);
            return buffEffect;
        }

        public void UpdateBattleState(IGamerBattleSessionLong gamerBattleSessionLong)
        {
            BattleState.UpdateBattleState(gamerBattleSessionLong);
        }

        public void CompleteBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            // The generic calls below forward unchanged to the current handler, with the response
            // type T chosen by the caller.
            GetCurrentBattleHandler().CompleteBattle<T>(successCallback, onErrorCallback);
        }

        public void RefreshBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            GetCurrentBattleHandler().RefreshBattle<T>(successCallback, onErrorCallback);
        }

        public void RefreshBattleState<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            this.currentBattleHandler.RefreshBattleState<T>(successCallback, onErrorCallback);
        }

        public void ForfeitBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            // Forfeiting maps to the handler's RetreatBattle.
            GetCurrentBattleHandler().RetreatBattle<T>(successCallback, onErrorCallback);
        }

        public void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode, Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            // The stage, deck, difficulty, raid flag and alternate mode pass through as given.
            GetCurrentBattleHandler().LoadStage<T>(stageId, deckId, difficulty, raiding, stageAltMode, successCallback, onErrorCallback);
        }

        public void ContinueStage<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            GetCurrentBattleHandler().ContinueStage<T>(successCallback, onErrorCallback);
        }
    }
}
