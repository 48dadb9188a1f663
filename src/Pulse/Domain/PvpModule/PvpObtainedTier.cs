/*
 * Holds one tier's progress after a battle, as built by PvpFactory: the tier, the points the
 * battle moved in it, the points it now holds and its capacity. The setters are private, so values
 * are fixed at construction.
 */
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpObtainedTier : IPvpObtainedTier
    {
        public PvpObtainedTier( IPvpTiers tier, int earnedTierPoints, int currentTierPoints, int totalTierPoints )
        {
            Tier = tier;
            EarnedTierPoints = earnedTierPoints;
            CurrentTierPoints = currentTierPoints;
            TotalTierPoints = totalTierPoints;
        }

        public IPvpTiers Tier { get; private set; }
        public int EarnedTierPoints { get; private set; }
        public int CurrentTierPoints { get; private set; }
        public int TotalTierPoints { get; private set; }
    }
}
