/*
 * Keeps a reference-counted set of loading popups, with at most one popup per loading type on
 * screen. Every start appends the mapped type to currentLoadingTypes, whose last entry is
 * CurrentLoadingType, and raises a per-type counter in currentLoadingPerType that also remembers
 * the popup pushed by the first start. Later starts of that type move the existing popup to the
 * top instead of pushing another. Every stop removes the newest matching list entry and lowers the
 * counter, and the popup closes only when the counter reaches zero, so starts and stops must be
 * paired.
 */
using System;
using System.Collections.Generic;
using BridaFen.Common.Singleton;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using BridaFen.MVP.ResourceLoader;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.PopupControllers.Loading;
using BridaFen.Pulse.App.LoadingModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Repositories
{
	using BridaFen.Utils;
	public class LoadingRepository : ILoadingRepository
	{
		/// <summary>
		/// Default delay for the overloads that take no delay; StartLoading discards it for every
		/// type except TimeBasedSpinnerOverlay.
		/// </summary>
		private const float TIME_SPINNER_DELAY = 0.5f;


		private IPopupRequestService _popupRequestService;
		/// <summary>
		/// Per type: First is the popup pushed by the first active start, Second is how many starts
		/// are still open. The code assigns to these members through the indexer and through a
		/// local copy, so the entries are shared objects and changes land in the dictionary.
		/// </summary>
		private Dictionary<LoadingType, Tuple<PopupResponseModel, int>> currentLoadingPerType;
		private List<LoadingType> currentLoadingTypes;

		/// <summary>
		/// While false, StartLoading and StopLoading return at once, so nothing is pushed, counted
		/// or removed.
		/// </summary>
		private bool loadingActive = true;

		public Action OnCloseAll { get; set; }

		public LoadingType CurrentLoadingType =>
			currentLoadingTypes.Count == 0 ? LoadingType.None : currentLoadingTypes[currentLoadingTypes.Count - 1];

		public bool IsLoading => LoadingCount > 0;
		public int LoadingCount => currentLoadingTypes.Count;


		public LoadingRepository(IPopupRequestService popupRequestService)
		{
			_popupRequestService = popupRequestService;
			currentLoadingPerType = new Dictionary<LoadingType, Tuple<PopupResponseModel, int>>();
			currentLoadingTypes = new List<LoadingType>();
			var loadingTypes = Enum.GetValues(typeof(LoadingType));
			for (int i = 0; i < loadingTypes.Length; i++)
			{
				var typeValue = (LoadingType) loadingTypes.GetValue(i);
				// Seeds every enum value with (null, 0) so the lookups in StartLoading,
				// StopLoading and HasMoreLoadingOfType always find an entry.
				currentLoadingPerType[typeValue] = new Tuple<PopupResponseModel, int>(null, 0);
			}

			PreloadPopups();
		}


		private void PreloadPopups()
		{
			foreach (var popupName in PopupNames.LoadingPopups.Values)
			{
				if (string.IsNullOrEmpty(popupName))
				{
					continue;
				}

				ResourceLoaderController.instance.LoadPrefab(popupName);

			}
		}

		public void SetLoadingActive(bool active)
		{
			// CloseAll runs before the flag is cleared because StopLoading ignores calls while
			// loadingActive is false; in the other order, nothing would be closed.
			if (!active)
			{
				CloseAll();
			}
			loadingActive = active;
		}


		public void CloseAll()
		{
			OnCloseAll?.Invoke();
			// Walks from the end because each StopLoading removes an entry. At index i it removes
			// the newest entry of that type, which is entry i itself, since everything after i is
			// already gone.
			for (int i = currentLoadingTypes.Count - 1; i >= 0; i--)
			{
				StopLoading(currentLoadingTypes[i]);
			}
		}


		public void LockLoading(bool locked)
		{
		}


		public void StartLoadingWithDelay(float delay, string loadingText = null, Action onBackButton = null)
		{
			StartLoading(LoadingType.TimeBasedSpinnerOverlay, delay, loadingText, onBackButton);
		}


		public void StartLoading(LoadingType loadingType, string loadingText, Action onBackButton)
		{
			StartLoading(loadingType, TIME_SPINNER_DELAY, loadingText, onBackButton);
		}


		public void StartLoadingIfNoneOfType(LoadingType loadingType)
		{
			if (currentLoadingTypes.Contains(loadingType))
			{
				return;
			}

			StartLoading(loadingType, TIME_SPINNER_DELAY);
		}


		private void StartLoading(LoadingType loadingType, float delay, string loadingText = null,
			Action onBackButton = null)
		{
			if (!loadingActive)
			{
				return;
			}

			if (loadingType == LoadingType.None)
			{
				return;
			}

			// The check uses the type as requested, before GetPopupType maps it.
			if (loadingType != LoadingType.TimeBasedSpinnerOverlay)
			{
				delay = 0f;
			}

			loadingType = loadingType.GetPopupType();
			currentLoadingTypes.Add(loadingType);
			// Example: two starts of the same type. The first pushes popup P and stores (P, 1).
			// The second finds P, raises it, shortens its delay if needed and stores (P, 2)
			// without pushing.
			if (HasMoreLoadingOfType(loadingType))
			{
				var lastLoadingPopup = currentLoadingPerType[loadingType].First.Controller;
				SingletonUnit<PopupSystemController>.instance.MoveToTop(lastLoadingPopup);
				var lpc = lastLoadingPopup as LoadingPopupController;
				if (lpc != null)
				{
					lpc.AdjustDelayToMin(delay);
				}

				AddNewLoading(null, loadingType);
				return;
			}

			var popupName = PopupNames.LoadingPopups[loadingType];
			// With no popup name, the type stays in currentLoadingTypes, so IsLoading is true, but
			// no popup or count is recorded. A matching StopLoading still removes the list entry.
			if (string.IsNullOrEmpty(popupName))
			{
				return;
			}

			var popupController =
				SingletonUnit<PopupSystemController>.instance.Push(
					_popupRequestService.GetLoadingPopup(popupName, delay, loadingText, onBackButton));

			AddNewLoading(popupController, loadingType);

			// The lambda captures the mapped type, so the response is checked against the same
			// dictionary entry that AddNewLoading filled.
			popupController.Subscribe(resp => { HandlePopupResponse(loadingType, resp); });
		}


		public void StopLoadingWithDelay()
		{
			StopLoading(LoadingType.TimeBasedSpinnerOverlay);
		}


		public void StopLoading(LoadingType loadingType)
		{
			if (!loadingActive)
			{
				return;
			}

			loadingType = loadingType.GetPopupType();
			// Removes only the newest occurrence of the type, so one stop undoes exactly one
			// start.
			for (int i = currentLoadingTypes.Count - 1; i >= 0; i--)
			{
				if (currentLoadingTypes[i] == loadingType)
				{
					currentLoadingTypes.RemoveAt(i);
					break;
				}
			}

			var firstAndCount = currentLoadingPerType[loadingType];
			// A stop with the counter already at 0 changes nothing. Continuing the example of two
			// starts, the first stop leaves (P, 1) with P open, and the second closes P and clears
			// First.
			if (firstAndCount.Second > 0)
			{
				firstAndCount.Second--;
				if (firstAndCount.Second == 0)
				{
					CloseLoading(firstAndCount.First);
					firstAndCount.First = null;
				}
			}

			if (LoadingConstants.LOG_AVAILABLE)
			{
				Debug.LogError("==================================================== StopLoading: " + loadingType +
				               " \n" + ToString());
			}
		}


		private bool HasMoreLoadingOfType(LoadingType type)
		{
			return currentLoadingPerType[type].First != null;
		}


		private void AddNewLoading(PopupResponseModel popupResponseModel, LoadingType loadingType)
		{
			// Only the first start's popup is kept; later starts pass null and must not overwrite
			// it.
			if (currentLoadingPerType[loadingType].First == null)
			{
				currentLoadingPerType[loadingType].First = popupResponseModel;
			}

			currentLoadingPerType[loadingType].Second++;
			if (LoadingConstants.LOG_AVAILABLE)
			{
				Debug.LogError("==================================================== StartLoading: " + loadingType +
				               " \n" + ToString());
			}
		}


		private void HandlePopupResponse(LoadingType loadingType, PopupResponseModel response)
		{
			// The stored popup is closed by StopLoading when its count reaches zero, so a finished
			// response is closed here only when it is not that stored one.
			if (response.isFinish && currentLoadingPerType[loadingType].First != response)
			{
				CloseLoading(response);
			}
		}


		private void CloseLoading(PopupResponseModel popupResponseModel)
		{
			if (popupResponseModel != null && popupResponseModel.Controller != null)
			{
				// Loading popups use their own close path; any other controller gets the generic
				// Close.
				if (popupResponseModel.Controller is BaseLoadingPopupController)
				{
					(popupResponseModel.Controller as BaseLoadingPopupController).CloseLoadingPopup();
				}
				else
				{
					popupResponseModel.Controller.Close();
				}
			}
		}


		public override string ToString()
		{
			var s = "CurrentLoadingsTypes: \n";
			var indent = "    ";
			var format = "{0}{1}\n";

			// Lists the active requests newest first, then one line per type in the form indent,
			// type, ":<", popup name or "null", ", ", count, ">".
			for (int i = currentLoadingTypes.Count - 1; i >= 0; i--)
			{
				s += string.Format(format, indent, currentLoadingTypes[i].ToString());
			}

			format = "{0}{1}:<{2}, {3}>\n";
			s += "CurrentLoadingPerType: \n";
			foreach (var entry in currentLoadingPerType)
			{
				var controllerName = entry.Value.First != null && entry.Value.First.Controller != null
					? entry.Value.First.Controller.PopupName
					: "null";
				s += string.Format(format, indent, entry.Key, controllerName, entry.Value.Second);
			}

			return s;
		}
	}
}
