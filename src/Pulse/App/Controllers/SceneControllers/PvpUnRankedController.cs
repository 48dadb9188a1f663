/*
 * Shows the unranked PvP panel. Once the main scene controller is ready, it marks UNRANKED as the
 * current menu and sets the tier view from the current gamer's PvP points. The setup coroutine
 * starts on each enable and is stopped on disable if it is still waiting.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.SceneButtons;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Pvp;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using Zenject;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class PvpUnRankedController : MonoBehaviour
    {
        [Inject]
        private IGamerService _gamerService;

        [SerializeField]
        private PvpMainSceneController pvpMainSceneController;
        [SerializeField]
        private PvpTierView pvpTierView;

        private Coroutine showUiCoroutine;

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
        }

        #endregion

        #region - IEnumerator -

        private IEnumerator ShowUI()
        {
            // Checks once per frame; the PvP service used below comes from the main scene
            // controller and is only read after it reports Ready.
            while (!pvpMainSceneController.Ready)
            {
                yield return 0;
            }

            pvpMainSceneController.SetCurrentMenu(PvpMainRadioMenuType.UNRANKED);

            IGamerPvpSeason gamerPvp = _gamerService.GetCurrentGamer().CurrentPvp;
            var tierModel = pvpMainSceneController.PvpService.GetTierForPoints(gamerPvp.Point);
            pvpTierView.SetTier(tierModel);
        }
        #endregion
    }
}
