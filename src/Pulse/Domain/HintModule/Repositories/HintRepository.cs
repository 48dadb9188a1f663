/*
 * Keeps the loading tips from master data in two lists and picks one at random from the matching
 * list on each read. Tips flagged IsDefeatPopup go to the battle result list, and the rest go to
 * the loading screen list. The lists are built in the constructor and rebuilt whenever the
 * localization service raises OnLanguageUpdated, so later reads draw from the reloaded data.
 * NextHint returns the localized message text, while BattleResultHint returns the tip object
 * itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.HintModule.Repositories
{
    public class HintRepository : IHintRepository
    {
        #region Constants

        /// <summary>
        /// These generators are static, so every instance draws from the same two. Each list has
        /// its own generator, so picks from one list do not shift the sequence of the other.
        /// </summary>
        private static System.Random loadingRandom = new System.Random();
        private static System.Random battleRandom = new System.Random();
        #endregion

        #region Repositories And Services

        private ILocalizationService _localizationService;

        private IDataModelService _dataModelService;
        #endregion


        #region Construction and Initialization

        private List<ILoadingTips> loadingHints = new List<ILoadingTips>();

        private List<ILoadingTips> battleHints = new List<ILoadingTips>();

        public HintRepository(ILocalizationService localizationService, IDataModelService dataModelService)
        {
            this._localizationService = localizationService;
            this._dataModelService = dataModelService;

            // Subscribed before the first load, so a language change rebuilds both lists from the
            // current master data.
            this._localizationService.OnLanguageUpdated += LoadHints;

            LoadHints();                                                                        //Initial load

        }

        void LoadHints()
        {
            LoadHints(_dataModelService.GetDictionaryMasterDataModel<ILoadingTips>());
        }

        void LoadHints(IDictionary dictionary)
        {
            Dictionary<long, ILoadingTips> typeDictionary =
                dictionary as Dictionary<long, ILoadingTips>;                                   //Cast data model list

            // Both lists are cleared before refilling, so a reload replaces the tips instead of
            // appending duplicates.
            this.loadingHints.Clear();                                                          //Clear old list
            this.battleHints.Clear();

            List<ILoadingTips> hintlist = typeDictionary.Values.ToList();                       //Load all to list

            for (int i = 0; i < hintlist.Count; i++)
            {                                                                                   //Fill lists base on booleans
                if (hintlist[i].IsDefeatPopup)
                {
                    this.battleHints.Add(hintlist[i]);
                }
                else
                {
                    this.loadingHints.Add(hintlist[i]);
                }
            }
        }

        #endregion	                        

        #region Public Methods

        /// <summary>
        /// Gets the next hint.
        /// </summary>
        /// <returns>
        /// The next hint.
        /// </returns>
        public string NextHint
        {
            get
            {	
                // Random.Next(n) yields 0 to n - 1, so with three loading tips the index is 0, 1
                // or 2. The tip's MessageLK key is then resolved to text in the current language.
                int nextRandom = loadingRandom.Next(loadingHints.Count);
                return this._localizationService.GetStringForKey(this.loadingHints[nextRandom].MessageLK);
            }
        }
        
        /// <summary>
        /// Gets the battle result hint.
        /// </summary>
        /// <returns>
        /// The battle result hint.
        /// </returns>
        public ILoadingTips BattleResultHint
        {
            get
            {	
                int nextRandom = battleRandom.Next(battleHints.Count);
                return this.battleHints[nextRandom];
            }
        }
        #endregion
    }
}
