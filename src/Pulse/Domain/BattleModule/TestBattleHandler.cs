/*
 * Runs a battle offline from canned responses instead of server calls, except for UpdateHand,
 * which posts a real request through the service. SetDataObject must supply the test data before
 * StartBattle, DoMulligan or SendPlayerSelection run, because those members read from it without a
 * null check. Start and mulligan build one response each and hand it to the base class's success
 * handlers. Player selections step through indexed session snapshots. Most completion-style calls
 * either invoke success with default(T) or do nothing. Wave properties describe a single fixed
 * wave.
 */
using System;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.SupernovaModule.Services;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class TestBattleHandler : BaseBattleHandler
    {
        private ISupernovaService _supernovaService;
        private ITestResponsesData responsesData;
        /// <summary>
        /// Index of the next canned session snapshot to return; it is reset when a round's result
        /// is reached.
        /// </summary>
        private int playerSelectionIndex;

        public TestBattleHandler(ISupernovaService supernovaService)
        {
            _supernovaService = supernovaService;
        }

        public override void SetDataObject(object dataObject)
        {
            // With `as`, an object that does not implement ITestResponsesData leaves responsesData
            // null.
            responsesData = dataObject as ITestResponsesData;
        }

        public override int TotalWaveCount
        {
            get { return 1; }
        }

        public override int CurrentWaveCount
        {
            get { return 1; }
        }

        public override bool IsFirstWave
        {
            // With one wave, IsFirstWave and IsLastWave are both always true.
            get { return CurrentWaveCount == 1; }
        }

        public override bool IsLastWave
        {
            get { return TotalWaveCount == CurrentWaveCount; }
        }

        public override long BackgroundId
        {
            get { return 0; }
        }

        public override bool IsLiveMatch
        {
            get { return false; }
        }

        public override string OpponentName
        {
            get { return "GENERIC_ENEMY"; }
        }

        public override bool DidBattleEnd
        {
            get { return true; }
        }

        public override void StartBattle(Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            OnStartBattleSuccessCallback = successCallback;
            // If no response is produced, the stored success callback is never invoked and the
            // error callback is not used either.
            var initResponse = responsesData.CreateResponseWithType<BattleInitResponse>();
            if (initResponse != null)
            {
                StartBattleSuccess(initResponse);
            }
        }

        public override void DoMulligan(int[] discards, Action<object> successCallback,
            Action<IErrors> onErrorCallback)
        {
            OnMulliganSuccessCallback = successCallback;
            var mulliganResponse = responsesData.CreateResponseWithType<BattleMulliganResponse>();
            if (mulliganResponse != null)
            {
                MulliganSuccess(mulliganResponse);
            }
        }

        public override void SetRoundReady(int turn, Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            OnRoundReadyCallback = successCallback;
            // Signals readiness at once with a null response, without consulting the test data;
            // the turn is ignored.
            RoundReadySuccess(null);
        }

        /// <summary>
        /// The id, state and turn arguments are ignored; the index alone picks the response.
        /// </summary>
        public override void SendPlayerSelection(int id, bool state, int turn, Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            var readyResponse = responsesData.CreateResponseWithTypeAndIndex<GamerBattleSessionLong>(playerSelectionIndex);
            OnSelectCardCallback = successCallback;
            
            // A snapshot with battle actions marks a round's result, so the index goes back to 0
            // for the next round. For example, if indices 0 and 1 have no actions and 2 has
            // actions, calls return 0, 1, 2, then 0 again. A null response still advances the
            // index.
            if (readyResponse != null && readyResponse.BattleActions != null)
            {
                playerSelectionIndex = 0;
            }
            else
            {
                playerSelectionIndex++;
            }
            
            // Nothing is delivered when the lookup yields null.
            if (readyResponse != null) OnSelectCardCallback.Invoke(readyResponse);
        }

        public override void ReceiveOpponentSelection(Action successCallback, Action<IErrors> onErrorCallback)
        {
        }

        public override void BattleComplete(Action successCallback, Action<IErrors> onErrorCallback)
        {
        }

        public override void GotoPostBattleScene()
        {
        }
        
        public override void UpdateHand(Action successCallback, Action<IErrors> onErrorCallback)
        {
            // Always sends hand positions 0 to 4, whatever the current hand is.
            var request = new UpdateHandRequest(new[] {0, 1, 2, 3, 4});

            // The response body is not inspected; success only triggers the callback, and errors
            // go through OnError.
            _supernovaService.SupernovaPostRequest<BaseResponse>(
                request.Path, 
                request,
                response =>
                {
                    if (successCallback != null)
                    {
                        successCallback();
                    }
                },
                error => { OnError(error, onErrorCallback); });
        }
        
        public override void CompleteBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            // default(T) is null for reference types and zero or empty for value types.
            if (successCallback != null) successCallback(default(T));
        }

        public override void RefreshBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            if (successCallback != null) successCallback(default(T));
        }

        public override void RefreshBattleState<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            if (successCallback != null) successCallback(default(T));
        }

        public override void RetreatBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            if (successCallback != null) successCallback(default(T));
        }

        /// <summary>
        /// LoadStage, ContinueStage and StopBattle invoke neither callback, so a caller waiting on
        /// them receives nothing.
        /// </summary>
        public override void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode, Action<T> successCallback,
            Action<IErrors> onErrorCallback)
        {
        }

        public override void ContinueStage<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
        }

        public override void StopBattle<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
        {
        }

        public override void KickoutBattle<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
        {
            if (onCompleteSuccess != null) onCompleteSuccess(default(T));
        }

        /// <summary>
        /// Forwards the error only when a callback was supplied.
        /// </summary>
        private void OnError(IErrors error, Action<IErrors> onErrorCallback)
        {
            if (onErrorCallback != null)
            {
                onErrorCallback(error);
            }
        }
    }
}
