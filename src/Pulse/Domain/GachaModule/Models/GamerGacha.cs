/*
 * Server data models for a player's gacha and the offers inside it, filled from JSON. The
 * "gachaOffers" key passes through a protected property that stores the offers behind the
 * interface array and gives each offer a back reference to its gacha. Master data such as
 * GachaDetail, GachaOffer, MinRarity and MinRarityCharacter is looked up by id through
 * DataModelService on every read, so PropagateDependencies must run first; it clones the gacha's
 * dependencies into each offer. Selection helpers pick the primary, the cheapest spinnable or the
 * cheapest paid offer.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Supernova.Client;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GachaModule.Models
{
    public class GamerGacha : ServerDataModel, IGamerGacha
    {
        public GamerGacha()
        {
        }

        [JsonProperty("id")]
        public int Id
        {
            get;
            set;
        }

        [JsonProperty("nameLK")]
        public string NameLK
        {
            get;
            set;
        }

        [JsonProperty("bgImageId")]
        public int BgImageId
        {
            get;
            set;
        }

        [JsonProperty("gachaType")]
        public int GachaType
        {
            get;
            set;
        }

        /// <summary>
        /// StartAt and EndAt are int here, while the offer's StartAt and EndAt are long.
        /// </summary>
        [JsonProperty("startAt")]
        public int StartAt
        {
            get;
            set;
        }

        [JsonProperty("endAt")]
        public int EndAt
        {
            get;
            set;
        }

        public double TimeLeft
        {
            get
            {
                // Remaining time in the same units as ServerTime.CurrentServerUnixTime; e.g. EndAt
                // 1000 at current time 900 gives 100, and it turns negative once the end has
                // passed.
                return this.EndAt - ServerTime.CurrentServerUnixTime;
            }
        }

        [JsonProperty("displayOrder")]
        public int DisplayOrder
        {
            get;
            set;
        }

        [JsonProperty("featured")]
        public bool Featured
        {
            get;
            set;
        }

        /// <summary>
        /// Public interface view of the offers; JSON fills it only through the protected
        /// gamerGachaOffers property below.
        /// </summary>
        public IGamerGachaOffer[] GamerGachaOffers
        {
            get;
            set;
        }

        [JsonProperty("gachaOffers")]
        protected GamerGachaOffer[] gamerGachaOffers
        {
            get
            {
                return this.GamerGachaOffers.CastToArray<GamerGachaOffer, IGamerGachaOffer>();
            }
            set
            {
                // Each offer gets a back reference to this gacha, which is what later fills its
                // GamerGacha property. The null check covers a null cast result.
                this.GamerGachaOffers = value.CastToArray<IGamerGachaOffer, GamerGachaOffer>();
                if (this.GamerGachaOffers != null)
                {
                    for (int i = 0; i < this.GamerGachaOffers.Length; i++)
                    {
                        this.GamerGachaOffers[i].GamerGacha = this;
                    }
                }
            }
        }

        public IGamerGachaOffer GetPrimaryOffer()
        {
            // Returns the first offer flagged Primary, otherwise the first offer; null when there
            // are no offers.
            if (this.GamerGachaOffers != null && this.GamerGachaOffers.Length > 0)
            {
                IGamerGachaOffer[] gamerGachaOffers = this.GamerGachaOffers;
                for (int i = 0; i < gamerGachaOffers.Length; i++)
                {
                    IGamerGachaOffer gamerGachaOffer = gamerGachaOffers[i];
                    if (gamerGachaOffer.Primary)
                    {
                        return gamerGachaOffer;
                    }
                }
                return this.GamerGachaOffers[0];
            }
            return null;
        }

        public IGamerGachaOffer GetCheapestOffer()
        {
            if (this.GamerGachaOffers != null && this.GamerGachaOffers.Length > 0)
            {
                IGamerGachaOffer result = null;
                IGamerGachaOffer[] gamerGachaOffers = this.GamerGachaOffers;
                for (int i = 0; i < gamerGachaOffers.Length; i++)
                {
                    IGamerGachaOffer gamerGachaOffer = gamerGachaOffers[i];
                    // Only spinnable offers count, and the strict comparison keeps the earliest of
                    // equal prices: prices 50 (not spinnable), 30, 30 give the first 30. Returns
                    // null if no offer is spinnable.
                    if (gamerGachaOffer.IsSpinnable && (result == null || result.Price > gamerGachaOffer.Price))
                    {
                        result = gamerGachaOffer;
                    }
                }
                return result;
            }
            return null;
        }

        public IGamerGachaOffer GetCheaperPaidOffer()
        {
            IGamerGachaOffer[] array = this.GamerGachaOffers;
            IGamerGachaOffer result = null;
            if (array != null && array.Length > 0)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    // Skips offers where IsFree is true, and ties keep the earliest offer. An
                    // offer priced 0 whose product type is not 0 still counts as paid. Returns
                    // null if every offer is free or there are none.
                    if (!array[i].IsFree && (result == null || result.Price > array[i].Price))
                    {
                        result = array[i];
                    }
                }
            }
            return result;
        }

        public IGachaDetail GachaDetail
        {
            get
            {
                // Looked up by this gacha's Id on every read, so DataModelService must already be
                // set.
                return this.DataModelService.GetMasterDataModelEntryById<IGachaDetail>((long)this.Id);
            }
        }

        public override void PropagateDependencies()
        {
            // Each offer is given this gacha's dependencies before it propagates its own, so
            // lookups such as GachaOffer and MinRarity can work. The base call comes after the
            // loop.
            for (int i = 0; i < gamerGachaOffers.Length; i++)
            {
                gamerGachaOffers[i].CloneDependencies(this);
                gamerGachaOffers[i].PropagateDependencies();
            }
            base.PropagateDependencies();
        }

    }

    /// <summary>
    /// One offer within a gacha, with price, spin counts, claim limits, time fields and preview
    /// products. Its master data lookups need the dependencies cloned in by
    /// GamerGacha.PropagateDependencies.
    /// </summary>
    public class GamerGachaOffer : ServerDataModel, IGamerGachaOffer
    {
        public GamerGachaOffer()
        {
        }

        [JsonProperty("id")]
        public int Id
        {
            get;
            set;
        }

        [JsonProperty("nameLK")]
        public string NameLK
        {
            get;
            set;
        }

        [JsonProperty("price")]
        public int Price
        {
            get;
            set;
        }

        [JsonProperty("oldPrice")]
        public int OldPrice
        {
            get;
            set;
        }

        [JsonProperty("spinCount")]
        public int SpinCount
        {
            get;
            set;
        }

        [JsonProperty("maxBatchOfferClaim")]
        public int MaxBatchOfferClaim
        {
            get;
            set;
        }

        [JsonProperty("offerClaimLimit")]
        public int OfferClaimLimit
        {
            get;
            set;
        }

        [JsonProperty("offerClaimLimitType")]
        public int OfferClaimLimitType
        {
            get;
            set;
        }

        [JsonProperty("startAt")]
        public long StartAt
        {
            get;
            set;
        }

        [JsonProperty("endAt")]
        public long EndAt
        {
            get;
            set;
        }

        [JsonProperty("startHour")]
        public int StartHour
        {
            get;
            set;
        }

        [JsonProperty("endHour")]
        public int EndHour
        {
            get;
            set;
        }

        [JsonProperty("primary")]
        public bool Primary
        {
            get;
            set;
        }

        [JsonProperty("displayOrder")]
        public int DisplayOrder
        {
            get;
            set;
        }

        [JsonProperty("nextOfferId")]
        public int NextOfferId
        {
            get;
            set;
        }

        [JsonProperty("isSpinnable")]
        public bool IsSpinnable
        {
            get;
            set;
        }

        [JsonProperty("availableSpinCount")]
        public int AvailableSpinCount
        {
            get;
            set;
        }

        [JsonProperty("minRarity")]
        public int MinRarityId
        {
            get;
            set;
        }

        [JsonProperty("previewsProducts")]
        public GamerGachaOffer.PreviewProduct[] PreviewProducts
        {
            get;
            set;
        }

        [JsonProperty("extras")]
        public GachaExtra[] Extras
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the raw JSON integer; ProductType casts it without a range check, so unknown
        /// values come through as unnamed enum values.
        /// </summary>
        [JsonProperty("productType")]
        public int productType
        {
            get;
            set;
        }

        [JsonProperty("productId")]
        public long ProductId
        {
            get;
            set;
        }

        public IGachaOffer GachaOffer
        {
            get
            {
                // Reads the master offer whose id equals this offer's Id.
                return this.DataModelService.GetMasterDataModelEntryById<IGachaOffer>((long)this.Id);
            }
        }

        public BankConstants.ProductType ProductType
        {
            get
            {
                return (BankConstants.ProductType)this.productType;
            }
        }

        public bool IsFree
        {
            get
            {
                // Both the raw product type must be 0 and the price must be 0; type 0 with price
                // 100 is not free.
                return (int)(this.ProductType) == 0 && this.Price == 0;
            }
        }

        public IItemPrice ItemPrice
        {
            get
            {
                // A new ItemPrice is built on every read from the product type, product id and
                // price.
                IItemPrice itemPrice = new ItemPrice(this.ProductType, this.ProductId, Price);
                return itemPrice;
            }
        }

        public static DateTime GetDailyStartTime(int hour, double timezoneOffset)
        {
            // Today's UTC date at midnight, plus the hour, plus the timezone offset in hours. Hour
            // 5 with offset 9 gives 14:00, and hour 5 with offset -3 gives 02:00. The resulting
            // DateTime has Unspecified kind.
            TimeSpan time = TimeSpan.FromHours((double) hour);
            TimeSpan timeSpan = TimeSpan.FromHours(timezoneOffset);
            DateTime time2 = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day);
            return time2 + time + timeSpan;
        }

        public DateTime StartTime
        {
            get
            {
                int offerClaimLimitType = this.OfferClaimLimitType;
                return default(DateTime);
            }
        }

        public DateTime EndTime
        {
            get
            {
                int offerClaimLimitType = this.OfferClaimLimitType;
                return default(DateTime);
            }
        }

        public bool IsAvailableTerm
        {
            get
            {
                return false;
            }
        }

        public long TimeLeft
        {
            get
            {
                if (this.EndAt >= 0L)
                {
                    return 0L;
                }
                return -1L;
            }
        }

        public List<long> PreviewCaharacterIds
        {
            get
            {
                List <long> list = new List<long>();
                if (this.PreviewProducts != null)
                {
                    for (int i = 0; i < this.PreviewProducts.Length; i++)
                    {
                        // Only preview products whose ProductType is 1 are collected, with their
                        // int ids widened to long, in array order.
                        if (this.PreviewProducts[i].ProductType == 1)
                        {
                            list.Add((long) this.PreviewProducts[i].ProductId);
                        }
                    }
                }
                return list;
            }
        }

        public IRarity MinRarity
        {
            get
            {
                // Reads the rarity master entry for MinRarityId on every access.
                return this.DataModelService.GetMasterDataModelEntryById<IRarity>((long)this.MinRarityId);
            }
        }

        public ICharacter MinRarityCharacter
        {
            get
            {
                ICharacter result = null;
                if (this.PreviewProducts != null && this.PreviewProducts.Length > 0)
                {
                    // Uses the first preview product's id as a character id, whatever its product
                    // type; null when there are no previews.
                    result = this.DataModelService.GetMasterDataModelEntryById<ICharacter>((long)this.PreviewProducts[0].ProductId);
                }
                return result;
            }
        }

        /// <summary>
        /// Set by the parent GamerGacha when its offers are assigned from JSON.
        /// </summary>
        public IGamerGacha GamerGacha
        {
            get;
            set;
        }

        /// <summary>
        /// JSON shape for a preview entry. ProductId is int here, while the offer-level ProductId
        /// is long.
        /// </summary>
        public class PreviewProduct
        {
            public PreviewProduct()
            {
            }

            [JsonProperty("productType")]
            public int ProductType
            {
                get;
                set;
            }

            [JsonProperty("productId")]
            public int ProductId
            {
                get;
                set;
            }
        }

    }
}
