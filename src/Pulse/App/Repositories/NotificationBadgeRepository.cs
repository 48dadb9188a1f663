/*
 * Stores which notification badges are visible as an id-to-bool map, loaded once from local
 * storage in the constructor and written back whole under a single key whenever a method is asked
 * to save. Unknown ids read as false unless the caller supplies a starting value, which is then
 * stored. The list methods call the single-id methods with save=false and save once at the end, so
 * a batch costs one write. RefreshAllActiveBadges only asks the live badge controllers to redraw
 * and does not touch the stored map.
 */
using System.Collections.Generic;
using BridaFen.Common;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.App.Controllers.NotificationBadges;
using BridaFen.Pulse.App.LoadingModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Repositories
{
	public class NotificationBadgeRepository : INotificationBadgeRepository
	{
		private const string VisableBadgeMapKey = "notification-badges";
		private ILocalStorageService _localStorageService;
		private Dictionary<string, bool> VisableBadges = new Dictionary<string, bool>();


		public NotificationBadgeRepository(ILocalStorageService localStorageService)
		{
			_localStorageService = localStorageService;
			LoadFromDisk();
		}


		/// <summary>
		/// A known id returns its stored value and ignores startingValue. For an unknown id, a null
		/// startingValue returns false and stores nothing, while startingValue true stores true,
		/// saves if asked and returns true.
		/// </summary>
		public bool IsBadgeVisible(string id, bool? startingValue = null, bool save = true)
		{
			if (VisableBadges.ContainsKey(id))
			{
				return VisableBadges[id];
			}

			if (startingValue.HasValue)
			{
				VisableBadges.Add(id, startingValue.Value);
				if (save)
				{
					SaveToDisk();
				}
			}
			else
			{
				return false;
			}

			return startingValue.Value;
		}


		public bool AreAnyBadgesVisible(List<string> ids, bool? startingValue = null, bool save = true)
		{
		    bool visible = false;

			// Does not stop at the first visible badge, so every unknown id still gets its
			// starting value stored before the single save.
			foreach (var id in ids)
			{
			    if (IsBadgeVisible(id, startingValue, false))
			    {
			        visible = true;
			    }
			}

			if (save)
			{
				SaveToDisk();
			}

			return visible;
		}


		public void SetBadgeVisible(string id, bool isVisible, bool save = true)
		{
			bool changed = false;
			if (VisableBadges.ContainsKey(id))
			{
				changed = VisableBadges[id] != isVisible;
				VisableBadges[id] = isVisible;
			}
			else
			{
				VisableBadges.Add(id, isVisible);
				changed = true;
			}

			if (save)
			{
				if (changed)		// Don't save to disk if value coming from repo is existing value.
				{
					SaveToDisk();
				}
			}
		}


		public void SetBadgesVisible(List<string> ids, bool isVisible, bool save = true)
		{
			foreach (var id in ids)
			{
				SetBadgeVisible(id, isVisible, false);
			}

			// Saves whenever save is true, even if no id changed, unlike the single-id method,
			// which writes only on a change.
			if (save)
			{
				SaveToDisk();
			}
		}


		public void AddNewBadge(string id, bool save = true)
		{
			if (VisableBadges.ContainsKey(id))
			{
				return;
			}

			VisableBadges.Add(id, true);		// We starting out assuming it's visible.
			if (save)
			{
				SaveToDisk();
			}
		}


		public void AddNewBadges(List<string> ids, bool save = true)
		{
			foreach (var id in ids)
			{
				AddNewBadge(id, false);
			}

			if (save)
			{
				SaveToDisk();
			}
		}


		public void RefreshAllActiveBadges(NotificationBadgeType type = NotificationBadgeType.All)
		{
			var activeBadges = NotificationBadgeController.ActiveBadges;

			// All refreshes every registered controller list; any other type refreshes only its
			// own list and does nothing when none is registered.
			if (type == NotificationBadgeType.All)
			{
				foreach (var tuple in activeBadges.Values)
				{
					foreach (var controller in tuple)
					{
						controller.Refresh();
					}
				}

				return;
			}

			if (!activeBadges.ContainsKey(type))
			{
				return;
			}

			foreach (var controller in activeBadges[type])
			{
				controller.Refresh();
			}
		}


		private void LoadFromDisk()
		{
			var rawData = _localStorageService.GetString(VisableBadgeMapKey);
			// A missing or empty stored string starts with an empty map.
			if (string.IsNullOrEmpty(rawData))
			{
				VisableBadges = new Dictionary<string, bool>();
			}
			else
			{
				// Parses pairs joined by '=' and separated by ','; these are the same separators
				// SaveToDisk writes with, so the two must stay in step.
				VisableBadges = CollectionExtensions.ToDictionaryOfStringAndBool(rawData, '=', ',');
			}
		}


		private void SaveToDisk()
		{
			var rawData = VisableBadges.ToSavableString('=', ',');
			_localStorageService.Save(VisableBadgeMapKey, rawData);
		}
	}
}
