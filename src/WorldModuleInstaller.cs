/*
 * Binds the event repository and service, together with the arena event badge controller factory,
 * as singletons. Event-based world screens can then resolve them from this container.
 */
using BridaFen.Pulse.App.Controllers.Event;
using BridaFen.Pulse.Domain.EventModule.Repositories;
using BridaFen.Pulse.Domain.EventModule.Services;
using Zenject;

public class WorldModuleInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<IEventRepository>().ToSingle<EventRepository>();
        Container.Bind<IEventService>().ToSingle<EventService>();
        Container.Bind<IArenaEventBadgeControllerFactory>().ToSingle<ArenaEventBadgeControllerFactory>();
    }
}
