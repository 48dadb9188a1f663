/*
 * Binds IAdjustRepository to one shared PulseAdjustRepository, and AdjustService to a single
 * instance on a game object named "Adjust", through Zenject.
 */
using BridaFen.Infrastructure.AdjustModule.Factories;
using BridaFen.Infrastructure.AdjustModule.Services;
using BridaFen.Pulse.App.AdjustPulse.Repositories;
using Zenject;

namespace BridaFen.App.AdjustModule.Installers {

    public class AdjustModuleInstaller : MonoInstaller {

        public override void InstallBindings() {
            Container.Bind<IAdjustRepository>().ToSingle<PulseAdjustRepository>(); // Use Zenject to create instance
            Container.Bind<AdjustService>().ToSingleGameObject("Adjust");
        }



    }

}
