/*
 * Describes one purchasable offer inside a gacha: pricing, spin counts, claim limits, date and
 * hour windows, ordering, preview and extra content, product data, and read-only members for
 * price, free status, availability, time left and minimum rarity.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GachaModule.Models
{
    public interface IGamerGachaOffer
    {
        int Id { get; set; }

        string NameLK { get; set; }

        int Price { get; set; }

        int OldPrice { get; set; }

        int SpinCount { get; set; }

        /// <summary>
        /// The claim limit and its type are plain ints with no enum here.
        /// </summary>
        int MaxBatchOfferClaim { get; set; }

        int OfferClaimLimit { get; set; }
        int OfferClaimLimitType { get; set; }

        /// <summary>
        /// StartAt and EndAt are long here but int on IGamerGacha, and StartTime and EndTime below
        /// are DateTime members.
        /// </summary>
        long StartAt { get; set; }

        long EndAt { get; set; }
        
        /// <summary>
        /// StartHour and EndHour are separate ints, apart from the date range above.
        /// </summary>
        int StartHour { get; set; }

        int EndHour { get; set; }
        
        /// <summary>
        /// Whether to highlight this offer or not.
        /// </summary>
        bool Primary { get; set; }

        /// <summary>
        /// Ordering of the offer in the container.
        /// Lower numbers come first.
        /// </summary>
        int DisplayOrder { get; set; }

        int NextOfferId { get; set; }

        /// <summary>
        /// Whether this offer is spinnable to get bonus spins or not
        /// </summary>
        bool IsSpinnable { get; set; }

        int AvailableSpinCount { get; set; }

        int MinRarityId { get; set; }

        /// <summary>
        /// PreviewProduct is a type nested in the concrete GamerGachaOffer class, so this interface
        /// depends on that class.
        /// </summary>
        GamerGachaOffer.PreviewProduct[] PreviewProducts { get; set; }

        GachaExtra[] Extras { get; set; }

        /// <summary>
        /// A settable raw int, separate from the read-only BankConstants.ProductType member below;
        /// the two names differ only in case.
        /// </summary>
        int productType { get; set; }

        long ProductId { get; set; }

        IGachaOffer GachaOffer { get; }

        BankConstants.ProductType ProductType { get; }

        bool IsFree { get; }

        List<long> PreviewCaharacterIds { get; }

        IItemPrice ItemPrice { get; }

        DateTime StartTime { get; }
        DateTime EndTime { get; }
        bool IsAvailableTerm { get; }
        /// <summary>
        /// TimeLeft is a long here but a double on IGamerGacha.
        /// </summary>
        long TimeLeft { get; }

        /// <summary>
        /// MinRarity and MinRarityCharacter are read-only, beside the settable int MinRarityId
        /// above.
        /// </summary>
        IRarity MinRarity { get; }
        ICharacter MinRarityCharacter { get; }

        IGamerGacha GamerGacha { get; set; }
    }
}
