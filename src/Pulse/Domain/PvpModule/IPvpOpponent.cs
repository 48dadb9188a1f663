/*
 * Describes a PvP opponent: id, name, last login as a long and as a TimeSpan, card, tier,
 * strength, and read-only display flags.
 */
using System;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpOpponent
    {
        long GamerId { get; set; }
        string Name { get; set; }
        long LastLoginAt { get; set; }
        TimeSpan LastLogin { get; }
        long CardId { get; set; }
        int PvpTier { get; set; }
        float MaxStrength { get; set; }
        bool ShowCard { get; }
        bool ShowTierIcon { get; }
    }
}
