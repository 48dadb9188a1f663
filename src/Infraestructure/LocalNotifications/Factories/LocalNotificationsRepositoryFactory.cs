using BridaFen.Infraestructure.LocalNotifications.Repositories;

namespace BridaFen.Infraestructure.LocalNotifications.Factories
{
	/// <summary>
	/// The Android backend is the only one the game has.
	/// </summary>
	public class LocalNotificationsRepositoryFactory : ILocalNotificationsRepositoryFactory
	{
		public ILocalNotificationsRepository GetNotificationsRepository()
		{
			return new AndroidLocalNotificationsRepository();
		}
	}
}
