using System;
using System.Threading;
using UnityEngine;
using BridaFen.EvreRix;
using System.Net;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using BridaFen.Common;

namespace BridaFen.Supernova.Client
{
    public class SupernovaRestClient : RestClient
    {
        public string BinaryVersion { get; set; }

        public int? MasterDataVersion { get; set; }

        private CookieCollection _cookies = new CookieCollection();

        private UnityEngine.Object _cookiesSync = new UnityEngine.Object();

        private int messageId = 0;

        public SupernovaRestClient() : this(null) { }

        public SupernovaRestClient(string host, string binaryVersion = null, int? masterDataVersion = null) : base(new ThreadPoolManager(1))
        {
            if (host != null)
            {
                this.Host(host);
            }

            this.BinaryVersion = binaryVersion;
            this.MasterDataVersion = masterDataVersion;

            this.SetMediaType("application/json", new SupernovaJsonMediaType());
            this.AfterResponse((restResponse)=>{
                if( restResponse != null && restResponse.Cookies != null ){
                    _cookies.Add(restResponse.Cookies);
                }
            });
        }

        public override RestRequest At(string path)
        {
            RestRequest request = base.At(path);
            return this.BuildRequest(request);
        }

		private RestRequest BuildRequest(RestRequest restRequest, bool incrementId = true) 
		{
            if(incrementId)
            {
                Interlocked.Increment(ref messageId);
            }
            this.BuildSuperNovaQueries(restRequest, incrementId);
            this.BuildSuperNovaHeaders(restRequest);
            this.BuildCookies(restRequest);
			return restRequest;
		}

        public RestRequest RebuildRequest(RestRequest restRequest, bool incrementId = false) 
		{
            return this.BuildRequest(restRequest, incrementId);
		}

        public void ResetCookies()
        {
            lock (_cookiesSync)
            {
                this._cookies = new CookieCollection();
            }
        }

        private RestRequest BuildSuperNovaQueries(RestRequest restRequest, bool shouldSetMsgId) 
		{
			restRequest.Param("clientVersion", this.BinaryVersion);
            if(shouldSetMsgId)
            {
                restRequest.Param("sn-msgid", messageId.ToString());
            }
            if( MasterDataVersion != null )
            {
                restRequest.Param("masterVersion", MasterDataVersion.ToString());
            }
			return restRequest;
		}


        private void BuildSuperNovaHeaders(RestRequest restRequest) 
		{
            restRequest.Header("Accept-Encoding", "gzip");
			if(this.CurrentPlatform != null)
            {
                restRequest.Header("ngserver-platform", this.CurrentPlatform);
            }

            if (LCD.LCDSDK.GetAccessToken() != null)
            {
                restRequest.Header("lcd-token", LCD.LCDSDK.GetAccessToken());
            }
		}

        private void BuildCookies(RestRequest restRequest) 
        {
            lock (_cookiesSync)
            {
                restRequest.Cookies(_cookies);
            }
        }

		private string CurrentPlatform 
		{
            get
            {
                #if UNITY_IOS
                return "ios";
                #elif UNITY_ANDROID
                return "android";
                #else
                return null;
                #endif
            }
        }
    }


    public class SupernovaService : EvreRixErrorHandler, ISupernovaService
    {
        public Action<int, string, Action> OnDataModelUpdated { get; set; }
        public Action<SupernovaError> OnBinaryUpdateAvailable { get; set; }
        public Action<SupernovaError, Action> OnUnauthorized { get; set; }
        public Action<SupernovaError> OnUnrecoverableError { get; set; }
        public Action<SupernovaError> OnMaintenanceMode { get; set; }

        public Action<SupernovaError, Action> OnTimeout { get; set; }

        private enum HttpMethod { Get, Post }

        public SupernovaRestClient SupernovaClient { get; set; }

        private Dictionary<RestRequest, System.Object> _onSuccessCallbacks;
        private Dictionary<RestRequest, Action<int, string>> _onErrorCallbacks;
        private readonly object _callbacksSync = new object();

        public int? MasterDataVersion
        {
            get
            {
                return SupernovaClient.MasterDataVersion;
            }
            set
            {
                SupernovaClient.MasterDataVersion = value;
            }
        }
        public Action OnBeforeRequest { get; set; }
        public Action OnAfterResponse { get; set; }
        public SupernovaService(string host, string binaryVersion, int? masterDataVersion = null) 
        {
            this.Initialize(host, binaryVersion, masterDataVersion);
        }

