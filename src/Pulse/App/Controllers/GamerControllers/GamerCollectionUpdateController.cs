/*
 * After injection, subscribes to gamer collection updates and runs the handler once with the
 * current collection. Each non-null collection it receives calls PropagateDependencies.
 */
using Zenject;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
    public class GamerCollectionUpdateController : UnityEngine.MonoBehaviour
    {
        [Inject]
        protected IGamerService _gamerService;
        [Inject]
        protected IDataModelService _dataModelService;

        [PostInject]
        protected virtual void Initialize()
        {
            _dataModelService.RegisterServerDataModelOnUpdateHandler<IGamerCollection>(HandleGamerCollectionUpdated);
            // The immediate call applies the collection that already exists, instead of waiting
            // for the first update.
            HandleGamerCollectionUpdated(_gamerService.GetGamerCollection());
        }

        void HandleGamerCollectionUpdated(object collectionObject)
        {
            IGamerCollection collection = (IGamerCollection)collectionObject;

            // A null collection is ignored, so casting an update that holds no collection is
            // harmless.
            if (collection == null)
            {
                return;
            }

            // Updates Deck when collection update
            collection.PropagateDependencies();
        }

    }
}
