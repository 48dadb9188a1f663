/*
 * Contract for the object that runs one battle. It exposes wave and match status and sends player
 * actions such as selections, mulligans and round readiness. It also makes calls whose typed
 * responses derive from BaseResponse. Requests report back through success and error callbacks
 * instead of return values. The ...Success methods take an untyped object result, the same
 * argument type the Action<object> callbacks carry.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using System;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBaseBattleHandler
    {
        // readonly properties
        int TotalWaveCount { get; }
        int CurrentWaveCount { get; }
        bool IsFirstWave { get; }
        bool IsLastWave { get; }
        long BackgroundId { get; }
        bool IsLiveMatch { get; }
        string OpponentName { get; }
        bool DidBattleEnd { get; }

        // generic methods
        void SetDataObject(object dataObject);
        /// <summary>
        /// StartBattle has no default callbacks, so a caller has to pass both. Most other request
        /// methods default theirs to null, so an implementation receives null whenever a caller
        /// leaves them out.
        /// </summary>
        void StartBattle(Action<object> successCallback, Action<IErrors> onErrorCallback);
        /// <summary>
        /// IBattleRepository.SendPlayerSelection uses the same three positions but names them
        /// battleCharacterId, skillUsed and turn.
        /// </summary>
        void SendPlayerSelection(int id, bool state, int turn, Action<object> successCallback = null, Action<IErrors> onErrorCallback = null);
        void ReceiveOpponentSelection(Action successCallback = null, Action<IErrors> onErrorCallback = null);
        void BattleComplete(Action successCallback = null, Action<IErrors> onErrorCallback = null);
        void GotoPostBattleScene();
        void UpdateHand(Action successCallback = null, Action<IErrors> onErrorCallback = null);
        void DoMulligan(int[] discards, Action<object> successCallback = null, Action<IErrors> onErrorCallback = null);
        void SetRoundReady(int turn, Action<object> successCallback = null, Action<IErrors> onErrorCallback = null);
        /// <summary>
        /// The generic calls require T to derive from BaseResponse and to have a parameterless
        /// constructor, which lets an implementation create the response object itself.
        /// RetreatBattle, LoadStage, ContinueStage and StopBattle give no callback defaults.
        /// </summary>
        void CompleteBattle<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
        void RefreshBattle<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
        void RefreshBattleState<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
        void RetreatBattle<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError) where T : BaseResponse, new();
        void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode, Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
        void ContinueStage<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError) where T : BaseResponse, new();
        void StopBattle<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError) where T : BaseResponse, new();
        void KickoutBattle<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();

        // success 
        void StartBattleSuccess(object result);
        void MulliganSuccess(object result);
        void RoundReadySuccess(object result);
        void SelectCardSuccess(object result);
        void ForfeitSuccess(object result);

        IPvpChannel GetEnemyChannel(long playerID);
    }
}
