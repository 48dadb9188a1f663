/*
 * Registers PulseDataModelUpdaterService as one shared component, created on a new game object
 * named DataModelUpdater.
 */
using BridaFen.Pulse.App.PulseDataModelUpdaterModule.Services;
using Zenject;

namespace BridaFen.App.ProductionEnvironmentModule.Installers
{
    public class DataModelUpdaterModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<PulseDataModelUpdaterService>().ToSingleGameObject("DataModelUpdater");
        }
    }
}
