/*
 * Registers the battle phase stack as singletons: a tutorial phase dispatch repository and
 * service, plus a phase factory, repository and service.
 */
using BridaFen.Pulse.App.Repositories;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BattleModule.Factories;
using BridaFen.Pulse.Domain.BattleModule.Repositories;
using BridaFen.Pulse.Domain.BattleModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Installers
{
    public class PhaseModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            // The tutorial dispatch types come from App namespaces and the phase types from the
            // battle domain; all live as long as this container.
            Container.Bind<ITutorialBattlePhaseDispatchRepository>().ToSingle<TutorialBattlePhaseDispatchRepository>();
            Container.Bind<ITutorialBattlePhaseDispatchService>().ToSingle<TutorialBattlePhaseDispatchService>();
            Container.Bind<IPhaseFactory>().ToSingle<PhaseFactory>();
            Container.Bind<IPhaseRepository>().ToSingle<PhaseRepository>();
            Container.Bind<IPhaseService>().ToSingle<PhaseService>();
        }
    }
}
