/*
 * Toggles whether the game picks the best graphics quality automatically, kept in local storage as
 * 1 or 0. Awake reads the value with 1 as the default, and every set of On writes it back.
 */
using BridaFen.Infrastructure.LocalStorage.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GraphicsQuality
{
	public class GraphicsQualityToggle : ToggleButton
	{
		[Inject]
		private ILocalStorageService _localStorageService;

		private void Awake()
		{
			int perfBias = _localStorageService.GetInt("AUTO_BEST_QUALITY_LEVEL", 1);
			On = perfBias == 1;
		}

		public override bool On
		{
			get
			{
				return on;
			}

			set
			{
				on = value;
				stateToggle.On = on;
				int isAutoQuality = value ? 1 : 0;
				_localStorageService.Save("AUTO_BEST_QUALITY_LEVEL", isAutoQuality);
			}
		}
	}
}
