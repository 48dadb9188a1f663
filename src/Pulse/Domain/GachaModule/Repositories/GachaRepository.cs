/*
 * Fetches the player's available gachas from the server, keeps them for reuse, and performs gacha
 * spins. GetAvailableGachas answers from gamerGachaCache when caching is allowed and the last
 * fetch is recent enough. Otherwise it stores the callbacks and sends a GET whose reply arrives in
 * OnRequestSuccess or OnRequestFailure. GachaSpin posts a spin, keeps the reply in
 * cachedAvalaibleGachaResponse, resyncs the bank balance and reports analytics. GetGachaResult
 * later turns that stored reply into reward results through the factory. Only one callback pair
 * per request kind is held, so a newer call replaces the callbacks of an earlier one still in
 * flight.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GachaModule.Factories;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Supernova.Client;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.TimeModule.Utils;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.GachaModule.Repositories
{
    public class GachaRepository : IGachaRepository
    {
        private const float GAMER_GACHA_CACHE_LIFESPAN = 10f;
        private IGachaFactory _gachaFactory;
        private IServerCommunicationService _serverCommunicationService;
        private IBankService _bankService;
        private IDataModelService _dataModelService;
        private IKeyValueService _keyValueService;
        /// <summary>
        /// Offer of the spin in flight, kept so its name and price can be reported on success;
        /// cleared after success or failure.
        /// </summary>
        private IGachaOffer gachaOffer = null;
        private Action<GamerGacha[]> _onGetAvailableGachaSuccess;
        private Action<IErrors> _onGetAvailableGachaError;
        private Action<IErrors> _onGachaSpinRequestError;
        private Action _onGachaSpinRequestSuccess;
        /// <summary>
        /// Server time of the last successful available-gacha fetch; MinValue means no fetch has
        /// succeeded yet, which disables the cache.
        /// </summary>
        private DateTime lastRequest;
        /// <summary>
        /// Last response from either the available-gacha GET or a spin POST, whichever arrived
        /// last; GetGachaResult and GetGamerGacha read it.
        /// </summary>
        private GachaResponse cachedAvalaibleGachaResponse;
        /// <summary>
        /// Gacha list from the last successful GET only; spin replies do not update it.
        /// </summary>
        private GamerGacha[] gamerGachaCache;

        public GachaRepository(IGachaFactory factory, IServerCommunicationService serverCommunicationService, IBankService bankService, IDataModelService dataModelService, IKeyValueService keyValueService)
        {
            if (factory  == null) throw new ArgumentNullException("IGachaFactory == null");
            if (serverCommunicationService == null) throw new ArgumentNullException("IServerCommunicationService == null");
            if (bankService  == null) throw new ArgumentNullException("IBankService == null");
            if (dataModelService  == null) throw new ArgumentNullException("IDataModelService == null");
            if (keyValueService  == null) throw new ArgumentNullException("IKeyValueService == null");

            _gachaFactory = factory;
            _serverCommunicationService = serverCommunicationService;
            _bankService = bankService;
            _dataModelService = dataModelService;
            _keyValueService = keyValueService;
            lastRequest = DateTime.MinValue;
        }

        public void GetAvailableGachas(bool allowCachedResponse, Action<GamerGacha[]> onSuccess, Action<IErrors> onError)
        {
            if (allowCachedResponse)
            {
                // Both conditions are needed: MinValue marks no completed fetch, and a null list
                // means there is nothing to return.
                if (lastRequest != DateTime.MinValue && gamerGachaCache != null)
                {
                    float lastServerCallDifference = TimeUtils.SecondsBetweenDates(lastRequest, ServerTime.CurrentServerTimeUTC);

                    // Example: with a lifespan of 30, a fetch at 12:00:00 and a call at 12:00:20
                    // gives 20 <= 30, so the cached array is returned at once and no request is
                    // sent.
                    if (lastServerCallDifference <= CachedResponseLifeSpan)
                    {
                        onSuccess(gamerGachaCache);
                        return;
                    }
                }
            }

            // Callbacks are stored only when a request will be sent, because the cached path above
            // answers synchronously.
            _onGetAvailableGachaError = onError;
            _onGetAvailableGachaSuccess = onSuccess;

            GetGachaResponse();
        }

        public List<IGachaFeatured> GetGachaFeaturedByID(long offerId)
        {
            List <IGachaFeatured> featuredCards = _dataModelService.GetListMasterDataModelWithPredicate<IGachaFeatured>((x) => x.OfferId == offerId);
            return featuredCards;
        }

        private void GetGachaResponse()
        {
            GachaRequest gachaRequest = new GachaRequest(); 
            _serverCommunicationService.SupernovaGetRequest<GachaResponse>(gachaRequest.Path, OnRequestSuccess, OnRequestFailure);
        }

        private void OnRequestSuccess(GachaResponse response)
        {
            // Timestamp and cache are set before the callback runs, so a callback that asks again
            // with caching allowed is served from the cache.
            lastRequest = ServerTime.CurrentServerTimeUTC;
            cachedAvalaibleGachaResponse = response;
            gamerGachaCache = cachedAvalaibleGachaResponse.AvailableGachas;
            if (_onGetAvailableGachaSuccess != null)
            {
                _onGetAvailableGachaSuccess(cachedAvalaibleGachaResponse.AvailableGachas);
                // Cleared after one use so a later reply with no pending caller invokes nothing.
                _onGetAvailableGachaSuccess = null;
            }
        }
        private void OnRequestFailure(IErrors error)
        {
            if (_onGetAvailableGachaError != null)
            {
                _onGetAvailableGachaError(error);
                _onGetAvailableGachaError = null;
            }
        }

        public void GachaSpin(IGachaOffer offer, Action onRequestSuccess, Action<IErrors> onError)
        {
            _onGachaSpinRequestError = onError;
            _onGachaSpinRequestSuccess = onRequestSuccess;
            gachaOffer = offer;

            // The offer must be non-null, since its Id is read here; the Id is narrowed to int for
            // the request.
            GachaSpinRequest request = new GachaSpinRequest((int)offer.Id);
            _serverCommunicationService.SupernovaPostRequest<GachaResponse>(request.Path, request, OnGachaSpinRequestSuccess, OnGachaSpinRequestFailure);
        }

        public void GetGamerGacha(bool allowCachedResponse, int id, Action<IGamerGacha> onSuccess, Action<IErrors> onError)
        {
            GetAvailableGachas(allowCachedResponse, (GamerGacha[] availableGacha) =>
            {
                IGamerGacha matchingGamerGacha = null;
                // Searches the stored response rather than the callback's array; a spin reply
                // arriving after the fetch can replace that stored response. Passes null to
                // onSuccess when no entry has the id.
                if (cachedAvalaibleGachaResponse.AvailableGachas != null)
                {
                    for (int i = 0; i < cachedAvalaibleGachaResponse.AvailableGachas.Length; i++)
                    {
                        if (cachedAvalaibleGachaResponse.AvailableGachas[i].Id.Equals(id))
                        {
                            matchingGamerGacha = cachedAvalaibleGachaResponse.AvailableGachas[i];
                            break;
                        }
                    }
                }

                onSuccess(matchingGamerGacha);
            }, onError);
        }

        private void OnGachaSpinRequestSuccess(GachaResponse response)
        {
            cachedAvalaibleGachaResponse = response;
            // The balance is resynced on every successful spin, whether or not an offer was
            // recorded.
            _bankService.SyncEVBERABalance();

            if(gachaOffer != null)
            {
                Dictionary<string, string> analyticsData = new Dictionary<string, string>();
                analyticsData.Add("type", "Gacha");
                analyticsData.Add("offer", gachaOffer.Name);
                analyticsData.Add("price", gachaOffer.Price.ToString());
                Reporting.ReportAnalytics("STORE", "CONSUCCESS", analyticsData);
            }

            if (_onGachaSpinRequestSuccess != null)
                _onGachaSpinRequestSuccess();

            // Cleared after the callback so the analytics above cannot be sent twice for one
            // offer.
            gachaOffer = null;
        }

        private void OnGachaSpinRequestFailure(IErrors error)
        {
            gachaOffer = null;

            if (_onGachaSpinRequestError != null)
                _onGachaSpinRequestError(error);
        }

        /// <summary>
        /// Returns null before any response has arrived; otherwise the factory builds results from
        /// whichever response was stored last.
        /// </summary>
        public List<RewardsModule.IRewardResult> GetGachaResult()
        {
            if (cachedAvalaibleGachaResponse != null)
            {
                List<IRewardResult> results = _gachaFactory.GetResultsFromResponse(cachedAvalaibleGachaResponse);
                return results;
            }

            return null;
        }

        #region Properties
        /// <summary>
        /// Read from the key-value service on every access, so a changed value applies to the next
        /// cache check.
        /// </summary>
        private float CachedResponseLifeSpan { get { return _keyValueService.GetFloatValue("cached_response_life_span"); }}
        #endregion
    }
}
