/*
 * Stops scene-navigation buttons from starting a second click while one is still in progress. A
 * click sets a flag shared by every instance, then a coroutine started through the injected
 * factory clears it. The coroutine first waits until the navigation service has no request in
 * progress, then waits a short delay. Active and inactive clicks are refused while the flag is
 * set, while navigation is busy, or while a tutorial runs on the world map scene.
 */
using System.Collections;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.App.Services;

namespace BridaFen.Pulse.App.Controllers.Common.SceneButtons {
    public abstract class BaseSceneButton : BaseButtonOverride {
        const float kDefaultWaitTime = 0.2f;

        protected override bool CanClick {
            get {
                if (_tutorialService.IsRunningTutorial && _screenNavigationService.IsCurrentScene("WorldMapScene")) {
                    return false;
                }
                return !processingExistingClick && !_screenNavigationService.IsProcessingRequest;
            }
        }

        protected override bool CanClickInactive {
            get {
                if (_tutorialService.IsRunningTutorial && _screenNavigationService.IsCurrentScene("WorldMapScene")) {
                    return false;
                }
                return !processingExistingClick && !_screenNavigationService.IsProcessingRequest;
            }
       }

        [Inject]
        protected IScreenNavigationService _screenNavigationService;

        [Inject]
        protected CoroutineFactory _routineRunner;

        [Inject]
        protected ITutorialService _tutorialService;

        /// <summary>
        /// Static, so one pending click on any scene button blocks all of them until its wait
        /// routine finishes.
        /// </summary>
        static bool processingExistingClick = false;

        protected override void OnClick() {
            processingExistingClick = true;
            _routineRunner.StartCoroutine(WaitRoutine());
        }

        protected override void OnInactiveClick() {
            processingExistingClick = true;
            _routineRunner.StartCoroutine(WaitRoutine());
        }

        IEnumerator WaitRoutine() {
            // Wait for navigator to process its current request
            while (_screenNavigationService.IsProcessingRequest) {
                yield return new WaitForFixedUpdate();
            }

            // A 0.2 s grace period after navigation goes idle, before clicks are allowed again.
            yield return new WaitForSeconds(kDefaultWaitTime);
            processingExistingClick = false;
        }
    }
}
