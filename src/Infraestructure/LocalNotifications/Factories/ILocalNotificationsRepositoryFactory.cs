/*
 * Factory that returns the repository used for local notifications.
 */
using BridaFen.Infraestructure.LocalNotifications.Repositories;

namespace BridaFen.Infraestructure.LocalNotifications.Factories
{
	public interface ILocalNotificationsRepositoryFactory
	{
		ILocalNotificationsRepository GetNotificationsRepository();
	}
}
