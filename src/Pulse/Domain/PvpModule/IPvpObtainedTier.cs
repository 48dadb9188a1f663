/*
 * Read-only progress into one tier: points earned, current points and the total.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpObtainedTier
    {
        IPvpTiers Tier { get; }
        int EarnedTierPoints { get; }
        int CurrentTierPoints { get; }
        int TotalTierPoints { get; }
    }
}
