using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BridaFen.EvreRix;
using BridaFen.Pulse.Domain.MasterDataModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Factories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Infrastructure.ErrorReporter.Services;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.Domain.Network.MediaTypes;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.ThreadExecutionModule;
using ThriftMasterData;

namespace BridaFen.Pulse.Domain.MasterDataModule.Repositories
{
    /// <summary>
    /// Datasource para todo lo relacionado con el maestro de datos.
    /// </summary>
    public class DataModelRepository : IDataModelRepository
    {
        /// <summary>
        /// Contiene un elemento del maestro de datos.
        /// </summary>
        private abstract class BaseContainer<T>
            where T : class
        {
            /// <summary>
            /// Inicializa una nueva instancia de la clase <see cref="BridaFen.Pulse.Domain.MasterDataModule.Repositories.DataModelRepository+BaseContainer"/> class.
            /// </summary>
            /// <param name="model">Model.</param>
            public BaseContainer(T model)
            {
                Model = model;
            }

            /// <summary>
            /// <para> Recupera o establece la propiedad <see cref="Model"/>, que corresponde al modelo del maestro de datos. </para>
            /// </summary>
            public T Model
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Contiene un elemento del maestro de datos.
        /// </summary>
        private class ModelContainer : BaseContainer<object>
        {
            public ModelContainer(object model)
                : base(model)
            {
            }
        }

        /// <summary>
        /// Contiene una lista de maestro de datos.
        /// </summary>
        private class ModelListContainer : BaseContainer<IList>
        {
            public ModelListContainer(IList model)
                : base(model)
            {

            }
        }

        /// <summary>
        /// Contiene un diccionario de maestro de datos.
        /// </summary>
        private class ModelDictionaryContainer : BaseContainer<IDictionary>
        {
            public ModelDictionaryContainer(IDictionary model)
                : base(model)
            {

            }
        }

        #region Attributes

        /// <summary>
        /// These callbacks are kept between the request and its response, so a second
        /// GetRemoteMasterData before the first answers replaces them and both responses reach the
        /// latest pair.
        /// </summary>
        Action<object> onGetMasterDataSuccess;
        Action onGetMasterDataError;

        /// <summary>
        /// One slot per type: setting a type again replaces its container and never merges with the
        /// old one.
        /// </summary>
        Dictionary<Type, ModelContainer> modelsByType = new Dictionary<Type, ModelContainer>();
        Dictionary<Type, ModelListContainer> modelListsByType = new Dictionary<Type, ModelListContainer>();
        Dictionary<Type, ModelDictionaryContainer> modelDictionariesByType = new Dictionary<Type, ModelDictionaryContainer>();

        /// <summary>
        /// Diccionario de delegados para los eventos de las entidades del maestro de datos.
        /// </summary>
        Dictionary<Type, List<Action<IServerDataModel>>> serverDataModelOnUpdateHandlers = new Dictionary<Type, List<Action<IServerDataModel>>>();
        /// <summary>
        /// Diccionario de delegados para los eventos de las listas del maestro de datos.
        /// </summary>
        Dictionary<Type, Action<IList>> listDataModelOnUpdateHandlers = new Dictionary<Type, Action<IList>>();
        /// <summary>
        /// Diccionario de delegados para los eventos de los diccionarios del maestro de datos.
        /// </summary>
        Dictionary<Type, Action<IDictionary>> dictionaryDataModelOnUpdateHandlers = new Dictionary<Type, Action<IDictionary>>();

        /// <summary>
        /// Cache para los modelos del maestro de datos.
        /// </summary>
        Dictionary<Type, object> modelCacheByType = new Dictionary<Type, object>();

        #endregion

        #region Dependencies

        INetworkService _networkService;
        IDataModelFactory _masterDataFactory;
        IThreadExecutionService _threadExecutionService;
        ILocalStorageService _localStorageService;
        IErrorReporterService _errorReporterService;

        #endregion

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="BridaFen.Pulse.Domain.MasterDataModule.Repositories.DataModelRepository"/> class.
        /// </summary>
        /// <param name="networkService">Network service.</param>
        /// <param name="masterDataFactory">Master data factory.</param>
        /// <param name="threadExecutionService">Thread execution service.</param>
        /// <param name="errorReporterService">Error reporter service.</param>
        public DataModelRepository(INetworkService networkService,
                                   IDataModelFactory masterDataFactory,
                                   IThreadExecutionService threadExecutionService,
                                   ILocalStorageService localStorageService,
                                   IErrorReporterService errorReporterService)
        {
            // localStorageService is the only dependency not checked here; a null one fails only
            // later, when a download is saved or removed.
            if (networkService == null)
            {
                // The text passed is used as the parameter name of the exception, so it reads as a
                // name rather than a message.
                throw new ArgumentNullException("INetworkService == null");
            }

            if (masterDataFactory == null)
            {
                throw new ArgumentNullException("IDataModelFactory == null");
            }

            if (threadExecutionService == null)
            {
                throw new ArgumentNullException("IThreadExecutionService == null");
            }

            if (errorReporterService == null)
            {
                throw new ArgumentNullException("errorReporterService == null");
            }

            this._networkService = networkService;
            this._masterDataFactory = masterDataFactory;
            this._threadExecutionService = threadExecutionService;
            this._localStorageService = localStorageService;
            this._errorReporterService = errorReporterService;
        }

        /// <summary>
        /// <para> Recupera o establece la propiedad <see cref="MasterDataVersion"/>, que corresponde a la versión actual del maestro de datos. </para>
        /// </summary>
        int masterDataVersion;
        /// <summary>
        /// The version is set at the start of every load, before decoding, so error reports and the
        /// storage path use the version being loaded even when loading fails.
        /// </summary>
        public int MasterDataVersion
        {
            get
            {
                return masterDataVersion;
            }

            private set
            {
                masterDataVersion = value;
            }
        }

        /// <summary>
        /// Registers the server data model on update handler.
        /// </summary>
        /// <param name="eventHandler">Event handler.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void RegisterServerDataModelOnUpdateHandler<T>(Action<IServerDataModel> eventHandler)
            where T : class, IServerDataModel
        {
            Type modelType = typeof(T);
            // A handler list is created lazily per type; registering the same delegate twice adds
            // it twice and it will run twice.
            if (!serverDataModelOnUpdateHandlers.ContainsKey(modelType))
            {
                serverDataModelOnUpdateHandlers[modelType] = new List<Action<IServerDataModel>>();
            }
            serverDataModelOnUpdateHandlers[modelType].Add(eventHandler);
        }

        /// <summary>
        /// Unregisters the server data model on update handler.
        /// </summary>
        /// <param name="eventHandler">Event handler.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void UnregisterServerDataModelOnUpdateHandler<T>(Action<IServerDataModel> eventHandler)
            where T : class, IServerDataModel
        {
            Type modelType = typeof(T);
            // Remove takes out only the first matching entry, so a handler registered twice stays
            // registered once.
            if (!serverDataModelOnUpdateHandlers.ContainsKey(modelType)) return;
            serverDataModelOnUpdateHandlers[modelType].Remove(eventHandler);
        }

        /// <summary>
        /// Registers the list data model on update handler.
        /// </summary>
        /// <param name="eventHandler">Event handler.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void RegisterListDataModelOnUpdateHandler<T>(Action<IList> eventHandler)
            where T : class, IMasterDataModel
        {
            if (!listDataModelOnUpdateHandlers.ContainsKey(typeof(T)))
            {
                // Seeding with an empty delegate keeps the multicast from ever being null after a
                // later -= or before the first +=.
                listDataModelOnUpdateHandlers[typeof(T)] = delegate { };
            }
            listDataModelOnUpdateHandlers[typeof(T)] += eventHandler;
        }

        /// <summary>
        /// Registers the dictionary data model on update handler.
        /// </summary>
        /// <param name="eventHandler">Event handler.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void RegisterDictionaryDataModelOnUpdateHandler<T>(Action<IDictionary> eventHandler)
            where T : class, IMasterDataModel
        {
            if (!dictionaryDataModelOnUpdateHandlers.ContainsKey(typeof(T)))
            {
                dictionaryDataModelOnUpdateHandlers[typeof(T)] = delegate { };
            }
            dictionaryDataModelOnUpdateHandlers[typeof(T)] += eventHandler;
        }

        /// <summary>
        /// Clears the server data model event handlers.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void ClearServerDataModelEventHandlers<T>()
            where T : class, IServerDataModel
        {
            // Clearing replaces the list instead of emptying it, so a notification already queued
            // keeps the old list it captured and still calls the old handlers.
            serverDataModelOnUpdateHandlers[typeof(T)] = new List<Action<IServerDataModel>>();
        }

        /// <summary>
        /// Clears the list data model event handlers.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void ClearListDataModelEventHandlers<T>()
            where T : class, IMasterDataModel
        {
            // Clearing also creates the entry, so afterwards SetListMasterDataModel queues a call
            // on the main thread even though it only runs the empty delegate.
            listDataModelOnUpdateHandlers[typeof(T)] = delegate { };
        }

        /// <summary>
        /// Clears the dictionarydata model event handlers.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void ClearDictionarydataModelEventHandlers<T>()
            where T : class, IMasterDataModel
        {
            dictionaryDataModelOnUpdateHandlers[typeof(T)] = delegate { };
        }

        /// <summary>
        /// Gets the master data.
        /// </summary>
        /// <param name="onSuccess">On success.</param>
        /// <param name="onError">On error.</param>
        public void GetRemoteMasterData(int version, string url, Action<object> onSuccess, Action onError)
        {
            MasterDataVersion = version;
            this.onGetMasterDataSuccess = onSuccess;
            this.onGetMasterDataError = onError;

            // The request URL doubles as the host and as the key for the media type and error
            // handler, so each download URL is set up on its own.
            _networkService.SetHost(url);
            _networkService.SetMediaType(url, "application/octet-stream", new MasterDataMediaType());
            _networkService.SetErrorHandler(url, new MasterDataNetworkErrorHandler(OnGetMasterDataError));

            RestRequest restRequest = _networkService.GetRestRequest(url, string.Empty);

            // Decoding and saving happen in OnGetRemoteMasterDataSuccess; this method returns
            // before the response arrives.
            restRequest.Response(OnGetRemoteMasterDataSuccess);
        }

        /// <summary>
        /// Loads the local master data with version.
        /// </summary>
        /// <param name="version">Version.</param>
        /// <param name="OnSuccess">On success.</param>
        /// <param name="OnError">On error.</param>
        public void LoadLocalMasterDataWithVersion(int version, Action<object> OnSuccess, Action OnError)
        {
            MasterDataVersion = version;

            // LoadLocalMasterData reads the fixed local path; a missing file throws out of this
            // method instead of reaching OnError.
            byte[] data = LoadLocalMasterData();

            if (data != null)
            {
                // A decode failure gives null here, and that null leads to OnError just like a
                // null buffer.
                object masterData = CreateAndReturnMasterDataObjectFromBinary(data);

                if (OnSuccess != null && masterData != null)
                {
                    // The return is inside the callback check, so with data but no OnSuccess the
                    // code goes on and calls OnError.
                    OnSuccess(masterData);
                    return;
                }
            }

            if (OnError != null)
            {
                OnError();
            }
        }

        /// <summary>
        /// Loads the local master data with contents.
        /// </summary>
        /// <param name="version">Version.</param>
        /// <param name="data">Data.</param>
        /// <param name="OnSuccess">On success.</param>
        /// <param name="OnError">On error.</param>
        public void LoadLocalMasterDataWithContents(int version, byte[] data, Action<object> OnSuccess, Action OnError)
        {
            MasterDataVersion = version;

            // A null data array decodes to null, which takes the error branch and deletes the
            // stored file for this version.
            object masterData = CreateAndReturnMasterDataObjectFromBinary(data);

            if (masterData != null)
            {
                if (OnSuccess != null)
                {
                    OnSuccess(masterData);
                    return;
                }
            }
            else
            {
                // A buffer that could not be decoded is deleted from storage so the same version
                // is not read back again.
                RemoveLocalMasterData(version);
                if (OnError != null)
                {
                    OnError();
                }
            }
        }

        /// <summary>
        /// Sets the dictionary master data model <see cref="T"/> .
        /// </summary>
        /// <param name="model">Model.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void SetDictionaryMasterDataModel<T>(IDictionary model) where T : class, IMasterDataModel
        {
            if (model == null)
            {
                throw new ArgumentNullException("Dictionary MasterDataModel == null. Type: " + typeof(T));
            }

            // The parameter is already typed IDictionary, so once null is ruled out this early
            // return cannot happen.
            if (model is IDictionary == false)
            {
                return;
            }

            ModelDictionaryContainer container = new ModelDictionaryContainer(model as IDictionary);

            // The container is keyed by T, the entry type, not by the dictionary's own type.
            modelDictionariesByType[typeof(T)] = container;
            modelCacheByType.Remove(typeof(T));

            Type type = typeof(T);

            if (dictionaryDataModelOnUpdateHandlers.ContainsKey(type))
            {
                // Handlers run later on the main thread and get the dictionary passed here, even
                // if another set for the same type has happened by then.
                _threadExecutionService.ExecuteOnMainThread(() =>
                {
                    dictionaryDataModelOnUpdateHandlers[type](model);
                });
            }
        }

        /// <summary>
        /// Gets the dictionary model container.
        /// </summary>
        /// <returns>The dictionary model container.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        ModelDictionaryContainer GetDictionaryModelContainer<T>() where T : class, IMasterDataModel
        {
            ModelDictionaryContainer container = null;
            modelDictionariesByType.TryGetValue(typeof(T), out container);

            return container;
        }

        /// <summary>
        /// Gets the dictionary master data model.
        /// </summary>
        /// <returns>The dictionary master data model.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public Dictionary<long, T> GetDictionaryMasterDataModel<T>() where T : class, IMasterDataModel
        {
            return GetDictionaryMasterDataModel<long, T>();
        }

        /// <summary>
        /// Gets the dictionary master data model.
        /// </summary>
        /// <returns>The dictionary master data model <see cref="T"/> .</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <typeparam name="U">The 2nd type parameter.</typeparam>
        public Dictionary<T, U> GetDictionaryMasterDataModel<T, U>() where U : class, IMasterDataModel
        {
            Dictionary<T, U> info = null;

            // Typed copies are cached by value type U alone, so asking for the same U with a
            // different key type T after the cache is filled gives an invalid cast exception.
            if (DoesCacheContainModel(typeof(U)) == true)
            {
                // Cached copies are cleared when new master data is decoded and when
                // Set…MasterDataModel replaces the container for that type.
                info = (Dictionary<T, U>)GetCacheModelByType(typeof(U));
            }
            else
            {
                ModelDictionaryContainer container = GetDictionaryModelContainer<U>();

                if (container != null)
                {
                    // The copy is sized up front to the source count so adding entries never grows
                    // it.
                    info = new Dictionary<T, U>(container.Model.Count);

                    foreach (DictionaryEntry entry in container.Model)
                    {
                        // Keys are unboxed straight to T and must match exactly (for example an
                        // int key will not unbox as long); values that are not U go in as null.
                        info.Add((T)entry.Key, entry.Value as U);
                    }

                    // The same dictionary instance is returned to every caller until the cache is
                    // cleared, so a caller that changes it changes what later callers see.
                    StoreCacheModelByType(typeof(U), info);
                }
            }

            return info;
        }

        /// <summary>
        /// Sets the list master data model.
        /// </summary>
        /// <param name="model">Model.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void SetListMasterDataModel<T>(IList model) where T : class, IMasterDataModel
        {
            if (model == null)
            {
                throw new ArgumentNullException("List MasterDataModel == null. Type: " + typeof(T));
            }

            // Same as for dictionaries: with null ruled out, an IList parameter always passes this
            // check.
            if (model is IList == false)
            {
                return;
            }

            ModelListContainer container = new ModelListContainer(model as IList);

            modelListsByType[typeof(T)] = container;
            modelCacheByType.Remove(typeof(T));

            Type type = typeof(T);

            if (listDataModelOnUpdateHandlers.ContainsKey(type))
            {
                _threadExecutionService.ExecuteOnMainThread(() =>
                {
                    listDataModelOnUpdateHandlers[type](model);
                });
            }
        }

        /// <summary>
        /// Gets the list model container.
        /// </summary>
        /// <returns>The list model container.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        ModelListContainer GetListModelContainer<T>() where T : class, IMasterDataModel
        {
            ModelListContainer container = null;
            modelListsByType.TryGetValue(typeof(T), out container);

            return container;
        }

        /// <summary>
        /// Gets the list master data model.
        /// </summary>
        /// <returns>The list master data model <see cref="T"/> .</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public List<T> GetListMasterDataModel<T>() where T : class, IMasterDataModel
        {
            List<T> info = null;

            if (DoesCacheContainModel(typeof(T)) == true)
            {
                // Lists and dictionaries share one cache keyed by the entry type, so if a type has
                // both a list and a dictionary, the first one read fills the cache and the other
                // cast then throws.
                info = (List<T>)GetCacheModelByType(typeof(T));
            }
            else
            {
                ModelListContainer container = GetListModelContainer<T>();

                if (container != null)
                {
                    // Items are copied with "as", so entries that are not T end up as null in the
                    // list.
                    info = new List<T>(container.Model.Count);

                    for (int i = 0; i < container.Model.Count; ++i)
                    {
                        info.Add(container.Model[i] as T);
                    }

                    StoreCacheModelByType(typeof(T), info);
                }
            }

            return info;
        }

        /// <summary>
        /// Gets the master data model entry by identifier.
        /// </summary>
        /// <returns>The master data model entry by identifier.</returns>
        /// <param name="id">Identifier.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public T GetMasterDataModelEntryById<T>(long id) where T : class, IMasterDataModel
        {
            // Only dictionaries are searched; entries stored only as a list are never found by id.
            if (!modelDictionariesByType.ContainsKey(typeof(T)))
            {
                return null;
            }

            ModelDictionaryContainer container = modelDictionariesByType[typeof(T)];

            IDictionary masterDataDictionary = container.Model as IDictionary;

            T model = null;

            // Contains and the indexer box the long id, so it only matches dictionaries whose keys
            // are boxed longs.
            if (masterDataDictionary != null && masterDataDictionary.Contains(id))
            {
                model = masterDataDictionary[id] as T;
            }

            return model;
        }

        /// <summary>
        /// Gets the master data model entry by identifier.
        /// </summary>
        /// <returns>The master data model entry by identifier.</returns>
        /// <param name="id">Identifier.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public T GetMasterDataModelEntryById<U, T>(U id) where T : class, IMasterDataModel
        {
            if (!modelDictionariesByType.ContainsKey(typeof(T)))
            {
                return null;
            }

            ModelDictionaryContainer container = modelDictionariesByType[typeof(T)];

            IDictionary masterDataDictionary = container.Model as IDictionary;

            T model = null;

            // U must match the stored key type exactly, since boxed keys of different numeric
            // types are not equal.
            if (masterDataDictionary != null && masterDataDictionary.Contains(id))
            {
                model = masterDataDictionary[id] as T;
            }

            return model;
        }

        /// <summary>
        /// Gets the master data model entry with predicate.
        /// </summary>
        /// <returns>The master data model entry with predicate.</returns>
        /// <param name="findModelPredicate">Find model predicate.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public T GetMasterDataModelEntryWithPredicate<T>(Predicate<T> findModelPredicate)
            where T : class, IMasterDataModel
        {
            bool listsContainsType = modelListsByType.ContainsKey(typeof(T));
            bool dictionariesContainsType = modelDictionariesByType.ContainsKey(typeof(T));

            if (!listsContainsType
            &&  !dictionariesContainsType)
            {
                return null;
            }

            //List
            if (listsContainsType)
            {
                var container = modelListsByType[typeof(T)];
                var collection = container.Model;

                // The foreach casts every item to T, so an item of another type throws; null items
                // reach the predicate unchecked.
                foreach (T model in collection)
                {
                    if (findModelPredicate(model))
                    {
                        return model;
                    }
                }
            }
            //Dictionary
            else if (dictionariesContainsType)
            {
                var container = modelDictionariesByType[typeof(T)];
                var collection = container.Model;
                foreach (DictionaryEntry entry in collection)
                {
                    // This is a direct cast, unlike the list copy, so a value of another type
                    // throws instead of being skipped.
                    var model = (T)entry.Value;

                    if (model != null && findModelPredicate(model))
                    {
                        return model;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the list master data model with predicate.
        /// </summary>
        /// <returns>The list master data model with predicate.</returns>
        /// <param name="findModelsPredicate">Find models predicate.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public List<T> GetListMasterDataModelWithPredicate<T>(Predicate<T> findModelsPredicate) where T : class, IMasterDataModel
        {
            // Only lists are searched; a type stored only as a dictionary gives null, not an empty
            // list, so callers must check for both.
            if (!modelListsByType.ContainsKey(typeof(T))) return null;
            var container = modelListsByType[typeof(T)];
            var filteredList = new List<T>(container.Model.Count);
            foreach (T model in container.Model)
            {
                if (findModelsPredicate(model))
                {
                    filteredList.Add(model);
                }
            }
            return filteredList;
        }

        /// <summary>
        /// Sets the server data model.
        /// </summary>
        /// <param name="model">Model.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public void SetServerDataModel<T>(T model) where T : class, IServerDataModel
        {
            if (model == null)
            {
                throw new ArgumentNullException("ServerDataModel == null. Type: " + typeof(T));
            }

            // The key is the static type T, not model.GetType(), so a subclass is stored and
            // notified under the declared type.
            SetServerDataModel(model, typeof(T));
        }

        /// <summary>
        /// Sets the server data model.
        /// </summary>
        /// <param name="model">Model.</param>
        /// <param name="type">Type.</param>
        public void SetServerDataModel(object model, Type type)
        {
            if (model == null)
            {
                throw new ArgumentNullException("ServerDataModel == null. Type: " + type);
            }

            ModelContainer container = new ModelContainer(model);
            // Server models are not cached: the container is replaced and the next
            // GetServerDataModel returns the new object.
            modelsByType[type] = container;

            if (serverDataModelOnUpdateHandlers.ContainsKey(type))
            {
                // The list is captured now but read on the main thread later; handlers added or
                // removed in between are seen, while a Clear that swaps the list is not.
                List<Action<IServerDataModel>> callbacks = serverDataModelOnUpdateHandlers[type];

                _threadExecutionService.ExecuteOnMainThread(() =>
                {
                    for (int i = 0; i < callbacks.Count; ++i)
                    {
                        // An exception from one handler is swallowed so the rest still run;
                        // failures are not reported anywhere.
                        try
                        {
                            callbacks[i](model as IServerDataModel);
                        }
                        catch (Exception)
                        {
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Gets the model container.
        /// </summary>
        /// <returns>The model container.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        ModelContainer GetModelContainer<T>() where T : class, IServerDataModel
        {
            ModelContainer container = null;
            modelsByType.TryGetValue(typeof(T), out container);

            return container;
        }

        /// <summary>
        /// Gets the server data model corresponding to the type <see cref="T"/> .
        /// </summary>
        /// <returns>The server data model.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public T GetServerDataModel<T>() where T : class, IServerDataModel
        {
            ModelContainer container = GetModelContainer<T>();

            if (container != null)
            {
                return container.Model as T;
            }

            return null;
        }

        /// <summary>
        /// Gets the server data model which name is <paramref name="name"/>.
        /// </summary>
        /// <returns>The server data model.</returns>
        /// <param name="name">Name.</param>
        /// <param name="type">Type.</param>
        public object GetServerDataModel(string name, out Type type)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("[DataModelRepository] Name cannot be null.");
            }

            foreach (KeyValuePair<Type, ModelContainer> entry in modelsByType)
            {
                // Matches on the short runtime class name, so two types with the same name in
                // different namespaces are ambiguous and the first one enumerated wins.
                if (entry.Value.Model.GetType().Name == name)
                {
                    type = entry.Key;
                    return entry.Value.Model;
                }
            }

            // On no match the out type is object and the result is null; callers must test the
            // return value, not the type.
            type = typeof(object);
            return null;
        }

        /// <summary>
        /// Loads the local master data.
        /// </summary>
        /// <returns>The local master data.</returns>
        byte[] LoadLocalMasterData()
        {
            // ReadAllBytes throws on a missing or unreadable file and never returns null, so the
            // null check below always passes.
            var data = File.ReadAllBytes(MasterDataConstants.LocalMasterdataPath);

            if (data != null)
            {
                return data;
            }

            return null;
        }

        /// <summary>
        /// Creates the and return master data object from binary.
        /// </summary>
        /// <returns>The and return master data object from binary.</returns>
        /// <param name="data">Data.</param>
        object CreateAndReturnMasterDataObjectFromBinary(byte[] data)
        {
            MasterData masterData = null;

            try
            {
                // The try covers only decoding, so any Thrift read error becomes a reported error
                // and a null result.
                masterData = _masterDataFactory.CreateMasterData<MasterData>(data);
            }
            catch (Exception e)
            {
                string message = "[DataModelRepository] Error loading Thrift. Version: [" + MasterDataVersion + "]. Message: " + e.Message;

                _errorReporterService.ReportMessage(message);
                // Each failure is sent twice, as a message and as a handled exception carrying the
                // same text.
                _errorReporterService.ReportHandledException(new MasterDataCorruptedException(message));

                return null;
            }


            // The cache is cleared only after a decode succeeds, so a bad file keeps the previous
            // typed copies.
            ClearCache();

            return masterData;
        }

        /// <summary>
        /// Checks if the cache contains a model by type.
        /// </summary>
        /// <returns>Returns <c>true</c> if the cache contains model type, <c>false</c> otherwise.</returns>
        /// <param name="modelType">Model type.</param>
        bool DoesCacheContainModel(Type modelType)
        {
            return modelCacheByType.ContainsKey(modelType);
        }

        /// <summary>
        /// Stores the model to cache.
        /// </summary>
        /// <param name="modelType">Model type.</param>
        /// <param name="model">Model.</param>
        void StoreCacheModelByType(Type modelType, object model)
        {
            modelCacheByType[modelType] = model;
        }

        /// <summary>
        /// Gets the model by type.
        /// </summary>
        /// <returns>The stored model.</returns>
        /// <param name="modelType">Model type.</param>
        object GetCacheModelByType(Type modelType)
        {
            object storedModel = null;

            modelCacheByType.TryGetValue(modelType, out storedModel);

            return storedModel;
        }

        /// <summary>
        /// Clears the cache.
        /// </summary>
        void ClearCache()
        {
            modelCacheByType.Clear();
        }

        /// <summary>
        /// Raises the get remote master data success event.
        /// </summary>
        /// <param name="response">Response.</param>
        void OnGetRemoteMasterDataSuccess(RestResponse response)
        {
            // The body is expected to be a byte array; any other type gives null, which later
            // counts as a decode failure.
            byte[] data = response.Body as byte[];

            // The download is saved before it is decoded, and removed again below if decoding
            // fails, so a valid version is the only thing left on disk.
            StoreLocalMasterData(MasterDataVersion, data);

            object masterData = CreateAndReturnMasterDataObjectFromBinary(data);

            if (masterData != null)
            {
                if (onGetMasterDataSuccess != null)
                {
                    onGetMasterDataSuccess(masterData);
                }
            }
            else
            {
                // Uses the current MasterDataVersion, so a later request that changed the version
                // in the meantime makes this delete that version's file.
                RemoveLocalMasterData(MasterDataVersion);
                if (onGetMasterDataError != null)
                {
                    onGetMasterDataError();
                }
            }
        }

        /// <summary>
        /// Raises the get master data error event.
        /// </summary>
        /// <param name="response">Response.</param>
        void OnGetMasterDataError(RestResponse response)
        {
            // The response is not checked; every network error ends in the same callback with no
            // details.
            if (onGetMasterDataError != null)
            {
                onGetMasterDataError();
            }
        }

        /// <summary>
        /// Stores the local master data.
        /// </summary>
        /// <param name="version">Version.</param>
        /// <param name="data">Data.</param>
        void StoreLocalMasterData(int version, byte[] data)
        {
            // Each version gets its own path, so saving one version never overwrites another
            // version's file.
            _localStorageService.SaveFile(MasterDataConstants.GetDownloadMasterDataPathForVersion(version), data);
        }

        void RemoveLocalMasterData(int version)
        {
            _localStorageService.DeleteFile(MasterDataConstants.GetDownloadMasterDataPathForVersion(version));
        }
    }
}
