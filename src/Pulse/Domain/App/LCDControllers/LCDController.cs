/*
 * Bridges the LCD SDK to the game by turning SDK session, web view and error events into token
 * updates, error messages and loading-overlay calls. Initialize starts the SDK and registers
 * RefreshToken with the network service. OnSessionUpdate stores the signed-in user in a static
 * shared by every instance and marks the controller initialized. Account, invitation and bank
 * calls go to that user or to the LCD service, and are wrapped in ShowLoading/HideLoading. Those
 * two methods prefer OnShowLoading/OnHideLoading subscribers and otherwise fall back to the
 * loading service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.LCDModule.Services;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.ThreadExecutionModule;
using LCD;
using LCD.User;
using Newtonsoft.Json;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Domain.App.LCDControllers
{ 
    public partial class LCDController : MonoBehaviour, LCDSDK.EventHandler, ILCDController
    {
        [Inject] private IBankService _bankService;
        [Inject] private ILoadingService _loadingService;
        [Inject] private IThreadExecutionService _threadExecutionService;
        [Inject] private IServerCommunicationService _networkService;
        [Inject] private ILCDService _lcdService;

        /// <summary>
        /// The same overlay type is passed to both the start and the stop request, so HideLoading
        /// targets what ShowLoading opened.
        /// </summary>
        private LoadingType loadingType = LoadingType.SpinnerOverlay;

        /// <summary>
        /// Static, so every instance shares one signed-in user. Only OnSessionUpdate assigns it,
        /// and until then OpenInvitationUI does nothing.
        /// </summary>
        private static User CURRENT_USER = null;
        /// <summary>
        /// Ticks at 1970-01-01 00:00, computed once in the static constructor. SendAnalyticsEvent
        /// subtracts it to get Unix seconds.
        /// </summary>
        private static readonly long _epoch;
        /// <summary>
        /// Static queue filled by AccumulateAnalyticsEvent and emptied by DrainAnalyticsEvent after
        /// the first token update.
        /// </summary>
        private static ArrayList analyticsEvents = new ArrayList();
        /// <summary>
        /// When true, an account switch seen in OnSessionUpdate stores the new user but does not
        /// forward its token.
        /// </summary>
        private static bool EXECUTING_LOAD_ACCOUNT = false;

        /// <summary>
        /// These are plain delegate properties, not events, so assigning one replaces any earlier
        /// handler.
        /// </summary>
        public System.Action<string> OnTokenUpdated { get; set; }
        public System.Action<string> OnError { get; set; }
        /// <summary>
        /// Set true only when OnSessionUpdate stores a first or unchanged user. Initialize and
        /// OnApplicationPause both check it.
        /// </summary>
        public bool IsInitialized { get; set; }
        public event Action<LoadingType> OnHideLoading;
        public event Action OnShowLoading;

        static LCDController() {
            var jan_1_1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            _epoch = jan_1_1970.Ticks;
        }

        public void Initialize()
        {
            // IsInitialized turns true only when a session arrives, so a second call made before
            // that runs LCDSDK.Init again.
            if(IsInitialized) return;
            Debug.Log ("LCDController::Initialize");
            LCDSDK.Init (this);
            // Clearing the handler before adding leaves RefreshToken as the only one, so calling
            // Initialize again does not register it twice.
            _networkService.OnAskForTokenRefresh = null;
            _networkService.OnAskForTokenRefresh += RefreshToken;
        }

        private void Start() {
            OnApplicationStart();
        }

        public void OnApplicationStart() {}

        /// <summary>
        /// Unity calls this on pause and resume. Until a session has arrived, the SDK and the
        /// profiler recorder are left untouched.
        /// </summary>
        public void OnApplicationPause (bool pauseStatus) {
            if (!IsInitialized) {
                return;
            }
            if(pauseStatus) {
                Debug.Log ("=============================================== Pause");
                LCDSDK.Pause ();
                BridaFen.PerfLib.Profiling.Recorder.PauseRecorder ();
            } else {
                Debug.Log ("=============================================== Resume");
                LCDSDK.Resume ();
                BridaFen.PerfLib.Profiling.Recorder.UnPauseRecorder ();
            }
        }

        public void RefreshToken(Action onComplete) {
            Debug.Log ("=============================================== RefreshToken 1");
            // The coroutine runs on this MonoBehaviour, so it stops if its GameObject is
            // deactivated or the component is destroyed.
            StartCoroutine(RefreshTokenCoroutine(onComplete));
        }

        /// <summary>
        /// Waits until the SDK holds an access token, hands it to OnTokenUpdated, then calls
        /// onComplete.
        /// </summary>
        public IEnumerator RefreshTokenCoroutine(Action onComplete) {
            string accessToken;
            // Polls once per frame. If no token ever appears, neither OnTokenUpdated nor
            // onComplete runs.
            while ((accessToken = LCDSDK.GetAccessToken()) == null) {
                yield return null;
            }
            if (OnTokenUpdated != null) {
                OnTokenUpdated(accessToken);
            }
            if (onComplete != null) {
                onComplete();
            }
        }

        public void LinkAccount(Action<bool> onComplete, Action<LCDError> onError) {
            // After a link without error, onComplete gets false if CURRENT_USER is null by then,
            // and true otherwise.
            CURRENT_USER.LinkAccount (delegate(LCDError error) {
                if( error != null ) {
                    onError( error );
                    return;
                }
                if( CURRENT_USER == null ) {
                    onComplete( false );
                    return;
                }
                onComplete( true );
            });
        }

        public void LoadAccount(Action<bool> onComplete, Action<LCDError> onError) {
            // The SDK reports the user id before and after loading, and true means the account
            // changed. For example, old 41 and new 57 give true, while 41 and 41 give false.
            CURRENT_USER.LoadAccount ( delegate(long newUserId, long oldUserId, LCDError error) {
                if( error != null ) {
                    onError( error );
                    return;
                }
                if( newUserId == oldUserId ) {
                    onComplete( false );
                    return;
                }
                onComplete( true );
            });
        }

        public void OpenInvitationUI(Action onComplete, Action<LCDError> onError) {
            // With no signed-in user there is no overlay and neither callback runs.
            if( CURRENT_USER == null ) {
                return;
            }
            ShowLoading();
            CURRENT_USER.OpenInvitationUI(delegate(LCDError error) {
                HideLoading ();
                if( error != null ) {
                    // Only HTTP errors reach onError, and other error types end with just the
                    // overlay hidden. onComplete runs only when there is no error.
                    if(error.errorType == LCDError.ErrorType.HTTP && onError != null){
                        onError (error);
                        return;
                    }
                }else if(onComplete != null) {
                    onComplete ();
                }
            });
        }

        /// <summary>
        /// The balance last synced; SyncWalletBalance asks the bank again.
        /// </summary>
        public int WalletBalance {
            get { return _lcdService.WalletBalance; }
        }

        public void SyncWalletBalance(Action<int> onReceiveBalance) {
            // Unwraps the Balance field of the bank's answer so callers receive a plain int.
            _lcdService.SyncWalletBalance(balance => onReceiveBalance(balance.Balance));
        }

        public void GetBankItems(Action<List<LCD.Bank.VCBundle>> callback) {
            _lcdService.GetBankItems(callback);
        }

        /// <summary>
        /// The loading overlay is shown until the bank answers, paid or not.
        /// </summary>
        public void PurchaseBankItem(LCD.Bank.VCBundle bankItem) {
            ShowLoading();
            _lcdService.PurchaseBankItem(bankItem, HideLoading, error => HideLoading());
        }

        public void AccumulateAnalyticsEvent (string eventCategory, string eventId, IDictionary<string,string> data) {
            // Builds a record with eventCategory, eventId and payload keys and queues it in the
            // static list.
            Dictionary<string, object> dictionary = new Dictionary<string, object> ();
            dictionary.Add ("eventCategory", eventCategory);
            dictionary.Add ("eventId", eventId);
            dictionary.Add ("payload", data);
            analyticsEvents.Add (dictionary);
        }

        public void SendAnalyticsEvent (string category, string eventId, object payload) {
            // The payload is serialized to JSON, and the timestamp is whole seconds since the Unix
            // epoch. A tick is 100 ns, so a difference of 15,000,000 ticks gives 1 after integer
            // division.
            string payloadStr = JsonConvert.SerializeObject( payload );
            long unixtimestamp = (DateTime.UtcNow.Ticks - _epoch)/TimeSpan.TicksPerSecond;
            LCDSDK.ReportEvent( category, eventId, unixtimestamp, payloadStr, String.Empty );
        }

        public void OnRemoteMessage(string message, string extra) {}

        public void OnSDKWebViewProcess (LCDSDK.SDKWebViewProcess process) {
            if( process == LCDSDK.SDKWebViewProcess.Start ) {
                Debug.Log ("=============================================== LCD WEBVIEW START");
                ShowLoading ();

            } else if( process == LCDSDK.SDKWebViewProcess.Finish ) {
                Debug.Log ("=============================================== LCD WEBVIEW FINISHED 1");
                // A web view that finishes without an access token is handled as a session error
                // with a null error object.
                if( LCDSDK.GetAccessToken() == null) {
                    Debug.Log ("=============================================== LCD WEBVIEW FINISHED 2");
                    this.OnSessionError(null);
                }
                else{
                    Debug.Log ("=============================================== LCD WEBVIEW FINISHED 3");
                    // With a token present, the bank balance is synced with no callbacks.
                    _bankService.SyncEVBERABalance(null, null);
                }
                Debug.Log ("=============================================== LCD WEBVIEW FINISHED 4");
                // Hiding the overlay is queued for the main thread instead of running inline.
                _threadExecutionService.ExecuteOnMainThread(
                    delegate {
                        Debug.Log ("=============================================== LCD WEBVIEW FINISHED 5");
                        HideLoading ();
                    }
                );
            }
        }

        public void OnSessionError (LCDError error) {
            Debug.Log ("=============================================== LCD ERROR 1");

            // Default message for the null-error case. A non-null error replaces it with its own
            // message.
            string errorMessage = "LCD Error";
            if( error != null ) {
                Debug.Log ("=============================================== LCD ERROR 2");
                errorMessage = error.errorMessage;
                if(OnError != null) {
                    OnError ( errorMessage );
                }
            } else {
                // Without an error object the token decides: no token sends the default message to
                // OnError, while a token is forwarded as a valid session.
                string accessToken = LCDSDK.GetAccessToken();
                if (accessToken == null) {
                    Debug.Log ("=============================================== LCD ERROR 3");
                    if (OnError != null) {
                        OnError (errorMessage);
                    }
                } else {
                    if (OnTokenUpdated != null) {
                        Debug.Log ("=============================================== LCD ERROR 4");
                        OnTokenUpdated (accessToken);
                    }
                }
            }
        }

        public void OnSessionUpdate (string accessToken, User user) {
            Debug.Log ("=============================================== LCD OnSessionUpdate 1");
            // A user id different from the stored one counts as an account switch. A first user,
            // or the same user again, goes to the else branch.
            if( CURRENT_USER != null && CURRENT_USER.userId != user.userId ) {
                Debug.Log ("=============================================== LCD OnSessionUpdate 2");
                CURRENT_USER = user;
                // When no load is running, a switch forwards the new token through OnTokenUpdated.
                if( EXECUTING_LOAD_ACCOUNT ) {
                    return;
                }
                Debug.Log ("=============================================== LCD OnSessionUpdate 3");
                if ( OnTokenUpdated != null ) {
                    OnTokenUpdated ( accessToken );
                }
            } else {
                Debug.Log ("=============================================== LCD OnSessionUpdate 4");
                CURRENT_USER = user;
                IsInitialized = true;
                // The analytics queue is cleared only when a token subscriber exists. Without one
                // the queue stays, but IsInitialized is still set.
                if ( OnTokenUpdated != null ) {
                    Debug.Log ("=============================================== LCD OnSessionUpdate 5");
                    OnTokenUpdated ( accessToken );
                    DrainAnalyticsEvent ();
                }
            }
        }

        private void ShowLoading(){
            // As with HideLoading, a subscriber takes over showing.
            if( OnShowLoading != null ) {
                OnShowLoading ();
            } else {
                _loadingService.StartLoading (loadingType);
            }
            Debug.Log ("=============================================== LCD ShowLoading");
        }

        private void HideLoading(){
            Debug.Log ("=============================================== LCD HideLoading");
            // A subscriber receives loadingType. Without one, the loading service stops that type
            // with LoadingSystemType.All.
            if( OnHideLoading != null ) {
                OnHideLoading (loadingType);
            } else {
                _loadingService.StopLoading (loadingType, LoadingSystemType.All);
            }
        }

        private static void DrainAnalyticsEvent () {
            // Takes the first entry and removes it until the list is empty. The cast expects every
            // entry to be a dictionary built by AccumulateAnalyticsEvent.
            while (analyticsEvents.Count > 0) {
                Dictionary<string, object> analyticsEvent = (Dictionary<string, object>) analyticsEvents [0];
                analyticsEvents.Remove (analyticsEvent);
            }
        }
    }
}
