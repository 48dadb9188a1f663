/*
 * Fills the ranked PvP panel once the shared main scene controller is ready. It marks RANKED as
 * the current menu, looks up the tier for the current gamer's points and starts the season
 * countdown. It then hands the view a data bundle with the tier, its main reward, points progress
 * and remaining battles. The countdown starts on enable through ShowUI and stops on disable,
 * together with any unfinished wait.
 */
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Pvp;
using BridaFen.Supernova.Client;
using System.Collections;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class PvpRankedController : MonoBehaviour
    {
        [Inject]
        private IRewardInfoFactory _rewardInfoFactory;
        [Inject]
        private IGamerService _gamerService;
        [Inject]
        private IScreenNavigationService _screenNavigationService;
        [Inject]
        private ISceneRequestService _sceneRequestService;

        [SerializeField]
        private PvpMainSceneController pvpMainSceneController;
        [SerializeField]
        private PvpRankedView pvpRankedView;

        [SerializeField]
        private TimerController EndsInTimerController;

        private Coroutine showUiCoroutine;

        private IGamerPvpSeason gamerPvp;

        #region - Properties -

        /// <summary>
        /// Write-only: setting it starts the ends-in timer with the given value.
        /// </summary>
        public int TimeLeft
        {
            set
            {
                EndsInTimerController.StartTimer(value);
            }
        }

        #endregion

        #region - Unity Functions -

        private void OnEnable()
        {
            showUiCoroutine = StartCoroutine(ShowUI());
        }

        private void OnDisable()
        {
            if (showUiCoroutine != null)
            {
                StopCoroutine(showUiCoroutine);
            }
            // Stops the countdown so it does not keep running while the panel is hidden.
            EndsInTimerController.StopTimer();
        }

        #endregion

        #region - IEnumerator -

        private IEnumerator ShowUI()
        {
            while (!pvpMainSceneController.Ready)
            {
                yield return 0;
            }

            pvpMainSceneController.SetCurrentMenu(PvpMainRadioMenuType.RANKED);

            gamerPvp = _gamerService.GetCurrentGamer().CurrentPvp;
            // Tier lookup uses the gamer's total points; the tier id then decides both the
            // last-tier flag and which main reward is shown.
            IPvpTiers tierModel = pvpMainSceneController.PvpService.GetTierForPoints(gamerPvp.Point);
            bool isLastTier = pvpMainSceneController.PvpService.IsLastTier(tierModel.Id);

            IPvpSeason seasonModel = gamerPvp.SeasonModel;
            var now = ServerTime.CurrentServerUnixTime;
            // Remaining season time is the season end minus the current server unix time,
            // truncated to int; e.g. EndAt 1000 and now 400 give 600.
            TimeLeft = (int)(seasonModel.EndAt - now);
            var viewData = new PvpRankedView.PvpMainSceneViewData(tierModel, _rewardInfoFactory.Create(seasonModel.GetMainRewardModelByTier(tierModel.Id)), tierModel.GetRelativePoints(gamerPvp.Point), tierModel.GetPointsToNextTier(gamerPvp.Point), tierModel.TotalLP, gamerPvp.RemaningBattles, isLastTier);
            pvpRankedView.Initialize(viewData);
        }

        #endregion

        #region - Public Functions -

        public void ShowTierRewards()
        {
            // Pushes the PvP prizes scene onto the navigation stack behind a timed spinner
            // overlay.
            _screenNavigationService.Push(_sceneRequestService.BuildSceneRequestModel<PvpPrizesSceneRequestModel>("PvPPrizesScene"), LoadingType.TimeBasedSpinnerOverlay, false, true);
        }

        #endregion
    }
}
