/*
 * Bundle campaign deserialized from server JSON. Its derived properties judge time left, quantity
 * left and availability against ServerTime.CurrentServerUnixTime. The matching bundle shop entry
 * is looked up lazily in master data by BundleId equal to Id, then cached. Rewards are not part of
 * the JSON mapping and stay null until SetRewardList is called. DisplayPrice reads from
 * EVBERABundle, so that property must be assigned before the price is read.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using BridaFen.Supernova.Client;
using LCD.Bank;

namespace BridaFen.Pulse.Domain.ShopModule.Models
{
    public class GamerBundleCampaign : ServerDataModel, IGamerBundleCampaign
    {
        /// <summary>
        /// Both fields are filled outside deserialization: rewards by SetRewardList, and bundleShop
        /// by the lazy getter.
        /// </summary>
        List<IReward> rewards;
        IBundleShop bundleShop;

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("startAt")]
        public int StartAt { get; set; }

        [JsonProperty("endAt")]
        public int EndAt { get; set; }

        [JsonProperty("limit")]
        public int Limit { get; set; }

        [JsonProperty("rewardId")]
        public long RewardId { get; set; }

        [JsonProperty("androidSKU")]
        public string AndroidSKU { get; set; }

        [JsonProperty("iosSKU")]
        public string IosSKU { get; set; }

        [JsonProperty("unitySKU")]
        public string UnitySKU { get; set; }

        [JsonProperty("purchased")]
        public int Purchased { get; set; }

        public List<IReward> Rewards
        {
            get
            {
                return rewards;
            }
        }

        public void SetRewardList(List<IReward> rewardList)
        {
            rewards = rewardList;
        }

        /// <summary>
        /// Returns AndroidSKU only; IosSKU and UnitySKU are not consulted here.
        /// </summary>
        public string SKU
        {
            get
            {
                return AndroidSKU;
            }
        }

		public IBundleShop BundleShop {
            get {
                // A found entry is cached; a null lookup result is not, so the search runs again
                // on the next access.
                if (bundleShop == null) {
                    bundleShop = DataModelService.GetMasterDataModelEntryWithPredicate<IBundleShop>((b) => {
						return b.BundleId == Id;
					});
				}
                return bundleShop;    
            }
		}

        public VCBundle EVBERABundle { get; set; }

        /// <summary>
        /// Requires EVBERABundle to have been set first.
        /// </summary>
        public string DisplayPrice
        {
            get
            {
                return EVBERABundle.displayPrice;
            }
        }

        /// <summary>
        /// Seconds until EndAt. With EndAt 1000 and server time 940 this is 60; after the end it
        /// goes negative.
        /// </summary>
        public int TimeLeft {
			get {
                return (int) (EndAt - ServerTime.CurrentServerUnixTime);
			}
		}

        public int QuantityLeft
        {
            get
            {
                return Limit - Purchased;
            }
        }

        /// <summary>
        /// Needs both stock and the time window. For example, Limit 3 with Purchased 3 leaves 0 and
        /// gives false.
        /// </summary>
        public bool Available
        {
            get
            {
                return (QuantityLeft > 0) && TimeToShow;
            }
        }

        private bool TimeToShow
        {
            get
            {
                long currentTime = ServerTime.CurrentServerUnixTime;
                // The window includes StartAt and excludes EndAt.
                return StartAt <= currentTime && currentTime < EndAt;
            }
        }
    }
}
