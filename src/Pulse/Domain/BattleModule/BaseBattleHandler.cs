/*
 * Abstract base for a battle session: subclasses supply the wave and match state and carry out the
 * server requests, while this class holds one-shot result callbacks. A subclass stores the
 * caller's callback in one of the protected callback properties before it sends a request. When
 * the reply arrives, the matching success method passes the result to that callback and then
 * clears it, so a repeated or late reply finds no callback and does nothing. By default a handler
 * has no enemy channel.
 */
using System;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;

namespace BridaFen.Pulse.Domain.BattleModule 
{
	public abstract class BaseBattleHandler : IBaseBattleHandler
	{
        public abstract int TotalWaveCount { get; }

        public abstract int CurrentWaveCount { get; }

        public abstract bool IsFirstWave { get; }

        public abstract bool IsLastWave { get; }

        public abstract long BackgroundId { get; }

        public abstract bool IsLiveMatch { get; }

        public abstract string OpponentName { get; }

        public abstract bool DidBattleEnd { get; }

        /// <summary>
        /// Each callback property holds at most one pending continuation; a subclass sets it and
        /// the matching success method below consumes it.
        /// </summary>
        protected Action<object> OnStartBattleSuccessCallback { get; set; }

        protected Action<object> OnMulliganSuccessCallback { get; set; }

        protected Action<object> OnRoundReadyCallback { get; set; }

        protected Action<object> OnSelectCardCallback { get; set; }

        protected Action<object> OnForfeitCallback { get; set; }

        public abstract void SetDataObject(object dataObject);

        public abstract void StartBattle(Action<object> successCallback, Action<IErrors> onErrorCallback);

        public abstract void SendPlayerSelection(int id, bool state, int turn, Action<object> successCallback, Action<IErrors> onErrorCallback);

        public abstract void ReceiveOpponentSelection(Action successCallback, Action<IErrors> onErrorCallback);

        public abstract void BattleComplete(Action successCallback, Action<IErrors> onErrorCallback);

        public abstract void GotoPostBattleScene();

        /// <summary>
        /// Fires only when both the result and the stored callback are non-null; a null result
        /// leaves the callback in place for a later reply. The property is cleared after the call,
        /// so a callback that registers a new start callback from inside itself has it wiped at
        /// once.
        /// </summary>
        public virtual void StartBattleSuccess(object result)
        {
            if (result != null && OnStartBattleSuccessCallback != null)
            {
                OnStartBattleSuccessCallback(result);
                OnStartBattleSuccessCallback = null;
            }
        }

        public virtual void MulliganSuccess(object result)
        {
            if (result != null && OnMulliganSuccessCallback != null)
            {
                OnMulliganSuccessCallback(result);
                OnMulliganSuccessCallback = null;
            }
        }

        /// <summary>
        /// Unlike the other success methods, this one does not check the result, so the round-ready
        /// callback also fires for a null reply.
        /// </summary>
        public virtual void RoundReadySuccess(object result)
        {
            if (OnRoundReadyCallback != null)
            {
                OnRoundReadyCallback(result);
                OnRoundReadyCallback = null;
            }
        }

        public virtual void SelectCardSuccess(object result)
        {
            if (result != null && OnSelectCardCallback != null)
            {
                OnSelectCardCallback(result);
                OnSelectCardCallback = null;
            }
        }

        public virtual void ForfeitSuccess(object result)
        {
            if (result != null && OnForfeitCallback != null)
            {
                OnForfeitCallback(result);
                OnForfeitCallback = null;
            }
        }

        public abstract void UpdateHand(Action successCallback, Action<IErrors> onErrorCallback);

        public abstract void DoMulligan(int[] discards, Action<object> successCallback, Action<IErrors> onErrorCallback);

        public abstract void SetRoundReady(int turn, Action<object> successCallback, Action<IErrors> onErrorCallback);

        /// <summary>
        /// The new() constraint lets implementations create the response object with new T() before
        /// filling it.
        /// </summary>
        public abstract void CompleteBattle<T>( Action<T> onCompleteSuccess, Action<IErrors> onCompleteError ) where T : BaseResponse, new();

        public abstract void RefreshBattle<T>( Action<T> onCompleteSuccess, Action<IErrors> onCompleteError ) where T : BaseResponse, new();

        public abstract void RefreshBattleState<T>( Action<T> onCompleteSuccess, Action<IErrors> onCompleteError ) where T : BaseResponse, new();

        public abstract void RetreatBattle<T>( Action<T> onCompleteSuccess, Action<IErrors> onCompleteError ) where T : BaseResponse, new();

        public abstract void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode, 
                                          Action<T> successCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

        public abstract void ContinueStage<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError) where T : BaseResponse, new();

        public abstract void StopBattle<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError) where T : BaseResponse, new();

        public abstract void KickoutBattle<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError) where T : BaseResponse, new();

        protected BaseBattleHandler()
        {
            
        }

        /// <summary>
        /// Returns null unless a subclass overrides it, so callers must handle a missing channel.
        /// </summary>
        public virtual IPvpChannel GetEnemyChannel(long playerID)
        {
            return null;
        }
	}
}
