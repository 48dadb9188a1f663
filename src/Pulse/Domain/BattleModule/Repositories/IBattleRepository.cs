/*
 * Main battle access point. It holds the IBattleState, takes handler creation functions by battle
 * type and keeps the current battle handler. It also wraps round selections, hand and mulligan
 * requests, round queries and typed connection calls. Requests report back through callbacks; here
 * the success callbacks take no argument, unlike the Action<object> ones on IBaseBattleHandler.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule.Repositories
{
    public interface IBattleRepository
    {
        #region properties
        IBattleState BattleState { get; set; }
        #endregion

        #region other
        /// <summary>
        /// Register takes one creation function for a battle type. SetupBattleWithType takes a
        /// battle type and reports its outcome as a bool.
        /// </summary>
        void Register(BattleConstants.BattleType battleType, Func<BaseBattleHandler> creationFunction);
        bool SetupBattleWithType(BattleConstants.BattleType battleType);
        IBaseBattleHandler GetCurrentBattleHandler();
        void SetCurrentBattleHandler(IBaseBattleHandler battleHandler);
        void AddNextBattleRound();
        IGamerBattleTeam GetInitialTeamByType(BattleConstants.Team team);
        IGamerBattleTeam GetCurrentTeamWithTeamType(BattleConstants.Team team);

        IGamerStageDeck GetCurrentDeckWithTeamType(BattleConstants.Team team);
        void StartBattle(Action successCallback, Action<IErrors> onErrorCallback);
        IBattleState GetCurrentBattleState();
        /// <summary>
        /// These selection calls mirror the per-round record on IBattleRoundState, and their names
        /// tie them to the current round.
        /// </summary>
        void AddPlayerSelectionToCurrentRound(int unitIndex, bool useSkill);
        void AddOpponentSelectionToCurrentRound(int unitIndex, bool useSkill);
        int GetLastPlayerSelection();
        int GetLastOpponentSelection();
        bool GetLastOpponentSkillSelection();
        bool GetLastPlayerSkillSelection();
        int GetPlayerActionIndex();
        int GetOpponentActionIndex();
        void SendPlayerSelection(int battleCharacterId, bool skillUsed, int turn, Action successCallback, Action<IErrors> onErrorCallback);
        void UpdateHand(Action successCallback, Action<IErrors> onErrorCallback);
        void DoMulligan(int[] discards, Action successCallback, Action<IErrors> onErrorCallback);
        void SetRoundReady(int turn, Action successCallback, Action<IErrors> onErrorCallback);
        int GetCurrentTurn();
        int GetCurrentBattleRoundsCount();
        IBattleAction[] GetCurrentRoundActions();
        /// <summary>
        /// Several checks that are properties on IBattleState, such as IsCurrentRoundSuddenDeath
        /// and ArePlayerAndEnemyInSync, are methods here.
        /// </summary>
        bool IsCurrentRoundSuddenDeath();
        bool IsCurrentRoundPureDominance(BattleConstants.Team teamType);
        bool ArePlayerAndEnemyInSync();
        bool IsRoundFinished();
        bool IsBattleFinished();
        bool IsLastWave();
        bool IsRoundResultAvailable();
        bool DidBattleEnd();
        /// <summary>
        /// GetTeamType returns an int here, whereas IBattleState.GetTeamType returns the Team enum.
        /// </summary>
        int GetTeamType(string teamName);
        IGamerStageDeck GetCurrentDeckSnapshotWithTeamType(BattleConstants.Team team);

        /// <summary>
        /// Takes the string-keyed buff arrays found on IBattleActionEffect.Buffs and
        /// IGamerBattleCharacter, and returns IBuffEffectData values keyed by string.
        /// </summary>
        Dictionary<string, IBuffEffectData> GetBuffEffectData(Dictionary<string, IGamerBattleBuffEffect[]> gamerBattleBuffEffects);
        void UpdateBattleState(IGamerBattleSessionLong gamerBattleSessionLong);

        #region connection calls
        /// <summary>
        /// Connection calls have no default callbacks, and T has to derive from BaseResponse and
        /// have a parameterless constructor.
        /// </summary>
        void CompleteBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void RefreshBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void RefreshBattleState<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void ForfeitBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode, Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void ContinueStage<T>(Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        #endregion
        #endregion
    }
}
