/*
 * Tutorial action that plays a named movie and waits until it ends. It first removes any
 * input-blocking loading, then finds the EasyMovieController tagged movie_controller through
 * ReferenceTag. It starts playback with OnMovieEnd as the end callback and checks the
 * movieFinished flag each frame until that callback sets it.
 */
using System;
using System.Collections;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Tutorial.Actions
{
	public class PlayMovieActionController : BaseTutorialActionController
	{
    	[SerializeField]
    	private string movieName;

    	[Inject]
    	private ILoadingService _loadingService;

    	private bool movieFinished;

		public override TutorialActionType Type
		{
			get { return TutorialActionType.PlayMovie; }
		}

		public override string Param
		{
			get { return movieName; }
			set { movieName = value; }
		}

		public override IEnumerator PerformAction()
		{
			_loadingService.StopLoading(LoadingType.BlockInput, LoadingSystemType.All);

			var movieController = ReferenceTag.FindComponent<EasyMovieController>("movie_controller");

			movieController.Play(movieName, OnMovieEnd);

			while(!movieFinished)
			{
				yield return null;
			}
		}

		void OnMovieEnd()
		{
			movieFinished = true;
		}
	}
}
