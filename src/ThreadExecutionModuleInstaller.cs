/*
 * Binds IThreadExecutionService to a single ThreadExecutionService shared by every resolve in this
 * container.
 */
using Zenject;
using BridaFen.ThreadExecutionModule;

public class ThreadExecutionModuleInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<IThreadExecutionService>().ToSingle<ThreadExecutionService>();
    }
}
