using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.MasterDataModule.Services {
  /// <summary>
  /// Entry point the domain models use for master and server data. It mirrors IDataModelRepository,
  /// adding CacheReady and a single load call.
  /// </summary>
  public interface IDataModelService {
    int MasterDataVersion { get; }
    /// <summary>
    /// Reports whether master data is loaded, so callers can check it before reading master models.
    /// </summary>
    bool CacheReady { get; }
    void RegisterServerDataModelOnUpdateHandler<T> (Action<IServerDataModel> eventHandler) where T : class, IServerDataModel;
    void UnregisterServerDataModelOnUpdateHandler<T> (Action<IServerDataModel> eventHandler) where T : class, IServerDataModel;
    /// <summary>
    /// Handlers are keyed by model type T, and the argument is the whole untyped collection, not
    /// the changed entry.
    /// </summary>
    void RegisterListDataModelOnUpdateHandler<T> (Action<IList> eventHandler) where T : class, IMasterDataModel;
    void RegisterDictionaryDataModelOnUpdateHandler<T> (Action<IDictionary> eventHandler) where T : class, IMasterDataModel;
    void ClearServerDataModelEventHandlers<T> () where T : class, IServerDataModel;
    void ClearListDataModelEventHandlers<T> () where T : class, IMasterDataModel;
    /// <summary>
    /// Removes every dictionary handler for T, including handlers registered by other callers.
    /// </summary>
    void ClearDictionarydataModelEventHandlers<T> () where T : class, IMasterDataModel;
    /// <summary>
    /// useLocal picks a local load by version over a download from url. Unlike the repository,
    /// OnSuccess here takes no payload.
    /// </summary>
    void LoadMasterDataWithVersion (int version, string url, bool useLocal, Action OnSuccess, Action OnError);
    /// <summary>
    /// Loads master data from bytes already in memory. The caller supplies the version to record.
    /// </summary>
    void LoadMasterDataWithContents (int version, byte[] data, Action OnSuccess, Action OnError);

    /// <summary>
    /// Set a server data model. The only non-domain layer class that should ever use this method is LoginUtil, after
    /// data is received from the server.
    /// </summary>
    /// <typeparam name="T">Same as what you would use for GetServerDataModel.</typeparam>
    /// <param name="model">An instance of the class you wish to use as a server data model.</param>
    void SetServerDataModel<T> (T model) where T : class, IServerDataModel;

    T GetServerDataModel<T> () where T : class, IServerDataModel;
    /// <summary>
    /// Name-based lookup for callers without a compile-time type. The Type comes back through the
    /// out parameter.
    /// </summary>
    object GetServerDataModel (string name, out Type type);
    /// <summary>
    /// Non-generic counterpart of SetServerDataModel&lt;T&gt;, with the type given at runtime.
    /// </summary>
    void SetServerDataModel (object model, Type type);

    void SetDictionaryMasterDataModel<T> (IDictionary model) where T : class, IMasterDataModel;
    Dictionary<long, T> GetDictionaryMasterDataModel<T> () where T : class, IMasterDataModel;
    /// <summary>
    /// T is the key type and U the stored model, for tables not keyed by long.
    /// </summary>
    Dictionary<T, U> GetDictionaryMasterDataModel<T, U> () where U : class, IMasterDataModel;
    void SetListMasterDataModel<T> (IList model) where T : class, IMasterDataModel;
    List<T> GetListMasterDataModel<T> () where T : class, IMasterDataModel;
    T GetMasterDataModelEntryById<T> (long id) where T : class, IMasterDataModel;
    /// <summary>
    /// U is the id type and T the returned model, the reverse of the dictionary getter above.
    /// </summary>
    T GetMasterDataModelEntryById<U, T> (U id) where T : class, IMasterDataModel;
    T GetMasterDataModelEntryWithPredicate<T> (Predicate<T> findModelPredicate) where T : class, IMasterDataModel;
    List<T> GetListMasterDataModelWithPredicate<T> (Predicate<T> findModelsPredicate) where T : class, IMasterDataModel;
  }
}
