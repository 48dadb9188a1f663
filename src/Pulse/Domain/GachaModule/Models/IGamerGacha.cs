/*
 * Describes one gacha shown to a gamer: display data, start and end times, time left, and its
 * array of offers, with three lookups that each pick one offer from that array.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.GachaModule.Models
{
    public interface IGamerGacha
    {
        int Id { get; set; }

        string NameLK { get; set; }

        int BgImageId { get; set; }

        int GachaType { get; set; }

        int StartAt { get; set; }

        int EndAt { get; set; }

        int DisplayOrder { get; set; }

        bool Featured { get; set; }

        /// <summary>
        /// TimeLeft is a double here, while IGamerGachaOffer.TimeLeft is a long.
        /// </summary>
        double TimeLeft { get; }

        /// <summary>
        /// Each offer carries a settable IGamerGacha reference of its own, so an offer and its
        /// gacha can point at each other.
        /// </summary>
        IGamerGachaOffer[] GamerGachaOffers { get; set; }

        IGamerGachaOffer GetPrimaryOffer();
        
        IGamerGachaOffer GetCheapestOffer();
        
        IGamerGachaOffer GetCheaperPaidOffer();

        IGachaDetail GachaDetail { get; }
    }
}
