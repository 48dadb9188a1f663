/*
 * Plays a battle from canned responses instead of server calls: SetDataObject supplies an
 * ITestResponsesData, and StartBattle, DoMulligan and SendPlayerSelection build their responses
 * from it and hand them on. Round readiness succeeds at once, and the battle is fixed to one wave
 * that always counts as ended. UpdateHand is the exception and still posts a request through the
 * server service. SetDataObject must run before the response-driven calls, since they dereference
 * responsesData.
 */
#region Using Statements
using System;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.BattleModule.Constants;
#endregion

namespace BridaFen.Pulse.Domain.BattleModule.ModuleTest
{
    public class JSONTestBattleHandler : BaseBattleHandler 
    {
        protected IServerCommunicationService _serverCommunicationService;
        /// <summary>
        /// Null when SetDataObject received anything other than an ITestResponsesData, because of
        /// the as cast.
        /// </summary>
        protected ITestResponsesData responsesData;
        /// <summary>
        /// Index of the next canned selection response; SendPlayerSelection advances or resets it.
        /// </summary>
        protected int playerSelectionIndex;

        public JSONTestBattleHandler(IServerCommunicationService serverCommunicationService)
        {
            _serverCommunicationService = serverCommunicationService;
        }
        
        public override void SetDataObject(object dataObject)
        {
            responsesData = dataObject as ITestResponsesData;
        }

        public override int TotalWaveCount => 1;
        public override int CurrentWaveCount => 1;
        /// <summary>
        /// With both wave counts fixed at 1, IsFirstWave and IsLastWave are both true.
        /// </summary>
        public override bool IsFirstWave => CurrentWaveCount == 1;
        public override bool IsLastWave => CurrentWaveCount == TotalWaveCount;

        public override long BackgroundId => 0;

        public override bool IsLiveMatch => false;
        public override string OpponentName => "GENERIC_ENEMY";
        
        public override bool DidBattleEnd => true;

        public override void StartBattle(Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            // Stored before StartBattleSuccess runs so the callback is already set for that call;
            // a null canned response skips the call.
            OnStartBattleSuccessCallback = successCallback;
            
            BattleInitResponse response = responsesData.CreateResponseWithType<BattleInitResponse>();
            if (response != null)
                StartBattleSuccess(response);
        }

        public override void DoMulligan(int[] discards, Action<object> successCallback,
            Action<IErrors> onErrorCallback)
        {    
            OnMulliganSuccessCallback = successCallback;
            
            BattleMulliganResponse response = responsesData.CreateResponseWithType<BattleMulliganResponse>();
            if (response != null)
                MulliganSuccess(response);
        }
        
        public override void SetRoundReady(int turn, Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            OnRoundReadyCallback = successCallback;
            // Passes null as the response; no canned data is read for round readiness.
            RoundReadySuccess(null);
        }
        
        public override void SendPlayerSelection(int id, bool state, int turn, 
            Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            // Reads the response at the current index; the field starts at 0 because ints default
            // to zero.
            IGamerBattleSessionLong selectCardResponse = responsesData.CreateResponseWithTypeAndIndex<GamerBattleSessionLong>(playerSelectionIndex);

            OnSelectCardCallback = successCallback;
            
            // If there are battle actions we are going to loop the battle actions to help with easy editing
            // of the JSONTestFile
            if (selectCardResponse?.BattleActions != null)
            {
                // Example: index 0 has no battle actions, so the next call reads index 1; if index
                // 1 has actions, the index returns to 0 and the sequence repeats.
                playerSelectionIndex = 0;
            }
            else
            {
                playerSelectionIndex++;
            }
                        
            // When no response exists at the index, the callback is skipped, but the index was
            // already incremented above.
            if (selectCardResponse != null)
                OnSelectCardCallback(selectCardResponse);
        }
        
        public override void ReceiveOpponentSelection(Action successCallback, Action<IErrors> onErrorCallback)
        {
            // do nothing.
        }
   
        public override void BattleComplete(Action successCallback, 
            Action<IErrors> onErrorCallback)
        {
            // do nothing.
        }
        
        public override void GotoPostBattleScene()
        {  
            // do nothing.
        }
        ///////////////////////////////////////////////////////////////////////
        
        public override void UpdateHand(Action successCallback, Action<IErrors> onErrorCallback)
        {
            // Posts through the real server service with the fixed hand positions 0 to 4, even
            // though other calls here are canned.
            UpdateHandRequest request = new UpdateHandRequest(new int[]{0, 1, 2, 3, 4});

            _serverCommunicationService
                .SupernovaPostRequest<BaseResponse>(request.Path,
                request,
                (response) =>
                {
                    successCallback?.Invoke();
                },
                (error) =>
                {
                    OnError(error, onErrorCallback);
                });
        }

        public override void CompleteBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            // default(T) is null for reference types, so callers get success with no payload.
            successCallback?.Invoke(default);
        }

        public override void RefreshBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            successCallback?.Invoke(default);
        }

        public override void RefreshBattleState<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            successCallback?.Invoke(default);
        }

        public override void RetreatBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            successCallback?.Invoke(default);
        }

        /// <summary>
        /// Ignores its arguments and invokes neither callback; the same holds for ContinueStage,
        /// StopBattle and KickoutBattle below.
        /// </summary>
        public override void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding,
            int stageAltMode, Action<T> successCallback, Action<IErrors> onErrorCallback)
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
        }

        private void OnError(IErrors error, Action<IErrors> onErrorCallback)
        {
            // Errors are dropped silently when no error callback was given.
            onErrorCallback?.Invoke(error);
        }
        
    }
}
