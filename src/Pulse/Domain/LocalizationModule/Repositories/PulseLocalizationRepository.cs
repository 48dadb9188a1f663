/*
 * Returns all localization texts from master data as a dictionary keyed by localization key.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.LocalizationModule.Repositories
{
    public class PulseLocalizationRepository : IPulseLocalizationRepository
    {
        
        private IDataModelService _dataModelService;

        public PulseLocalizationRepository(IDataModelService dataModelService)
        {
            _dataModelService = dataModelService;
        }
        
        /// <summary>
        /// Rerturns al the localization data avaliable.
        /// </summary>
        /// <returns>String containing localization data.</returns>
        public Dictionary<string, ILocalizeText> GetAllLocalizationTexts()
        {
            // Reads the string-keyed master data dictionary directly; no copy or filtering happens
            // here.
            return _dataModelService.GetDictionaryMasterDataModel<string, ILocalizeText>();
        }
    }
}
