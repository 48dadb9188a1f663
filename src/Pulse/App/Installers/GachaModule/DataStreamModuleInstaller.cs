/*
 * Registers the data stream service together with the default PubNub configuration and handler,
 * each bound once as a shared instance.
 */
using BridaFen.BridaFenPubnub;
using BridaFen.Pulse.Domain.DataStreamModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers.GachaModule {

public class DataStreamModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<IDataStreamService>().ToSingle<DataStreamService>();

    Container.Bind<IPubnubConfig>().ToSingle<DefaultPubnubConfig>();
    Container.Bind<IPubnubHandler>().ToSingle<DefaultPubnubHandler>();
  }
}

}
