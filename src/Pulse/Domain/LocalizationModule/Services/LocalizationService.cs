/*
 * Adapts the shared localization service for the game. Initialize gives every localized master
 * data model a reference to this service, then refreshes the shared service's data. The available
 * language list comes from the key value service, with a default when it is missing. String
 * lookups go through the shared service, and a missing-data exception becomes the text "ERROR".
 * Models loaded after Initialize do not get the service reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.BridaFenLocalization;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.LocalizationModule.Services
{
    public class LocalizationService : ILocalizationService
    {
        public const string AvailableLanguagesKey = "languages_available";
        
        private IBridaFenLocalizationService _bridafenLocalizationService;
        private IDataModelService _dataModelService;
        private IKeyValueService _keyValueService;

        public LocalizationService(IBridaFenLocalizationService bridafenLocalizationService, IDataModelService dataModelService, IKeyValueService keyValueService)
        {
            _bridafenLocalizationService = bridafenLocalizationService;
            _dataModelService = dataModelService;
            _keyValueService = keyValueService;
        }

        /// <summary>
        /// Covers three master data shapes: long-keyed dictionaries, string-keyed dictionaries and
        /// lists. A model type not listed here never receives the service.
        /// </summary>
        private void InjectServiceInModels()
        {
            // Sinlge case models
            InjectServiceInDictionary<ICharacter>();
            InjectServiceInDictionary<ISouls>();
            InjectServiceInDictionary<IGear>();
            InjectServiceInDictionary<INotification>();
            InjectServiceInDictionary<INotificationPopup>();
            InjectServiceInDictionary<IPurchase>();
            InjectServiceInDictionary<IActiveSkill>();
            InjectServiceInDictionary<ILeaderSkill>();
            InjectServiceInDictionary<IPuzzleBoard>();
            InjectServiceInDictionary<INews>();
            InjectServiceInDictionary<IPvpTiers>();
            InjectServiceInDictionary<IPvpSeason>();
            InjectServiceInDictionary<IItem>();
            InjectServiceInDictionary<IEventDetail>();
            InjectServiceInDictionary<IItemShop>();
            InjectServiceInDictionary<IStage>();
            InjectServiceInDictionary<IDifficulty>();
            InjectServiceInDictionary<ICardBacks>();
            InjectServiceInDictionary<IPinBoard>();
            InjectServiceInDictionary<IEventReward>();
            
            // 2 Key dictionaries
            InjectServiceInDictionaryWithKeyType<string, IBattleBuffEffect>();
            InjectServiceInDictionaryWithKeyType<string, IActiveSkillDescriptors>();
            
            // List models            
            InjectServiceInList<IReward>();
            InjectServiceInList<IAchievement>();
            InjectServiceInList<IErrors>();
            InjectServiceInList<IGoldShop>();
            InjectServiceInList<IEvberaShop>();
            InjectServiceInList<IBundleShop>();
            InjectServiceInList<IEventGroup>();
            InjectServiceInList<IPulseChatChannel>();
        }
        
        private void InjectServiceInList<T>() where T : class, ILocalizedDataModel, IMasterDataModel
        {
            // A null list means no master data of that type is loaded; it is skipped quietly, not
            // treated as an error.
            List<T> list = _dataModelService.GetListMasterDataModel<T>();

            if (list == null)
            {
                return;
            }

            for (int i = 0; i < list.Count; i++)
            {
                T obj = list[i];
                obj.SetLocalizationService(this);
            }
        }
        
        private void InjectServiceInDictionary<T>() where T : class, ILocalizedDataModel, IMasterDataModel
        {
            // Null dictionaries are skipped as well, so calling Initialize before master data is
            // loaded leaves those models without a localization service.
            Dictionary<long, T> dictionary = _dataModelService.GetDictionaryMasterDataModel<T>();

            if (dictionary != null)
            {
                foreach (var keyValuePair in dictionary)
                {
                    T element = keyValuePair.Value;
                    element.SetLocalizationService(this);
                }
            }
        }
        
        private void InjectServiceInDictionaryWithKeyType<T, U>() where U : class, ILocalizedDataModel, IMasterDataModel
        {
            Dictionary<T, U> dictionary = _dataModelService.GetDictionaryMasterDataModel<T, U>();

            if (dictionary != null)
            {
                foreach (var keyValuePair in dictionary)
                {
                    U element = keyValuePair.Value;
                    element.SetLocalizationService(this);
                }
            }
        }

        private void RefreshData()
        {
            _bridafenLocalizationService.RefreshData();
        }

        /*
         * ILocalizationService
         */
        public Action OnLanguageUpdated
        {
            get
            {
                return _bridafenLocalizationService.OnLanguageUpdated;
            }
            // The delegate is stored in the shared service. Assigning replaces every earlier
            // handler, while += reads and writes back through this property and keeps them.
            set
            {
                _bridafenLocalizationService.OnLanguageUpdated = value;
            }
        }

        public BridaFenLocalizationDefinition.Language ForcedLanguage
        {
            get
            {
                return _bridafenLocalizationService.ForcedLanguage;
            }
        }

        /// <summary>
        /// Initialice localization service.
        /// </summary>
        public void Initialize()
        {
            // Injection comes before the refresh, so models already hold this service when the
            // refreshed data arrives.
            InjectServiceInModels();
            RefreshData();
        }
        
        /// <summary>
        /// Set current language
        /// </summary>
        /// <param name="language">Language to set</param>
        /// /// <param name="setForced">Set the current language as forced</param>
        public void SetLanguage(BridaFenLocalizationDefinition.Language language, bool setForced = false)
        {
            _bridafenLocalizationService.SetCurrentLanguage(language, setForced);
        }
        
        /// <returns>Available languages</returns>
        public BridaFenLocalizationDefinition.Language[] GetAvailableLanguages()
        {
            string languagesString = _keyValueService.GetStringValue(AvailableLanguagesKey);

            if (string.IsNullOrEmpty(languagesString))
            {
                // An empty or missing key value setting defaults to English and Spanish.
                languagesString = "English|Spanish";
            }
            
            // For example, "english| French " splits into "english" and " French ", which parse to
            // English and French. A trailing "|" yields an empty name, which fails to parse.
            string[] languagesStrings = languagesString.Split('|');
            return ParseLanguages(languagesStrings).ToArray();
        }
        
        private IEnumerable<BridaFenLocalizationDefinition.Language> ParseLanguages(string[] languageNames)
        {
            foreach (var language in languageNames)
            {
                // Parsing ignores case and surrounding spaces. It is lazy, so an unknown name
                // throws ArgumentException from Enum.Parse during ToArray in
                // GetAvailableLanguages.
                yield return (BridaFenLocalizationDefinition.Language) Enum.Parse(typeof(BridaFenLocalizationDefinition.Language), language.Trim(), true);
            }
        }
        
        /// <summary>
        /// Gets the localized string for the <param name="localizationKey"></param> with the <param name="args"></param> placeholders filled if needed
        /// </summary>
        /// <param name="localizationKey"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public string GetStringForKey(string localizationKey, params object[] args)
        {
            string o;

            try
            {
                o = _bridafenLocalizationService.GetStringForKey(localizationKey, args);
            }
            catch (BridaFenLocalizationRepository.NoLocalizationDataException)
            {
                // Only the missing-data exception is caught, and callers get the literal text
                // "ERROR" in its place; any other exception reaches the caller.
                o = "ERROR";
            }
            
            return o;
        }
    }
}
