/*
 * Registers the login repository and service as container singletons, so every class injecting
 * either gets the same instance.
 */
using BridaFen.Pulse.Domain.LoginModule.Repositories;
using BridaFen.Pulse.Domain.LoginModule.Services;
using Zenject;

public class LoginServiceInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<ILoginRepository>().ToSingle<LoginRepository>();
        Container.Bind<ILoginService>().ToSingle<LoginService>();
    }
}
