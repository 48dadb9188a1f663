/*
 * Reads setting values by key from the IKeyValue master data. It returns an empty string when the
 * data or the key is missing.
 */
using System;
using System.Collections.Generic;

using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.KeyValueModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.KeyValueModule.Repositories
{
    public class KeyValueRepository: IKeyValueRepository
    {
        #region Services
        private IDataModelService _dataModelService = null;
        #endregion

        public KeyValueRepository(IDataModelService dataModelService)
        {
            if (dataModelService == null)
            {
                throw new ArgumentNullException("IDataModelService == null");
            }

            _dataModelService = dataModelService;
        }

        #region IKeyValueRepository implementation

        public string GetStringValue(string key)
        {
            // The list is fetched on every call and searched linearly.
            List<IKeyValue> keyValues = _dataModelService.GetListMasterDataModel<IKeyValue>();
            if (keyValues == null)
            {
                return string.Empty;
            }
            // Keys match by exact, case-sensitive string comparison, and when a key appears more
            // than once the first entry in the list wins.
            IKeyValue keyValue = keyValues.Find((IKeyValue x) => x.Key.Equals(key));
            return keyValue == null ? string.Empty : keyValue.Value;
        }
        #endregion
    }
}
