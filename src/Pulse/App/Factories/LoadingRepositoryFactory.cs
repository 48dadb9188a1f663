/*
 * Builds the loading repository and switches the popup request service to match it. Create reads
 * an integer stored under "loading_id_system" and casts it to LoadingSystemType, while
 * CreateDefault skips that lookup. Both record the chosen type in CurrentLoadingSystemType before
 * setting the popup service's mode and returning the matching repository.
 */
using System;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Repositories;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using URandom = UnityEngine.Random;

namespace BridaFen.Pulse.App.Factories
{
    public class LoadingRepositoryFactory : ILoadingRepositoryFactory
    {
        private IKeyValueService _keyValueService;
        private IPopupRequestService _popupRequestService;

        public LoadingRepositoryFactory(
            IKeyValueService keyValueService,
            IPopupRequestService popupRequestService
            )
        {
            this._keyValueService = keyValueService;
            this._popupRequestService = popupRequestService;
        }

        /// <summary>
        /// Overwritten by each Create or CreateDefault call; until one runs it holds the enum's
        /// zero value.
        /// </summary>
        public LoadingSystemType CurrentLoadingSystemType { get; private set; }

        public ILoadingRepository CreateDefault()
        {
            this.CurrentLoadingSystemType = LoadingSystemType.Default;

            // Uses default loading system
            this._popupRequestService.UseDefaultLoadingSystem(true);
            return new SimpleLoadingRepository(this._popupRequestService);
        }

        public ILoadingRepository Create()
        {
            // The cast accepts any stored integer, even one with no named member, so every value
            // other than Default falls to the alternative branch.
            this.CurrentLoadingSystemType =
                (LoadingSystemType) this._keyValueService.GetIntValue("loading_id_system");

            switch (this.CurrentLoadingSystemType)
            {
                case LoadingSystemType.Default:
                    // Uses default loading system
                    this._popupRequestService.UseDefaultLoadingSystem(true);
                    return new SimpleLoadingRepository(this._popupRequestService);

                default:
                    // Uses alternative loading system
                    this._popupRequestService.UseDefaultLoadingSystem(false);
                    return new LoadingRepository(this._popupRequestService);
            }
        }
    }
}
