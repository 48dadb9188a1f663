/*
 * Service-level gacha contract that mirrors the repository's fetch and spin calls and the result
 * read, and adds featured checks for an offer.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GachaModule.Repositories;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.Domain.GachaModule.Services {
    /// <summary>
    /// Service for handling Gacha 
    /// </summary>
    public interface IGachaService {

        #region region Encapsulation

        /// <summary>
        /// allowCachedResponse comes last and defaults to false here, so callers that omit it do
        /// not allow a cached response; the repository method takes the flag first and has no
        /// default.
        /// </summary>
        void GetAvailableGachas(Action<GamerGacha[]> onSuccess, Action<IErrors> onError, bool allowCachedResponse = false);

        void GachaSpin(IGachaOffer offer, Action onRequestSuccess, Action<IErrors> onError);
        
        /// <summary>
        /// Takes an int gacha id with the same trailing cache flag defaulting to false.
        /// </summary>
        void GetGamerGacha(int id, Action<IGamerGacha> onSuccess, Action<IErrors> onError, bool allowCachedResponse = false);

        bool IsGachaFeatured(long offerID);

        /// <summary>
        /// Takes an offer id and a list of card ids and returns a map from long to bool.
        /// </summary>
        Dictionary<long, bool> GetFeaturedCards(long offerID, List<long> cardIDs);

        List<IRewardResult> GetGachaResult();

        #endregion
        
    }
}
