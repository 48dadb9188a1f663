/*
 * Builds test fixtures for the master data layer. CreateMockRepository wires a DataModelRepository
 * to mocks and fresh local services, and every helper that builds a service starts from it. The
 * two CreateAndInitialize helpers wrap that repository in a DataModelService and start a master
 * data load with version -1, an empty string and true, passing the caller's success and error
 * callbacks straight through. The collection builders produce COLLECTION_DEFAULT_SIZE mock models
 * whose IDs count up from zero.
 */
using System;
using System.Collections.Generic;
using BridaFen.TimeModule;
using BridaFen.Pulse.Domain.MasterDataModule.Factories;
using BridaFen.Pulse.Domain.MasterDataModule.Repositories;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.ThreadExecutionModule;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Infrastructure.ErrorReporter.Services;
using BridaFen.Infrastructure.ErrorReporter.Repositories;

namespace BridaFen.Pulse.Domain.ModuleTest
{
    /// <summary>
    /// This a a simple set of methods to help you easily create your tests
    /// </summary>
    public static class DataModelTestUtils
    {
        /// <summary>
        /// At 1, the list holds one model with ID 0, and the dictionary maps key 0 to that model.
        /// </summary>
        const int COLLECTION_DEFAULT_SIZE = 1;
        
        public static IDataModelService CreateMockService()
        {
            IDataModelService dataModelService = new DataModelService(CreateMockRepository());
            return dataModelService;
        }

        public static void CreateAndInitializeTestDataModelService(Action onMasterDataLoadSuccess,
            Action onMasterDataLoadError,out IDataModelService dataModelService)
        {
            // An out parameter writes straight into the caller's variable, so it is set before the
            // load starts; a success callback that reads it, like
            // ExampleTestDataModelService.OnMasterDataLoaded, finds the service.
            dataModelService = new DataModelService(CreateMockRepository());
            dataModelService.LoadMasterDataWithVersion(-1, string.Empty, true, onMasterDataLoadSuccess,
                onMasterDataLoadError);
        }

        public static void CreateAndInitializeTestDataModelRepository(Action onMasterDataLoadSuccess,
            Action onMasterDataLoadError, out IDataModelRepository dataModelRepository)
        {
            dataModelRepository = CreateMockRepository();
            // Only the repository reaches the caller; this service exists just to run the load.
            IDataModelService dataModelService = new DataModelService(dataModelRepository);
            dataModelService.LoadMasterDataWithVersion(-1, string.Empty, true, onMasterDataLoadSuccess,
                onMasterDataLoadError);
        }

        public static IDataModelRepository CreateMockRepository()
        {
            ITimerFactory mockTimeService = new MockTimerFactory();
            INetworkService mockNetworkService = new MockNetworkService();
            IDataModelFactory dataModelFactory = new DataModelFactory();
            // Timers this service needs come from MockTimerFactory, which returns a new Timer on
            // each Create call.
            IThreadExecutionService threadExecutionService = new ThreadExecutionService(mockTimeService);
            ILocalStorageService localStorageService = new LocalStorageService(null);
            IErrorReporterService errorReporterService = new ErrorReporterService(new ErrorReporterRepository());
            
            IDataModelRepository mockRepository =
                new DataModelRepository(mockNetworkService, dataModelFactory, threadExecutionService, localStorageService, errorReporterService);

            return mockRepository;
        }

        public static List<MockMasterDataModel> CreateMockDataModelsList()
        {
            List<MockMasterDataModel> dataModelList = new List<MockMasterDataModel>();

            for (int i = 0; i < COLLECTION_DEFAULT_SIZE; i++)
            {
                dataModelList.Add(new MockMasterDataModel(i));
            }

            return dataModelList;
        }

        public static Dictionary<long, MockMasterDataModel> CreateMockDataModelsDictionary()
        {
            Dictionary<long, MockMasterDataModel> dataModelList = new Dictionary<long, MockMasterDataModel>();

            for (int i = 0; i < COLLECTION_DEFAULT_SIZE; i++)
            {
                // Keys are the loop index, so they never repeat and Add cannot throw for a
                // duplicate key.
                dataModelList.Add(i, new MockMasterDataModel(i));
            }

            return dataModelList;
        }
    }
}
