/*
 * Holds what a gacha results screen needs: the offer that was spun, its rewards, and a map of
 * featured characters. Setup stores all three. CheckGamerGachaStillValid fetches the gacha again
 * by id under a locked loading overlay and reports whether the service still returns it.
 * IsCardFeatured answers from the map alone.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Services;
using BridaFen.Pulse.Domain.Models;
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.App.Controllers.Gacha
{
    public class GachaResultsController : MonoBehaviour
    {
        // Services
        [Inject] private ILoadingService _loadingService;

        [Inject] private IGachaService _gachaService;

        [Inject] private IErrorController _errorController;

        // Local fields
        private LoadingType loadingType = LoadingType.SpinnerOverlay;

        // Properties
        public IGamerGachaOffer GamerGachaOffer { get; private set; }

        public List<IRewardResult> RewardResults { get; private set; }

        /// <summary>
        /// Keys are character ids, because IsCardFeatured looks them up by characterId.
        /// </summary>
        public Dictionary<long, bool> GachaFeaturedCardsDictionary { get; private set; }

        public void Setup(IGamerGachaOffer gamerGachaOffer, List<IRewardResult> rewardResults, Dictionary<long, bool> gachaFeaturedCardsDictionary)
        {
            GamerGachaOffer = gamerGachaOffer;
            RewardResults = rewardResults;
            GachaFeaturedCardsDictionary = gachaFeaturedCardsDictionary;
        }

        /// <summary>
        /// Needs Setup to have run, since it reads GamerGachaOffer. The callback gets true when a
        /// gacha comes back and false for null. On a service error the overlay is released and the
        /// error is processed, but the callback is never invoked.
        /// </summary>
        public void CheckGamerGachaStillValid(Action<bool> callback)
        {
            StartLoading();
            _loadingService.LockLoading(true);

            _gachaService.GetGamerGacha(
                GamerGachaOffer.GamerGacha.Id,
                delegate (IGamerGacha gamerGacha)
                {
                    _loadingService.LockLoading(false);
                    StopLoading();

                    callback(gamerGacha != null);
                },
                (errors) =>
                {
                    _loadingService.LockLoading(false);
                    StopLoading();

                    _errorController.ProcessError(errors, null, ErrorConstants.ErrorAction.NONE);
                },
                false);
        }

        // Will check gacha result whether is featured int GachaFeaturedCardsDictionary.
        public bool IsCardFeatured(long characterId)
        {
            // A missing map, a missing key and a false entry all give false. For example, with
            // {42: false}, id 42 is not featured and an absent id 7 is not featured either.
            return GachaFeaturedCardsDictionary != null && GachaFeaturedCardsDictionary.ContainsKey(characterId) && GachaFeaturedCardsDictionary[characterId];
        }

        protected void StartLoading()
        {
            _loadingService.StartLoading(loadingType);
        }

        protected void StopLoading()
        {
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
        }
    }
}
