/*
 * Registers the event repository and service, each as one shared instance, for the event module.
 */
using BridaFen.Pulse.Domain.EventModule.Repositories;
using BridaFen.Pulse.Domain.EventModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers.EventModule {

public class EventModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<IEventRepository>().ToSingle<EventRepository>();
    Container.Bind<IEventService>().ToSingle<EventService>();
  }
}

}
