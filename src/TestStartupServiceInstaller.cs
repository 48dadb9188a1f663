/*
 * Binds IStartupController to a single TestStartupController in place of the regular controller.
 */
using BridaFen.Pulse.App.Controllers;
using Zenject;


public class TestStartupServiceInstaller:MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<IStartupController>().ToSingle<TestStartupController>();
    }
}
