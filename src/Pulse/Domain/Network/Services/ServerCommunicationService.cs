/*
 * Wraps the Supernova client for the domain layer. GET and POST calls are queued on the server
 * thread pool, and each run gets a done callback that is passed to both the success wrapper and
 * the error-service callback. Results are unwrapped from SupernovaResponseData, and a
 * DataModelResponse gets the data model service injected before the caller sees it. Supernova's
 * client-level events (binary update, data model update, maintenance, timeout, unauthorized,
 * unrecoverable error) are routed to the public OnAsk actions, which must be assigned before those
 * events fire. A timer with no practical end ticks the Supernova service so it can synchronize
 * threads.
 */
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Infrastructure.Services.ServerThreadPoolModule;
using BridaFen.Supernova.Client;
using BridaFen.TimeModule;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.Domain.Network.Services
{
	internal class ServerCommunicationService : IServerCommunicationService
	{
		ISupernovaService _supernovaService;
		IErrorService _errorService;
		IDataModelService _dataModelService;
		ITimerFactory _timerFactory;

		public IServerThreadPoolService _serverThreadPoolService;

		/// <summary>
		/// Reads through to the Supernova service, so SetMasterDataVersion and Reset act on the
		/// same value.
		/// </summary>
		public int? MasterDataVersion { get { return _supernovaService.MasterDataVersion; } }

		/// <summary>
		/// Each Handle method throws MissingFieldException if its matching action is still
		/// unassigned when the Supernova event fires.
		/// </summary>
		public Action<int, string, Action> OnDataModelUpdated { get; set; }
		public Action<IErrors> OnAskForBinaryUpdate { get; set; }
		public Action<IErrors> OnAskForRestart { get; set; }
		public Action<IErrors> OnAskForQuit { get; set; }
		public Action<IErrors, Action> OnAskForRetry { get; set; }
		public Action<Action> OnAskForTokenRefresh { get; set; }

		/// <summary>
		/// Created once in CreateTimer; Reset restarts it, so CreateTimer must have run before
		/// Reset.
		/// </summary>
		private ITimer currentTimer;

		/// <summary>
		/// Captured from AppConfig by ResetConfigs and reused by Reset. Later AppConfig changes
		/// take effect only after ResetConfigs runs again.
		/// </summary>
		private string binaryVersion;
		private string host;

		public ServerCommunicationService(ISupernovaService supernovaService, IDataModelService dataModelService, IServerThreadPoolService serverThreadPoolService, IErrorService errorService, ITimerFactory timerFactory)
		{
			_supernovaService = supernovaService;
			_dataModelService = dataModelService;
			_errorService = errorService;
			_timerFactory = timerFactory;
			_serverThreadPoolService = serverThreadPoolService;

			// Retries are set first. ResetConfigs then fills host and version, the event handlers
			// are subscribed, and the timer is created last.
			_supernovaService.SupernovaClient.SetDefaultRetries(3);
			ResetConfigs();
			SetSupernovaServiceCallbacks();
			CreateTimer();
		}

		/// <summary>
		/// The pool passes doneCb into the run, and both the success wrapper and the error-service
		/// callback receive it. The body is parsed as SupernovaResponseData&lt;T&gt;, and only its
		/// Result reaches onSuccessCallback.
		/// </summary>
		public void SupernovaGetRequest<T>(string endpoint, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback, Dictionary<string, string> additionalQueries = null) where T : BaseResponse, new()
		{
			_serverThreadPoolService.Run((doneCb) =>
			{
				_supernovaService.SupernovaGetRequest<SupernovaResponseData<T>>(
					endpoint,
					CreateSupernovaSuccessCallback(onSuccessCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(onErrorCallback, doneCb),
					additionalQueries
				);
			});
		}

		/// <summary>
		/// Uses only the request's Path and AdditionalQueries; no body is involved for GET.
		/// </summary>
		public void SupernovaGetRequest<T>(BaseRequest request, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			SupernovaGetRequest(request.Path, onSuccessCallback, onErrorCallback, request.AdditionalQueries);
		}

		public void SupernovaPostRequest<T>(string endpoint, object postData, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback, Dictionary<string, string> additionalQueries = null) where T : BaseResponse, new()
		{
			_serverThreadPoolService.Run((doneCb) =>
			{
				_supernovaService.SupernovaPostRequest<SupernovaResponseData<T>>(
					endpoint,
					postData,
					CreateSupernovaSuccessCallback(onSuccessCallback, doneCb),
					_errorService.CreateSupernovaErrorCallback(onErrorCallback, doneCb),
					additionalQueries
				);
			});
		}

		public void SupernovaPostRequest<T>(BaseRequest request, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
		{
			// The request object itself is the POST body, so its serialized properties, such as
			// the JsonProperty fields on subclasses, become the payload.
			SupernovaPostRequest(request.Path, request, onSuccessCallback, onErrorCallback, request.AdditionalQueries);
		}

		public void SetMasterDataVersion(int masterDataVersion)
		{
			_supernovaService.MasterDataVersion = masterDataVersion;
		}

		/// <summary>
		/// Resets the thread pool and re-reads host and client version from AppConfig; unlike
		/// Reset, it leaves the Supernova service untouched.
		/// </summary>
		public void ResetConfigs()
		{
			_serverThreadPoolService.Reset();

			host = AppConfig.GameServerHost;
			binaryVersion = AppConfig.clientVersion;
		}

		public void Reset()
		{
			_serverThreadPoolService.Reset();

			// Rebuilds the Supernova service with the captured host and version and keeps the
			// current master data version. Retries are then set to 3 again and the timer restarts.
			_supernovaService.Reset(host, binaryVersion, _supernovaService.MasterDataVersion);
			_supernovaService.SupernovaClient.SetDefaultRetries(3);

			ResetTimer();
		}

		private void SetSupernovaServiceCallbacks()
		{
			_supernovaService.OnBinaryUpdateAvailable += HandleBinaryUpdateAvailable;
			_supernovaService.OnDataModelUpdated += HandleDataModelUpdated;
			_supernovaService.OnMaintenanceMode += HandleMaintenanceMode;
			_supernovaService.OnTimeout += HandleTimeout;
			_supernovaService.OnUnauthorized += HandleUnauthorized;
			_supernovaService.OnUnrecoverableError += HandleUnrecoverableError;
		}

		private void CreateTimer()
		{
			currentTimer = _timerFactory.Create();
			// A duration of float.MaxValue keeps the timer from running out in practice, so Ticked
			// keeps driving Tick.
			currentTimer.duration = float.MaxValue;
			currentTimer.Ticked += Tick;

			ResetTimer();
		}

		private void ResetTimer()
		{
			currentTimer.Reset(true);
		}

		/// <summary>
		/// Subscribed to the timer's Ticked event in CreateTimer; deltaTime is not used.
		/// </summary>
		public void Tick(float deltaTime)
		{
			_supernovaService.SynchronizeThreads();
		}

		/// <summary>
		/// Builds the success handler for one request. A DataModelResponse result gets the data
		/// model service, then PropagateDependencies, then OnPostInject, in that order, before
		/// onSuccessCallback sees it. That injection is skipped when onSuccessCallback is null, but
		/// doneCallback still runs, after the success callback returns.
		/// </summary>
		Action<SupernovaResponseData<T>> CreateSupernovaSuccessCallback<T>(Action<T> onSuccessCallback, Action doneCallback) where T : BaseResponse
		{
			return (response) =>
			{
				if (onSuccessCallback != null)
				{
					if (response.Result is DataModelResponse)
					{
						var dataModelResponse = (response.Result as DataModelResponse);
						dataModelResponse.DataModelService = _dataModelService;
						dataModelResponse.PropagateDependencies();
						dataModelResponse.OnPostInject();
					}

					onSuccessCallback(response.Result);
				}
				if (doneCallback != null)
				{
					doneCallback();
				}
			};
		}

		/// <summary>
		/// Passes the version, URL and done callback on unchanged, so the receiver decides when to
		/// call doneCallback.
		/// </summary>
		void HandleDataModelUpdated(int dataModelVersion, string dataModelUrl, Action doneCallback)
		{
			if (OnDataModelUpdated == null)
			{
				throw new MissingFieldException(GetType().ToString(), "OnDataModelUpdated");
			}

			OnDataModelUpdated(dataModelVersion, dataModelUrl, doneCallback);
		}

		void HandleBinaryUpdateAvailable(SupernovaError supernovaError)
		{
			if (OnAskForBinaryUpdate == null)
			{
				throw new MissingFieldException(GetType().ToString(), "OnAskForBinaryUpdate");
			}

			ExecuteSupernovaError(supernovaError, OnAskForBinaryUpdate);
		}

		/// <summary>
		/// The SupernovaError is not used. Only the done callback is handed on, so the token
		/// refresh handler decides when the request continues.
		/// </summary>
		void HandleUnauthorized(SupernovaError supernovaError, Action doneCallback)
		{
			if (OnAskForTokenRefresh == null)
			{
				throw new MissingFieldException(GetType().ToString(), "OnAskForTokenRefresh");
			}

			OnAskForTokenRefresh(doneCallback);
		}

		void HandleUnrecoverableError(SupernovaError supernovaError)
		{
			if (OnAskForRestart == null)
			{
				throw new MissingFieldException(GetType().ToString(), "OnAskForRestart");
			}

			ExecuteSupernovaError(supernovaError, OnAskForRestart);
		}

		void HandleMaintenanceMode(SupernovaError supernovaError)
		{
			if (OnAskForQuit == null)
			{
				throw new MissingFieldException(GetType().ToString(), "OnAskForQuit");
			}

			ExecuteSupernovaError(supernovaError, OnAskForQuit);
		}

		void HandleTimeout(SupernovaError supernovaError, Action doneCallback)
		{
			if (OnAskForRetry == null)
			{
				throw new MissingFieldException(GetType().ToString(), "OnAskForRetry");
			}

			ExecuteSupernovaErrorWithDoneCallback(supernovaError, OnAskForRetry, doneCallback);
		}

		/// <summary>
		/// Chooses the code to look up: the HTTP status as an integer, except for 401 Unauthorized,
		/// where Supernova's own ErrorCode is used. For example, a 503 status looks up 503, while a
		/// 401 carrying ErrorCode 42 looks up 42. The error service turns the code and message into
		/// the IErrors passed to the callback.
		/// </summary>
		void ExecuteSupernovaError(SupernovaError supernovaError, Action<IErrors> errorCallback)
		{
			if (errorCallback != null)
			{
				int errorCode = (int)supernovaError.StatusCode;
				if (supernovaError.StatusCode == System.Net.HttpStatusCode.Unauthorized)
				{
					errorCode = supernovaError.ErrorCode;
				}

				IErrors errorDM = _errorService.GetErrorByCode(errorCode, supernovaError.Message);

				errorCallback(errorDM);
			}
		}

		/// <summary>
		/// Adapts the two-argument retry callback to ExecuteSupernovaError by closing over
		/// doneCallback. If either callback is null, nothing is invoked.
		/// </summary>
		void ExecuteSupernovaErrorWithDoneCallback(SupernovaError supernovaError, Action<IErrors, Action> errorCallback, Action doneCallback)
		{
			if (errorCallback != null && doneCallback != null)
			{
				ExecuteSupernovaError(supernovaError, (IErrors errorDM) =>
				{
					errorCallback(errorDM, doneCallback);
				});
			}
		}
	}
}
