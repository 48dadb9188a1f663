/*
 * Registers local notification singletons: a repository factory, a service and a scene controller
 * component.
 */
using BridaFen.Infraestructure.LocalNotifications.Factories;
using BridaFen.Infraestructure.LocalNotifications.Services;
using BridaFen.Pulse.App.LocalNotifications.Controllers;
using Zenject;

namespace BridaFen.App.AdjustModule.Installers
{
    public class LocalNotificationModuleInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<ILocalNotificationsRepositoryFactory>().ToSingle<LocalNotificationsRepositoryFactory>();
            Container.Bind<ILocalNotificationsService>().ToSingle<LocalNotificationsService>();
            // As a component, the controller gets its own new GameObject, named
            // LocalNotificationsController, rather than being constructed with new.
            Container.Bind<LocalNotificationsController>().ToSingleGameObject("LocalNotificationsController");
        }
    }
}
