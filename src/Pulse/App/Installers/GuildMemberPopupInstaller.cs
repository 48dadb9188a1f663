/*
 * Contributes no bindings, since InstallBindings is left empty.
 */
using Zenject;

namespace BridaFen.Pulse.App.Installers
{
    public class GuildMemberPopupInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
        }
    }
}
