/*
 * Looks up help contents by id from master data. It reads the whole IHelpContents dictionary from
 * the data model service once, in the constructor.
 */
using System.Collections.Generic;

using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.HelpModule.Repositories
{
    public class HelpRepository : IHelpRepository
    {
        #region local variables
        private IDataModelService _dataModelService = null;

        private Dictionary<long, IHelpContents> _helpBaseCache = null;
        #endregion
        
        public HelpRepository(IDataModelService dataModelService)
        {
             _dataModelService = dataModelService;
            _helpBaseCache = _dataModelService.GetDictionaryMasterDataModel<IHelpContents>();
        }

        #region IHelpRepository implementation
        public IHelpContents GetHelpDataById(long id)
        {
            IHelpContents helpContent = null;
            // An unknown id leaves helpContent null, so the method returns null rather than
            // throwing.
            _helpBaseCache.TryGetValue(id, out helpContent);
            return helpContent;
        }
        #endregion
    }
}
