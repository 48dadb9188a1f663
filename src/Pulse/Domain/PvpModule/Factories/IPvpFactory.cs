/*
 * Builds obtained-tier entries from a gamer's match result, whether they won, and the tier list.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;

namespace BridaFen.Pulse.Domain.PvpModule.Factories
{
    public interface IPvpFactory
    {
        List<IPvpObtainedTier> GetObtainedTiers(IPvpResultGamer resultGamer, bool win, List<IPvpTiers> tiers);
    }
}
