/*
 * Registers a StageNodeFactory that instantiates the stage map node prefab, and binds the event
 * repository and service as singletons.
 */
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.EventModule.Repositories;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Presentation.Views.Maps;
using Zenject;

public class StageSceneInstaller : MonoInstaller
{
    public StageMapNodeView _stageMapNodePrefab;

    public override void InstallBindings()
    {
        // The node prefab must be assigned, because its gameObject is read during installation.
        Container.BindGameObjectFactory<StageNodeFactory>(_stageMapNodePrefab.gameObject);
        Container.Bind<IEventRepository>().ToSingle<EventRepository>();
        Container.Bind<IEventService>().ToSingle<EventService>();
    }
}
