/*
 * Pauses a tutorial sequence for a fixed number of seconds, with input blocked for the whole wait.
 * Param parses the duration with the invariant culture, and PerformAction yields a WaitForSeconds
 * of that length between starting and stopping the BlockInput loading.
 */
using System.Collections;
using System.Globalization;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions.WaitActions
{
	public class WaitForTimeActionController : BaseTutorialActionController
	{
		[Inject]
		ILoadingService _loadingService;
		
		float time;

		public override TutorialActionType Type => TutorialActionType.WaitForTime;

		/// <summary>
		/// The invariant culture makes "1.5" mean 1.5 seconds on every device locale. Malformed or
		/// empty text throws out of this setter, since nothing catches it here.
		/// </summary>
		public override string Param {
			get => time.ToString();
			set => time = float.Parse(value, CultureInfo.InvariantCulture);
		}

		public override IEnumerator PerformAction()
		{
			_loadingService.StartLoadingIfNoneOfType(LoadingType.BlockInput);
			
			// WaitForSeconds uses scaled time, so this wait runs slower or faster with
			// Time.timeScale.
			yield return new WaitForSeconds(time);
			
			_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);
		}
	}
}
