/*
 * Thin service over IGachaRepository that forwards gacha fetch, spin and result calls, with
 * caching off by default. It also answers featured-card questions from the master data rows
 * returned by GetGachaFeaturedByID.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GachaModule.Repositories;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GachaModule.Models;

namespace BridaFen.Pulse.Domain.GachaModule.Services
{
    public class GachaService : IGachaService
    {
        private IGachaRepository _gachaRepository;

        public GachaService(IGachaRepository gachaRepository)
        {
            if (gachaRepository == null) throw new ArgumentNullException("IGachaRepository == null");

            _gachaRepository = gachaRepository;
        }

        public List<IRewardResult> GetGachaResult()
        {
            return _gachaRepository.GetGachaResult();
        }

        /// <summary>
        /// With the default of false, every call goes to the server; callers must opt in to cached
        /// data.
        /// </summary>
        public void GetAvailableGachas(Action<GamerGacha[]> onSuccess, Action<IErrors> onError, bool allowCachedResponse = false)
        {
            _gachaRepository.GetAvailableGachas(allowCachedResponse, onSuccess, onError);
        }

        public void GachaSpin(IGachaOffer offer, Action onRequestSuccess, Action<IErrors> onError)
        {
            _gachaRepository.GachaSpin(offer, onRequestSuccess, onError);
        }

        public void GetGamerGacha(int id, Action<IGamerGacha> onSuccess, Action<IErrors> onError, bool allowCachedResponse = false)
        {
            _gachaRepository.GetGamerGacha(allowCachedResponse, id, onSuccess, onError);
        }

        /// <summary>
        /// An offer counts as featured when at least one featured row carries its id.
        /// </summary>
        public bool IsGachaFeatured(long offerID)
        {
            List < IGachaFeatured> featuredCards = _gachaRepository.GetGachaFeaturedByID(offerID);
            if (featuredCards != null && featuredCards.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps every featured product id of the offer to whether it also appears in cardIDs.
        /// Example: featured products [5, 7] and cardIDs [7, 9] give {5: false, 7: true}. Card 9 is
        /// absent because only featured ids become keys.
        /// </summary>
        public Dictionary<long, bool> GetFeaturedCards(long offerID, List<long> cardIDs)
        {
            // cardIDs must be non-null, as its Count is read before anything else.
            int cardCount = cardIDs.Count;
            List<IGachaFeatured> gachaFeaturedCards = _gachaRepository.GetGachaFeaturedByID(offerID);
            Dictionary<long, bool> outcome = new Dictionary<long, bool>();
            if (gachaFeaturedCards != null) {
                for (int i=0; i < gachaFeaturedCards.Count; i++)
                {
                    // Duplicate product ids across featured rows become a single key.
                    if(!outcome.ContainsKey(gachaFeaturedCards[i].ProductId))
                    {
                        outcome.Add(gachaFeaturedCards[i].ProductId, false);
                    }
                }
            }

            for(int j = 0; j < cardCount; j++)
            {
                long cardID = cardIDs[j];
                if(outcome.ContainsKey(cardID))
                {
                    outcome[cardID] = true;
                }
            }
            return outcome;
        }
    }
}
