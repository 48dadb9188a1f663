/*
 * Reads class-boost records from master data. It either keeps those active at the current server
 * time or finds one by id, and holds no state besides the data model service.
 */
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Supernova.Client;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.ClassBoostModule.Repositories
{
    public class ClassBoostRepository : IClassBoostRepository
    {
        #region Private members

        private IDataModelService _dataModelService;

        #endregion
        #region Constructor

        public ClassBoostRepository(IDataModelService dataModelService)
        {
            _dataModelService = dataModelService;
        }

        #endregion
        #region Interface Methods

        public List<IClassBoost> GetActiveClassBoosts()
        {
            // The window is half-open: a boost with StartAt 100 and EndAt 200 is active from 100
            // through 199 but not at 200.
            var now = ServerTime.CurrentServerUnixTime;

            return _dataModelService.GetListMasterDataModelWithPredicate<IClassBoost>(x => x.StartAt <= now && x.EndAt > now);
        }

        public IClassBoost GetClassBoostById(Int64 id)
        {
            // Find returns the first boost with that id, or null when none matches.
            return _dataModelService.GetListMasterDataModel<IClassBoost>().Find(x => x.Id == id);
        }

        #endregion
    }
}
