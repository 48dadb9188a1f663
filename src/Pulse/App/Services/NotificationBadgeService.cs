/*
 * Forwards every badge query and update to the injected repository with its arguments unchanged,
 * and keeps no state of its own. Because the optional parameters pass through as given, their
 * defaults here are what the repository receives when callers omit them: null for startingValue
 * and true for save. RefreshAllActiveBadges defaults to NotificationBadgeType.All.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Repositories;
using UnityEngine;

namespace BridaFen.Pulse.App.Services{
	public class NotificationBadgeService : INotificationBadgeService
	{
		private INotificationBadgeRepository  _notificationBadgeRepository;
		public NotificationBadgeService(INotificationBadgeRepository notificationBadgeRepository){
			_notificationBadgeRepository = notificationBadgeRepository;
		}


		public bool IsBadgeVisible(string id, bool? startingValue = null, bool save = true){
			return _notificationBadgeRepository.IsBadgeVisible(id, startingValue, save);
		}

		/// <summary>
		/// The list overloads hand the whole list over in one call rather than looping here, so how
		/// an empty or null list is handled is up to the repository.
		/// </summary>
		public bool AreAnyBadgesVisible(List<string> ids, bool? startingValue = null, bool save = true){
			return _notificationBadgeRepository.AreAnyBadgesVisible(ids, startingValue, save);
		}

		public void SetBadgeVisible(string id, bool isVisible, bool save = true){
			_notificationBadgeRepository.SetBadgeVisible(id, isVisible, save);
		}

		public void SetBadgesVisible( List<string> ids, bool isVisible, bool save = true){
			_notificationBadgeRepository.SetBadgesVisible(ids, isVisible, save);
		}

		public void AddNewBadge(string id, bool save = true){
			_notificationBadgeRepository.AddNewBadge(id, save);
		}

		public void AddNewBadges(List<string> ids, bool save = true){
			_notificationBadgeRepository.AddNewBadges(ids, save);
		}

		public void RefreshAllActiveBadges(NotificationBadgeType type = NotificationBadgeType.All){
			_notificationBadgeRepository.RefreshAllActiveBadges(type);
		}
	}
}
