/*
 * Binds the key-value repository and service interfaces to one shared implementation each,
 * resolved from the container on demand.
 */
using BridaFen.Pulse.Domain.KeyValueModule.Repositories;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using Zenject;

public class KeyValueInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<IKeyValueRepository>().ToSingle<KeyValueRepository>();
        Container.Bind<IKeyValueService>().ToSingle<KeyValueService>();
    }
}
