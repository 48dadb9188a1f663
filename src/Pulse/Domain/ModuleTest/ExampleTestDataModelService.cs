using System.Collections.Generic;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.ModuleTest
{
    /// <summary>
    /// This is an example implementation demonstrating how this works.
    /// </summary>
    public class ExampleTestDataModelService
    {
        IDataModelService dataModelService;
        
        public ExampleTestDataModelService()
        {
            
        }

        /// <summary>
        /// This method shows how to create a test service
        /// </summary>
        public void LoadTestDataModelService()
        {
            // The service is only usable after OnMasterDataLoaded fires; until then
            // dataModelService may hold no loaded data.
            DataModelTestUtils.CreateAndInitializeTestDataModelService(OnMasterDataLoaded, OnMasterDataError, out dataModelService);
        }

        /// <summary>
        /// Place here tests that interact with the Service with mock data.
        /// </summary>
        private void OnMasterDataLoaded()
        {
            Dictionary<long, ICharacter> charactersDict = dataModelService.GetDictionaryMasterDataModel<ICharacter>();
            // The loop body is where per-character test assertions are meant to go.
            foreach (ICharacter character in charactersDict.Values)
            {
            }
        }

        /// <summary>
        /// Place here tests that interact with the service after an error while loading the DataModel
        /// </summary>
        private void OnMasterDataError()
        {
            
        }
    }
}
