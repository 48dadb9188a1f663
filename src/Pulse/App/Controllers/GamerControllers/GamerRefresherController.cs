/*
 * Polls the gamer sync service on a fixed interval and stores daily bonus flags from each reply in
 * local storage. Initialize starts a coroutine that sends a refresh, waits waitTime seconds and
 * repeats. The requesting flag is cleared by both the success and the error handler, and it keeps
 * a new request from going out while one is still pending. Both handlers also invoke the callback
 * given to Initialize.
 */
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Infrastructure.LocalStorage.Services;
using System.Collections;
using System;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
	public class GamerRefresherController : MonoBehaviour
	{
		[Inject]
		private IErrorController _errorController;

		[Inject]
		private IGamerSyncService _gamerSyncService;

		[Inject]
		private ILocalStorageService _localStorageService;

		[Inject]
		private ITutorialService _tutorialService;

		[SerializeField]
		private float waitTime = 30f;

		private Action onGamerRefreshReady;

		private bool requesting;

		public void Initialize(Action onGamerRefreshReady)
		{
			this.onGamerRefreshReady = onGamerRefreshReady;

			StartCoroutine(RefreshGamer());
		}

		private IEnumerator RefreshGamer()
		{
			bool refresh = true;

			// refresh is never set to false, so the loop runs until Unity stops the coroutine, for
			// example when its object is destroyed or deactivated.
			while (refresh)
			{
				// With the default of 30 seconds, a reply that arrives at 45 seconds makes the
				// 30-second tick only wait, so the next request goes out at 60.
				if (requesting)
				{
					yield return new WaitForSeconds(waitTime);
				}
				else
				{
					requesting = true;
					_gamerSyncService.Refresh<GamerRefreshResponse>(HandleUpdateGamerResponseSuccess, ProcessError);
					yield return new WaitForSeconds(waitTime);
				}
			}
		}

		private void HandleUpdateGamerResponseSuccess(GamerRefreshResponse response)
		{
			requesting = false;
			if (response.DailyBonus.ClaimResults != null && response.DailyBonus.ClaimResults.Length > 0)
			{
				// Only the first claim result is read; any further entries are ignored.
				var result = response.DailyBonus.ClaimResults[0];

				// if the user comes online and has not seen the last day bonus then we should show it
				if (result.HasDayChanged)
				{	
					_localStorageService.Save("shouldShowDailyRewards", bool.TrueString);
				}

				if (result.Days.Length > 0)
				{
					_localStorageService.Save("dayToClaimRewardKey", response.DailyBonus.ClaimResults[0].Days[0]);
				}
				
			}
			if (onGamerRefreshReady != null)
			{
				onGamerRefreshReady();
			}
		}

		private void ProcessError(IErrors error)
		{
			requesting = false;
			if (onGamerRefreshReady != null)
			{
				onGamerRefreshReady();
			}
		}

		private void HandleUpdateGamerResponseError(IErrors error)
		{
			_errorController.ProcessError(error);
		}
	}
}
