/*
 * Server request client with typed GET and POST calls and settable hooks for request timing and
 * for each error kind. Reset takes a host, a binary version and an optional master data version.
 */
using System;
using System.Collections.Generic;

namespace BridaFen.Supernova.Client {
  
  public interface ISupernovaService {
    
    int? MasterDataVersion { get; set; }

    /// <summary>
    /// This hook, OnUnauthorized and OnTimeout each hand their handler an extra Action; the other
    /// error hooks receive only the SupernovaError.
    /// </summary>
    Action<int, string, Action> OnDataModelUpdated { get; set; }
    
    Action<SupernovaError> OnBinaryUpdateAvailable { get; set; }

    Action<SupernovaError, Action> OnUnauthorized { get; set; }

    Action<SupernovaError> OnUnrecoverableError { get; set; }

    Action<SupernovaError> OnMaintenanceMode { get; set; }

    Action<SupernovaError, Action> OnTimeout { get; set; }

    Action OnBeforeRequest { get; set; }

    Action OnAfterResponse { get; set; }
    
    /// <summary>
    /// onError receives an int and a string rather than a SupernovaError; both it and queryParams
    /// default to null.
    /// </summary>
    void SupernovaGetRequest<T>(string endpoint, Action<T> onSuccess, Action<int, string> onError = null,
      Dictionary<string, string> queryParams = null) where T : SupernovaResponse;

    void SupernovaPostRequest<T>(string endpoint, object postData, Action<T> onSuccess, Action<int, string> onError = null, 
      Dictionary<string, string> queryParams = null) where T : SupernovaResponse;

    SupernovaRestClient SupernovaClient { get; set; }
    
    void SynchronizeThreads();

    void Destroy();

    void Reset(string host, string binaryVersion, int? masterDataVersion = null);
  }
}
