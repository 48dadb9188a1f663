using System;
using System.Collections;
using System.Collections.Generic;

using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.MasterDataModule.Repositories {
  /// <summary>
  /// Contract for the store behind IDataModelService. It holds master data keyed by model type as a
  /// list or a dictionary, and server data models set after login.
  /// </summary>
  public interface IDataModelRepository {
    int MasterDataVersion { get; }
    /// <summary>
    /// Handlers are registered per model type T and get the updated model as IServerDataModel, so a
    /// handler must cast to T itself.
    /// </summary>
    void RegisterServerDataModelOnUpdateHandler<T> (Action<IServerDataModel> eventHandler) where T : class, IServerDataModel;
    void UnregisterServerDataModelOnUpdateHandler<T> (Action<IServerDataModel> eventHandler) where T : class, IServerDataModel;
    /// <summary>
    /// List handlers receive the untyped IList that was set for T. Dictionary handlers receive an
    /// IDictionary.
    /// </summary>
    void RegisterListDataModelOnUpdateHandler<T> (Action<IList> eventHandler) where T : class, IMasterDataModel;
    void RegisterDictionaryDataModelOnUpdateHandler<T> (Action<IDictionary> eventHandler) where T : class, IMasterDataModel;
    /// <summary>
    /// The Clear methods drop every handler for T, including ones registered elsewhere. Prefer
    /// Unregister where it exists.
    /// </summary>
    void ClearServerDataModelEventHandlers<T> () where T : class, IServerDataModel;
    void ClearListDataModelEventHandlers<T> () where T : class, IMasterDataModel;
    void ClearDictionarydataModelEventHandlers<T> () where T : class, IMasterDataModel;
    /// <summary>
    /// The three load methods report through callbacks rather than return values. OnSuccess carries
    /// the loaded contents as object.
    /// </summary>
    void LoadLocalMasterDataWithVersion (int version, Action<object> OnSuccess, Action OnError);
    /// <summary>
    /// Loads from bytes the caller already holds. The version is passed in and not read from the
    /// data.
    /// </summary>
    void LoadLocalMasterDataWithContents (int version, byte[] data, Action<object> OnSuccess, Action OnError);
    void GetRemoteMasterData (int version, string url, Action<object> OnSuccess, Action OnError);

    /// <summary>
    /// Set a server data model. The only non-domain layer class that should ever use this method is LoginUtil, after
    /// data is received from the server.
    /// </summary>
    /// <typeparam name="T">Same as what you would use for GetServerDataModel.</typeparam>
    /// <param name="model">An instance of the class you wish to use as a server data model.</param>
    void SetServerDataModel<T> (T model) where T : class, IServerDataModel;

    /// <summary>
    /// Typed and name-based access to the same server models. The name overload also reports the
    /// model's Type through the out parameter.
    /// </summary>
    T GetServerDataModel<T> () where T : class, IServerDataModel;
    object GetServerDataModel (string name, out Type type);
    void SetServerDataModel (object model, Type type);

    /// <summary>
    /// Setters take untyped collections. The elements are expected to be T, since the typed getters
    /// return List&lt;T&gt; or Dictionary&lt;long, T&gt;.
    /// </summary>
    void SetDictionaryMasterDataModel<T> (IDictionary model) where T : class, IMasterDataModel;
    Dictionary<long, T> GetDictionaryMasterDataModel<T> () where T : class, IMasterDataModel;
    /// <summary>
    /// Overload for dictionaries whose key type is not long. Here T is the key type and U the
    /// model.
    /// </summary>
    Dictionary<T, U> GetDictionaryMasterDataModel<T, U> () where U : class, IMasterDataModel;
    void SetListMasterDataModel<T> (IList model) where T : class, IMasterDataModel;
    List<T> GetListMasterDataModel<T> () where T : class, IMasterDataModel;
    T GetMasterDataModelEntryById<T> (long id) where T : class, IMasterDataModel;
    /// <summary>
    /// The type parameter order is the reverse of the dictionary getter: U is the id type and T the
    /// model.
    /// </summary>
    T GetMasterDataModelEntryById<U, T> (U id) where T : class, IMasterDataModel;
    T GetMasterDataModelEntryWithPredicate<T> (Predicate<T> findModelPredicate) where T : class, IMasterDataModel;
    List<T> GetListMasterDataModelWithPredicate<T> (Predicate<T> findModelsPredicate) where T : class, IMasterDataModel;
  }
}
