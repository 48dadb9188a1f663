/*
 * Sends GET and POST calls to the game server set in AppConfig and routes each reply to the
 * caller's callbacks or to app-wide prompts. A request gets the client version, a message id, the
 * master data version and any extra pairs appended to its path. InitializeRequest then stores its
 * success and error callbacks keyed by the request object and adds headers and the shared cookies,
 * and OnSuccess receives the reply. A good reply has its cookies merged into the shared collection
 * and may be injected with the data model service before the caller sees it. A failure is sorted
 * by HTTP status into a retry prompt, a master data refresh, a restart or quit prompt, or the
 * request's own error callback, each run through the main thread queue.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net;
using BridaFen;
using BridaFen.EvreRix;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.SupernovaModule.Constants;
using BridaFen.Infrastructure.NetworkModule;
using BridaFen.Pulse.Domain.ThreadExecutionModule.Services;
using BridaFen.ThreadExecutionModule;
using BridaFen.Supernova.Client;
using LCD;

namespace BridaFen.Pulse.Domain.SupernovaModule.Services
{
    class SupernovaService : ISupernovaService
    {
        private INetworkService _networkService;
        private IDataModelService _dataModelService;
        private IThreadExecutionService _threadExecutionService;
        private IErrorService _errorService;

        /// <summary>
        /// Cookies from good replies, attached to every later request; _cookiesSync guards the read
        /// in BuildCookies.
        /// </summary>
        private readonly CookieCollection _cookies;
        private readonly object _cookiesSync;

        private string _binaryVersion;
        private string _remoteServerCert;
        private string _host;

        public SupernovaService(
            INetworkService networkService, 
            IDataModelService dataModelService, 
            IThreadExecutionService threadExecutionService,
            IErrorService errorService)
        {
            _cookies = new CookieCollection();
            _cookiesSync = new object();
            _networkService = networkService;
            _dataModelService = dataModelService;
            _threadExecutionService = threadExecutionService;
            _errorService = errorService;
            SetupDictionaries();
            // ResetConfigs must run before SetupNetwork, because SetupNetwork registers the media
            // type, error handler and retry count under _host, which is only set in ResetConfigs.
            ResetConfigs();
            SetupNetwork();
        }

        /// <summary>
        /// Sent as the masterVersion query on every request while non-null, and written into a
        /// request's path again before a 409 retry.
        /// </summary>
        public int? MasterDataVersion { get; set; }
        public int? AssetsVersion { get; set; }
        //Common callback
        public Action<string, Action> OnHandleDMUpdate { get; set;  }
        /// <summary>
        /// Restart prompt, used for 400 and 500 replies and for a null response.
        /// </summary>
        public Action<IErrors> OnAskForRestart { get; set;  }
        /// <summary>
        /// Quit prompt, used for 412 and 503 replies.
        /// </summary>
        public Action<IErrors> OnAskForQuit { get; set;  }
        /// <summary>
        /// Retry prompt for errors whose status code is unset; its Action resends the request when
        /// invoked, and it is called without a null check.
        /// </summary>
        public Action<IErrors, Action> OnAskForRetry { get; set;  }
        public void Clear()
        {
            // Passes the current host to the network service's Clear.
            _networkService.Clear(_host);
        }

        /// <summary>
        /// Shared by every instance and incremented with Interlocked once per query string built,
        /// giving the sn-msgid value.
        /// </summary>
        static int messageId;
        #region Private methods

        /// <summary>
        /// Entries are keyed by the RestRequest object; the success entry is typed object because
        /// each request carries its own Action&lt;T&gt;, which ExecuteSuccess casts back.
        /// </summary>
        private Dictionary<RestRequest, object> _onSuccessCallbacks;
        private Dictionary<RestRequest, Action<IErrors>> _onErrorCallbacks;

        private void SetupDictionaries()
        {
            _onErrorCallbacks = new Dictionary<RestRequest, Action<IErrors>>();
            _onSuccessCallbacks = new Dictionary<RestRequest, object>();
        }

        private void SetupNetwork()
        {
            _networkService.SetHost(_host);
            _networkService.SetMediaType(_host, "application/json", new Pulse.Domain.Network.MediaTypes.SupernovaJsonMediaType());
            // Network-level failures for this host go to a SupernovaNetworkErrorHandler
            // constructed with this service.
            _networkService.SetErrorHandler(_host, new SupernovaNetworkErrorHandler(this));
            _networkService.SetDefaultRetries(_host, 1);
        }

        #endregion

        #region Public methods
        public void SupernovaGetRequest<T>(string endpoint, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback, Dictionary<string, string> additionalQueries= null) where T:BaseResponse, new()
        {
            // Example: endpoint "shop/list" with clientVersion "1.0", message id 8 and master
            // version 30 gives "shop/list?clientVersion=1.0&sn-msgid=8&masterVersion=30".
            var finalEndpoint = endpoint + BuildSuperNovaQueries(endpoint, additionalQueries);
            RestRequest restRequest = _networkService.GetRestRequest(_host, finalEndpoint);
            SendSupernovaRequest(restRequest, onSuccessCallback, onErrorCallback);
        }
        /// <summary>
        /// Get request using <c>BaseRequest</c> class data as path and aditionals queues. 
        /// </summary>
        /// <param name="request"> Request to be send</param>
        /// <param name="onSuccessCallback"></param>
        /// <param name="onErrorCallback"></param>
        /// <typeparam name="T"></typeparam>
        public void SupernovaGetRequest<T>(BaseRequest request, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T:BaseResponse, new()
        {
            SupernovaGetRequest(request.Path, onSuccessCallback, onErrorCallback, request.AdditionalQueries);
        }

        public void SupernovaPostRequest<T>(string endpoint, object postData, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback, Dictionary<string, string> additionalQueries = null) where T:BaseResponse, new()
        {
            var finalEndpoint = endpoint + BuildSuperNovaQueries(endpoint, additionalQueries);
            RestRequest restRequest = _networkService.PostRestRequest(_host, finalEndpoint, postData);
            SendSupernovaRequest(restRequest, onSuccessCallback, onErrorCallback);
        }

        /// <summary>
        /// Post request using <c>BaseRequest</c> class as post Data and as path and aditionals queues. 
        /// </summary>
        /// <param name="request"> Request to be send</param>
        /// <param name="onSuccessCallback"></param>
        /// <param name="onErrorCallback"></param>
        /// <typeparam name="T"></typeparam>
        public void SupernovaPostRequest<T>(BaseRequest request, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T:BaseResponse, new()
        {
            // The request object itself is the POST body, and it also supplies the path and the
            // extra queries.
            SupernovaPostRequest(request.Path, request, onSuccessCallback, onErrorCallback, request.AdditionalQueries);
        }

        public void ResetConfigs()
        {
            // Trailing slashes are trimmed and exactly one is added back, so "server//" and
            // "server" both become "server/".
            _host = AppConfig.GameServerUrl.TrimEnd(('/')) + "/";
            _binaryVersion = AppConfig.clientVersion;
            _remoteServerCert = AppConfig.RemoteServerCertificate;
        }
        #endregion

        private RestRequest InitializeRequest<T>(RestRequest restRequest, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback)
        {
            // Dictionary.Add throws ArgumentException if this request object already has callbacks
            // stored, so a request is initialized only once; retries reuse the stored entries
            // instead.
            _onSuccessCallbacks.Add(restRequest, onSuccessCallback);
            _onErrorCallbacks.Add(restRequest, onErrorCallback);

            BuildSuperNovaHeaders(restRequest);
            BuildCookies(restRequest);
            return restRequest;
        }

        /// <summary>
        /// Method that implements GET method call. Not used anymore but kept if needed.
        /// </summary>
        /// <param name="restRequest">Rest request type</param>
        /// <param name="onSuccessCallback">On success Callback</param>
        /// <param name="onErrorCallback">On error Callback</param>
        /// <typeparam name="T">The model type</typeparam>
        private void SendSupernovaGetRequest<T>(RestRequest restRequest, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : class, new()
        {
            // Unlike SendSupernovaRequest, the reply type is used as is, with no
            // SupernovaResponseData wrapper and no data model injection.
            restRequest = InitializeRequest<T>(restRequest, onSuccessCallback, onErrorCallback);
            restRequest.Response<T>(OnSuccess);
        }
        
        /// <summary>
        /// Method used to send a request
        /// </summary>
        /// <param name="restRequest">Rest request</param>
        /// <param name="onSuccessCallback">On success callback</param>
        /// <param name="onErrorCallback">On error callback</param>
        /// <typeparam name="T">The DM Response type that will be wrapped inside SupernovaResponse(DM)</typeparam>
        public void SendSupernovaRequest<T>(RestRequest restRequest, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) 
            where T : BaseResponse, new()
        {
            // The stored success callback is the wrapper from PostInternalSuccessCallback, so
            // ExecuteSuccess hands the whole SupernovaResponseData<T> to it and the caller only
            // receives its Result.
            restRequest = InitializeRequest<SupernovaResponseData<T>>(restRequest, PostInternalSuccessCallback(onSuccessCallback), onErrorCallback);
            restRequest.Response<SupernovaResponseData<T>>(OnSuccess);
        }
        
        //Used this to handleSupernova response informations internally before send response to callbacks
        private Action<SupernovaResponseData<T>> PostInternalSuccessCallback<T>(Action<T> onSuccessCallback) where T: BaseResponse
        {
            Action<SupernovaResponseData<T>> onPartialSuccessCallback = (response) =>
            {
                // A data model reply gets the data model service, then PropagateDependencies and
                // OnPostInject in that order, before the caller's callback sees it.
                if (response.Result is DataModelResponse)
                {
                    var responseAsDataModel = response.Result as DataModelResponse;
                    responseAsDataModel.DataModelService = _dataModelService;
                    responseAsDataModel.PropagateDependencies();
                    responseAsDataModel.OnPostInject();
                }
                // A null caller callback is allowed; the injection above still runs.
                if (onSuccessCallback != null)
                {
                    onSuccessCallback(response.Result);
                }
            };
            return onPartialSuccessCallback;
        }
        
        private void OnSuccess<T>(TypedRestResponse<T> response) where T : class, new()
        {
            // A null response has no OriginalRequest to resend or to find callbacks by, so the
            // restart prompt reports it.
            if (response == null)
            {
                var emptyError = new SupernovaError();
                emptyError.Message = "Invalid server response";
                emptyError.ErrorCode = 666;
                // The null response is passed through; ExecuteStatusCodeError checks for it, so no
                // stored callbacks are removed on this path.
                ExecuteStatusCodeError(response, new NetworkError(emptyError), OnAskForRestart);
                return;
            }

            // A reply with no body keeps only its HTTP status, which ExecuteError<T> uses to
            // choose the handling.
            if (response.Resource() == null)
            {
               var emptyError = new SupernovaError();
               emptyError.StatusCode = (HttpStatusCode)response.StatusCode;
               ExecuteError<T>(response, new NetworkError(emptyError));
               return;
            }

            // Only a SupernovaResponse body carries a Success flag; any other body type goes
            // straight to success.
            if (response.Resource() is SupernovaResponse)
            {
                var supernovaResponse = response.Resource() as SupernovaResponse;

                // A failed reply becomes an error that carries the server's data version, error
                // code and reason along with the HTTP status, so a 409 reaches UpdateDataModel
                // with the version to load.
                if(!supernovaResponse.Success)
                {
                    //SupernovaResponse is a local class, no need to call error method.
                    var supernovaError = new SupernovaError();
                    supernovaError.DataVersion = supernovaResponse.DataVersion;
                    supernovaError.StatusCode = (HttpStatusCode)response.StatusCode;
                    supernovaError.ErrorCode = supernovaResponse.ErrorCode;
                    supernovaError.Message = supernovaResponse.Reason;
                    ExecuteError<T>(response, new NetworkError(supernovaError));
                    return;
                }
            }

            // Cookies are kept only from replies that passed the checks above.
            AddCookieCollection(response.Cookies);
            ExecuteSuccess<T>(response);
        }

        public void ExecuteSuccess<T>(TypedRestResponse<T> response) where T : class
        {
            var request = response.OriginalRequest;

            // The indexer throws KeyNotFoundException if no success callback is stored for this
            // request; both callbacks are removed once it has run.
            var marshalledOnSuccessCallback = (Action<T>)_onSuccessCallbacks[request];
            var marshalledResponse = response.Resource();

            // The success callback runs directly here, not through the main thread queue used for
            // error callbacks and prompts.
            if (marshalledOnSuccessCallback != null)
            {
                marshalledOnSuccessCallback(marshalledResponse);
            }

            _onSuccessCallbacks.Remove(request);
            _onErrorCallbacks.Remove(request);
        }

        public void ExecuteError<T>(RestResponse response, INetworkError error) where T: class, new()
        {
            // A status code left at its default of 0 goes to AskForRetry.
            if(error.StatusCode == default(HttpStatusCode))
            {
                AskForRetry<T>(response, error);
            }
            else
            {
                switch (error.StatusCode)
                {
                    case HttpStatusCode.Conflict:
                    {
                        // update the master data version first, fix the request url and retry
                        UpdateDataModel<T>(response, error);
                        break;
                    }
                    
                    case HttpStatusCode.PreconditionFailed:
                    case HttpStatusCode.ServiceUnavailable: //server down, can't contine
                    {
                        ExecuteStatusCodeError(response, error, OnAskForQuit);
                        break;
                    }
                    
                    case HttpStatusCode.InternalServerError: //Error on server
                    {
                        ExecuteStatusCodeError(response, error, OnAskForRestart);
                        break;
                    }
                    
                    case HttpStatusCode.BadRequest:
                    {
                        ExecuteStatusCodeError(response, error, OnAskForRestart);
                        break;
                    }
                    
                    // useStatusCode false is also the default, so 401 and unhandled codes are
                    // looked up the same way; both end in the request's own error callback.
                    case HttpStatusCode.Unauthorized:
                    {
                        ExecuteError(response, error, false);
                        break;
                    }
                        
                    // A 202 resends the same request at once without prompting; its callbacks stay
                    // stored for the next reply.
                    case HttpStatusCode.Accepted:
                    {
                        Retry<T>(response);
                        break;
                    }
                    default: //statusCode not handled
                    {
                        ExecuteError(response, error);
                        break;
                    }
                }
            }
        }

        public void ExecuteError(RestResponse response, INetworkError error, bool useStatusCode = false)
        {
            _threadExecutionService.ExecuteOnMainThread(() =>
                {
                    // The error model is built, and the request's error callback removed and run,
                    // on the main thread.
                    var errorModel = _errorService.GetErrorByCode(error, useStatusCode);
                    errorModel.DataVersion = error.DataVersion;

                    Action<IErrors> marshalledOnErrorCallback;
                    // TryGetValue leaves the callback null when none is stored, so a missing entry
                    // is skipped instead of throwing.
                    _onErrorCallbacks.TryGetValue(response.OriginalRequest, out marshalledOnErrorCallback);
                    _onErrorCallbacks.Remove(response.OriginalRequest);

                    if (marshalledOnErrorCallback != null)
                    {
                        marshalledOnErrorCallback(errorModel);
                    }
                }
            );
        }

        public void ExecuteStatusCodeError(RestResponse response, INetworkError error, Action<IErrors> errorCallback)
        {
            _threadExecutionService.ExecuteOnMainThread(()=>
                {
                    // Looked up with useStatusCode true, unlike the default of ExecuteError.
                    var errorModel = _errorService.GetErrorByCode(error, true);
                    errorModel.DataVersion = error.DataVersion;

                    if (response != null)
                    {
                        // The request's own error callback is dropped without being called; the
                        // app-wide prompt passed in takes its place.
                        _onErrorCallbacks.Remove(response.OriginalRequest);
                    }

                    if (errorCallback != null)
                    {
                        errorCallback(errorModel);
                    }
                }
            );
        }



        /// <summary>
        /// Handle data query requests, with timestamp to update data when it happens.
        /// </summary>
        /// <param name="response">The response from the initial query</param>
        /// <param name="error">Return the error.</param>
        /// <typeparam name="T">The generic data type to return on success.</typeparam>
        private void UpdateDataModel<T>(RestResponse response, INetworkError error) where T:class, new()
        {
            _threadExecutionService.ExecuteOnMainThread(() =>
            {
                // Nothing is resent until OnHandleDMUpdate calls the continuation it is given.
                OnHandleDMUpdate.Invoke(error.DataVersion.ToString(), () =>
                {
                    UpdateRequestDMVersion(response.OriginalRequest); // update url with new masterVersion
                    Retry<T>(response);  // retry loading original data
                });
            });
        }

        private void Retry<T>(RestResponse response) where T : class, new()
        {
            // The original request is marked high priority and resent with OnSuccess as its
            // handler again, so the new reply goes through the same checks.
            response.OriginalRequest.HighPriority();
            response.OriginalRequest.Response<T>(OnSuccess);
        }

        private void AskForRetry<T>(RestResponse response, INetworkError error) where T : class, new()
        {
            // With no stored non-null error callback there is nothing to prompt for, so the error
            // goes straight to ExecuteError.
            if (!_onErrorCallbacks.ContainsKey(response.OriginalRequest) || _onErrorCallbacks[response.OriginalRequest] == null)
            {
                ExecuteError(response, error);
                return;
            }

            _threadExecutionService.ExecuteOnMainThread(() =>
                {
                    // The callbacks stay stored, so a retry can deliver its reply to them.
                    var errorModel = _errorService.GetErrorByCode(error, false);
                    OnAskForRetry.Invoke(errorModel, () => Retry<T>(response));
                }
            );
        }

        //Replaces in place the master data version of the request by the current one
        private void UpdateRequestDMVersion(RestRequest request)
        {
            const string query = "masterVersion=";
            int start;

            // Get value for masterVersion
            var updatedQuery = query + MasterDataVersion;
            var requestPath = request.Path;

            // we don't have a master version location, stop here and expect others changes
            // may update this location and retry the request
            start = requestPath.IndexOf(query);
            if (start == -1)
            {
                return;
            }

            // Substring, and find param end ('&' or end of string)
            requestPath = requestPath.Substring(start);
            // start is reused here as the end of the pair within the cut string.
            start = requestPath.IndexOf("&");
            if(start == -1)
            {
                start = requestPath.Length;
            }

            var previousMasterVersion = requestPath.Substring(0, start);

            // string.Replace swaps every occurrence of the old pair in the full path, not only the
            // one found.
            var finalQuery = UpdateQuery(request.Path, previousMasterVersion, updatedQuery);
            // The same request object is kept, so the callback tables keyed by it still match on
            // retry.
            request.At(finalQuery);
        }
        
        //Method that builds queries to add on URL, made here to remove complexity of super nova service.
        private string BuildSuperNovaQueries(string endpoint, Dictionary<string, string> additionalQuries = null)
        {
            var queryString = new StringBuilder();
            Interlocked.Increment(ref messageId);
            
            // clientVersion always comes first, so the builder is never empty when later pairs
            // check for a separator.
            AddQuery(queryString, "clientVersion", _binaryVersion);
            AddQuery(queryString, "sn-msgid", messageId.ToString());

            if (MasterDataVersion != null)
            {
                AddQuery(queryString, "masterVersion", MasterDataVersion.ToString());
            }

            // Add aditional queries
            if (additionalQuries != null)
            {
               // Extra pairs follow the standard ones, in the dictionary's enumeration order.
               foreach (var query in additionalQuries)
               { 
                   var key = query.Key;
                   var val = query.Value;
                   AddQuery(queryString, key, val);
               }
            }
       
            // The leading separator is inserted last: "&" continues a query already in the
            // endpoint, such as "list?page=2", and "?" starts a new one.
            if (endpoint.Contains("?"))
            {
                queryString.Insert(0, "&");
            }
            else
            {
                queryString.Insert(0, "?");
            }
            return queryString.ToString();
        }

        /// <summary>
        /// Set SuperNova Headers on RestRequest
        /// </summary>
        /// <param name="restRequest"> The request to add headers</param>
        private void BuildSuperNovaHeaders(RestRequest restRequest)
        {
            restRequest.Header("Accept-Encoding", "gzip");

            // The platform and lcd-token headers are sent only when their values are non-null.
            if (SupernovaConstants.CurrentPlatform != null)
            {
                restRequest.Header("ngserver-platform", SupernovaConstants.CurrentPlatform);
            }

            if (LCDSDK.GetAccessToken() != null)
            {
                restRequest.Header("lcd-token", LCDSDK.GetAccessToken());
            }
        }

        /// <summary>
        /// Add a query param on a query string.
        /// </summary>
        /// <param name="queryString">The current query string.</param>
        /// <param name="key">The key to append</param>
        /// <param name="value">The value to append</param>
        private void AddQuery(StringBuilder queryString, string key, string value)
        {
            var query = key + '=' + value;

            // A separator is added only when the builder already holds more than one character, so
            // the first pair on an empty builder is written without one.
            if (queryString.Length > 1)
            {
                queryString.Append("&");
            }

            queryString.Append(query);
        }

        private string UpdateQuery(string queryString, string key, string value)
        {
            // Plain replacement of every occurrence of key with value; callers pass the full old
            // pair as key.
            return queryString.Replace(key, value);
        }
        
        private void BuildCookies(RestRequest restRequest)
        {
            // The lock guards the shared collection while it is attached to the request.
            lock (_cookiesSync)
            {
                restRequest.Cookies(_cookies);
            }
        }

        private void AddCookieCollection(CookieCollection cookies)
        {
            // Merges reply cookies into the shared collection that BuildCookies attaches to later
            // requests.
            _cookies.Add(cookies);
        }
    }
}
