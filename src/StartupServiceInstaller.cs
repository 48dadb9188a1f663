/*
 * Binds IStartupController to a single StartupController for this container.
 */
using BridaFen.Pulse.App.Controllers;
using Zenject;


public class StartupServiceInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<IStartupController>().ToSingle<StartupController>();
    }
}