        private void Initialize(string host, string binaryVersion, int? masterDataVersion = null)
        {
            this.SupernovaClient = new SupernovaRestClient(host, binaryVersion, masterDataVersion);
            this._onSuccessCallbacks = new Dictionary<RestRequest, System.Object>();
            this._onErrorCallbacks = new Dictionary<RestRequest, Action<int, string>>();
        }

        public void SynchronizeThreads()
        {
            SupernovaClient.ThreadPoolManager().Synchronize();
        }

        public void Destroy()
        {
            SupernovaClient.ThreadPoolManager().Dispose();
            SupernovaClient = null;
            _onSuccessCallbacks = null;
            _onErrorCallbacks = null;
        }


        public void Reset(string host, string binaryVersion, int? masterDataVersion = null)
        {
            foreach( KeyValuePair<RestRequest,System.Object> pair in _onSuccessCallbacks)
            {
                pair.Key.Cancel();
                if (_onErrorCallbacks.ContainsKey(pair.Key))
                { 
                    _onErrorCallbacks.Remove(pair.Key);
                }
            }

            foreach(KeyValuePair<RestRequest, Action<int, string>> pair in _onErrorCallbacks){
                pair.Key.Cancel();
            }

            this._onSuccessCallbacks.Clear();
            this._onErrorCallbacks.Clear();

            SupernovaClient.ThreadPoolManager().Dispose();

            this.Initialize(host, binaryVersion, masterDataVersion);

        }

        public void SupernovaGetRequest<T>(string endpoint, Action<T> onSuccess, Action<int, string> onError = null, Dictionary<string, string> queryParams = null) where T : SupernovaResponse
        {
            SendSupernovaRequest<T>(SupernovaClient, HttpMethod.Get, endpoint, null, onSuccess, onError, queryParams);
        }

        public void SupernovaPostRequest<T>(string endpoint, System.Object postData, Action<T> onSuccess, Action<int, string> onError = null, Dictionary<string, string> queryParams = null) where T : SupernovaResponse
        {
            SendSupernovaRequest<T>(SupernovaClient, HttpMethod.Post, endpoint, postData, onSuccess, onError, queryParams);
        }

        private void SendSupernovaRequest<T>(RestClient restClient, HttpMethod method, string endpoint, System.Object bodyData, Action<T> onSuccess, Action<int, string> onError = null, Dictionary<string, string> queryParams = null)
        {
            if (OnBeforeRequest != null )
            {
                OnBeforeRequest();
            }
            var request = restClient.At(endpoint);
            switch (method )
            {
                case HttpMethod.Get: request = request.Get(); break;
                case HttpMethod.Post: request = request.Post(bodyData); break;
                default: throw new NotSupportedException();
            }

            if (queryParams != null )
            {
                request = request.Params(queryParams);
            }

            lock (_callbacksSync)
            {
                _onSuccessCallbacks.Add( request, onSuccess );
            
                if (onError != null )
                {
                    _onErrorCallbacks.Add( request, onError );
                }
            }
            
            request.ErrorHandler( this );
			request.Response<T>( this.OnSuccess<T> );
        }


        private void OnSuccess<T>( TypedRestResponse<T> restResponse )
        {
            if (OnAfterResponse != null)
            {
                OnAfterResponse();
            }
            if (restResponse.Resource() == null) {
                SupernovaError error = new SupernovaError();
                error.StatusCode = (HttpStatusCode)restResponse.StatusCode;
                error.Message = "Empty or unparseable response from server";
                this.HandleHttpError<T>(restResponse, error);
                return;
            }
            SupernovaResponse snovaResponse = restResponse.Resource() as SupernovaResponse;

            if ( !snovaResponse.Success ) 
            {
				this.ExecuteSupernovaResponseError( restResponse, snovaResponse);
			}
			else
            {
				this.ExecuteSuccess<T>(restResponse);
			}
        }

        void ExecuteSuccess<T>(TypedRestResponse<T> restResponse)  
        {
            System.Object successCallback;
            lock (_callbacksSync)
            {
                _onSuccessCallbacks.TryGetValue(restResponse.OriginalRequest, out successCallback);
            }
            if (successCallback != null)
            {
				((Action<T>)successCallback).Invoke(restResponse.Resource());
            }
			// remove the handlers for this request since we won't have to retry it anymore
            this.RemoveHandlersForRequest(restResponse.OriginalRequest);
        }

