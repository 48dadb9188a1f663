using BridaFen.Infraestructure.LocalNotifications.Repositories;

namespace BridaFen.Infraestructure.LocalNotifications.Factories
{
	/// <summary>
	/// Hands out one repository for the life of the factory.
	/// </summary>
	public class LocalNotificationsRepositoryFactory : ILocalNotificationsRepositoryFactory
	{
		private ILocalNotificationsRepository _repository;

		public ILocalNotificationsRepository GetNotificationsRepository()
		{
			if (_repository == null)
			{
				_repository = new AndroidLocalNotificationsRepository();
			}
			return _repository;
		}
	}
}
