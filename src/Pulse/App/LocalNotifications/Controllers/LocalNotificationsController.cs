/*
 * Builds the game's local notifications (energy, battle energy, daily gacha, tutorial and mastery)
 * from current game state and registers them with the notification service whenever the app
 * pauses, resumes or quits. Each refresh clears the service's cache and then registers one
 * provider per enabled kind. Per-kind flags in local storage decide which kinds are enabled, and
 * each defaults to on. SetupLocalNotifications configures and enables the service and starts the
 * asynchronous daily gacha lookup that the gacha notification later reads. The public popup
 * methods ask the player once, outside the tutorial, whether to keep a kind of notification, and
 * store the answer under the flag the refresh checks.
 */
using System;
using System.Collections.Generic;
using BridaFen.Infraestructure.LocalNotifications.Models;
using BridaFen.Infraestructure.LocalNotifications.Services;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.LocalNotificationsDataModule.Constants;
using BridaFen.Pulse.Domain.LocalNotificationsDataModule.Services;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.ResearchModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Supernova.Client;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.LocalNotifications.Controllers
{
	public class LocalNotificationsController : MonoBehaviour
	{
		#region Services & repositories
		[Inject] private IKeyValueService _keyValueService;
		[Inject] private IDataModelService _dataModelRepository;
		[Inject] private ILocalStorageService _localStorageService;
		[Inject] private ILocalNotificationsService _localNotificationsService;
		[Inject] private IResearchService _researchService;
		[Inject] private ICharacterService _characterService;
		[Inject] private IGachaService _gachaService;
		[Inject] private ILocalNotificationsDataService _localNotificationsDataService;
		[Inject] private IGamerService _gamerService;
		[Inject] private IPopupRequestService _popupRequestService;
		[Inject] private IPopupService _popupService;
		[Inject] private ITutorialService _tutorialService;
		[Inject] private ILocalizationService _localizationService;
		#endregion

		/// <summary>
		/// Set only by ScheduleTutorialStartedNotification and never reset here, so once set, every
		/// later refresh registers the tutorial notification.
		/// </summary>
		private bool scheduleTutorialNotification;
		/// <summary>
		/// Holds the cheapest daily gacha offer's StartAt value, which GetDailyGachaNotification
		/// subtracts from the current server Unix time. It stays 0 until the gacha callback in
		/// SetDailyGachaTimeLeft assigns it.
		/// </summary>
		private long dailyGachaTimeLeft;

		#region MonoBehaviour methods

		/// <summary>
		/// Unity calls this on both pause and resume, so the list is rebuilt in both directions
		/// before the flag is forwarded. Nothing happens until SetupLocalNotifications has set
		/// IsNotificationEnabled.
		/// </summary>
		private void OnApplicationPause(bool paused)
		{
			if (_localNotificationsService.IsNotificationEnabled)
			{
				RefreshNotificationList();
				_localNotificationsService.OnApplicationPause(paused);
			}
		}

		/// <summary>
		/// Runs whether or not IsNotificationEnabled is set, rebuilding the list and then asking
		/// the service to apply it through UpdateNotifications.
		/// </summary>
		private void OnApplicationQuit()
		{
			RefreshNotificationList();
			_localNotificationsService.UpdateNotifications();
		}

		#endregion

		#region Public methods

		public void SetupLocalNotifications()
		{
			// The injected fields stay null when the component was not built by the Zenject
			// container, so dependencies are injected on demand before first use.
			if (_localNotificationsService == null)
			{
				this.Inject();
			}

			_localNotificationsService.AndroidBundleId = AppConfig.BundleId;
			_localNotificationsService.DefaultIcon = AssetPath.DefaultNotificationIconName;
			_localNotificationsService.IsNotificationEnabled = true;

			// Starts the asynchronous gacha lookup early so that dailyGachaTimeLeft is normally
			// filled in before the first pause.
			SetDailyGachaTimeLeft();
		}

		public void ScheduleOnDemandDailyGachaLocalNotification()
		{
			SetDailyGachaTimeLeft();
		}

		public void ScheduleTutorialStartedNotification()
		{
			scheduleTutorialNotification = true;
		}

		/// <summary>
		/// Unlike the energy popups, this one has no threshold check. Popup data id 3 is used here,
		/// 1 for energy and 2 for battle energy.
		/// </summary>
		public void ShowMasteryLocalNotificationPopup() { ShowFirstTimeNotificationPopup("mastery_popup_notification_enabled", "mastery_local_notification_enabled", 3L); }

		public void ShowEnergyLocalNotificationPopup()
		{
			// The stored value is a fraction of max energy. For example, 0.25 × 120 max energy
			// gives a threshold of 30, so the popup is offered only while current energy is below
			// 30.
			var energyThreshold = _keyValueService.GetFloatValue("energy_notification_threshold") * _gamerService.GetGamerMaxEnergy();
			var gamerCurrentEnergy = _gamerService.GetGamerCurrentEnergy();

			if (gamerCurrentEnergy < energyThreshold)
			{
				ShowFirstTimeNotificationPopup("energy_popup_notification_enabled", "energy_local_notification_enabled",
					1L);
			}
		}

		public void ShowBattleEnergyLocalNotificationPopup()
		{
			var energyThreshold = _keyValueService.GetFloatValue("battle_energy_notification_threshold") * _gamerService.GetGamerMaxBattleEnergy();
			var gamerCurrentEnergy = _gamerService.GetGamerCurrentBattleEnergy();

			if (gamerCurrentEnergy < energyThreshold)
			{
				ShowFirstTimeNotificationPopup("battle_popup_notification_enabled", "battle_local_notification_enabled",
					2L);
			}
		}

		#endregion

		#region Refresh notifications

		private void RefreshNotificationList()
		{
			// Nothing is cleared or registered until the data model cache is ready, so a pause
			// during loading leaves the service's previous list untouched.
			if (_dataModelRepository != null && _dataModelRepository.CacheReady)
			{
				// Clearing first drops notifications whose kind was switched off or no longer
				// applies, since only the providers registered below survive.
				_localNotificationsService.ClearNotificationCache();

				// Master switch covering every kind, defaulting to enabled when never saved.
				if (_localStorageService.GetBool("local_notification_enabled", true))
				{
					ScheduleEnergyLocalNotification();
					ScheduleBattleEnergyLocalNotification();
					ScheduleDailyGachaLocalNotification();
					ScheduleTutorialLocalNotification();
					ScheduleMasteryLocalNotifications();
				}
			}
		}

		private void ScheduleEnergyLocalNotification()
		{
			if (_localStorageService.GetBool("energy_local_notification_enabled", true))
			{
				// The Get methods are iterators, so their bodies, including the time calculations,
				// run only when the service enumerates the provider, not at registration.
				_localNotificationsService.RegisterNotificationProvider(LocalNotificationsTypesStr.ENERGY_READY_LOCAL_NOTIFICATION,
					GetEnergyNotification());
			}
		}

		private void ScheduleBattleEnergyLocalNotification()
		{
			if (_localStorageService.GetBool("battle_local_notification_enabled", true))
			{
				_localNotificationsService.RegisterNotificationProvider(LocalNotificationsTypesStr.BATTLE_ENERGY_READY_LOCAL_NOTIFICATION,
					GetBattleEnergyNotification());
			}
		}

		private void ScheduleDailyGachaLocalNotification()
		{
			if (_localStorageService.GetBool("daily_gacha_local_notification_enabled", true))
			{
				_localNotificationsService.RegisterNotificationProvider(LocalNotificationsTypesStr.DAILY_GACHA_READY_LOCAL_NOTIFICATION,
					GetDailyGachaNotification());
			}
		}

		private void ScheduleTutorialLocalNotification()
		{
			if (scheduleTutorialNotification)
			{
				_localNotificationsService.RegisterNotificationProvider(LocalNotificationsTypesStr.TUTORIAL_LOCAL_NOTIFICATION,
					GetTutorialNotification());
			}
		}

		private void ScheduleMasteryLocalNotifications()
		{
			if (_localStorageService.GetBool("mastery_local_notification_enabled", true))
			{
				var masteries = _researchService.GetAllResearchTrees();

				var masteriesCount = masteries.Count;
				// Only trees in progress produce a notification. The key appends the commander id,
				// giving each commander its own provider entry.
				for (var i = 0; i < masteriesCount; i++)
				{
					var masteryNode = _researchService.GetTreeStatus(masteries[i]);
				
					if (masteryNode == MasteryNodeState.InProgress)
					{
						var currentMasteryResearchId = _researchService.GetResearchInProgress(masteries[i].Id);
						// Evaluated immediately as a plain argument, unlike the iterator bodies,
						// so the mastery delay reflects the moment of this refresh.
						var masterySecondsLeft = GetMasteryTimeLeft(currentMasteryResearchId);						
						var masteryCharacterId = _researchService.GetAssignedCommander(currentMasteryResearchId);
						var masteryCharacter = _characterService.GetCharacterById(masteryCharacterId);

						_localNotificationsService.RegisterNotificationProvider(LocalNotificationsTypesStr.MASTERY_LOCAL_NOTIFICATION + masteryCharacterId,
							GetMasteryNotifications(masteryCharacter.LocalizedName, masterySecondsLeft));
					}
				}
			}
		}

		#endregion

		#region Get notifications

		private IEnumerable<ILocalNotification> GetEnergyNotification()
		{
			// The delay is measured on the server clock and added to the local clock, so device
			// clock skew cancels out. Example: full recovery at 1000 and server now at 400 give
			// 600 s from DateTime.Now.
			double secondsUntilRecovery = _gamerService.GetEnergyFullRecoverAt() - ServerTime.CurrentServerUnixTime;

			var notificationData = _localNotificationsDataService.GetLocalNotificationDataById(1L);
			// The localization service is attached to the notification data only once, the first
			// time it is needed.
			if (!notificationData.IsLocalizationSetup) { notificationData.SetLocalizationService(_localizationService); }
			yield return new LocalNotification
			{
				Title = notificationData.GetLocalizedTitle("loc_local_notification_title"),
				Message = notificationData.LocalizedMessage,
				Config = notificationData.SerializeNotificationData(),
				NotificationTime = DateTime.Now + TimeSpan.FromSeconds(secondsUntilRecovery),
				Background = notificationData.Background
			};
		}

		private IEnumerable<ILocalNotification> GetBattleEnergyNotification()
		{
			double secondsUntilRecovery = _gamerService.GetBattleEnergyFullRecoverAt() - ServerTime.CurrentServerUnixTime;

			// Unlike the other kinds, this notification is built without a Config value.
			var notificationData = _localNotificationsDataService.GetLocalNotificationDataById(2L);
			if (!notificationData.IsLocalizationSetup) { notificationData.SetLocalizationService(_localizationService); }
			yield return new LocalNotification
			{
				Title = notificationData.GetLocalizedTitle("loc_local_notification_title"),
				Message = notificationData.LocalizedMessage,
				NotificationTime = DateTime.Now + TimeSpan.FromSeconds(secondsUntilRecovery),
				Background = notificationData.Background
			};
		}

		private IEnumerable<ILocalNotification> GetDailyGachaNotification()
		{
			// Server-side delta from now until the offer start, added to the local clock.
			double secondsUntilRecovery = dailyGachaTimeLeft - ServerTime.CurrentServerUnixTime;

			var notificationData = _localNotificationsDataService.GetLocalNotificationDataById(3L);
			if (!notificationData.IsLocalizationSetup) { notificationData.SetLocalizationService(_localizationService); }
			yield return new LocalNotification
			{
				Title = notificationData.GetLocalizedTitle("loc_local_notification_title"),
				Message = notificationData.LocalizedMessage,
				Config = notificationData.SerializeNotificationData(),
				NotificationTime = DateTime.Now + TimeSpan.FromSeconds(secondsUntilRecovery),
				Background = notificationData.Background
			};
		}


		private IEnumerable<ILocalNotification> GetTutorialNotification()
		{
			// Fixed delay: the tutorial notification fires 60 seconds after the list is
			// enumerated.
			double secondsUntilRecovery = 60;

			var notificationData = _localNotificationsDataService.GetLocalNotificationDataById(4L);
			if (!notificationData.IsLocalizationSetup) { notificationData.SetLocalizationService(_localizationService); }
			yield return new LocalNotification
			{
				Title = notificationData.GetLocalizedTitle("loc_local_notification_title"),
				Message = notificationData.LocalizedMessage,
				Config = notificationData.SerializeNotificationData(),
				NotificationTime = DateTime.Now + TimeSpan.FromSeconds(secondsUntilRecovery),
				Background = notificationData.Background
			};
		}

		private IEnumerable<ILocalNotification> GetMasteryNotifications(string masteryCharacter, double secondsUntilRecovery)
		{
			var notificationData = _localNotificationsDataService.GetLocalNotificationDataById(5L);
			if (!notificationData.IsLocalizationSetup) { notificationData.SetLocalizationService(_localizationService); }
			// The localized message acts as a format string, with the character's localized name
			// substituted for {0}.
			var message = string.Format(notificationData.LocalizedMessage, masteryCharacter);
			yield return new LocalNotification
			{
				Title = notificationData.GetLocalizedTitle("loc_local_notification_title"),
				Message = message,
				Config = notificationData.SerializeNotificationData(),
				NotificationTime = DateTime.Now + TimeSpan.FromSeconds(secondsUntilRecovery),
				Background = notificationData.Background
			};
		}

		#endregion

		#region Popups methods

		/// <summary>
		/// The popup key is saved as false before the popup appears, so it is offered at most once,
		/// even if dismissed. Yes and No write true or false under notificationKey, which is the
		/// flag the matching Schedule method reads.
		/// </summary>
		private void ShowFirstTimeNotificationPopup(string popupKey, string notificationKey, long popupID)
		{
			var firstTime = _localStorageService.GetBool(popupKey, true);
			if (firstTime && !_tutorialService.IsRunningTutorial)
			{
				_localStorageService.Save(popupKey, false);
				var popupData = _localNotificationsDataService.GetLocalNotificationPopupDataById(popupID);
				var popup = _popupRequestService.GetYesNoPopup("StandardPopup", popupData.LocalizadTitle, popupData.LocalizadDesc,
					() => _localStorageService.Save(notificationKey, true),
					() => _localStorageService.Save(notificationKey, false), BridaFen.Pulse.Presentation.Popups.MessageType.Information, "loc_generic_accept", "loc_ui_no");
				_popupService.Push(popup, LoadingType.SpinnerOverlay, false, false, null);
			}
		}

		#endregion

		#region Get model methods

		private void SetDailyGachaTimeLeft()
		{
			// The result arrives through a callback. When it is null, dailyGachaTimeLeft keeps its
			// previous value, so a stale or zero offer time can remain.
			_gachaService.GetGamerGacha(1, availableGacha =>
			{
				if (availableGacha != null)
				{
					dailyGachaTimeLeft = availableGacha.GetCheapestOffer().StartAt;
				}
			}, null, false);
		}

		private double GetMasteryTimeLeft(long researchInProgress)
		{
			// Converts the current server Unix time to a DateTime because the research service
			// computes time left against a DateTime.
			var timeNow = ServerTime.UnixTimeStampToDateTime(ServerTime.CurrentServerUnixTime);
			return _researchService.GetResearchTimeLeft(researchInProgress, timeNow);
		}

		#endregion
	}
}
