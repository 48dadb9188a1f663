/*
 * Holds the game's static master data tables and live server models for the rest of the client,
 * storing everything in an injected IDataModelRepository. A load starts with
 * LoadMasterDataWithVersion, which reads a local copy or fetches a remote one, or with
 * LoadMasterDataWithContents. The repository then calls back OnLoadMasterData or
 * OnLoadMasterDataError. On success, CacheMasterDataModels unpacks the MasterData object into
 * typed list and dictionary tables, sets CacheReady, and then runs the caller's success action.
 * Each model stored through the generic setters gets this service as its DataModelService. Reads
 * and update-handler registration pass straight to the repository.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.MasterDataModule.Repositories;
using BridaFen.Pulse.Domain.Models;
using ThriftMasterData;
using BridaFen.Common;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Scripts;
using BridaFen.GuildModule.Models.MasterData;

namespace BridaFen.Pulse.Domain.MasterDataModule.Services
{
    public class DataModelService : IDataModelService
    {
        /// <summary>
        /// Callbacks for the load in progress. Only one pair is held, so starting a second load
        /// before the first completes replaces them, and the first caller's actions are never
        /// invoked. Both fields are cleared after either outcome.
        /// </summary>
        private Action onLoadMasterDataRequesterSuccess;
        private Action onLoadMasterDataRequesterError;

        /// <summary>
        /// Backing store for every table and server model; this class keeps no copy of the data
        /// itself.
        /// </summary>
        private IDataModelRepository _dataModelRepository;

        public DataModelService(IDataModelRepository dataModelRepository)
        {
            // Fails at construction so no later method has to check the repository. The text is
            // passed as the exception's parameter-name argument.
            if (dataModelRepository == null)
            {
                throw new ArgumentNullException("IDataModelRepository == null");
            }

            _dataModelRepository = dataModelRepository;
        }

        /// <summary>
        /// Read from the repository on each access; nothing in this class sets it.
        /// </summary>
        public int MasterDataVersion
        {
            get { return _dataModelRepository.MasterDataVersion; }
        }

        /// <summary>
        /// Set to true by CacheMasterDataModels only after every table is stored, which is before
        /// the success action runs. Nothing in this class sets it back to false, though the public
        /// setter allows callers to.
        /// </summary>
        public bool CacheReady { get; set; }

        #region Client Cache

        /// <summary>
        /// The handler and type parameter are passed through unchanged; this class keeps no handler
        /// state of its own.
        /// </summary>
        public void RegisterServerDataModelOnUpdateHandler<T>(Action<IServerDataModel> eventHandler) where T : class, IServerDataModel
        {
            _dataModelRepository.RegisterServerDataModelOnUpdateHandler<T>(eventHandler);
        }

        public void UnregisterServerDataModelOnUpdateHandler<T>(Action<IServerDataModel> eventHandler) where T : class, IServerDataModel
        {
            _dataModelRepository.UnregisterServerDataModelOnUpdateHandler<T>(eventHandler);
        }

        public void RegisterListDataModelOnUpdateHandler<T>(Action<IList> eventHandler) where T : class, IMasterDataModel
        {
            _dataModelRepository.RegisterListDataModelOnUpdateHandler<T>(eventHandler);
        }

        public void RegisterDictionaryDataModelOnUpdateHandler<T>(Action<IDictionary> eventHandler) where T : class, IMasterDataModel
        {
            _dataModelRepository.RegisterDictionaryDataModelOnUpdateHandler<T>(eventHandler);
        }

        public void ClearServerDataModelEventHandlers<T>() where T : class, IServerDataModel
        {
            _dataModelRepository.ClearServerDataModelEventHandlers<T>();
        }

        public void ClearListDataModelEventHandlers<T>() where T : class, IMasterDataModel
        {
            _dataModelRepository.ClearListDataModelEventHandlers<T>();
        }

        public void ClearDictionarydataModelEventHandlers<T>() where T : class, IMasterDataModel
        {
            _dataModelRepository.ClearDictionarydataModelEventHandlers<T>();
        }
        #endregion

        #region Update DataModelService

        /// <summary>
        /// Stores the caller's actions, then has the repository either load the local copy for this
        /// version or fetch it from url. When useLocal is true, url is not used. Both paths
        /// complete through the private callbacks, so caching happens before OnSuccess is called.
        /// </summary>
        public void LoadMasterDataWithVersion(int version, string url, bool useLocal, Action OnSuccess, Action OnError)
        {
            onLoadMasterDataRequesterSuccess = OnSuccess;
            onLoadMasterDataRequesterError = OnError;

            if (useLocal)
            {
                _dataModelRepository.LoadLocalMasterDataWithVersion(version, OnLoadMasterData, OnLoadMasterDataError);
            }
            else
            {
                _dataModelRepository.GetRemoteMasterData(version, url, OnLoadMasterData, OnLoadMasterDataError);
            }
        }

        /// <summary>
        /// Uses the same completion path as LoadMasterDataWithVersion, but the repository is handed
        /// the bytes directly instead of reading or fetching them.
        /// </summary>
        public void LoadMasterDataWithContents(int version, byte[] data, Action OnSuccess, Action OnError)
        {
            onLoadMasterDataRequesterSuccess = OnSuccess;
            onLoadMasterDataRequesterError = OnError;

            _dataModelRepository.LoadLocalMasterDataWithContents(version, data, OnLoadMasterData, OnLoadMasterDataError);
        }

        public void SetServerDataModel<T>(T model) where T : class, IServerDataModel
        {
            if (model == null)
            {
                // A null model is ignored without error, and the repository is not touched.
                return;
            }

            // The service is attached first, so the model already holds it while
            // PropagateDependencies runs and when the repository stores it.
            model.DataModelService = this;
            model.PropagateDependencies();

            _dataModelRepository.SetServerDataModel<T>(model);
        }

        /// <summary>
        /// Unlike the generic overload, this neither null-checks the model, attaches the service
        /// nor calls PropagateDependencies; the object goes to the repository as it is.
        /// </summary>
        public void SetServerDataModel(object model, System.Type type)
        {

            _dataModelRepository.SetServerDataModel(model, type);

        }

        #endregion

        #region Get server model

        public T GetServerDataModel<T>() where T : class, IServerDataModel
        {
            return _dataModelRepository.GetServerDataModel<T>();
        }

        /// <summary>
        /// Looks a model up by name; the repository also reports the model's type through the out
        /// parameter.
        /// </summary>
        public object GetServerDataModel(string name,out System.Type type)
        {
            return _dataModelRepository.GetServerDataModel(name,out type);
        }
        #endregion

        #region Set/Populate master data
        /// <summary>
        /// Attaches this service to each value, then stores the whole dictionary; keys are not
        /// examined. A null dictionary returns early, so nothing is stored for T.
        /// </summary>
        public void SetDictionaryMasterDataModel<T>(System.Collections.IDictionary model) where T : class, IMasterDataModel
        {
            if (model == null)
            {
                return;
            }

            T dataModel = null;
            foreach (DictionaryEntry dictionaryEntry in model)
            {
                dataModel = dictionaryEntry.Value as T;
                dataModel.DataModelService = this;
            }

            _dataModelRepository.SetDictionaryMasterDataModel<T>(model);
        }
        #endregion

        #region Get Api
        public Dictionary<long, T> GetDictionaryMasterDataModel<T>() where T : class, IMasterDataModel
        {
            Dictionary<long, T> dictionary = _dataModelRepository.GetDictionaryMasterDataModel<T>();

            return dictionary;
        }

        /// <summary>
        /// Overload for tables keyed by a type other than long: T is the key type and U the entry
        /// type.
        /// </summary>
        public Dictionary<T, U> GetDictionaryMasterDataModel<T, U>() where U : class, IMasterDataModel
        {
            Dictionary<T, U> dictionary = _dataModelRepository.GetDictionaryMasterDataModel<T, U>();

            return dictionary;
        }

        public T GetMasterDataModelEntryById<T>(long id) where T : class, IMasterDataModel
        {
            T modelEntry = _dataModelRepository.GetMasterDataModelEntryById<T>(id);

            return modelEntry;
        }

        public T GetMasterDataModelEntryById<U, T>(U id) where T : class, IMasterDataModel
        {
            // A null id returns null without a repository lookup. When U is a value type, this
            // check is always false, so the lookup always runs.
            if (id == null) return null;
            else
            {
                T modelEntry = _dataModelRepository.GetMasterDataModelEntryById<U, T>(id);
                return modelEntry;
            }
        }

        /// <summary>
        /// Get first occurrence of data model entry with given predicate
        /// </summary>
        public T GetMasterDataModelEntryWithPredicate<T>(Predicate<T> findModelPredicate) where T : class, IMasterDataModel
        {
            T modelEntry = _dataModelRepository.GetMasterDataModelEntryWithPredicate(findModelPredicate);

            return modelEntry;
        }

        /// <summary>
        /// Get all occurrence of data model entry with given predicate
        /// </summary>
        public List<T> GetListMasterDataModelWithPredicate<T>(Predicate<T> findModelsPredicate) where T : class, IMasterDataModel
        {
            List<T> modelEntries = _dataModelRepository.GetListMasterDataModelWithPredicate<T>(findModelsPredicate);

            return modelEntries;
        }

        /// <summary>
        /// A null list returns early and stores nothing for T.
        /// </summary>
        public void SetListMasterDataModel<T>(System.Collections.IList model) where T : class, IMasterDataModel
        {
            if (model == null)
            {
                return;
            }

            // Each entry is cast to IMasterDataModel as it is visited. An entry of another type
            // throws InvalidCastException partway through, leaving earlier entries already
            // attached and the list not stored.
            foreach (IMasterDataModel entryModel in model)
            {
                entryModel.DataModelService = this;
            }
            
            _dataModelRepository.SetListMasterDataModel<T>(model);
        }

        public List<T> GetListMasterDataModel<T>() where T : class, IMasterDataModel
        {
            List<T> list = _dataModelRepository.GetListMasterDataModel<T>();

            return list;
        }
        #endregion

        #region Response callbacks

        /// <summary>
        /// Called by the repository on success. The payload must be a MasterData, or the cast
        /// throws. Caching runs before the requester's action, so that action sees the filled
        /// tables and CacheReady set to true.
        /// </summary>
        private void OnLoadMasterData(object datamodel)
        {
            MasterData masterData = (MasterData)datamodel;
            CacheMasterDataModels(masterData);

            if (onLoadMasterDataRequesterSuccess != null)
            {
                onLoadMasterDataRequesterSuccess();
            }

            // Clearing both actions means a repeated completion for the same load invokes nothing.
            onLoadMasterDataRequesterSuccess = null;
            onLoadMasterDataRequesterError = null;
        }

        /// <summary>
        /// No tables are cached on failure, and CacheReady keeps whatever value it had.
        /// </summary>
        private void OnLoadMasterDataError()
        {
            if (onLoadMasterDataRequesterError != null)
            {
                onLoadMasterDataRequesterError();
            }

            onLoadMasterDataRequesterSuccess = null;
            onLoadMasterDataRequesterError = null;
        }
        #endregion

        #region Cache
        /// <summary>
        /// Copies every MasterData table into the repository. The first group is stored as lists
        /// and the second as dictionaries, each with this service attached to its entries. A null
        /// table is skipped by its setter without stopping the rest. CacheReady is reached only if
        /// no setter throws.
        /// </summary>
        private void CacheMasterDataModels(MasterData dataModel)
        {
            SetListMasterDataModel<IKeyValue>(dataModel.KeyValue);
            SetListMasterDataModel<IAchievement>(dataModel.Achievement);
            SetListMasterDataModel<ICharacterLevel>(dataModel.CharacterLevel);
            SetListMasterDataModel<IResearchTimeCost>(dataModel.ResearchTimeCost);
            SetListMasterDataModel<IStageInfo>(dataModel.StageInfo);
            SetListMasterDataModel<IStageWaves>(dataModel.StageWaves);
            SetListMasterDataModel<IReward>(dataModel.Reward);
            SetListMasterDataModel<IGachaBucket>(dataModel.GachaBucket);
            SetListMasterDataModel<IDailyBonusReward>(dataModel.DailyBonusReward);
            SetListMasterDataModel<IDailyBonusCampaign>(dataModel.DailyBonusCampaign);
            SetListMasterDataModel<IResearchRarity>(dataModel.ResearchRarity);
            SetListMasterDataModel<ITutorialAction>(dataModel.TutorialAction);
            SetListMasterDataModel<ITutorialCondition>(dataModel.TutorialCondition);
            SetListMasterDataModel<ITutorialSequence>(dataModel.TutorialSequence);
            SetListMasterDataModel<IErrors>(dataModel.Errors);
            SetListMasterDataModel<IPvpSeasonReward>(dataModel.PvpSeasonReward);
            SetListMasterDataModel<IBundleShop>(dataModel.BundleShop);
            SetListMasterDataModel<IEvberaShop>(dataModel.EvberaShop);
            SetListMasterDataModel<IGoldShop>(dataModel.GoldShop);
            SetListMasterDataModel<IEventGroup>(dataModel.EventGroup);
            SetListMasterDataModel<IGachaFeatured>(dataModel.GachaFeatured);
            SetListMasterDataModel<IStoreAchievement>(dataModel.StoreAchievement);
            SetListMasterDataModel<IGuildPrivilege>(dataModel.GuildPrivilege);
            SetListMasterDataModel<IClassBoost>(dataModel.ClassBoost);
            SetListMasterDataModel<IHelpItems>(dataModel.HelpItems);
            SetListMasterDataModel<IPulseChatChannel>(dataModel.PulseChatChannel);
            SetListMasterDataModel<IGuildWarReward>(dataModel.GuildWarReward);

            // From here on the tables are dictionaries, so the service is attached to each
            // dictionary value.
            SetDictionaryMasterDataModel<IBanner>(dataModel.Banner);
            SetDictionaryMasterDataModel<IWorld>(dataModel.World);
            SetDictionaryMasterDataModel<IRegion>(dataModel.Region);
            SetDictionaryMasterDataModel<IStage>(dataModel.Stage);
            SetDictionaryMasterDataModel<IStageAltMode>(dataModel.StageAltMode);
            SetDictionaryMasterDataModel<ICharacter>(dataModel.Character);
            SetDictionaryMasterDataModel<IRarity>(dataModel.Rarity);
            SetDictionaryMasterDataModel<IActiveSkill>(dataModel.ActiveSkill);
            SetDictionaryMasterDataModel<IPrimitiveSkill>(dataModel.PrimitiveSkill);
            SetDictionaryMasterDataModel<IBattleVisualEffect>(dataModel.BattleVisualEffect);
            SetDictionaryMasterDataModel<ILeaderSkill>(dataModel.LeaderSkill);
            SetDictionaryMasterDataModel<ICardBacks>(dataModel.CardBacks);
            SetDictionaryMasterDataModel<IGear>(dataModel.Gear);
            SetDictionaryMasterDataModel<ISoulFusion>(dataModel.SoulFusion);
            SetDictionaryMasterDataModel<IItem>(dataModel.Item);
            SetDictionaryMasterDataModel<IPurchase>(dataModel.Purchase);
            SetDictionaryMasterDataModel<IDifficulty>(dataModel.Difficulty);
            SetDictionaryMasterDataModel<IGachaOffer>(dataModel.GachaOffer);
            SetDictionaryMasterDataModel<IGachaDetail>(dataModel.GachaDetail);
            SetDictionaryMasterDataModel<IGachaOfferDetail>(dataModel.GachaOfferDetail);
            SetDictionaryMasterDataModel<IGachaGroup>(dataModel.GachaGroup);
            SetDictionaryMasterDataModel<IRewardCampaign>(dataModel.RewardCampaign);
            SetDictionaryMasterDataModel<IPlayerData>(dataModel.PlayerData);
            SetDictionaryMasterDataModel<IChatAnnouncement>(dataModel.ChatAnnouncement);
            SetDictionaryMasterDataModel<INews>(dataModel.News);
            SetDictionaryMasterDataModel<IResearch>(dataModel.Research);
            SetDictionaryMasterDataModel<ILoadingTips>(dataModel.LoadingTips);
            SetDictionaryMasterDataModel<ICutin>(dataModel.Cutin);
            SetDictionaryMasterDataModel<INotification>(dataModel.Notification);
            SetDictionaryMasterDataModel<INotificationPopup>(dataModel.NotificationPopup);
            SetDictionaryMasterDataModel<IPuzzleBoard>(dataModel.PuzzleBoard);
            SetDictionaryMasterDataModel<ISouls>(dataModel.Souls);
            SetDictionaryMasterDataModel<ICurrency>(dataModel.Currency);
            SetDictionaryMasterDataModel<IResearchTree>(dataModel.ResearchTree);
            SetDictionaryMasterDataModel<ITrainingCost>(dataModel.TrainingCost);
            SetDictionaryMasterDataModel<IActiveSkillLevelUpCondition>(dataModel.ActiveSkillLevelUpCondition);
            SetDictionaryMasterDataModel<IBattleBuffEffect>(dataModel.BattleBuffEffect);
            SetDictionaryMasterDataModel<ITutorialStep>(dataModel.TutorialStep);
            SetDictionaryMasterDataModel<IDialog>(dataModel.Dialog);
            SetDictionaryMasterDataModel<IPvpTiers>(dataModel.PvpTiers);
            SetDictionaryMasterDataModel<IPvpEmotion>(dataModel.PvpEmotion);
            SetDictionaryMasterDataModel<IPvpSeason>(dataModel.PvpSeason);
            SetDictionaryMasterDataModel<IEventDetail>(dataModel.EventDetail);
            SetDictionaryMasterDataModel<IItemShop>(dataModel.ItemShop);
            SetDictionaryMasterDataModel<IGuildIcon>(dataModel.GuildIcon);
            SetDictionaryMasterDataModel<IPinBoard>(dataModel.PinBoard);
            SetDictionaryMasterDataModel<IActiveSkillDescriptors>(dataModel.ActiveSkillDescriptors);
            SetDictionaryMasterDataModel<IEventReward>(dataModel.EventReward);
            SetDictionaryMasterDataModel<IHelpContents>(dataModel.HelpContents);
            SetDictionaryMasterDataModel<IEnemyCharacterStats>(dataModel.EnemyCharacterStats);
            SetDictionaryMasterDataModel<ILocalizeText>(dataModel.LocalizeText);
            CacheReady = true;
        }
        #endregion
    }
}
