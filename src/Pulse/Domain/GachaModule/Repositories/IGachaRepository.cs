/*
 * Declares gacha data access: callback-based fetches of the available gachas and of one gamer
 * gacha, each taking a flag that allows a cached response, a spin request for an offer, and direct
 * reads of featured entries and the latest gacha result.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.Domain.GachaModule.Repositories {
    public interface IGachaRepository {
        /// <summary>
        /// Passes concrete GamerGacha objects to its callback, while GetGamerGacha below passes an
        /// IGamerGacha.
        /// </summary>
        void GetAvailableGachas(bool allowCachedResponse, Action<GamerGacha[]> onSuccess, Action<IErrors> onError);

        List<IGachaFeatured> GetGachaFeaturedByID(long offerId);
        
        List<IRewardResult> GetGachaResult();

        /// <summary>
        /// The success callback carries no payload, unlike the fetch callbacks.
        /// </summary>
        void GachaSpin(IGachaOffer offer, Action onRequestSuccess, Action<IErrors> onError);
        
        void GetGamerGacha(bool allowCachedResponse, int id, Action<IGamerGacha> onSuccess, Action<IErrors> onError);
    }
}
