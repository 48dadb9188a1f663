/*
 * Loads the gamer's available gacha banners for the shop and forwards banner clicks to
 * OnSelectGachaBannerEvent subscribers. InitializeShop starts the service request and then waits
 * on a flag. Either the success callback or OnError sets that flag, so AvailableGacha changes only
 * on success. A static helper reads the first-time flag from the extra results of a gacha reward.
 */
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using BridaFen.Pulse.Domain.Models;
using System.Collections;
using UnityEngine;
using Zenject;
using System;

namespace BridaFen.Pulse.App.Controllers.Gacha
{
    public class GachaController : MonoBehaviour
    {
        [Inject] private IGachaService _gachaService;

        [Inject] private IPopupRequestService _popupRequestService;

        [Inject] private IErrorController _errorController;

        public System.Action<IGamerGacha> OnSelectGachaBannerEvent;

        public IGamerGacha[] AvailableGacha { get; private set; }

        /// <summary>
        /// Shared between InitializeShop's wait loop and the two request callbacks.
        /// </summary>
        private bool availableGachasLoaded;

        /// <summary>
        /// Coroutine that yields every frame until the banner list arrives. If the request fails,
        /// OnError sets the flag, so the wait ends.
        /// </summary>
        public IEnumerator InitializeShop()
        {
            // Clearing the flag first makes a repeated call wait for its own response instead of
            // returning immediately.
            availableGachasLoaded = false;
            _gachaService.GetAvailableGachas(
                delegate (GamerGacha[] availableGacha)
                {
                    SetAvailableGacha(availableGacha);
                    availableGachasLoaded = true;
                },
                OnError,
                false);

            while (!availableGachasLoaded)
            {
                yield return 0;
            }
        }

        public void HandleGachaBannerClickedEvent(IGamerGacha gamerGacha)
        {
            if (OnSelectGachaBannerEvent != null)
            {
                OnSelectGachaBannerEvent(gamerGacha);
            }
        }

        /// <summary>
        /// Returns FirstTime from the first extra result whose contents are a
        /// GachaResultExtraContent. A null result, null extras or no matching entry all give false.
        /// </summary>
        public static bool GetIsCharacterFirstTimeFromGachaExtraResults(Pulse.Domain.RewardsModule.IRewardResult gachaResult)
        {
            if (gachaResult != null)
            {
                var extraResults = gachaResult.ExtraResults;
                if (extraResults != null)
                {
                    for (int i = 0; i < extraResults.Length; i++)
                    {
                        // 因为有可能会有别的的额外内容 在这里均先要以 Null 来判断返回值好不好
                        var gachaResultExtraContent = extraResults[i].GetContents<Domain.GachaModule.Aggregates.GachaResultExtraContent>();
                        if (gachaResultExtraContent != null)
                        {
                            return gachaResultExtraContent.FirstTime;
                        }
                    }
                }
            }

            return false;
        }

        private void OnError(IErrors error)
        {
            _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
            // Setting the flag here ends InitializeShop's wait after an error. AvailableGacha
            // keeps whatever value it had before.
            availableGachasLoaded = true;
        }

        private void SetAvailableGacha(GamerGacha[] availableGacha)
        {
            AvailableGacha = availableGacha;
        }
    }
}
