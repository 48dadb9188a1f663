/*
 * Base for controllers that follow the current gamer. After injection it registers
 * HandleGamerUpdated for gamer updates and calls it once with the current gamer, so a subclass
 * starts in sync. The initialized flag stops this from happening twice, and OnDestroy unregisters
 * the handler.
 */
using Zenject;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public abstract class BaseGamerController : UnityEngine.MonoBehaviour
    {
        [Inject]
        protected IGamerService _gamerService;
        [Inject]
        protected IDataModelService _dataModelService;

        protected bool initialized = false;

        [PostInject]
        protected virtual void Initialize()
        {
            if (!initialized)
            {
                initialized = true;
                _dataModelService.RegisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
                HandleGamerUpdated(_gamerService.GetCurrentGamer());
            }
        }

        protected virtual void OnDestroy()
        {
            _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
        }

        /// <summary>
        /// Subclasses receive the gamer as an object and cast it themselves.
        /// </summary>
        protected abstract void HandleGamerUpdated(object gamer);

    }
}
