/*
 * Registers the master-data pipeline: a Pulse-specific handler behind the common
 * ISupernovaModelHandler interface, the data model service, factory and repository, and the master
 * data request factory, all as single shared instances.
 */
using BridaFen.Common;
using BridaFen.Pulse.Domain.MasterDataModule.Factories;
using BridaFen.Pulse.Domain.MasterDataModule.Repositories;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using Zenject;

public class DataModelInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<ISupernovaModelHandler>().ToSingle<PulseSupernovaModelHandler>();
    Container.Bind<IDataModelService>().ToSingle<DataModelService>();
    Container.Bind<IDataModelFactory>().ToSingle<DataModelFactory>();
    Container.Bind<IMasterDataRequestFactory>().ToSingle<MasterDataRequestFactory>();
    Container.Bind<IDataModelRepository>().ToSingle<DataModelRepository>();
  }
}
