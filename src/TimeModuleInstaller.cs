/*
 * Creates one game object that holds the time machine decorator, exposes it as ITimeMachine
 * through a lookup to that same instance, and binds the timer factory as a singleton.
 */
using BridaFen.TimeModule;
using Zenject;

public class TimeModuleInstaller : MonoInstaller
{
    public override void InstallBindings()
    {
        Container.Bind<UnityTimeMachineDecorator>().ToSingleGameObject();
        Container.Bind<ITimeMachine>().ToLookup<UnityTimeMachineDecorator>();
        Container.Bind<ITimerFactory>().ToSingle<TimerFactory>();
    }
}
