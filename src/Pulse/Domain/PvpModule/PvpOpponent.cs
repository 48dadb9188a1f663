/*
 * Opponent summary read from JSON by Newtonsoft. Setting LastLoginAt also computes LastLogin,
 * which is the time since that Unix timestamp measured against the local UTC clock at the moment
 * of assignment. LastLogin does not advance afterwards.
 */
using System;
using BridaFen.Supernova.Client;
using Newtonsoft.Json;
using UnityEngine;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpOpponent : IPvpOpponent
    {
        private long lastLoginAt;

        [JsonProperty( "id" )]
        public long GamerId { get; set; }
        [JsonProperty( "name" )]
        public string Name { get; set; }
        [JsonProperty( "cardId" )]
        public long CardId { get; set; }
        [JsonProperty( "pvpTier" )]
        public int PvpTier { get; set; }
        [JsonProperty( "lastLoginAt" )]
        public long LastLoginAt
        {
            get { return lastLoginAt; }
            set
            {
                lastLoginAt = value;
                LastLogin = DateTime.UtcNow - ServerTime.UnixTimeStampToDateTime( lastLoginAt );
            }
        }

        public TimeSpan LastLogin { get; private set; }

        public float MaxStrength { get; set; }

        /// <summary>
        /// A card id or tier of 0 means there is nothing to display.
        /// </summary>
        public bool ShowCard { get { return CardId != 0; } }

        public bool ShowTierIcon { get { return PvpTier != 0; } }
    }
}