        private void HandleHttpError<T>( TypedRestResponse<T> restResponse, SupernovaError error ) 
        {
			if ((int)error.StatusCode == 0 || error.StatusCode == HttpStatusCode.RequestTimeout) 
            {
                if (OnTimeout != null)
                {
                    OnTimeout(error, () =>
                    {
                        this.Retry(restResponse, true, false, false);
                    });
                    return;
                }
			}

			switch (error.StatusCode) 
			{
                case HttpStatusCode.Conflict:
                {
                    if (OnDataModelUpdated != null)
                    {
                        OnDataModelUpdated(error.DataVersion, error.DataURL,() =>
                        {
                            restResponse.OriginalRequest.Param("masterVersion", MasterDataVersion.ToString());
                            this.Retry(restResponse, false, true, false);
                        });
                    }
                    break;
                }
                case HttpStatusCode.PreconditionFailed:
                {
                    if (OnBinaryUpdateAvailable != null)
                    {
                        OnBinaryUpdateAvailable(error);
                    }
                    break;
                }
                case HttpStatusCode.Unauthorized:
                {
                    if (error.ErrorCode == 1001001)
                    {
                        SupernovaClient.ResetCookies();
                        if (OnUnrecoverableError != null)
                        {
                            this.ExecuteUnrecoverableError(restResponse, error, OnUnrecoverableError);
                        }
                    } 
                    else 
                    {
                        if (OnUnauthorized != null )
                        {
                            OnUnauthorized( error, () =>
                            {
                                this.Retry(restResponse,false,true,false);
                            });
                        }
                    }
                    break;
                }
                case HttpStatusCode.Accepted:
                {
                    this.Retry(restResponse, true, false, false);
                    break;
                }
                case HttpStatusCode.ServiceUnavailable:
                {
                    this.ExecuteUnrecoverableError(restResponse, error, OnMaintenanceMode);
                    break;
                }
                default:
                {
                    this.ExecuteUnrecoverableError(restResponse, error, OnUnrecoverableError);
                    break;
                }
            }
        }

		private void ExecuteUnrecoverableError<T>(TypedRestResponse<T> restResponse, SupernovaError error, Action<SupernovaError> onError)
        {
            if (onError != null)
            {
				onError(error);
            }
			this.RemoveHandlersForRequest (restResponse.OriginalRequest);
        }
            private void ExecuteSupernovaResponseError<T>(TypedRestResponse<T> restResponse, SupernovaResponse snovaResponse)
            {
                Action<int, string> errorCallback;
                lock (_callbacksSync)
                {
                    _onErrorCallbacks.TryGetValue(restResponse.OriginalRequest, out errorCallback);
                }
                if (errorCallback != null)
                {
                    errorCallback(snovaResponse.ErrorCode, snovaResponse.Reason);
                }
                this.RemoveHandlersForRequest(restResponse.OriginalRequest);
            }

            private void Retry<T>(TypedRestResponse<T> restResponse, bool enableBackoff = true, bool rebuildRequest=false, bool incrementId = false)
            {
                if (rebuildRequest || incrementId)
                {
                    this.SupernovaClient.RebuildRequest(restResponse.OriginalRequest, incrementId);
                }
                restResponse.Retry(enableBackoff);
            }

            private void RemoveHandlersForRequest(RestRequest request)
            {
                lock (_callbacksSync)
                {
                    _onSuccessCallbacks.Remove(request);
                    _onErrorCallbacks.Remove(request);
                }
            }

            public bool CheckError<T>( TypedRestResponse<T> restResponse) 
            {
                if (OnAfterResponse != null)
                {
                    OnAfterResponse();
                }
                bool hasError = restResponse.StatusCode != 200L;
                if( hasError ) {
                    SupernovaError error = this.CreateSupernovaError<T>(restResponse);
                    this.HandleHttpError<T>(restResponse, error);
                }
                return hasError;
            }

            public bool CheckError( RestResponse restResponse ) 
            {
                throw new NotSupportedException();
            }

            private  SupernovaError CreateSupernovaError<T>( TypedRestResponse<T> restResponse ) {
                SupernovaError error = null;
                if (restResponse.Body != null)
                {
                    try
                    {
                        error = JsonConvert.DeserializeObject<SupernovaError>((string)restResponse.Body);
                    }
                    catch (JsonException)
                    {
                        error = null;
                    }
                }
                else if (restResponse.Exception != null)
                {
                    error = new SupernovaError();
                    error.Name = restResponse.Exception.Message;
                    error.Message = restResponse.Exception.Message;
                    
                }
                if (error == null)
                {
                    error = new SupernovaError();
                    error.Name = restResponse.StatusDescription;
                    error.Message = restResponse.StatusDescription;
                }
                error.StatusCode = (HttpStatusCode)restResponse.StatusCode;
                return error;
            }
        }
    }
